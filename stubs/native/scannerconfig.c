/*
 * Stand-in for ScannerConfig.dll, the scanner configuration library of the Scanner configuration
 * panel (005). The scanners are the drivers listed in scannerlist.ini ([Scanners], one
 * "n=Name=<driver>$Type=<VRS type>$Mfg=<maker>$PrettyName=<scanner>$VRSCert=Yes|No$Installed=Yes|No"
 * line a scanner, the panel's own record format); updating the scanner list writes the stand-in
 * scanners of this machine (the toolkit's folder scanners) there when the file is missing. The
 * default scanner, the sources of each scanner with their properties, each scanner's default
 * source and the TWAIN user interface flag of each driver are kept as "key=value" lines in
 * scannerconfig.ini beside it. Both files are in $SCANNERCONFIG_DIR, else in
 * /usr/share/Galtarix/ScannerConfig (the common application data folder under Mono).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define MAX_LINES 1024
#define LINE 1024

static char *lines[MAX_LINES];
static int count;

static void path_of(char *path, size_t size, const char *file)
{
    const char *dir = getenv("SCANNERCONFIG_DIR");
    snprintf(path, size, "%s/%s", dir && *dir ? dir : "/usr/share/Galtarix/ScannerConfig", file);
}

static void make_dirs(const char *path)
{
    char dir[LINE];
    snprintf(dir, sizeof dir, "%s", path);
    for (char *p = dir + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(dir, 0755); *p = '/'; }
}

/* Reads the lines of a file into the table (the list or the store). */
static void load(const char *file)
{
    char path[LINE], line[LINE];
    for (int i = 0; i < count; i++) free(lines[i]);
    count = 0;
    path_of(path, sizeof path, file);
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (count < MAX_LINES && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (*line) lines[count++] = strdup(line);
    }
    fclose(f);
}

static void save(const char *file)
{
    char path[LINE];
    path_of(path, sizeof path, file);
    make_dirs(path);
    FILE *f = fopen(path, "w");
    if (!f) return;
    for (int i = 0; i < count; i++) fprintf(f, "%s\n", lines[i]);
    fclose(f);
}

static int find(const char *key)
{
    size_t n = strlen(key);
    for (int i = 0; i < count; i++)
        if (strncmp(lines[i], key, n) == 0 && lines[i][n] == '=') return i;
    return -1;
}

static const char *get(const char *key)
{
    int i = find(key);
    return i < 0 ? NULL : strchr(lines[i], '=') + 1;
}

static void set(const char *key, const char *value)
{
    char line[LINE];
    snprintf(line, sizeof line, "%s=%s", key, value);
    int i = find(key);
    if (i >= 0) { free(lines[i]); lines[i] = strdup(line); }
    else if (count < MAX_LINES) lines[count++] = strdup(line);
}

static void del(const char *key)
{
    int i = find(key);
    if (i < 0) return;
    free(lines[i]);
    memmove(lines + i, lines + i + 1, (count - i - 1) * sizeof *lines);
    count--;
}

static void copy_out(char *out, int size, const char *value)
{
    if (out && size > 0) snprintf(out, size, "%s", value ? value : "");
}

/* A field of a scanner record ("Mfg", "PrettyName", ...), copied into out. */
static void field(const char *record, const char *name, char *out, size_t size)
{
    char key[64];
    snprintf(key, sizeof key, "%s=", name);
    *out = 0;
    for (const char *p = record; p && *p; p = strchr(p, '$') ? strchr(p, '$') + 1 : NULL) {
        if (strncmp(p, key, strlen(key)) == 0) {
            p += strlen(key);
            size_t n = strcspn(p, "$");
            if (n >= size) n = size - 1;
            memcpy(out, p, n);
            out[n] = 0;
            return;
        }
    }
}

/* The record of the scanner named (its pretty name) in the scanner list, copied into record. */
static int scanner_record(const char *scanner, char *record, size_t size)
{
    char name[LINE];
    load("scannerlist.ini");
    for (int i = 0; i < count; i++) {
        const char *value = strchr(lines[i], '=');
        if (!value || lines[i][0] == '[') continue;
        field(value + 1, "PrettyName", name, sizeof name);
        if (scanner && strcmp(name, scanner) == 0) {
            snprintf(record, size, "%s", value + 1);
            return 1;
        }
    }
    return 0;
}

