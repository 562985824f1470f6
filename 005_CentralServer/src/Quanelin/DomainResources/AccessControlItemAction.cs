using System;
using System.Collections.Generic;
using CentralServer;
using ClientSessions;
using VMS.Shared;
using Quanelin.DomainResources.AccessControls;
using Quanelin.DomainResources.AccessControls.Localization;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Represents access control action.
    /// </summary>
    public class AccessControlItemAction
    {
        /// <summary>
        /// Action token.
        /// </summary>
        public String Token { get; set; } = null;

        /// <summary>
        /// Action name or caption.
        /// </summary>
        public String Title { get; set; } = null;

        /// <summary>
        /// Localized action name or caption.
        /// </summary>
        public String LocalizedTitle
        {
            get
            {
                // Computed once and cached; later changes to Title, Flags or InternalId do not
                // update it.
                if (_localizedTitle == null)
                {
                    // ForceTitle makes the raw Title be used without a localisation lookup.
                    if (Flags.HasFlag(Flag.ForceTitle))
                    {
                        _localizedTitle = Title;
                    }
                    else
                    {
                        _localizedTitle = AccessControlsLocalization.GetActionTitle(InternalId, Title);
                    }
                }
                return _localizedTitle;
            }
        }
        private String _localizedTitle = null;

        /// <summary>
        /// Access control identifier.
        /// </summary>
        public Int32 AccessControlId { get; set; } = 0;

        /// <summary>
        /// Access control type.
        /// </summary>
        public ResourceType Type { get; set; }

        /// <summary>
        /// Set of parameters should be provided for this action
        /// </summary>
        public List<AccessControlItemActionParameter> Parameters { get; set; } = null;

        /// <summary>
        /// Internal identifier for use in custom handling of action.
        /// </summary>
        public String InternalId { get; set; } = null;

        /// <summary>
        /// Action flags.
        /// </summary>
        public Flag Flags { get; set; } = Flag.None;

        /// <summary>
        /// AccessControlItemAction flags.
        /// </summary>
        [Flags]
        public enum Flag
        {
            /// <summary>
            /// Action has no flag.
            /// </summary>
            None = 0,

            /// <summary>
            /// Title that access control sent should be used, not the translated one.
            /// </summary>
            ForceTitle = 1,
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AccessControlItemAction() : base()
        {
            // Starts empty so Parameters is never null after construction; Init replaces it.
            Parameters = new List<AccessControlItemActionParameter>();
        }

        /// <summary>
        /// Reads the native action record at the address an item's action list holds.
        /// </summary>
        internal unsafe AccessControlItemAction(int pData) : this()
        {
            Init((CSecurityAction*)pData);
        }

        /// <summary>
        /// Creates unique action identifier.
        /// </summary>
        /// <remarks>
        /// Unique action identifier consists of access control identifier, type and token: Id-Type-Token
        /// </remarks>
        /// <returns>Unique identifier.</returns>
        public String GetUniqueIdentifier()
        {
            // Example: id 5, type 3, token "open" gives "5-3-open"; the type is written as a
            // number, not a name.
            return String.Format("{0}-{1}-{2}", AccessControlId, (Int32)Type, Token);
        }


        internal unsafe void Init(CSecurityAction* Data)
        {
            // Layout: access control id at 4, type at 8, then UTF-16 string pointers for token at
            // 12, title at 16 and internal id at 20.
            char* token = (char*)*(int*)((long)Data + 12);
            Token = new string(token);
            char* title = (char*)*(int*)((long)Data + 16);
            Title = new string(title);
            AccessControlId = *(int*)((long)Data + 4);
            Type = (ResourceType)(*(int*)((long)Data + 8));
            char* internalId = (char*)*(int*)((long)Data + 20);
            InternalId = new string(internalId);

            // Flags
            Flags = (AccessControlItemAction.Flag)(*(int*)((long)Data + 40));


            // A fresh list, so calling Init again replaces the parameters instead of adding to
            // them.
            Parameters = new List<AccessControlItemActionParameter>();
            uint i = 0U;
            // The parameter vector has its data pointer at 24 and its count at 28.
            uint count = ((uint)(*(int*)((long)Data + 24 + 4)));
            int v1 = 0;
            while (!(i == count))
            {
                // Each index is checked again before reading; when it is out of range ThrowHResult is
                // called and reading stops.
                if (i >= *(int*)((long)Data + 24 + 4))
                {
                    Module1.ThrowHResult(-2147024809);
                    break;
                }

                var param = (CSecurityActionParameter*)(*(int*)((long)Data + 24) + v1);
                var actionPararm = new AccessControlItemActionParameter();
                char* tok = (char*)*(int*)((long)param + 8);
                actionPararm.Token = new string(tok);
                char* title2 = (char*)*(int*)((long)param + 12);
                actionPararm.Title = new string(title2);
                char* description = (char*)*(int*)((long)param + 16);
                actionPararm.Description = new string(description);
                // Parameter record: type at 0, flags at 4, token, title and description pointers
                // at 8, 12 and 16.
                actionPararm.Type = (AccessControlItemActionParameterType)(*(int*)param);
                actionPararm.Flags = (AccessControlItemActionParameter.ParameterFlags)(*(int*)((long)param + 4));
                Parameters.Add(actionPararm);
                i = (uint)++i;
                // Parameter records are 20 bytes apart.
                v1 += 20;
            }
        }

    }
}
