/*
 * Wraps an Action<object> as an ICommand. CanExecute always returns true, and Execute passes the
 * parameter to the action.
 */
using System;
using System.Windows.Input;

namespace GarleRo.Commands
{
    public class DelegateCommand : ICommand
    {
        readonly Action<object> execute;

        public DelegateCommand(Action<object> execute) => this.execute = execute;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => execute(parameter);
    }
}
