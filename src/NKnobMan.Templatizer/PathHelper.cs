using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace NKnobMan.Templatizer
{
	/// <summary>Find the path from one place to another</summary>
	public class PathHelper
	{
		/// <summary>
		/// Returns the path leading from the folder absolutePath to relativeTo; for example, from
		/// C:\a\b to C:\a\c\f.txt gives ..\c\f.txt.
		/// </summary>
		public static string RelativePath(string absolutePath, string relativeTo)
		{
			// Segments are compared case-sensitively, and split only on the platform separator.
			string[] absoluteDirectories = absolutePath.Split(Path.DirectorySeparatorChar);
			string[] relativeDirectories = relativeTo.Split(Path.DirectorySeparatorChar);

			//Get the shortest of the two paths
			int length = absoluteDirectories.Length < relativeDirectories.Length ? absoluteDirectories.Length : relativeDirectories.Length;

			//Use to determine where in the loop we exited
			int lastCommonRoot = -1;
			int index;

			//Find common root
			for (index = 0; index < length; index++)
				if (absoluteDirectories[index] == relativeDirectories[index])
					lastCommonRoot = index;
				else
					break;

			//If we didn't find a common prefix then throw
			if (lastCommonRoot == -1)
			{
				// Thrown when even the first segments differ, such as on different drives.
				throw new ArgumentException("Paths do not have a common base");
			}

			//Build up the relative path
			StringBuilder relativePath = new StringBuilder();

			//Add on the ..
			for (index = lastCommonRoot + 1; index < absoluteDirectories.Length; index++)
				if (absoluteDirectories[index].Length > 0)
					relativePath.Append(".." + Path.DirectorySeparatorChar);

			//Add on the folders
			for (index = lastCommonRoot + 1; index < relativeDirectories.Length - 1; index++)
				relativePath.Append(relativeDirectories[index] + Path.DirectorySeparatorChar);
			// The last segment is appended without a separator. An empty last segment, from a
			// trailing separator, adds neither ".." nor text.
			relativePath.Append(relativeDirectories[relativeDirectories.Length - 1]);

			return relativePath.ToString();
		}
	}
}