int ScannerConfig_DeviceHasSources(const char *device);

int ScannerConfig_Open(void) { return 0; }

int ScannerConfig_Close(void) { return 0; }

int ScannerConfig_CertifiedListExists(void) { return 1; }

/* The drivers installed here: the list is written with the stand-in scanners when missing. */
int ScannerConfig_UpdateScannerList(void)
{
    char path[LINE];
    path_of(path, sizeof path, "scannerlist.ini");
    FILE *f = fopen(path, "r");
    if (f) { fclose(f); return 0; }
    for (int i = 0; i < count; i++) free(lines[i]);
    count = 0;
    lines[count++] = strdup("[Scanners]");
    lines[count++] = strdup("0=Name=FolderScanner.drv$Type=2$Mfg=Galtarix$PrettyName=Folder Scanner$VRSCert=Yes$Installed=Yes");
    lines[count++] = strdup("1=Name=FolderScannerSimplex.drv$Type=1$Mfg=Galtarix$PrettyName=Folder Scanner Simplex$VRSCert=Yes$Installed=Yes");
    save("scannerlist.ini");
    return 0;
}

/* One scanner of the list a call, from the first when bFirst is set; 1 after the last. */
int ScannerConfig_GetDriverInfo(int bFirst, char *lpName, int cbName, char *lpMfr, int cbMfr, char *lpScannerName,
                                int cbScannerName, int *nDriverInstalled, int *nIsCertified, int *nVRSSupportType)
{
    static int next;
    char value[LINE];
    if (bFirst) next = 0;
    load("scannerlist.ini");
    int seen = 0;
    for (int i = 0; i < count; i++) {
        const char *record = strchr(lines[i], '=');
        if (!record || lines[i][0] == '[') continue;
        if (seen++ < next) continue;
        record++;
        next++;
        field(record, "Name", value, sizeof value); copy_out(lpName, cbName, value);
        field(record, "Mfg", value, sizeof value); copy_out(lpMfr, cbMfr, value);
        field(record, "PrettyName", value, sizeof value); copy_out(lpScannerName, cbScannerName, value);
        field(record, "Installed", value, sizeof value); *nDriverInstalled = strcmp(value, "Yes") == 0;
        field(record, "VRSCert", value, sizeof value); *nIsCertified = strcmp(value, "Yes") == 0;
        field(record, "Type", value, sizeof value); *nVRSSupportType = atoi(value);
        return 0;
    }
    return 1;
}

/* The names of the OEM's scanners, each ended by a zero byte; listLen: the buffer's size in, the bytes filled out. */
int ScannerConfig_GetVRSScannerList(const char *settingsPath, int certified, const char *oem, unsigned char *list, int *listLen)
{
    char mfg[LINE], name[LINE];
    int filled = 0, result = 0;
    load("scannerlist.ini");
    for (int i = 0; i < count; i++) {
        const char *record = strchr(lines[i], '=');
        if (!record || lines[i][0] == '[') continue;
        field(record + 1, "Mfg", mfg, sizeof mfg);
        field(record + 1, "PrettyName", name, sizeof name);
        if (oem && strcmp(mfg, oem) != 0) continue;
        int n = (int)strlen(name) + 1;
        if (filled + n > *listLen) { result = 1; break; }
        memcpy(list + filled, name, n);
        filled += n;
    }
    *listLen = filled;
    return result;
}

/* The default scanner, empty when none is set. */
int ScannerConfig_GetDefaultScanner(char *name, int size)
{
    load("scannerconfig.ini");
    const char *value = get("default");
    copy_out(name, size, value);
    return 0;
}

int ScannerConfig_ResetDefaultScanner(void)
{
    load("scannerconfig.ini");
    del("default");
    save("scannerconfig.ini");
    return 0;
}

static void source_key(char *key, size_t size, const char *scanner, const char *source)
{
    snprintf(key, size, "src|%s|%s", scanner, source);
}

