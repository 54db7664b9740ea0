// Stand-in for the file browser package: FileSelector holds the chosen path, and EvmeVik.FileDialog
// lists a folder's folders and files and puts a picked file's path into its FileSelector. No window is
// drawn.
using System.IO;
using UnityEngine;

public class FileSelector : MonoBehaviour
{
	public string result = "";
}

namespace EvmeVik
{
	public class FileDialog : MonoBehaviour
	{
		public FileSelector selector;
		public string currentDir = "";
		public string[] dirs = new string[0];
		public string[] files = new string[0];

		public void OpenDir(string path)
		{
			currentDir = path;
			dirs = Directory.GetDirectories(path);
			files = Directory.GetFiles(path);
		}

		public void SelectFile(string path)
		{
			selector.result = path;
		}
	}
}
