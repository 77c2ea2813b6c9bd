/*
 * Adapts delegates to ICommand: Execute calls the stored action, and CanExecute asks the optional
 * predicate, treating a missing one as always allowed. CanExecuteChanged fires only when
 * RaiseCanExecuteChanged is called, so callers must invoke it after the predicate's inputs change.
 */
using System;

namespace Small_DisplayTS.Helpers
{
    public class RelayCommand : System.Windows.Input.ICommand

    {
        #region Fields

        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds a command with no predicate, which can always run.
        /// </summary>
        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        #endregion

        #region ICommand Members

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter) => (canExecute == null) || canExecute(parameter);


        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Execute(object parameter) => execute(parameter);

        #endregion
    }
}
