/*
 * Holds the settings for one client web page as mutable properties and converts them to and from
 * JSON with Newtonsoft.Json. Value equality and the hash code cover all nine properties, so two
 * instances read from identical JSON compare equal and hash alike.
 */
using System;
using Newtonsoft.Json;

namespace Quanelin.Serialization.ClientWebPages
{
    public class ClientWebPageConfiguration : IEquatable<ClientWebPageConfiguration>
    {
        /// <summary>
        /// Newtonsoft.Json runs this constructor before it sets any property. JSON that omits
        /// LockDomain therefore comes back with it true, while every other flag defaults to false.
        /// </summary>
        public ClientWebPageConfiguration()
        {
            LockDomain = true;
        }

        public string Address { get; set; }
        public bool IgnoreCertificates { get; set; }
        public bool LockDomain { get; set; }
        public bool AllowDownloads { get; set; }
        public bool AllowUploads { get; set; }
        public bool ShowInSeparateTab { get; set; }
        public bool AllowAlertPopups { get; set; }
        public bool AllowUrlPopups { get; set; }
        public bool HideInMonitor { get; set; }

        /// <summary>
        /// Returns null for a JSON null literal, and malformed input throws from JsonConvert.
        /// </summary>
        public static ClientWebPageConfiguration Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<ClientWebPageConfiguration>(json);
        }

        /// <summary>
        /// Calls the instance method directly, so a null config throws NullReferenceException.
        /// </summary>
        public static string Serialize(ClientWebPageConfiguration config)
        {
            return config.Serialize();
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public bool Equals(ClientWebPageConfiguration other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Address compares ordinally and case-sensitively, and two null addresses count as
            // equal.
            return string.Equals(Address, other.Address) &&
                   IgnoreCertificates == other.IgnoreCertificates &&
                   LockDomain == other.LockDomain &&
                   AllowDownloads == other.AllowDownloads &&
                   AllowUploads == other.AllowUploads &&
                   ShowInSeparateTab == other.ShowInSeparateTab &&
                   AllowAlertPopups == other.AllowAlertPopups &&
                   AllowUrlPopups == other.AllowUrlPopups&&
                   HideInMonitor == other.HideInMonitor;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The runtime types must match exactly, so a derived instance never equals a base
            // instance here, even when every property agrees.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ClientWebPageConfiguration)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each property is folded in by multiplying by 397 and XOR-ing, and unchecked lets
                // overflow wrap. A bool hashes to 1 or 0, so with a null Address and only
                // LockDomain true the running value goes 0, 0, 1, 397, 157609. The result changes
                // whenever any property is set.
                var hashCode = (Address != null ? Address.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IgnoreCertificates.GetHashCode();
                hashCode = (hashCode * 397) ^ LockDomain.GetHashCode();
                hashCode = (hashCode * 397) ^ AllowDownloads.GetHashCode();
                hashCode = (hashCode * 397) ^ AllowUploads.GetHashCode();
                hashCode = (hashCode * 397) ^ ShowInSeparateTab.GetHashCode();
                hashCode = (hashCode * 397) ^ AllowAlertPopups.GetHashCode();
                hashCode = (hashCode * 397) ^ AllowUrlPopups.GetHashCode();
                hashCode = (hashCode * 397) ^ HideInMonitor.GetHashCode();
                return hashCode;
            }
        }
    }
}
