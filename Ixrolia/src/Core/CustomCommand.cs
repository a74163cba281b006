using System;
using System.Windows.Input;

namespace Ixrolia
{
    /// <summary>
    /// A command that can always run; it hands its parameter to the action that takes one.
    /// </summary>
    public class CustomCommand : ICommand
    {
        private readonly Action<object> _execute;

        public CustomCommand(Action execute) : this(e => execute()) { }

        public CustomCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute(parameter);
    }
}
