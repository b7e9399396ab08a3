/* Stand-in for Windows' kernel32.dll, which these machines lack: only GetVolumeInformation, with the arguments that
   VolumeInfo's DllImport declares. It asks statvfs about the root path and gives the file system id as the serial
   number; on failure it returns 0 and leaves the serial alone, as the real call does. The name buffers are not written. */
#include <sys/statvfs.h>

int GetVolumeInformation(const char *rootPathName, char *volumeNameBuffer, int volumeNameSize, int *volumeSerialNumber,
                         int maximumComponentLength, int fileSystemFlags, char *fileSystemNameBuffer, int fileSystemNameSize)
{
    struct statvfs info;
    if (statvfs(rootPathName, &info) != 0)
        return 0;
    *volumeSerialNumber = (int)info.f_fsid;
    return 1;
}
