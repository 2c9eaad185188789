// Stand-in for the vendor's Xceed.Zip library, which no package registry serves. Only the member
// that the zip wizard calls, zipping for real with System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Xceed.Zip
{
	public sealed class QuickZip
	{
		/// <summary>
		/// Adds the files, and folders with all they hold, to the zip file, making it when it does
		/// not exist. A file goes in under its name, a folder's files under the folder's name and
		/// their paths in it; an entry of the same name is replaced.
		/// </summary>
		public static void Zip(string zipFileName, params string[] filesToZip)
		{
			using (ZipArchive zip = ZipFile.Open(zipFileName, ZipArchiveMode.Update))
			{
				foreach (string path in filesToZip)
				{
					if (Directory.Exists(path))
					{
						string parent = Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd('/', '\\'));
						foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
							Add(zip, file, Path.GetFullPath(file).Substring(parent.Length + 1));
					}
					else
						Add(zip, path, Path.GetFileName(path));
				}
			}
		}

		private static void Add(ZipArchive zip, string file, string entryName)
		{
			entryName = entryName.Replace('\\', '/');
			ZipArchiveEntry old = zip.GetEntry(entryName);
			if (old != null)
				old.Delete();
			zip.CreateEntryFromFile(file, entryName, CompressionLevel.Optimal);
		}
	}
}
