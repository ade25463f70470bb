/*
 * Part of the bridge stand-in (stubs/SR715): a pseudo-terminal has no modem lines, so the
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC requests that Mono's SerialPort makes on Open, DtrEnable and
 * RtsEnable fail there with ENOTTY. Preloaded (LD_PRELOAD) into the program, this answers them for
 * pseudo-terminals as a serial port would: the lines set are kept, DSR, CTS and CD read as on.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY && isatty(fd) && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        switch (request) {
        case TIOCMGET: *(int *)arg = lines; break;
        case TIOCMSET: lines = *(int *)arg | TIOCM_DSR | TIOCM_CTS | TIOCM_CD; break;
        case TIOCMBIS: lines |= *(int *)arg; break;
        case TIOCMBIC: lines &= ~*(int *)arg; break;
        }
        return 0;
    }
    return result;
}
