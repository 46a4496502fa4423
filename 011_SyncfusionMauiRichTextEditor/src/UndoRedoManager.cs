/*
 * Records one editor change as the content and cursor position before and after it, stamped with
 * its creation time in UTC. A change can be reversed by swapping both snapshots, sized roughly for
 * memory accounting, and merged with a neighbouring text insert or delete of the same kind made
 * within one second, so that a run of typing counts as one step.
 */
using System;

namespace Syncfusion.Maui.RichTextEditor
{
    internal sealed class EditorAction
    {
        internal ActionType Type { get; }
        internal string BeforeContent { get; }
        internal string AfterContent { get; }
        internal int BeforeCursorPosition { get; }
        internal int AfterCursorPosition { get; }
        internal DateTime Timestamp { get; }
        internal string? Data { get; }

        internal EditorAction(
            ActionType type,
            string beforeContent,
            string afterContent,
            int beforeCursorPosition,
            int afterCursorPosition,
            string? data = null)
        {
            Type = type;
            // Null contents become empty strings and negative cursor positions become 0, so the
            // getters never return null or a negative position.
            BeforeContent = beforeContent ?? string.Empty;
            AfterContent = afterContent ?? string.Empty;
            BeforeCursorPosition = Math.Max(0, beforeCursorPosition);
            AfterCursorPosition = Math.Max(0, afterCursorPosition);
            Timestamp = DateTime.UtcNow;
            Data = data;
        }

        /// <summary>
        /// Swaps the before and after content and cursor but keeps the type and data; the reverse
        /// gets a fresh timestamp because the constructor always sets it.
        /// </summary>
        internal EditorAction CreateRevertAction()
        {
            return new EditorAction(
                Type,
                AfterContent,
                BeforeContent,
                AfterCursorPosition,
                BeforeCursorPosition,
                Data);
        }
        internal long GetEstimatedSize()
        {
            long size = 0;
            // Counts two bytes per character of each string plus a fixed 64; for example, contents
            // of 10 and 11 characters with no data give 20 + 22 + 64 = 106.
            size += (BeforeContent?.Length ?? 0) * 2;
            size += (AfterContent?.Length ?? 0) * 2;
            size += (Data?.Length ?? 0) * 2;
            size += 64;
            return size;
        }

        internal bool CanMergeWith(EditorAction other)
        {
            if (other == null)
                return false;

            // Only text insert and delete actions can be merged
            if (Type != ActionType.TextInsert && Type != ActionType.TextDelete)
                return false;

            if (Type != other.Type)
                return false;

            double timeDiff = Math.Abs((Timestamp - other.Timestamp).TotalMilliseconds);
            if (timeDiff > 1000)
                return false;

            // Check if actions are adjacent
            if (Type == ActionType.TextInsert)
            {
                // For inserts, other must start where this one ends: this going 5 to 6 and other
                // going 6 to 7 merge into one insert going 5 to 7.
                return AfterCursorPosition == other.BeforeCursorPosition;
            }
            else if (Type == ActionType.TextDelete)
            {
                // For deletes, other must end where this one starts, as with other going 7 to 6
                // and then this going 6 to 5.
                return BeforeCursorPosition == other.AfterCursorPosition;
            }

            return false;
        }


        internal EditorAction MergeWith(EditorAction other)
        {
            if (!CanMergeWith(other))
                return null;

            if (Type == ActionType.TextInsert)
            {
                return new EditorAction(
                    Type,
                    BeforeContent,
                    other.AfterContent,
                    BeforeCursorPosition,
                    other.AfterCursorPosition,
                    Data);
            }
            else if (Type == ActionType.TextDelete)
            {
                // The merged delete takes its before content and cursor from other and its after
                // ones from this, so the example above becomes one delete going 7 to 5.
                return new EditorAction(
                    Type,
                    other.BeforeContent,
                    AfterContent,
                    other.BeforeCursorPosition,
                    AfterCursorPosition,
                    Data);
            }

            return null;
        }

        public override string ToString()
        {
            return $"{Type} at {Timestamp:HH:mm:ss.fff} - Cursor: {BeforeCursorPosition} -> {AfterCursorPosition}";
        }
    }
}
