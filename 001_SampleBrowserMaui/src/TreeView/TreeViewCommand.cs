using System.Windows.Input;

namespace SampleBrowser.Maui.TreeView
{
    /// <summary>
    /// A command of the tree view samples: it runs an action with its parameter, where its check
    /// allows.
    /// </summary>
    public class TreeViewCommand : ICommand
    {
        private readonly Action<object?> execute;

        private readonly Func<object?, bool>? canExecute;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewCommand"/> class.
        /// </summary>
        /// <param name="execute">The action to run.</param>
        /// <param name="canExecute">Whether the action can run for a parameter; it always can when null.</param>
        public TreeViewCommand(Action<object?> execute, Func<object?, bool>? canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Occurs when whether the command can run changes.
        /// </summary>
        public event EventHandler? CanExecuteChanged;

        /// <inheritdoc/>
        public bool CanExecute(object? parameter)
        {
            return this.canExecute == null || this.canExecute(parameter);
        }

        /// <inheritdoc/>
        public void Execute(object? parameter)
        {
            this.execute(parameter);
        }
    }
}