/* Adds a source of the type with default properties; 1 when its name is taken. */
static int add_source(const char *scanner, const char *source, int type)
{
    char key[LINE], value[64];
    source_key(key, sizeof key, scanner, source);
    if (get(key)) return 1;
    snprintf(value, sizeof value, "%d,0,1,82,1", type);  /* the panel's defaults: no padding, JPEG quality 82, style 1 */
    set(key, value);
    return 0;
}

/* The scanner's two standard sources, of the first two source types of its VRS type. */
static int standard_sources(const char *scanner)
{
    char record[LINE], value[64], name[LINE], key[LINE];
    if (!scanner_record(scanner, record, sizeof record)) return -1;
    field(record, "Type", value, sizeof value);
    int type = atoi(value) * 10 + 1;
    load("scannerconfig.ini");
    snprintf(name, sizeof name, "%s VRS", scanner);
    add_source(scanner, name, type);
    snprintf(key, sizeof key, "defsrc|%s", scanner);
    if (!get(key)) set(key, name);
    snprintf(name, sizeof name, "%s", scanner);
    add_source(scanner, name, type + 1);
    save("scannerconfig.ini");
    return 0;
}

int ScannerConfig_CreateStandardSources(const char *scanner, const char *driver)
{
    return standard_sources(scanner);
}

/* Makes the scanner the default one, with its standard sources when it has none. */
int ScannerConfig_ConfigScanner(const char *scanner, const char *driver, int icDefault, int warnDriverNotInstalled, int silent)
{
    char record[LINE];
    if (!scanner_record(scanner, record, sizeof record)) return -1;
    load("scannerconfig.ini");
    set("default", scanner);
    save("scannerconfig.ini");
    if (!ScannerConfig_DeviceHasSources(scanner)) return standard_sources(scanner);
    return 0;
}

int ScannerConfig_ConfigScanner_ForAscent(const char *scanner, const char *driver, int icDefault, int warnDriverNotInstalled, int silent)
{
    return ScannerConfig_ConfigScanner(scanner, driver, icDefault, warnDriverNotInstalled, silent);
}

/* The scanner's sources and their types, each list ';'-separated, in the order they were made. */
int ScannerConfig_GetScannerSources(const char *scanner, char *names, int size, char *types, int size2)
{
    char prefix[LINE], key[LINE];
    size_t used = 0, used2 = 0;
    load("scannerconfig.ini");
    snprintf(prefix, sizeof prefix, "src|%s|", scanner);
    copy_out(names, size, "");
    copy_out(types, size2, "");
    for (int i = 0; i < count; i++) {
        if (strncmp(lines[i], prefix, strlen(prefix)) != 0) continue;
        const char *source = lines[i] + strlen(prefix);
        size_t n = strcspn(source, "=");
        snprintf(key, sizeof key, "%s%.*s", used ? ";" : "", (int)n, source);
        if (used + strlen(key) + 1 > (size_t)size) return -181;
        strcat(names + used, key);
        used += strlen(key);
        snprintf(key, sizeof key, "%s%d", used2 ? ";" : "", atoi(source + n + 1));
        if (used2 + strlen(key) + 1 > (size_t)size2) return -181;
        strcat(types + used2, key);
        used2 += strlen(key);
    }
    return 0;
}

int ScannerConfig_DeviceHasSources(const char *device)
{
    char prefix[LINE];
    load("scannerconfig.ini");
    snprintf(prefix, sizeof prefix, "src|%s|", device);
    for (int i = 0; i < count; i++)
        if (strncmp(lines[i], prefix, strlen(prefix)) == 0) return 1;
    return 0;
}

int ScannerConfig_GetScannerDefaultSource(const char *scanner, char *source, int size)
{
    char key[LINE];
    load("scannerconfig.ini");
    snprintf(key, sizeof key, "defsrc|%s", scanner);
    const char *value = get(key);
    copy_out(source, size, value);
    return value ? 0 : 1;
}

int ScannerConfig_SetScannerDefaultSource(const char *scanner, const char *source)
{
    char key[LINE];
    load("scannerconfig.ini");
    source_key(key, sizeof key, scanner, source);
    if (!get(key)) return 1;
    snprintf(key, sizeof key, "defsrc|%s", scanner);
    set(key, source);
    save("scannerconfig.ini");
    return 0;
}

