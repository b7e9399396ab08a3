/*
 * Checks SiteBackup on an empty metabase: first free id "1", the name free, and finding it throws.
 */
using System;
using IISBackup;
using Xunit;

public class SiteBackupTests
{
	[Fact]
	public void LookupsOnAnEmptyMetabase()
	{
		SiteBackup backup = new SiteBackup();

		Assert.Equal("1", backup.NextAvailableId());
		Assert.Equal(1, backup.HighestChildId());
		Assert.True(backup.IsNameAvailable("Default Web Site"));
		Assert.Throws<Exception>(() => backup.FindEntryName("Default Web Site"));
	}
}
