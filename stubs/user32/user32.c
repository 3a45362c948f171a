/* Stand-in for Windows' user32.dll under Mono, mapped by the dllmap in the config files of
   LANVANO.HDVideo.Business and LANVANO.HDVideo.Common. */
#include <stdlib.h>

#define SM_REMOTESESSION 0x1000

/* Only SM_REMOTESESSION is answered: non-zero when this is a remote session (SSH or xrdp). */
int GetSystemMetrics(int nIndex)
{
    if (nIndex == SM_REMOTESESSION)
    {
        return getenv("SSH_CONNECTION") != NULL || getenv("XRDP_SESSION") != NULL;
    }
    return 0;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    return 1;
}

int SetWindowPos(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, unsigned int uFlags)
{
    return 1;
}
