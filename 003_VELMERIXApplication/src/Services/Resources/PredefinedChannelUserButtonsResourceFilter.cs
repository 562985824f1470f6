/*
 * Keeps each channel's list of predefined user button identifiers in step with relation changes,
 * ignoring resource add, update and remove and the update begin and end calls. Both relation
 * handlers resolve the parent as a channel and the child as a user button through the server, and
 * they change the channel's list only when both resources exist.
 */
using VELMERIX.Application.Services.Resources;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
    public class PredefinedChannelUserButtonsResourceFilter : IUpdateResourceFilter
    {
        private readonly Server _server;

        public PredefinedChannelUserButtonsResourceFilter(Server server)
        {
            _server = server;
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public void AddResource(IResource resource)
        {
            //nothing to do
        }

        public void UpdateResource(IResource resource)
        {
        }

        public void RemoveResource(IResource resource)
        {
        }

        /// <summary>
        /// A relation whose channel or button cannot be found is silently skipped, so unrelated
        /// relations pass through unchanged.
        /// </summary>
        public void AddRelation(int parent, int child)
        {
            //channel - user button
            Channel channel;
            UserButton userButton;
            if (!GetChannelAndUserButton(parent,child,
                out channel,out userButton))
                return;

            channel.PredefinedUserButtonIdentifiers.Add(child);
        }

        public void RemoveRelation(int parent, int child)
        {
            //channel - user button
            Channel channel;
            UserButton userButton;
            if (!GetChannelAndUserButton(parent, child,
                out channel, out userButton))
                return;

            // The assertion reports when the button identifier was not in the channel's list.
            Trace.Assert(channel.PredefinedUserButtonIdentifiers.Remove(child));
        }

        /// <summary>
        /// The button is looked up only after the channel is found, so a missing channel leaves it
        /// null; the result is true only when both resolve.
        /// </summary>
        private bool GetChannelAndUserButton(int channelIdentifier, int buttonIdentifier,
            out Channel channel, out UserButton button)
        {
            button = null;
            channel = _server.FindResource<Channel>(channelIdentifier);
            if (channel == null)
                return false;

            button = _server.FindResource<UserButton>(buttonIdentifier);
            if (button == null)
                return false;

            return true;
        }
    }
}
