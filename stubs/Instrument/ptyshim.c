/*
 * LD_PRELOAD shim for the instrument stand-in's line: Mono 6.8's SerialPort sets DTR and RTS
 * with the TIOCMGET/TIOCMSET ioctls, which a pty refuses with ENOTTY, so Open throws
 * "Inappropriate ioctl for device". Where the real ioctl fails that way for those two
 * requests, this answers as a line with no modem signals would; every other call is passed on.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int ret;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == 0)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
