/*
 * Stand-in for the few user32.dll and kernel32.dll entry points that the viewer and the document
 * manager call. Windows icon and cursor handles do not exist here: an icon's information refers to
 * the icon itself, and a cursor made from it is that same handle. Paths have no short form, so the
 * short path is the path. No window of another program is found (FindWindow, PostMessage). Ini
 * files are read as GetPrivateProfileString does. Focus, cursor position and foreground are
 * not known (GetFocus, GetCursorPos, SetForegroundWindow).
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

/*
 * GetPrivateProfileString: the value of key in [section] of an ini file (Windows separators in its
 * path are taken as '/'), else the default; the number of characters copied.
 */
#include <ctype.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, unsigned int size, const char *file)
{
    char path[4096], line[1024], *p, *eq;
    const char *value = def ? def : "";
    char found[1024];
    int inSection = 0;
    FILE *f;
    unsigned int n;

    snprintf(path, sizeof path, "%s", file);
    for (p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    f = fopen(path, "r");
    while (f != NULL && fgets(line, sizeof line, f) != NULL) {
        p = trim(line);
        if (*p == '[') {
            char *close = strchr(p, ']');
            if (close != NULL)
                *close = '\0';
            inSection = strcasecmp(trim(p + 1), section) == 0;
        } else if (inSection && (eq = strchr(p, '=')) != NULL) {
            *eq = '\0';
            if (strcasecmp(trim(p), key) == 0) {
                snprintf(found, sizeof found, "%s", trim(eq + 1));
                value = found;
                break;
            }
        }
    }
    if (f != NULL)
        fclose(f);
    if (size == 0)
        return 0;
    n = (unsigned int)strlen(value);
    if (n >= size)
        n = size - 1;
    memcpy(out, value, n);
    out[n] = '\0';
    return n;
}

/* Mono's windows have no native focus or foreground: no window has the focus, the cursor position
 * is not known, and bringing a window to the front is left to the window system. */
void *GetFocus(void)
{
    return 0;
}

typedef struct {
    int x;
    int y;
} POINT;

int GetCursorPos(POINT *point)
{
    point->x = 0;
    point->y = 0;
    return 0;
}

int SetForegroundWindow(void *window)
{
    return 1;
}
