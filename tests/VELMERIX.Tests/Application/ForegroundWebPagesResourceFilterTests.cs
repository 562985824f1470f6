/*
 * Checks that ForegroundWebPagesResourceFilter keeps in Children only the client web pages whose
 * configuration asks for a separate tab. UpdateResource re-checks a page after its configuration
 * changes, moving it in or out, and RemoveResource drops it.
 */
using System.Linq;
using Quanelin.Serialization.ClientWebPages;
using VELMERIX.Application.Services.HttpPlugins;
using VELMERIX.Application.Services.Resources;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ForegroundWebPagesResourceFilterTests
    {
        private static ClientWebPage Page(int identifier, bool separateTab)
        {
            return new ClientWebPage
            {
                Identifier = identifier,
                Configuration = new ClientWebPageConfiguration { ShowInSeparateTab = separateTab }
            };
        }

        [Fact]
        public void OnlyPagesShownInTheirOwnTabAreCollectedAndAnUpdateMovesThemInOrOut()
        {
            var filter = new ForegroundWebPagesResourceFilter(null);
            ClientWebPage tab = Page(1, true);
            ClientWebPage inline = Page(2, false);

            // Both pages are added in one batch between BeginUpdate and EndUpdate, and only the
            // page set to its own tab is kept.
            filter.BeginUpdate();
            filter.AddResource(tab);
            filter.AddResource(inline);
            filter.EndUpdate();
            Assert.Equal(new[] { tab }, filter.Children.Cast<ClientWebPage>());

            tab.Configuration = new ClientWebPageConfiguration { ShowInSeparateTab = false };
            filter.UpdateResource(tab);
            inline.Configuration = new ClientWebPageConfiguration { ShowInSeparateTab = true };
            filter.UpdateResource(inline);
            // Updating the same page twice must still list it only once.
            filter.UpdateResource(inline);
            Assert.Equal(new[] { inline }, filter.Children.Cast<ClientWebPage>());

            // Removing the only listed page leaves Children empty.
            filter.RemoveResource(inline);
            Assert.Empty(filter.Children);
        }
    }
}
