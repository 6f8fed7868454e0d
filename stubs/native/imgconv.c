/*
 * Stand-in for the native ImgConv.dll image converter of the fast-scan document manager. It reads
 * the input image and writes it in the output type asked for (5: BMP, 6: PNG) into the output
 * folder, under the input's name with the new extension, through the GDI+ flat API of libgdiplus.
 */
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef unsigned short WCHAR16;
typedef struct { unsigned int d1; unsigned short d2, d3; unsigned char d4[8]; } CLSID16;
typedef struct { unsigned int version; void *callback; int noThread, noCodecs; } StartupInput;

static int (*pStartup)(unsigned long *, const StartupInput *, void *);
static int (*pLoad)(const WCHAR16 *, void **);
static int (*pSave)(void *, const WCHAR16 *, const CLSID16 *, const void *);
static int (*pDispose)(void *);

static int load_gdiplus(void)
{
    static unsigned long token;
    static int ready;
    void *lib;
    StartupInput input = { 1, NULL, 0, 0 };
    if (ready)
        return 1;
    lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (!lib)
        lib = dlopen("libgdiplus.so", RTLD_NOW);
    if (!lib)
        return 0;
    pStartup = dlsym(lib, "GdiplusStartup");
    pLoad = dlsym(lib, "GdipLoadImageFromFile");
    pSave = dlsym(lib, "GdipSaveImageToFile");
    pDispose = dlsym(lib, "GdipDisposeImage");
    ready = pStartup && pLoad && pSave && pDispose && pStartup(&token, &input, NULL) == 0;
    return ready;
}

/* UTF-8 to UTF-16 for code points below 0x10000, which file paths here use. */
static WCHAR16 *widen(const char *s)
{
    size_t n = strlen(s), i = 0, j = 0;
    WCHAR16 *w = malloc((n + 1) * sizeof(WCHAR16));
    while (i < n) {
        unsigned char c = (unsigned char)s[i];
        if (c < 0x80) { w[j++] = c; i += 1; }
        else if ((c & 0xE0) == 0xC0) { w[j++] = ((c & 0x1F) << 6) | (s[i + 1] & 0x3F); i += 2; }
        else { w[j++] = ((c & 0x0F) << 12) | ((s[i + 1] & 0x3F) << 6) | (s[i + 2] & 0x3F); i += 3; }
    }
    w[j] = 0;
    return w;
}

int ImgConvSameNameFastScan(const char *inFile, const char *outDir, int outType, int quality, int nameType,
                            const char *outName)
{
    CLSID16 encoder = { 0x557cf400, 0x1a04, 0x11d3, { 0x9a, 0x73, 0x00, 0x00, 0xf8, 0x1e, 0xf3, 0x2e } };
    const char *extension = outType == 5 ? ".bmp" : outType == 6 ? ".png" : NULL;
    const char *base = strrchr(outName, '/');
    char path[4096];
    void *image = NULL;
    WCHAR16 *win, *wout;
    int status;
    if (!extension)
        return -1;
    if (outType == 6)
        encoder.d1 = 0x557cf406;
    if (!load_gdiplus())
        return -2;
    base = base ? base + 1 : outName;
    snprintf(path, sizeof path, "%s/%.*s%s", outDir,
             (int)(strrchr(base, '.') ? strrchr(base, '.') - base : (long)strlen(base)), base, extension);
    win = widen(inFile);
    wout = widen(path);
    status = pLoad(win, &image);
    if (status == 0) {
        status = pSave(image, wout, &encoder, NULL);
        pDispose(image);
    }
    free(win);
    free(wout);
    return status == 0 ? 0 : -3;
}
