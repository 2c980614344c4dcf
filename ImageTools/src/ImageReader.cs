using System;
using System.IO;
using System.Drawing;

namespace ImageTools
{
	public class ImageReader
	{

		public ImageReader()
		{
		}

		/// <summary>
		/// Returns the path as it is on disk. Paths are stored lowercased; where the file system
		/// tells case (Mono on Linux), each missing part is matched without regard to case.
		/// </summary>
		public static string ExistingPath(string path)
		{
			if (path == null || path.Length == 0 || File.Exists(path) || Directory.Exists(path)) return path;
			string name = path.Replace('\\', Path.DirectorySeparatorChar);
			string dir = Path.GetDirectoryName(name);
			if (dir == null || dir.Length == 0 || !Directory.Exists(dir = ExistingPath(dir))) return path;
			foreach (string entry in Directory.GetFileSystemEntries(dir))
				if (string.Compare(Path.GetFileName(entry), Path.GetFileName(name), true) == 0) return entry;
			return path;
		}

		public static Image GetImage(string data)
		{
			return Image.FromStream(GetStream(data));
		}

		public static Bitmap GetBitmap(string data)
		{
			return (Bitmap)ImageReader.GetImage(data);
		}

		private static MemoryStream GetStream(string data)
		{
			return new MemoryStream(Convert.FromBase64String(data));
		}
	}
}
