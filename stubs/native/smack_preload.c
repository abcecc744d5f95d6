/* Stand-in for the kernel's SMACK attribute: an LD_PRELOAD library that answers reads of
 * /proc/self/attr/current with the label in SMACK_LABEL (this machine's kernel has no SMACK and
 * refuses that read) and passes every other open on unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/types.h>
#include <unistd.h>

static int label_fd(const char *path)
{
    const char *label = getenv("SMACK_LABEL");
    if (path == NULL || label == NULL || strcmp(path, "/proc/self/attr/current") != 0)
        return -1;
    int fd = memfd_create("smack-label", 0);
    if (fd < 0)
        return -1;
    if (write(fd, label, strlen(label)) < 0 || lseek(fd, 0, SEEK_SET) < 0) {
        close(fd);
        return -1;
    }
    return fd;
}

static mode_t mode_of(int flags, va_list ap)
{
    return (flags & (O_CREAT | O_TMPFILE)) ? va_arg(ap, mode_t) : 0;
}

#define OPEN_AT(name)                                                          \
    int name(int dirfd, const char *path, int flags, ...)                      \
    {                                                                          \
        static int (*real)(int, const char *, int, ...);                       \
        va_list ap;                                                            \
        va_start(ap, flags);                                                   \
        mode_t mode = mode_of(flags, ap);                                      \
        va_end(ap);                                                            \
        int fd = label_fd(path);                                               \
        if (fd >= 0)                                                           \
            return fd;                                                         \
        if (real == NULL)                                                      \
            real = dlsym(RTLD_NEXT, #name);                                    \
        return real(dirfd, path, flags, mode);                                 \
    }

/* open and open64 go through the interposed openat, relative to the working directory. */
#define OPEN(name, at_name)                                                    \
    int name(const char *path, int flags, ...)                                 \
    {                                                                          \
        va_list ap;                                                            \
        va_start(ap, flags);                                                   \
        mode_t mode = mode_of(flags, ap);                                      \
        va_end(ap);                                                            \
        return at_name(AT_FDCWD, path, flags, mode);                           \
    }

OPEN_AT(openat)
OPEN_AT(openat64)
OPEN(open, openat)
OPEN(open64, openat64)
