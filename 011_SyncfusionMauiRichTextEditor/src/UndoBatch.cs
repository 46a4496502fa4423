/*
 * Groups consecutive editor actions into one undo step, starting from a first action whose
 * before-state is kept for good. A caller checks CanBatchWith, then calls AddAction, which moves
 * the after-state, cursor and timestamp forward. CreateBatchAction then collapses the batch into
 * one EditorAction spanning the first before-state to the last after-state. GetEstimatedSize gives
 * an approximate memory cost, and ToString gives a one-line summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Maui.RichTextEditor
{
    internal sealed class UndoBatch
    {
        /// <summary>
        /// Every action added, in order, starting with the constructor's first action, so
        /// ActionCount is at least one.
        /// </summary>
        private readonly List<EditorAction> _actions;
        internal Guid Id { get; }
        internal DateTime CreatedAt { get; }
        internal DateTime LastModified { get; private set; }
        internal ActionType PrimaryActionType { get; }
        internal string BeforeContent { get; }
        internal string AfterContent { get; private set; }
        internal int BeforeCursorPosition { get; }
        internal int AfterCursorPosition { get; private set; }
        internal int ActionCount => _actions.Count;
        internal IReadOnlyList<EditorAction> Actions => _actions.AsReadOnly();
        internal string Data { get; private set; }

        /// <summary>
        /// Both before and after state start from the first action; later additions change only the
        /// after side, LastModified and Data.
        /// </summary>
        internal UndoBatch(EditorAction firstAction)
        {
            if (firstAction == null) throw new ArgumentNullException(nameof(firstAction));
            Id = Guid.NewGuid();
            CreatedAt = DateTime.UtcNow;
            LastModified = CreatedAt;
            PrimaryActionType = firstAction.Type;
            BeforeContent = firstAction.BeforeContent;
            AfterContent = firstAction.AfterContent;
            BeforeCursorPosition = firstAction.BeforeCursorPosition;
            AfterCursorPosition = firstAction.AfterCursorPosition;
            Data = firstAction.Data;
            _actions = new List<EditorAction> { firstAction };
        }

        /// <summary>
        /// Only same-type text actions qualify; for example, a TextInsert never joins a TextDelete
        /// batch.
        /// </summary>
        internal bool CanBatchWith(EditorAction action, TimeSpan batchTimeWindow)
        {
            if (action == null) return false;
            if (!IsActionTypeBatchable(action.Type)) return false;
            if (PrimaryActionType != action.Type) return false;
            // The absolute value lets an action stamped slightly before LastModified pass too:
            // with a 1000 ms window, an 800 ms gap either way passes and 1200 ms fails.
            var tick = Math.Abs((action.Timestamp - LastModified).TotalMilliseconds);
            if (tick > batchTimeWindow.TotalMilliseconds) return false;
            if (IsTextOperation(action.Type)) return IsCursorPositionCompatible(action);
            return true;
        }

        /// <summary>
        /// Accepts any non-null action without checking CanBatchWith, so callers must check that
        /// first.
        /// </summary>
        internal bool AddAction(EditorAction action)
        {
            if (action == null) return false;
            _actions.Add(action);
            AfterContent = action.AfterContent;
            AfterCursorPosition = action.AfterCursorPosition;
            LastModified = action.Timestamp;
            // Data is compared with the whole merged string: starting from "a", adding "b" gives
            // "a;b", and adding "b" again gives "a;b;b".
            if (!string.IsNullOrEmpty(action.Data) && action.Data != Data)
            {
                Data = string.IsNullOrEmpty(Data) ? action.Data : Data + ";" + action.Data;
            }
            return true;
        }

        /// <summary>
        /// Uses the first action's before-content and cursor with the latest after-content and
        /// cursor, so undo restores the state from before the whole batch.
        /// </summary>
        internal EditorAction CreateBatchAction()
        {
            return new EditorAction(
                PrimaryActionType,
                BeforeContent,
                AfterContent,
                BeforeCursorPosition,
                AfterCursorPosition,
                Data);
        }

        /// <summary>
        /// Counts two bytes per string character, then adds each action's own estimate and a fixed
        /// 128. For example, 10 before-characters and 12 after-characters with no Data give 44 plus
        /// the actions plus 128.
        /// </summary>
        internal long GetEstimatedSize()
        {
            long size = 0;
            size += (BeforeContent?.Length ?? 0) * 2;
            size += (AfterContent?.Length ?? 0) * 2;
            size += (Data?.Length ?? 0) * 2;
            size += _actions.Sum(a => a.GetEstimatedSize());
            size += 128;
            return size;
        }

        /// <summary>
        /// Only TextInsert, TextDelete and ContentReplace return true; any other or unknown type
        /// stops batching.
        /// </summary>
        private static bool IsActionTypeBatchable(ActionType actionType)
        {
            return actionType switch
            {
                ActionType.TextInsert => true,
                ActionType.TextDelete => true,
                ActionType.ContentReplace => true,
                ActionType.PasteOperation => false,
                ActionType.FormatChange => false,
                ActionType.MediaInsert => false,
                ActionType.MediaDelete => false,
                ActionType.TableOperation => false,
                ActionType.LinkOperation => false,
                _ => false,
            };
        }

        private static bool IsTextOperation(ActionType actionType)
        {
            return actionType == ActionType.TextInsert ||
                   actionType == ActionType.TextDelete ||
                   actionType == ActionType.ContentReplace;
        }

        private bool IsCursorPositionCompatible(EditorAction action)
        {
            if (PrimaryActionType == ActionType.TextInsert && action.Type == ActionType.TextInsert)
            {
                // The new insert must start within 50 of where the batch left the cursor: with the
                // batch ending at 105, a start at 130 passes and one at 160 fails.
                var distance = Math.Abs(action.BeforeCursorPosition - AfterCursorPosition);
                return distance <= 50;
            }
            if (PrimaryActionType == ActionType.TextDelete && action.Type == ActionType.TextDelete)
            {
                // Deletes are measured against the batch's original start position, not its latest
                // cursor.
                var distance = Math.Abs(action.AfterCursorPosition - BeforeCursorPosition);
                return distance <= 50;
            }
            if (PrimaryActionType == ActionType.ContentReplace && action.Type == ActionType.ContentReplace)
            {
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            // Elapsed time runs from creation to the last added action; it is 0 for a batch with
            // one action.
            var eTimeMs = (LastModified - CreatedAt).TotalMilliseconds;
            return $"Batch {Id:N} - {PrimaryActionType} ({ActionCount} actions, {eTimeMs:F0}ms)";
        }
    }
}
