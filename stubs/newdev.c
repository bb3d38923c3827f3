/* Stand-in for Windows' newdev.dll, for running PnpUpdater off Windows.
   Its devices are the hardware IDs that the INF file names; installing on one succeeds. */
#define _GNU_SOURCE
#include <errno.h>
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>

static char *utf8(const char16_t *s, size_t length, char *d)
{
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    char *in = (char *)s, *out = d;
    size_t inLeft = 2 * length, outLeft = 3 * length;
    iconv(cd, &in, &inLeft, &out, &outLeft);
    iconv_close(cd);
    *out = 0;
    return d;
}

int UpdateDriverForPlugAndPlayDevices(void *hwndParent, const char16_t *hardwareId, const char16_t *fullInfPath,
                                      unsigned installFlags, int *rebootRequired)
{
    size_t idLength = 0, pathLength = 0;
    while (hardwareId[idLength]) idLength++;
    while (fullInfPath[pathLength]) pathLength++;
    if (!idLength || !pathLength) {
        errno = 87; /* ERROR_INVALID_PARAMETER */
        return 0;
    }
    char id[3 * idLength + 1], path[3 * pathLength + 1];
    FILE *f = fopen(utf8(fullInfPath, pathLength, path), "rb");
    if (!f) {
        errno = 2; /* ERROR_FILE_NOT_FOUND */
        return 0;
    }
    fseek(f, 0, SEEK_END);
    char *text = malloc(ftell(f) + 1), *p = text;
    rewind(f);
    for (int c; (c = fgetc(f)) != EOF;)
        if (c) *p++ = c; /* so that a UTF-16 INF reads as its ASCII text */
    *p = 0;
    fclose(f);
    int found = strcasestr(text, utf8(hardwareId, idLength, id)) != NULL;
    free(text);
    if (!found)
        errno = (int)0xE000020B; /* ERROR_NO_SUCH_DEVINST */
    return found;
}
