using System;

namespace VELMERIX.Application.Services.Accelerators
{
    /// <summary>
    /// A command a key, mouse button or device button can be bound to. Bindings name it by
    /// Identifier: the AcceleratorCommandIdentifier name for the shared commands, or an
    /// identifier from FormatCustomCommandIdentifier for the commands a device adds.
    /// </summary>
    public class AcceleratorCommand
    {
        public AcceleratorCommand(string identifier, string title, string description, AcceleratorCommandGroup group, int order)
        {
            Identifier = identifier;
            Title = title;
            Description = description;
            Group = group;
            Order = order;
        }

        public string Identifier { get; }

        public string Title { get; }

        public string Description { get; }

        public AcceleratorCommandGroup Group { get; }

        /// <summary>
        /// Position within the group.
        /// </summary>
        public int Order { get; }

        /// <summary>
        /// Raised when a key bound to the command is pressed; the views that carry the command out
        /// subscribe.
        /// </summary>
        public event EventHandler Executed;

        public void Execute()
        {
            Executed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A device's own command: the device identifier and the command's name, so two devices
        /// never share one.
        /// </summary>
        public static string FormatCustomCommandIdentifier(string deviceIdentifier, Enum commandIdentifier)
        {
            return deviceIdentifier + "." + commandIdentifier;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
