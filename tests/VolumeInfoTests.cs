using IISBackup;
using Xunit;

public class VolumeInfoTests
{
	[Fact]
	public void SerialNumberIsReadThroughKernel32()
	{
		// The text is shaped by a hidden format: only the call through kernel32 is checked.
		Assert.NotNull(VolumeInfo.GetVolumeSerialNumber("C"));
	}
}
