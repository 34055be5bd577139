/*
 * LD_PRELOAD shim for running the program on a pseudo-terminal (a stand-in for a real serial
 * line). Mono's SerialPort reads and sets the modem lines (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC), which a pty does not have: the ioctl fails with ENOTTY and the port does not open.
 * Where that happens this shim reports success (TIOCMGET: no line set); every other call, and
 * every call that succeeds, is passed through unchanged.
 * Build: cc -shared -fPIC -o ptymodem.so ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*valodi)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!valodi)
		valodi = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	r = valodi(fd, request, arg);
	if (r == -1 && errno == ENOTTY &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg)
			*(int *)arg = 0;
		return 0;
	}
	return r;
}
