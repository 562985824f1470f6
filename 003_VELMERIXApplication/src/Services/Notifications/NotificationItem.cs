/*
 * Holds one notification entry for display: its type, severity, flags, text and timestamp, plus a
 * settable tag, a background colour and an optional overriding time. The shorter constructors
 * chain into the full one, filling in no flags and the current UTC time.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using VELMERIX.Application.Domains;
using VELMERIX.Common;

namespace VELMERIX.Application.Services.Notifications
{
    public class NotificationItem : NotifyPropertyChanged
    {
        public NotificationItem(NotificationItemType type, SeverityLevel severityLevel, DomainNotificationFlags flags, string description, DateTime time)
        {
            Type = type;
            SeverityLevel = severityLevel;
            Flags = flags;
            Description = description;
            Time = time;
            BackgroundColor = Colors.Transparent;
        }

        public NotificationItem(NotificationItemType type, SeverityLevel severityLevel, DomainNotificationFlags flags, string description) : this(type, severityLevel, flags, description, DateTime.UtcNow)
        {
        }

        public NotificationItem(NotificationItemType type, SeverityLevel severityLevel, string description) : this(type, severityLevel, DomainNotificationFlags.None, description)
        {
        }

        public NotificationItemType Type { get; private set; }

        public SeverityLevel SeverityLevel { get; private set; }

        public DomainNotificationFlags Flags { get; private set; }

        public string Description { get; private set; }

        public DateTime Time { get; private set; }

        /// <summary>
        /// Returns the explicitly assigned time if there is one, else falls back to Time; Time
        /// cannot change after construction, so ActualTime is the only way to show a different
        /// moment.
        /// </summary>
        public DateTime ActualTime
        {
            get => _actualTime ?? Time;
            set => _actualTime = value;
        }

        public object Tag { get; set; }

        public Color BackgroundColor { get; set; }

        public override string ToString()
        {
            // Newlines in the description become spaces so the entry stays on one line, e.g.
            // "a\nb" gives "a b"; Time uses the current culture's default DateTime format.
            return $"{Time}: {Description.Replace('\n', ' ')}";
        }

        private DateTime? _actualTime;
    }
}