/* 1 when a source of the name exists, with the name of its scanner. */
int ScannerConfig_SourceExists(const char *source, char *device, int size)
{
    load("scannerconfig.ini");
    copy_out(device, size, "");
    for (int i = 0; i < count; i++) {
        if (strncmp(lines[i], "src|", 4) != 0) continue;
        const char *scanner = lines[i] + 4, *bar = strchr(scanner, '|');
        if (!bar) continue;
        size_t n = strcspn(bar + 1, "=");
        if (strlen(source) == n && strncmp(bar + 1, source, n) == 0) {
            if (device && size > 0) snprintf(device, size, "%.*s", (int)(bar - scanner), scanner);
            return 1;
        }
    }
    return 0;
}

int ScannerConfig_CreateSource(const char *scanner, const char *source, const char *driver, int type, int certified)
{
    load("scannerconfig.ini");
    int result = add_source(scanner, source, type);
    save("scannerconfig.ini");
    return result;
}

int ScannerConfig_DeleteSource(const char *scanner, const char *source)
{
    char key[LINE];
    load("scannerconfig.ini");
    source_key(key, sizeof key, scanner, source);
    if (!get(key)) return 1;
    del(key);
    snprintf(key, sizeof key, "defsrc|%s", scanner);
    if (get(key) && strcmp(get(key), source) == 0) del(key);
    save("scannerconfig.ini");
    return 0;
}

int ScannerConfig_GetSourceProperties(const char *scanner, const char *source, int *type, int *enableWidthAlignment,
                                      int *alignmentOption, int *jpegCompression, int *style)
{
    char key[LINE];
    load("scannerconfig.ini");
    source_key(key, sizeof key, scanner, source);
    const char *value = get(key);
    if (!value) return 1;
    sscanf(value, "%d,%d,%d,%d,%d", type, enableWidthAlignment, alignmentOption, jpegCompression, style);
    return 0;
}

int ScannerConfig_SetSourceProperties(const char *scanner, const char *source, int enableWidthAlignment,
                                      int alignmentOption, int jpegCompression, int style)
{
    char key[LINE], value[64];
    int type = 0, ew, ao, jc, st;
    load("scannerconfig.ini");
    source_key(key, sizeof key, scanner, source);
    const char *old = get(key);
    if (!old) return 1;
    sscanf(old, "%d,%d,%d,%d,%d", &type, &ew, &ao, &jc, &st);
    snprintf(value, sizeof value, "%d,%d,%d,%d,%d", type, enableWidthAlignment, alignmentOption, jpegCompression, style);
    set(key, value);
    save("scannerconfig.ini");
    return 0;
}

int ScannerConfig_GetSourceProperty_TwainSourceEnable(const char *driver, int *enabled)
{
    char key[LINE];
    load("scannerconfig.ini");
    snprintf(key, sizeof key, "twain|%s", driver);
    const char *value = get(key);
    *enabled = value ? atoi(value) : 0;
    return 0;
}

int ScannerConfig_SetSourceProperty_TwainSourceEnable(const char *driver, int enabled)
{
    char key[LINE], value[16];
    load("scannerconfig.ini");
    snprintf(key, sizeof key, "twain|%s", driver);
    snprintf(value, sizeof value, "%d", enabled);
    set(key, value);
    save("scannerconfig.ini");
    return 0;
}

/* The scanner's sources are made anew: its standard sources alone. */
int ScannerConfig_RestoreDefaults(const char *scanner, const char *driver)
{
    char prefix[LINE], key[LINE];
    load("scannerconfig.ini");
    snprintf(prefix, sizeof prefix, "src|%s|", scanner);
    for (int i = count - 1; i >= 0; i--)
        if (strncmp(lines[i], prefix, strlen(prefix)) == 0) { free(lines[i]); memmove(lines + i, lines + i + 1, (count - i - 1) * sizeof *lines); count--; }
    snprintf(key, sizeof key, "defsrc|%s", scanner);
    del(key);
    save("scannerconfig.ini");
    return standard_sources(scanner);
}
