using System;

namespace CentralServer.Audit
{
    /// <summary>
    /// This attribute must be applied to enumeration members to 
    /// specify audit log event severity
    /// </summary>
    /// <example>
    /// <code>
    /// enum CSAuditEvents
    /// {
    ///     [Event(Severity.Info)]
    ///     MyInfoEvent = 0,
    ///
    ///     [Event(Severity.Alert)]
    ///     MyAlertEvent = 1,
    ///
    ///     [Event(Severity.Error)]
    ///     MyErrorEvent = 2,
    ///
    ///     [Event(Severity.Debug)]
    ///     MyDebugEvent = 3,
    ///
    ///     [Event(Severity.Fatal)]
    ///     MyFatalEvent = 4,
    /// }
    /// </code>
    /// </example>
    public class EventAttribute : Attribute
    {
        private Severity _severity;

        public Severity Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        /// <summary>
        /// With no argument the event is tagged as Info.
        /// </summary>
        public EventAttribute()
        {
            _severity = Severity.Info;
        }

        /// <summary>
        /// Sets the severity given explicitly; the parameterless constructor defaults to Info.
        /// </summary>
        public EventAttribute(Severity s)
        {
            _severity = s;
        }
    }
}
