using System;
using System.Collections.Generic;
using System.Threading;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Enhanced undo/redo manager that provides batching, performance optimizations, and memory management.
    /// </summary>
    internal sealed class BatchedUndoRedoManager : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Undo and redo stacks hold committed batches; the open typing batch lives in
        /// _currentBatch until it is committed.
        /// </summary>
        private readonly Stack<UndoBatch> _undoStack;
        private readonly Stack<UndoBatch> _redoStack;
        /// <summary>
        /// Every access to the stacks and the current batch goes through this lock, because both
        /// timer callbacks run on thread pool threads.
        /// </summary>
        private readonly object _lockObject;
        private readonly Timer _cleanupTimer;
        private readonly Timer _batchCommitTimer;
        private UndoBatch _currentBatch;
        private bool _disposed;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchedUndoRedoManager"/> class.
        /// </summary>
        internal BatchedUndoRedoManager()
        {
            _undoStack = new Stack<UndoBatch>();
            _redoStack = new Stack<UndoBatch>();
            _lockObject = new object();

            // Cleanup runs every 30 seconds for as long as the manager lives, with the first run
            // after 30 seconds.
            _cleanupTimer = new Timer(PerformCleanup, null,
                TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(30));

            // Created disabled; it is armed only while a batch is open, so an idle pause of
            // BatchCommitTimeout commits the batch.
            _batchCommitTimer = new Timer(CommitCurrentBatch, null,
                Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether undo operations are available.
        /// </summary>
        internal bool CanUndo
        {
            get
            {
                lock (_lockObject)
                {
                    // An open batch counts as undoable because Undo commits it first.
                    return _undoStack.Count > 0 || _currentBatch != null;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether redo operations are available.
        /// </summary>
        internal bool CanRedo
        {
            get
            {
                lock (_lockObject)
                {
                    return _redoStack.Count > 0;
                }
            }
        }

        /// <summary>
        /// Gets the count of available undo operations.
        /// </summary>
        internal int UndoCount
        {
            get
            {
                lock (_lockObject)
                {
                    int count = _undoStack.Count;
                    if (_currentBatch != null) count++;
                    return count;
                }
            }
        }

        /// <summary>
        /// Gets the count of available redo operations.
        /// </summary>
        internal int RedoCount
        {
            get
            {
                lock (_lockObject)
                {
                    return _redoStack.Count;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of operations to keep in history.
        /// </summary>
        internal int MaxHistorySize { get; set; } = 100;

        /// <summary>
        /// Gets or sets the maximum memory usage in bytes for undo history.
        /// </summary>
        internal long MaxMemorySize { get; set; } = 10 * 1024 * 1024;

        /// <summary>
        /// Gets or sets the time window for batching similar operations.
        /// </summary>
        internal TimeSpan BatchTimeWindow { get; set; } = TimeSpan.FromMilliseconds(1000);

        /// <summary>
        /// Gets or sets the timeout for automatic batch commitment.
        /// </summary>
        internal TimeSpan BatchCommitTimeout { get; set; } = TimeSpan.FromMilliseconds(2000);

        /// <summary>
        /// Gets or sets a value indicating whether smart batching is enabled.
        /// </summary>
        internal bool EnableBatching { get; set; } = true;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the undo/redo state changes.
        /// </summary>
        internal event EventHandler StateChanged;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Records a new action for potential undo/redo operations.
        /// </summary>
        /// <param name="action">The action to record.</param>
        internal void RecordAction(EditorAction action)
        {
            // Null actions and calls after disposal are ignored without error.
            if (_disposed || action == null) return;

            lock (_lockObject)
            {
                if (_disposed) return;

                if (EnableBatching && ShouldBatchAction(action))
                {
                    RecordBatchedAction(action);
                }
                else
                {
                    // A non-batchable action closes any open batch first so the undo order follows
                    // the edit order.
                    CommitCurrentBatchInternal();
                    RecordImmediateAction(action);
                }

                // StateChanged is raised while the lock is held, so handlers run on the caller's
                // thread and must not block on another thread that needs this manager.
                OnStateChanged();
            }
        }

        /// <summary>
        /// Performs an undo operation.
        /// </summary>
        /// <returns>The batch that was undone, or null if no undo is available.</returns>
        internal UndoBatch Undo()
        {
            if (_disposed) return null;

            lock (_lockObject)
            {
                // The open batch is committed first so the most recent typing is what gets undone.
                CommitCurrentBatchInternal();

                if (_undoStack.Count == 0) return null;

                var batch = _undoStack.Pop();
                _redoStack.Push(batch);

                OnStateChanged();
                return batch;
            }
        }

        /// <summary>
        /// Performs a redo operation.
        /// </summary>
        /// <returns>The batch that was redone, or null if no redo is available.</returns>
        internal UndoBatch Redo()
        {
            if (_disposed) return null;

            lock (_lockObject)
            {
                // Committing here also clears nothing from redo; a pending batch was already
                // clearing redo when it was recorded.
                CommitCurrentBatchInternal();

                if (_redoStack.Count == 0) return null;

                var batch = _redoStack.Pop();
                _undoStack.Push(batch);

                OnStateChanged();
                return batch;
            }
        }

        /// <summary>
        /// Commits the current batch immediately.
        /// </summary>
        internal void CommitPendingBatch()
        {
            if (_disposed) return;

            lock (_lockObject)
            {
                CommitCurrentBatchInternal();
            }
        }

        /// <summary>
        /// Clears all undo and redo history.
        /// </summary>
        internal void ClearHistory()
        {
            if (_disposed) return;

            lock (_lockObject)
            {
                if (_disposed) return;

                _currentBatch = null;
                _undoStack.Clear();
                _redoStack.Clear();
                // The commit timer is stopped so it does not fire on an empty history.
                _batchCommitTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                OnStateChanged();
            }
        }

        /// <summary>
        /// Gets the approximate memory usage of the undo history.
        /// </summary>
        /// <returns>Memory usage in bytes.</returns>
        internal long GetEstimatedMemoryUsage()
        {
            // The lock is re-entrant, so EnforceLimits can call this while already holding it.
            lock (_lockObject)
            {
                long size = 0;

                foreach (var batch in _undoStack)
                {
                    size += batch.GetEstimatedSize();
                }

                foreach (var batch in _redoStack)
                {
                    size += batch.GetEstimatedSize();
                }

                if (_currentBatch != null)
                {
                    size += _currentBatch.GetEstimatedSize();
                }

                return size;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Determines if an action should be batched with others.
        /// </summary>
        private static bool ShouldBatchAction(EditorAction action)
        {
            // Only typing-style edits merge into batches; structural edits each get their own undo
            // step.
            return action.Type switch
            {
                ActionType.TextInsert => true,
                ActionType.TextDelete => true,
                ActionType.ContentReplace => true,
                ActionType.FormatChange => false,
                ActionType.PasteOperation => false,
                ActionType.MediaInsert => false,
                ActionType.MediaDelete => false,
                ActionType.TableOperation => false,
                ActionType.LinkOperation => false,
                _ => false
            };
        }

        /// <summary>
        /// Records an action that should be batched.
        /// </summary>
        private void RecordBatchedAction(EditorAction action)
        {
            // A new batch starts when none is open or the action cannot join the current one
            // within BatchTimeWindow.
            if (_currentBatch == null || !_currentBatch.CanBatchWith(action, BatchTimeWindow))
            {
                CommitCurrentBatchInternal();
                _currentBatch = new UndoBatch(action);
                // Each recorded action restarts the commit countdown, so a batch commits
                // BatchCommitTimeout after the last keystroke.
                _batchCommitTimer.Change(BatchCommitTimeout, Timeout.InfiniteTimeSpan);
            }
            else
            {
                _currentBatch.AddAction(action);
                _batchCommitTimer.Change(BatchCommitTimeout, Timeout.InfiniteTimeSpan);
            }

            // Any new edit invalidates the redo history.
            _redoStack.Clear();
        }

        /// <summary>
        /// Records an action immediately without batching.
        /// </summary>
        private void RecordImmediateAction(EditorAction action)
        {
            var batch = new UndoBatch(action);
            _undoStack.Push(batch);
            _redoStack.Clear();

            // Limits are checked after every push so the stack never stays above them.
            EnforceLimits();
        }

        /// <summary>
        /// Commits the current batch to the undo stack.
        /// </summary>
        private void CommitCurrentBatch(object state)
        {
            if (_disposed) return;

            lock (_lockObject)
            {
                if (_disposed) return;

                // Timer callback path: it takes the lock itself because it does not run under
                // RecordAction.
                CommitCurrentBatchInternal();
                OnStateChanged();
            }
        }

        /// <summary>
        /// Internal method to commit the current batch.
        /// </summary>
        private void CommitCurrentBatchInternal()
        {
            // A null batch means nothing is pending, which makes repeated commits harmless.
            if (_currentBatch == null) return;

            _undoStack.Push(_currentBatch);
            _currentBatch = null;
            // The timer is stopped so it cannot commit a later batch too early.
            _batchCommitTimer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);

            EnforceLimits();
        }

        /// <summary>
        /// Enforces memory and count limits on the undo history.
        /// </summary>
        private void EnforceLimits()
        {
            // Stack has no way to drop its bottom item, so the stack is reversed into temp, the
            // oldest batch is popped, and the rest are pushed back. For example, with 101 batches
            // and a limit of 100, the oldest batch is removed.
            while (_undoStack.Count > MaxHistorySize)
            {
                var temp = new Stack<UndoBatch>();

                while (_undoStack.Count > 0)
                {
                    temp.Push(_undoStack.Pop());
                }

                if (temp.Count > 0)
                {
                    temp.Pop();
                }

                while (temp.Count > 0)
                {
                    _undoStack.Push(temp.Pop());
                }
            }

            // Oldest batches are dropped until the estimate, which includes the redo stack and the
            // open batch, fits. At least one undo batch is always kept, even when it alone exceeds
            // the limit.
            while (GetEstimatedMemoryUsage() > MaxMemorySize && _undoStack.Count > 1)
            {
                var temp = new Stack<UndoBatch>();

                while (_undoStack.Count > 0)
                {
                    temp.Push(_undoStack.Pop());
                }

                if (temp.Count > 0)
                {
                    temp.Pop();
                }

                while (temp.Count > 0)
                {
                    _undoStack.Push(temp.Pop());
                }
            }
        }

        /// <summary>
        /// Performs periodic cleanup and optimization.
        /// </summary>
        private void PerformCleanup(object state)
        {
            if (_disposed) return;

            lock (_lockObject)
            {
                EnforceLimits();

                var memoryUsage = GetEstimatedMemoryUsage();
                // With the 10 MiB default, a forced collection runs once usage passes 8 MiB.
                if (memoryUsage > MaxMemorySize * 0.8)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }

        /// <summary>
        /// Raises the StateChanged event.
        /// </summary>
        private void OnStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Disposal

        /// <summary>
        /// Disposes the manager and releases all resources.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;

            lock (_lockObject)
            {
                // The flag is set first so timer callbacks already queued return early.
                _disposed = true;

                // Timers are disposed before clearing so no callback starts a new commit during
                // teardown.
                _cleanupTimer?.Dispose();
                _batchCommitTimer?.Dispose();

                _currentBatch = null;
                _undoStack.Clear();
                _redoStack.Clear();
            }
        }
        #endregion
    }
}
