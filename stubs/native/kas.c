/*
 * Stand-in for the native KAS.dll, the settings bags of the imaging engine: KAS_SetSettingDword
 * writes one integer attribute of a named setting into a bag, a handle the engine hands out
 * (VrsCmd.GetGlobalBag). The values are kept in this process's memory.
 */
#include <string.h>

#define KER_OK 0
#define KER_FAIL (-1)
#define MAX_SETTINGS 256

struct setting {
    void *bag;
    char name[128];
    char attribute[64];
    int value;
};

static struct setting settings[MAX_SETTINGS];
static int count;

/* Sets bag's setting name.attribute to value; fails for no bag, no name or a full store. */
int KAS_SetSettingDword(void *bag, const char *name, const char *attribute, int value)
{
    int i;
    if (!bag || !name || !attribute || strlen(name) >= sizeof settings[0].name
        || strlen(attribute) >= sizeof settings[0].attribute)
        return KER_FAIL;
    for (i = 0; i < count; i++) {
        if (settings[i].bag == bag && strcmp(settings[i].name, name) == 0
            && strcmp(settings[i].attribute, attribute) == 0)
            break;
    }
    if (i == count) {
        if (count == MAX_SETTINGS)
            return KER_FAIL;
        settings[i].bag = bag;
        strcpy(settings[i].name, name);
        strcpy(settings[i].attribute, attribute);
        count++;
    }
    settings[i].value = value;
    return KER_OK;
}
