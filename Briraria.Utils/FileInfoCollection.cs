using System.Collections;
using System.IO;

namespace Briraria.Utils
{
	/// <summary>
	/// The source files whose units CodeGenerator writes, in the order of the units.
	/// </summary>
	public class FileInfoCollection : CollectionBase
	{
		public int Add(FileInfo file)
		{
			return List.Add(file);
		}
	}
}
