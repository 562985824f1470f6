using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Ri.Plugins
{
	/// <summary>
	/// Lets the program load assemblies that lie in other folders than its own: an assembly the
	/// runtime does not find is looked for, as "name.dll", in the added folders, in the order
	/// they were added.
	/// </summary>
	public static class PluginLoader
	{
		private static readonly List<string> Directories = new List<string>();

		static PluginLoader()
		{
			AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
		}

		public static void AddDirectory(string path)
		{
			lock (Directories)
			{
				if (!Directories.Contains(path))
				{
					Directories.Add(path);
				}
			}
		}

		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			string fileName = new AssemblyName(args.Name).Name + ".dll";

			lock (Directories)
			{
				foreach (string directory in Directories)
				{
					string path = Path.Combine(directory, fileName);
					if (File.Exists(path))
					{
						return Assembly.LoadFrom(path);
					}
				}
			}

			return null;
		}
	}
}
