/* Stand-in for kernel32.dll's GetCurrentProcess and advapi32.dll's token privilege functions, which the
   shutdown path calls before user32's ExitWindowsEx (that refuses: see user32.c). */
#include <string.h>
#include <strings.h>
#include "native.h"

/* The pseudo handle that stands for the calling process, as on Windows. */
void *GetCurrentProcess(void)
{
	return (void *)(intptr_t)-1;
}

/* A user may open their own process's token: the handle is the process handle it was asked for. */
BOOL OpenProcessToken(void *ProcessHandle, int DesiredAccess, void **TokenHandle)
{
	(void)DesiredAccess;
	if (ProcessHandle != (void *)(intptr_t)-1 || !TokenHandle)
		return FALSE;
	*TokenHandle = (void *)(intptr_t)-2;
	return TRUE;
}

/* The locally unique ids of the privileges Windows defines that the code names. */
BOOL LookupPrivilegeValue(const char *lpSystemName, const char *lpName, int64_t *lpLuid)
{
	(void)lpSystemName;
	if (!lpName || !lpLuid || strcasecmp(lpName, "SeShutdownPrivilege") != 0)
		return FALSE;
	*lpLuid = 19;
	return TRUE;
}

/* Enabling or disabling privileges of the own token succeeds; nothing else depends on them here. */
BOOL AdjustTokenPrivileges(void *TokenHandle, BOOL DisableAllPrivileges, void *NewState, int BufferLength,
	void *PreviousState, void *ReturnLength)
{
	(void)DisableAllPrivileges;
	(void)NewState;
	(void)BufferLength;
	(void)PreviousState;
	(void)ReturnLength;
	return TokenHandle == (void *)(intptr_t)-2;
}
