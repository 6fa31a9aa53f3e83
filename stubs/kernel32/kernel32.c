/* Stands in for the three Windows loader calls KingAPIAdapter imports from kernel32.dll:
 * LoadLibrary, GetProcAddress and FreeLibrary, on dlopen, dlsym and dlclose.
 * Paths may use backslashes (the adapter builds "%iHyperDB%\executable_x64\hdKingAPI.dll"); they are read as
 * slashes. Mono marshals the C# strings as UTF-8 char*. The cyveMex.dll.config dllmap sends kernel32.dll here. */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *fileName)
{
    if (!fileName) return NULL;
    char *path = strdup(fileName);
    if (!path) return NULL;
    for (char *p = path; *p; p++)
        if (*p == '\\') *p = '/';
    void *h = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    free(path);
    return h;
}

void *GetProcAddress(void *module, const char *procName)
{
    return module && procName ? dlsym(module, procName) : NULL;
}

/* Windows' BOOL: nonzero on success. FreeLibrary(NULL) fails, as on Windows. */
int FreeLibrary(void *module)
{
    return module && dlclose(module) == 0;
}
