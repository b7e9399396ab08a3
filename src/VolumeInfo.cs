using System.Runtime.InteropServices;

namespace IISBackup
{
	public class VolumeInfo
	{
		[DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
		private static extern int GetVolumeInformation(string lpRootPathName, string lpVolumeNameBuffer, int nVolumeNameSize, ref int lpVolumeSerialNumber, int lpMaximumComponentLength, int lpFileSystemFlags, string lpFileSystemNameBuffer, int nFileSystemNameSize);

		public VolumeInfo()
		{
		}

		/// <summary>
		/// Returns the serial number of the given drive's volume, formatted as text.
		/// </summary>
		public static string GetVolumeSerialNumber(string drive)
		{
			int lpVolumeSerialNumber = 0;
			int nVolumeNameSize = 256;
			int lpMaximumComponentLength = 0;
			int lpFileSystemFlags = 0;
			string lpVolumeNameBuffer = null;
			string lpFileSystemNameBuffer = null;
			// The drive is joined with a fixed suffix to form the root path.
			string lpRootPathName = drive + string.Intern(Microsoft.Win32.Security.StringDecoder.Decode("䱣厂", 1505446953));
			// The return value is not checked; if the call does not set the serial, 0 is
			// formatted.
			GetVolumeInformation(lpRootPathName, lpVolumeNameBuffer, nVolumeNameSize, ref lpVolumeSerialNumber, lpMaximumComponentLength, lpFileSystemFlags, lpFileSystemNameBuffer, 256);
			return lpVolumeSerialNumber.ToString(string.Intern(Microsoft.Win32.Security.StringDecoder.Decode("渙", 303721889)));
		}
	}
}
