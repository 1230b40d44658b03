// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// SalFile (current directory, INI settings, directories and files) and SalSolution (command line).
// The callers build paths with '\' separators: on systems whose separator is '/' they are turned into '/'.
using System;
using System.Collections.Generic;
using System.IO;

namespace Gupta.TD.Runtime.SalSystem
{
	public static class SalFile
	{
		private static readonly Dictionary<int, FileStream> files = new Dictionary<int, FileStream>();
		private static int lastHandle;

		internal static string LocalPath(string path)
		{
			path = path ?? "";
			if (Path.DirectorySeparatorChar == '/')
				path = path.Replace('\\', '/');
			return path;
		}

		public static bool GetCurrentDirectory(ref string dir)
		{
			dir = Directory.GetCurrentDirectory();
			return true;
		}

		// Reads key of [section] from an INI file; def when the file, section or key is missing.
		// Section and key names are compared without regard to case. Returns the length of the result.
		public static SalDecimal GetProfileString(string section, string key, string def, ref string result, string iniFile)
		{
			result = def ?? "";
			string path = LocalPath(iniFile);
			if (!File.Exists(path))
				return result.Length;
			bool inSection = false;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
					continue;
				if (line[0] == '[')
				{
					int end = line.IndexOf(']');
					string name = end > 0 ? line.Substring(1, end - 1).Trim() : line.Substring(1);
					inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
					continue;
				}
				if (!inSection)
					continue;
				int eq = line.IndexOf('=');
				if (eq < 0)
					continue;
				if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					result = line.Substring(eq + 1).Trim();
					break;
				}
			}
			return result.Length;
		}

		public static bool VisDosMakeAllDir(string dir)
		{
			try
			{
				Directory.CreateDirectory(LocalPath(dir));
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		// flags 4096 creates the file (emptying it if it exists); otherwise an existing file is opened.
		// Returns 1 and the handle in hFile, or -1 when the file cannot be opened.
		public static SalDecimal VisFileOpen(ref int hFile, string file, long flags = 4096)
		{
			try
			{
				FileStream fs = (flags & 4096) != 0
					? new FileStream(LocalPath(file), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite)
					: new FileStream(LocalPath(file), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				lock (files)
				{
					hFile = ++lastHandle;
					files[hFile] = fs;
				}
				return 1;
			}
			catch (Exception)
			{
				hFile = 0;
				return -1;
			}
		}

		public static SalDecimal VisFileClose(int hFile)
		{
			FileStream fs;
			lock (files)
			{
				if (!files.TryGetValue(hFile, out fs))
					return -1;
				files.Remove(hFile);
			}
			fs.Dispose();
			return 1;
		}

		public static SalDecimal VisFileRename(string from, string to)
		{
			try
			{
				File.Move(LocalPath(from), LocalPath(to));
				return 1;
			}
			catch (Exception)
			{
				return -1;
			}
		}
	}

	public static class SalSolution
	{
		// [0] is the path of the running program.
		public static SalArray<string> strArgArray = CommandLine();

		private static SalArray<string> CommandLine()
		{
			var args = new SalArray<string>();
			string[] cl = Environment.GetCommandLineArgs();
			for (int i = 0; i < cl.Length; i++)
				args[i] = cl[i];
			return args;
		}
	}
}
