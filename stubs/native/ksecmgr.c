/*
 * Stand-in for KSecMgr.dll, the security manager of the legacy scanners. No security manager and
 * no scanner licence exist here: every query answers that scanning is not permitted, with no
 * licence found (error 1).
 */
#include <string.h>

int SecurityManager_GetCurrentStateEx(int feature, int *permitted, int *state, int *licenseFound,
                                      int *licenseRequired, int *globalBag, char *scannerMake, char *scannerModel)
{
    (void)feature;
    *permitted = 0;
    *state = 0;
    *licenseFound = 0;
    *licenseRequired = 0;
    *globalBag = 0;
    if (scannerMake) scannerMake[0] = '\0';
    if (scannerModel) scannerModel[0] = '\0';
    return 1;
}
