/* Stand-in for Windows' shell32.dll: there is no system icon list and no taskbar here. */
#include <stdint.h>
#include <string.h>

void *SHGetFileInfo(const char *path, uint32_t attributes, void *info, uint32_t size, uint32_t flags)
{
	memset(info, 0, size);
	return 0;
}

uint32_t SHAppBarMessage(int32_t message, void *data) { return 0; }
