/*
 * Builds the tree of layout templates shipped with the program on first access of
 * DefaultLayoutTemplatesVisualGroup and keeps it. InitializeDefaultLayoutTemplatesVisualGroup
 * starts the recursive read at the installation's LayoutTemplates folder, and ReadLayoutTemplates
 * turns each folder into a visual group. A null result is not kept, so a later access reads the
 * folders again.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Ralsavel.Diagnostics;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Services.Resources
{
	public partial class ResourcesService
	{
		/// <summary>
		/// Stays null until a read of the template folders succeeds.
		/// </summary>
		private VisualGroup _defaultLayoutTemplatesVisualGroup;

		/// <summary>
		/// The layout templates that come with the program: each file of the installation's
		/// LayoutTemplates folder holds one (LocalLayoutTemplateDataContract), each subfolder is a
		/// folder of templates. Null when they can't be read.
		/// </summary>
		public VisualGroup DefaultLayoutTemplatesVisualGroup =>
			_defaultLayoutTemplatesVisualGroup ?? (_defaultLayoutTemplatesVisualGroup = InitializeDefaultLayoutTemplatesVisualGroup());

		private static VisualGroup InitializeDefaultLayoutTemplatesVisualGroup()
		{
			// An exception from any file or subfolder leaves the whole recursion, so one
			// unreadable template makes the result null.
			try
			{
				return ReadLayoutTemplates(Path.Combine(ProductInformation.InstallationDirectory, "LayoutTemplates"),
					Properties.Resources.STR_LayoutsPaneViewModel_LayoutsPaneViewModel_LayoutTemplatesFolder_Title);
			}
			catch (Exception exception)
			{
				Trace.Write("{0}: {1}", Properties.Resources.STR_ResourcesService_InitializeDefaultLayoutTemplatesVisualGroup_Error, exception.Message);
				return null;
			}
		}

		private static VisualGroup ReadLayoutTemplates(string directory, string title)
		{
			var group = new VisualGroup(title, VisualGroupType.Layouts, true);
			// Subfolders are added before files, so each group lists its folders first, each
			// titled with the folder's name.
			foreach (string subdirectory in Directory.GetDirectories(directory))
			{
				group.Children.Add(ReadLayoutTemplates(subdirectory, Path.GetFileName(subdirectory)));
			}

			var serializer = new DataContractSerializer(typeof(LocalLayoutTemplateDataContract));
			// Only the folder's *.xml files are read; each becomes a read-only layout with no
			// server.
			foreach (string file in Directory.GetFiles(directory, "*.xml"))
			{
				LocalLayoutTemplateDataContract contract;
				using (FileStream stream = File.OpenRead(file))
				{
					contract = (LocalLayoutTemplateDataContract)serializer.ReadObject(stream);
				}

				var layout = new Layout(null)
				{
					Identifier = contract.Identifier,
					Title = contract.Title,
					RowCount = contract.RowCount,
					ColumnCount = contract.ColumnCount,
					ViewPorts = contract.ViewPorts.Select(LocalLayoutTemplateDataContract.ParseViewPort).ToArray(),
					IsReadOnly = true
				};
				layout.SetLocal(true);
				group.Children.Add(layout);
			}

			return group;
		}
	}
}
