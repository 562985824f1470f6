namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// When one side of a NotifyPropertyChangedBinding takes the other side's value.
    /// </summary>
    public enum ControlUpdateMode
    {
        OnPropertyChanged,
        Never
    }
}
