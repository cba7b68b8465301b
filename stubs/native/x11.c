/* Stand-in for the Windows API: the X display behind the window functions (windows are X windows). */
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include "native.h"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static int opened;
static int failed;
static int (*previous_handler)(Display *, XErrorEvent *);

void x_lock(void) { pthread_mutex_lock(&lock); }
void x_unlock(void) { pthread_mutex_unlock(&lock); }

Display *x_display(void)
{
	if (!opened) {
		opened = 1;
		if (getenv("DISPLAY"))
			display = XOpenDisplay(NULL);
	}
	return display;
}

/* Errors on our own connection are noted; those of other connections (Mono's) go to their handler. */
static int on_error(Display *d, XErrorEvent *e)
{
	if (d == display) {
		failed = 1;
		return 0;
	}
	return previous_handler ? previous_handler(d, e) : 0;
}

void x_begin(void)
{
	failed = 0;
	previous_handler = XSetErrorHandler(on_error);
}

int x_end(void)
{
	XSync(display, False);
	XSetErrorHandler(previous_handler);
	return !failed;
}

static int has_property(Window w, const char *name)
{
	Atom type = None;
	int format;
	unsigned long n, after;
	unsigned char *data = NULL;
	XGetWindowProperty(display, w, XInternAtom(display, name, False), 0, 0, False, AnyPropertyType,
		&type, &format, &n, &after, &data);
	if (data)
		XFree(data);
	return type != None;
}

int x_title(Window w, char *buf, int size)
{
	Atom type;
	int format;
	unsigned long n = 0, after;
	unsigned char *data = NULL;
	int len = 0;
	if (size <= 0)
		return 0;
	buf[0] = 0;
	if (XGetWindowProperty(display, w, XInternAtom(display, "_NET_WM_NAME", False), 0, 4096, False,
			XInternAtom(display, "UTF8_STRING", False), &type, &format, &n, &after, &data) != Success || !data || n == 0) {
		if (data)
			XFree(data);
		data = NULL;
		n = 0;
		XGetWindowProperty(display, w, XA_WM_NAME, 0, 4096, False, AnyPropertyType,
			&type, &format, &n, &after, &data);
	}
	if (data && format == 8) {
		len = (int)n < size - 1 ? (int)n : size - 1;
		memcpy(buf, data, len);
		buf[len] = 0;
	}
	if (data)
		XFree(data);
	return len;
}

/* Under a window manager the child of the root is its frame; the program's own window is the one below it
   that has WM_STATE (or a title). */
static Window client_below(Window frame)
{
	Window root, parent, *children = NULL, found = 0;
	unsigned int n = 0, i;
	if (has_property(frame, "WM_STATE") || has_property(frame, "WM_NAME"))
		return frame;
	if (!XQueryTree(display, frame, &root, &parent, &children, &n))
		return frame;
	for (i = 0; i < n && !found; i++)
		if (has_property(children[i], "WM_STATE") || has_property(children[i], "WM_NAME"))
			found = children[i];
	if (children)
		XFree(children);
	return found ? found : frame;
}

Window x_toplevel(Window w)
{
	Window root, parent, *children;
	unsigned int n;
	Window rootwin = DefaultRootWindow(display);
	if (w == 0 || w == rootwin)
		return 0;
	for (;;) {
		children = NULL;
		if (!XQueryTree(display, w, &root, &parent, &children, &n))
			return 0;
		if (children)
			XFree(children);
		if (parent == rootwin || parent == 0)
			return client_below(w);
		/* Below a frame already: the first window up with WM_STATE is the top-level one. */
		if (has_property(w, "WM_STATE"))
			return w;
		w = parent;
	}
}
