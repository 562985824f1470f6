using System.Linq;
using System.Reflection;
using VELMERIX.Application.Properties;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class ResourcesTextsTests
    {
        [Fact]
        public void EveryTextOfTheDesignerIsInTheBuiltResources()
        {
            var missing = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
                .Select(p => p.Name)
                .ToList();

            Assert.Empty(missing);
        }

        [Fact]
        public void TextIsMadeFromTheWordsOfItsName()
        {
            Assert.Equal("Activate live foreground", Resources.AcceleratorCommand_ActivateLiveForeground);
        }
    }
}
