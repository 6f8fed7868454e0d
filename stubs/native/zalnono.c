/*
 * Stand-in for the native ZalnoNo.dll configuration store (KCIO) and for the status texts of
 * Kcl310.dll. Settings are lines "category|name=value" in one text file: the path in the
 * environment variable KCIO_CONFIG, else $HOME/.kcio_config.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define KER_OK 0
#define KER_FAIL (-1)
#define KER_NOSUCHRSRC (-62)
#define KER_BUFTOOSMALL (-10)
#define MAX_LINE 4096

static const char *store_path(void)
{
    static char path[1024];
    const char *env = getenv("KCIO_CONFIG");
    if (env && *env)
        return env;
    snprintf(path, sizeof path, "%s/.kcio_config", getenv("HOME") ? getenv("HOME") : ".");
    return path;
}

static void make_key(char *key, size_t size, const char *category, const char *name)
{
    snprintf(key, size, "%s|%s=", category ? category : "", name ? name : "");
}

/* Copies the stored value of category|name into value; returns 1 when found. */
static int lookup(const char *category, const char *name, char *value, size_t size)
{
    char key[MAX_LINE], line[MAX_LINE];
    FILE *f = fopen(store_path(), "r");
    int found = 0;
    if (!f)
        return 0;
    make_key(key, sizeof key, category, name);
    while (fgets(line, sizeof line, f)) {
        if (strncmp(line, key, strlen(key)) == 0) {
            char *v = line + strlen(key);
            v[strcspn(v, "\r\n")] = 0;
            snprintf(value, size, "%s", v);
            found = 1;
        }
    }
    fclose(f);
    return found;
}

/* Rewrites the store with category|name set to value. */
static int store(const char *category, const char *name, const char *value)
{
    char key[MAX_LINE], line[MAX_LINE], tmp[1100];
    const char *path = store_path();
    FILE *in = fopen(path, "r"), *out;
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    out = fopen(tmp, "w");
    if (!out) {
        if (in)
            fclose(in);
        return KER_FAIL;
    }
    make_key(key, sizeof key, category, name);
    if (in) {
        while (fgets(line, sizeof line, in))
            if (strncmp(line, key, strlen(key)) != 0)
                fputs(line, out);
        fclose(in);
    }
    fprintf(out, "%s%s\n", key, value ? value : "");
    fclose(out);
    return rename(tmp, path) == 0 ? KER_OK : KER_FAIL;
}

int KCIO_GetConfigParamStr(const char *category, const char *name, char *value, int *size, const char *dflt)
{
    char found[MAX_LINE];
    int needed;
    if (!lookup(category, name, found, sizeof found)) {
        if (!dflt)
            return KER_NOSUCHRSRC;
        snprintf(found, sizeof found, "%s", dflt);
    }
    needed = (int)strlen(found) + 1;
    if (!value || *size < needed) {
        int asked = value != NULL;
        *size = needed;
        return asked ? KER_BUFTOOSMALL : KER_OK;
    }
    memcpy(value, found, needed);
    *size = needed;
    return KER_OK;
}

int KCIO_SetConfigParamStr(const char *category, const char *name, const char *value)
{
    return store(category, name, value);
}

int KCIO_GetConfigParamInt(const char *category, const char *name, int *value, const int *dflt)
{
    char found[MAX_LINE];
    if (!lookup(category, name, found, sizeof found)) {
        if (!dflt)
            return KER_NOSUCHRSRC;
        *value = *dflt;
        return KER_OK;
    }
    *value = atoi(found);
    return KER_OK;
}

int KCIO_SetConfigParamInt(const char *category, const char *name, int value)
{
    char text[32];
    snprintf(text, sizeof text, "%d", value);
    return store(category, name, text);
}

int KCLGetKERRStatusText(int status, char *text, int size, int *outStatus)
{
    const char *what = status == KER_NOSUCHRSRC ? "no such resource"
        : status == KER_BUFTOOSMALL ? "buffer too small" : "configuration error";
    int n = snprintf(text, size, "KCIO status %d: %s", status, what);
    *outStatus = KER_OK;
    return n < size ? n : size - 1;
}
