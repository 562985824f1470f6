using System.Collections.Generic;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Details of one external service target.
    /// </summary>
    public class ExternalServiceTarget
    {
        /// <summary>
        /// Pair of service and target ids; there is no parameterless constructor, so both must be
        /// given.
        /// </summary>
        int _serviceId;
        int _targetId;

        public ExternalServiceTarget(int serviceId, int targetId)
        {
            _serviceId = serviceId;
            _targetId = targetId;
        }

        /// <summary>
        /// Identifier of external service to be subscribed.
        /// </summary>
        public int ServiceId { get => _serviceId; set => _serviceId = value; }

        /// <summary>
        /// Identifier of target in this service to be subscribed.
        /// </summary>
        public int TargetId { get => _targetId; set => _targetId = value; }
    }

    /// <summary>
    /// External service subscription request.
    /// </summary>
    public class ExternalServiceSubscriptionRequest
    {
        /// <summary>
        /// Starts empty; an empty list subscribes to no targets.
        /// </summary>
        List<ExternalServiceTarget> _targets;

        public ExternalServiceSubscriptionRequest()
        {
            _targets = new List<ExternalServiceTarget>();
        }

        /// <summary>
        /// List of external service targets to be subscribed.
        /// </summary>
        public List<ExternalServiceTarget> Targets { get => _targets; set => _targets = value; }
    }
}
