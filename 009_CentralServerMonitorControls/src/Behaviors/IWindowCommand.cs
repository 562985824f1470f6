using System.Windows.Input;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// A command that is told, besides its parameter, which element asked for it, so that it can
    /// find the window to act on or to own its dialogs.
    /// </summary>
    public interface IWindowCommand : ICommand
    {
        bool CanExecute(object sender, object parameter);

        void Execute(object sender, object parameter);
    }
}
