/* Stand-in for the modem-control lines of a real serial port: an LD_PRELOAD shim that lets Mono
 * open a pseudo-terminal as a SerialPort. A pty has no modem lines, so TIOCMGET/TIOCMSET/TIOCMBIS/
 * TIOCMBIC fail with ENOTTY; here they succeed and keep the bits.
 * Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

static int (*real_ioctl)(int, unsigned long, ...);
static int bits = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long req, ...)
{
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real_ioctl(fd, req, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL)) {
        switch (req) {
        case TIOCMGET: *(int *)arg = bits; errno = 0; return 0;
        case TIOCMSET: bits = *(int *)arg; errno = 0; return 0;
        case TIOCMBIS: bits |= *(int *)arg; errno = 0; return 0;
        case TIOCMBIC: bits &= ~*(int *)arg; errno = 0; return 0;
        }
    }
    return r;
}
