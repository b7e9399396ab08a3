/*
 * Each test builds a fresh ConfigStore and asserts on one of its results: lookups, file output,
 * logging and random text. The log test runs inside a new temporary folder made the working
 * directory, which shows the log lands in the current directory.
 */
using System;
using System.Collections;
using System.IO;
using IISBackup;
using Xunit;

public class ConfigStoreTests
{
	[Fact]
	public void AddedEntryIsFoundByKey()
	{
		ConfigStore store = new ConfigStore();
		store.AddEntry("server", "web01");

		Assert.Equal("web01", store.GetValueForKey("server"));
		// A key never added reads as "", not null.
		Assert.Equal("", store.GetValueForKey("port"));
	}

	[Fact]
	public void LookupValueChecksAMissingFieldOnlyWhenRequired()
	{
		ConfigStore store = new ConfigStore();
		ArrayList names = new ArrayList { "SiteId" };
		ArrayList values = new ArrayList { "3" };

		Assert.Equal("3", store.LookupValue(names, values, "SiteId", PathOptions.None, PathKind.Required));
		// With PathKind.Default a missing field gives "", while Required turns the same miss into
		// a plain Exception.
		Assert.Equal("", store.LookupValue(names, values, "Port", PathOptions.None, PathKind.Default));
		Assert.Throws<Exception>(() => store.LookupValue(names, values, "Port", PathOptions.None, PathKind.Required));
	}

	[Fact]
	public void WriteFileReplacesTheOutputFile()
	{
		ConfigStore store = new ConfigStore();
		store.WriteFile("first");
		store.WriteFile("second");

		// The second write replaces the file rather than appending.
		Assert.Equal("second", File.ReadAllText(store.OutputPath));
	}

	[Fact]
	public void AppendLogEntryKeepsEarlierEntries()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		string before = Environment.CurrentDirectory;
		try
		{
			Environment.CurrentDirectory = folder;
			ConfigStore store = new ConfigStore();
			store.AppendLogEntry("backup started", "site 1");
			store.AppendLogEntry("backup ended", "site 2");

			string[] files = Directory.GetFiles(folder);
			// Both entries go to one file, and the index comparison checks they keep their order.
			Assert.Single(files);
			string log = File.ReadAllText(files[0]);
			Assert.True(log.IndexOf("site 1") > -1 && log.IndexOf("site 1") < log.IndexOf("site 2"));
		}
		finally
		{
			// Restored first, so the folder is no longer the working directory when it is deleted.
			Environment.CurrentDirectory = before;
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void RandomStringHasTwoCharacters()
	{
		Assert.Equal(2, new ConfigStore().GenerateRandomString().Length);
	}
}
