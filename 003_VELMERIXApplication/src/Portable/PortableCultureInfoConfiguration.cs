/*
 * Builds the list of cultures the application offers. The default culture comes first, followed by
 * one culture for each subfolder of the Languages folder that sits beside the executing assembly.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Quanelin;
using VELMERIX.Common;

namespace VELMERIX.Application.Portable
{
	public static class PortableCultureInfoConfiguration
	{
		public static List<CultureInfo> GetAvailableCultureInfos()
		{
			string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string languagesDir = Path.Combine(exePath, "Languages");

			List<CultureInfo> cultures = new List<CultureInfo>
			{
				CultureInfoConfiguration.CreateDefaultCulture()
			};

			// Each subfolder name must be a culture name such as "de-DE". A name the CultureInfo
			// constructor rejects throws out of this method.
			if (Directory.Exists(languagesDir))
				cultures.AddRange(Directory.EnumerateDirectories(languagesDir)
					.Select(x => Path.GetFileName(x))
					.Select(x => new CultureInfo(x)));

			return cultures;
		}
	}
}
