/* Stand-in for shell32.dll's SHGetFileInfo: this machine has no shell icons, so no file's icon is found. */
#include <string.h>
#include "native.h"

/* The callers' SHFILEINFO: an icon handle, an icon index, attributes and two Ansi strings. */
struct shfileinfo {
	void *hIcon;
	int iIcon;
	unsigned int dwAttributes;
	char szDisplayName[256];
	char szTypeName[80];
};

void *SHGetFileInfo(const char *pszPath, unsigned int dwFileAttributes, struct shfileinfo *psfi, int cbFileInfo,
	unsigned int uFlags)
{
	(void)pszPath;
	(void)dwFileAttributes;
	(void)uFlags;
	if (psfi && cbFileInfo > 0)
		memset(psfi, 0, (size_t)cbFileInfo < sizeof *psfi ? (size_t)cbFileInfo : sizeof *psfi);
	return NULL;
}
