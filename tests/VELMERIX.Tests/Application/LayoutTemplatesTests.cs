/*
 * Writes layout template XML files into a LayoutTemplates folder under the installation directory
 * and checks how ResourcesService.DefaultLayoutTemplatesVisualGroup reads them. Files at the top
 * level become layouts, and subfolders become nested groups named after the folder. With no folder
 * the group is null, which is why the first test deletes the folder in its finally block.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Shared.Helpers;
using Xunit;

namespace VELMERIX.Tests.Application
{
    public class LayoutTemplatesTests
    {
        private static readonly string Folder = Path.Combine(ProductInformation.InstallationDirectory, "LayoutTemplates");

        /// <summary>
        /// Serializes a one-row, two-column template with DataContractSerializer, creating the
        /// parent folder first so that paths into a subfolder work.
        /// </summary>
        private static void WriteTemplate(string path, int identifier, string title, params string[] viewPorts)
        {
            var contract = new LocalLayoutTemplateDataContract { Identifier = identifier, Title = title, RowCount = 1, ColumnCount = 2 };
            contract.ViewPorts.AddRange(viewPorts);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                new DataContractSerializer(typeof(LocalLayoutTemplateDataContract)).WriteObject(stream, contract);
            }
        }

        [Fact]
        public void TemplatesAreReadFromTheInstallationFolderAndItsSubfolders()
        {
            try
            {
                // The second viewport string begins with 0.5, which must come back as that
                // viewport's X.
                WriteTemplate(Path.Combine(Folder, "two.xml"), 2, "Two", "0,0,0.5,1", "0.5,0,0.5,1");
                WriteTemplate(Path.Combine(Folder, "Wide", "one.xml"), 1, "One", "0,0,1,1");

                VisualGroup templates = new ResourcesService().DefaultLayoutTemplatesVisualGroup;

                VisualGroup wide = templates.Children.OfType<VisualGroup>().Single();
                Assert.Equal("Wide", wide.Title);
                Assert.Equal("One", wide.Children.OfType<Layout>().Single().Title);
                Layout two = templates.Children.OfType<Layout>().Single();
                Assert.Equal(2, two.Identifier);
                Assert.Equal(2, two.ColumnCount);
                Assert.Equal(0.5, two.ViewPorts[1].X);
                // Templates read from files must come back both local and read-only.
                Assert.True(two.IsLocal && two.IsReadOnly);
            }
            finally
            {
                // Deleting recursively also removes the Wide subfolder and its file.
                Directory.Delete(Folder, true);
            }
        }

        [Fact]
        public void NoTemplatesFolderGivesNoTemplatesGroup()
        {
            Assert.Null(new ResourcesService().DefaultLayoutTemplatesVisualGroup);
        }
    }
}
