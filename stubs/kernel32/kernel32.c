/*
 * Stand-in for the one Windows function that LANTERIX.Windows.RestartManager imports from
 * kernel32.dll: RegisterApplicationRestart. There is no kernel32 here; a <dllmap> beside
 * LANTERIX.dll points Mono at this library. It keeps the command line it is given in the file
 * named by the environment variable LANTERIX_RESTART_FILE, and returns S_OK (0).
 */
#include <stdio.h>
#include <stdlib.h>

unsigned int RegisterApplicationRestart(const char *commandLine, int flags)
{
    const char *path = getenv("LANTERIX_RESTART_FILE");
    FILE *file;
    if (path == NULL || (file = fopen(path, "w")) == NULL)
        return 0x80004005; /* E_FAIL */
    if (commandLine != NULL)
        fputs(commandLine, file);
    fclose(file);
    return 0;
}
