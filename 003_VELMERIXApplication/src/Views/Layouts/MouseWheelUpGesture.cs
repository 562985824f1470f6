using System.Windows;
using System.Windows.Input;


namespace VELMERIX.Application.Views.Layouts
{
    /// <summary>
    /// A mouse wheel up rotation, optionally combined with <see cref="ModifierKeys">modifier keys</see>.
    /// </summary>
    public class MouseWheelUpGesture : MouseGesture
    {
        #region constructor
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public MouseWheelUpGesture() : base(MouseAction.WheelClick)
        {
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public MouseWheelUpGesture(ModifierKeys modifiers) : base(MouseAction.WheelClick, modifiers)
        {
        }
        #endregion
        #region overrides
        /// <summary>
        /// Checks whether an input gesture matches. This overload allows derived classes to pass an event argument 
        /// to help determine a match.
        /// </summary>
        /// <param name="targetElement">The targeted UI element.</param>
        /// <param name="inputEventArgs">The event argument.</param>
        public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
        {
            // Beyond the base check, the event must be a wheel event with positive Delta, meaning
            // rotation away from the user. Zero or negative delta, or a non-wheel event, never
            // matches.
            if (!base.Matches(targetElement, inputEventArgs))
                return false;

            var mouseWheelEventArgs = inputEventArgs as MouseWheelEventArgs;

            if (mouseWheelEventArgs == null)
                return false;

            return mouseWheelEventArgs.Delta > 0;
        }
        #endregion
    }
}
