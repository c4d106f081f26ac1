namespace Ixtelin.Synapse3.ViewModelCommon
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command that hands its parameter on to a view model's method; it can always execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// The method the command runs.
        /// </summary>
        private readonly Action<object> execute;

        /// <summary>
        /// Initializes a new instance of the RelayCommand class.
        /// </summary>
        /// <param name="execute">method the command runs with its parameter</param>
        public RelayCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// Never raised: the command can always execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// Gets whether the command can execute; always true.
        /// </summary>
        /// <param name="parameter">command parameter</param>
        /// <returns>true</returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Runs the method with the parameter.
        /// </summary>
        /// <param name="parameter">command parameter</param>
        public void Execute(object parameter)
        {
            this.execute(parameter);
        }
    }
}
