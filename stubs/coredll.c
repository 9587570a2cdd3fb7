/* Stand-in for coredll.dll, the Windows CE system library: only the named event that
 * RFID_125K's Program.Main uses to let one instance run. The event is a lock file named after
 * it; the first wait takes the lock, which the process holds until it exits, so the wait of a
 * second process started meanwhile times out. */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>

#define WAIT_TIMEOUT 258
#define WAIT_FAILED 0xFFFFFFFF

/* name is UTF-16; the handle is the lock file's descriptor plus one, so 0 stays the failure. */
intptr_t CreateEvent(void *attributes, int manualReset, int initialState, const uint16_t *name)
{
    char path[512];
    const char *dir = getenv("TMPDIR");
    int n = snprintf(path, sizeof path, "%s/", dir && *dir ? dir : "/tmp");
    for (; name && *name && n < (int)sizeof path - 7; name++)
        path[n++] = (*name < 128 && *name != '/') ? (char)*name : '_';
    strcpy(path + n, ".event");
    int fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
    return fd < 0 ? 0 : fd + 1;
}

int WaitForSingleObject(intptr_t handle, int milliseconds)
{
    if (handle <= 0)
        return (int)WAIT_FAILED;
    return flock((int)handle - 1, LOCK_EX | LOCK_NB) == 0 ? 0 : WAIT_TIMEOUT;
}
