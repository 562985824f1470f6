using System;
using Quanelin.Export;
using Quanelin.Localization;
using Xunit;

namespace VELMERIX.Tests.CentralServer
{
    public class ManagedRulesTests
    {
        [Fact]
        public void ANewCompositeImagesProviderAndDataTakeTheirFirstEntries()
        {
            var identifier = Guid.NewGuid();
            var provider = new CompositeEventEntryImagesProvider();
            var data = new CompositeEventEntryImagesData();

            provider.AddProvider(new CompositeEventEntryImagesProvider.ProviderData { Identifier = identifier, Title = "Entrance" });
            data.AddImagesData(identifier, new CompositeEventEntryImagesData());

            Assert.Throws<ArgumentException>(() => provider.AddProvider(new CompositeEventEntryImagesProvider.ProviderData { Identifier = identifier }));
        }

        [Fact]
        public void AnEnumValueWithoutDisplayAttributeShowsItsOwnNameOrNumber()
        {
            Assert.Equal("Passive", Quanelin.ChannelStatus.Passive.GetDisplayName());
            Assert.Equal("42", EnumExtensions.GetDisplayName((Quanelin.ChannelStatus)42));
        }
    }
}
