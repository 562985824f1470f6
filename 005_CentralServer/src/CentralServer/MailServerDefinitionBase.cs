/*
 * Fixes the object type of every mail server object to OBJECT_TYPE.MAIL_SERVER.
 */
using VMS.Shared;

namespace CentralServer
{
    public abstract class MailServerDefinitionBase : MailServerResourceBase
    {
        public MailServerDefinitionBase()
          : base(OBJECT_TYPE.MAIL_SERVER)
        {
        }
    }
}
