/*
 * Stand-in for the few user32.dll and kernel32.dll entry points that the viewer and the document
 * manager call. Windows icon and cursor handles do not exist here: an icon's information refers to
 * the icon itself, and a cursor made from it is that same handle. Paths have no short form, so the
 * short path is the path. No window of another program is found (FindWindow, PostMessage).
 */
#include <stdio.h>
#include <string.h>

typedef struct {
    int fIcon;
    int xHotspot;
    int yHotspot;
    void *hbmMask;
    void *hbmColor;
} ICONINFO;

int GetIconInfo(void *hIcon, ICONINFO *info)
{
    info->fIcon = 1;
    info->xHotspot = 0;
    info->yHotspot = 0;
    info->hbmMask = NULL;
    info->hbmColor = hIcon;
    return hIcon != NULL;
}

void *CreateIconIndirect(ICONINFO *info)
{
    return info->hbmColor;
}

unsigned int GetShortPathName(const char *longPath, char *shortPath, unsigned int size)
{
    unsigned int needed = (unsigned int)strlen(longPath);
    if (shortPath == NULL || size <= needed)
        return needed + 1;
    memcpy(shortPath, longPath, needed + 1);
    return needed;
}

/*
 * The Exceptions panel tells the scanning tray program's window that the traps changed. No
 * Windows window (and no tray program) exists here, so none is found and nothing is posted.
 */
void *FindWindow(const char *className, const char *windowName)
{
    return NULL;
}

int PostMessage(void *window, unsigned int message, unsigned int wParam, unsigned int lParam)
{
    return 0;
}
