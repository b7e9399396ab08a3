// Runs one SiteBackup command: Example.exe COMMAND [NAME=VALUE ...]
using System;
using System.Collections;
using IISBackup;

class Program
{
	static int Main(string[] args)
	{
		ArrayList fieldNames = new ArrayList();
		ArrayList fieldValues = new ArrayList();
		for (int i = 1; i < args.Length; i++)
		{
			// Every argument after the command must be NAME=VALUE: without '=' IndexOf gives -1
			// and Substring throws, while a value may itself hold '=' because only the first one
			// splits.
			int equals = args[i].IndexOf('=');
			fieldNames.Add(args[i].Substring(0, equals));
			fieldValues.Add(args[i].Substring(equals + 1));
		}

		ArrayList entryTypes = new ArrayList();
		ArrayList entryNames = new ArrayList();
		string msg;
		// With no arguments the command is null; the entry lists come back filled in step and
		// print pairwise.
		int result = new SiteBackup().RunCommand(args.Length > 0 ? args[0] : null, fieldNames, fieldValues, entryTypes, entryNames, out msg);
		Console.WriteLine("RunCommand returned " + result + ": " + msg);
		for (int i = 0; i < entryTypes.Count; i++)
		{
			Console.WriteLine(entryTypes[i] + " " + entryNames[i]);
		}
		// Any nonzero result exits with 1.
		return result == 0 ? 0 : 1;
	}
}
