/* Stand-in for Bin\STIUtil.dll, whose find_scanner asks the imaging service for the scanner.
 * Here the scanner counts as connected while the file named by STIUTIL_SCANNER_FILE
 * (default /tmp/scanner-connected) exists. Returns a Win32 BOOL. */
#include <stdlib.h>
#include <unistd.h>

int find_scanner(void)
{
    const char *path = getenv("STIUTIL_SCANNER_FILE");
    return access(path ? path : "/tmp/scanner-connected", F_OK) == 0;
}
