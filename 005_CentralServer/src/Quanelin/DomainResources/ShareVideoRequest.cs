/*
 * Holds the parameters of a request to share recorded video: a group identifier, a time range,
 * stream types, title and description, an expiry time, option flags and recipient email addresses.
 * All members are plain properties over private fields, with no validation.
 */
using System;
using System.Collections.Generic;

namespace Quanelin.DomainResources
{
    public class ShareVideoRequest
    {
        /// <summary>
        /// Each value is a distinct power of two, so options combine with bitwise OR; for example
        /// EmailRequired | SendEmail gives 9.
        /// </summary>
        [Flags]
        public enum RequestFlags
        {
            EmailRequired=1,
            CodeRequired=2,
            Downloadable=4,
            SendEmail=8
        }
        private string _GroupIdentifier;

        public string GroupIdentifier
        {
            get { return _GroupIdentifier; }
            set { _GroupIdentifier = value; }
        }
        private RequestFlags _Flags;

        public RequestFlags Flags
        {
            get { return _Flags; }
            set { _Flags = value; }
        }
       
        private ArchiveTrackStreams _StreamTypes;

        public ArchiveTrackStreams StreamTypes
        {
          get { return _StreamTypes; }
          set { _StreamTypes = value; }
        }

        /// <summary>
        /// From and To are stored as given; nothing here checks that From precedes To or that
        /// either lies before ExpirationTime.
        /// </summary>
        private DateTime _From;

        public DateTime From
        {
            get { return _From; }
            set { _From = value; }
        }

        private DateTime _To;

        public DateTime To
        {
            get { return _To; }
            set { _To = value; }
        }

        private string _Title;

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _Description;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private DateTime _ExpirationTime;

        public DateTime ExpirationTime
        {
            get { return _ExpirationTime; }
            set { _ExpirationTime = value; }
        }
	
        private List<string> _Emails;

        public List<string> Emails
        {
            get { return _Emails; }
            set { _Emails = value; }
        }

        public ShareVideoRequest()
        {
            // Emails starts empty rather than null, so addresses can be added straight away.
            _Emails = new List<string>();
        }

    }
}
