/* Stand-in for user32.dll (window, message, clipboard-chain and input functions) on an X display.
   A window handle (HWND) is an X window id; for windows of this process it is the Handle that Mono's
   WinForms gives the control, so that Control.FromHandle understands it. Strings are UTF-8 (Mono's
   marshalling of Ansi/Auto strings). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <pthread.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include "native.h"

#define SW_HIDE 0
#define SW_SHOWMINIMIZED 2
#define SW_MAXIMIZE 3
#define SW_MINIMIZE 6
#define SW_SHOWMINNOACTIVE 7
#define SW_FORCEMINIMIZE 11
#define SPI_GETFOREGROUNDLOCKTIMEOUT 0x2000
#define SPI_SETFOREGROUNDLOCKTIMEOUT 0x2001
#define WM_COPYDATA 0x004A

/* The handle a caller gets for the top-level window t: Mono's for its own windows, else t. */
static intptr_t handle_for(Window t)
{
	intptr_t own;
	if (t == 0)
		return 0;
	own = mono_handle(t);
	return own ? own : (intptr_t)t;
}

/* Opens the display (returns 0 if there is none) and finds the top-level window of hwnd (0 if it is gone);
   end() closes what begin() opened. */
static int begin(intptr_t hwnd, Window *top)
{
	x_lock();
	if (!x_display()) {
		x_unlock();
		return 0;
	}
	x_begin();
	*top = hwnd ? x_toplevel((Window)hwnd) : 0;
	return 1;
}

static int end(void)
{
	int ok = x_end();
	x_unlock();
	return ok;
}

static int matches(Window w, const char *title)
{
	char buf[1024];
	x_title(w, buf, sizeof buf);
	return strcmp(buf, title) == 0;
}

static int class_matches(Window w, const char *name)
{
	XClassHint hint = { 0 };
	int same = 0;
	if (XGetClassHint(x_display(), w, &hint)) {
		same = (hint.res_class && strcmp(hint.res_class, name) == 0) || (hint.res_name && strcmp(hint.res_name, name) == 0);
		if (hint.res_name)
			XFree(hint.res_name);
		if (hint.res_class)
			XFree(hint.res_class);
	}
	return same;
}

static int viewable(Window w)
{
	XWindowAttributes a;
	return XGetWindowAttributes(x_display(), w, &a) && a.map_state == IsViewable;
}

/* The top-level windows: the root's children and, under a window manager's frames, their children. */
static Window find_toplevel(const char *cls, const char *title)
{
	Display *d = x_display();
	Window root, parent, *children = NULL, *inner, found = 0;
	unsigned int n = 0, m, i, j;
	if (!XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n))
		return 0;
	/* Windows searches from the top of the Z order; XQueryTree lists bottom first. */
	for (i = n; i-- > 0 && !found;) {
		Window w = children[i];
		if ((!title || matches(w, title)) && (!cls || class_matches(w, cls)) && (title || cls))
			found = w;
		inner = NULL;
		m = 0;
		if (!found && XQueryTree(d, w, &root, &parent, &inner, &m)) {
			for (j = m; j-- > 0 && !found;)
				if ((!title || matches(inner[j], title)) && (!cls || class_matches(inner[j], cls)) && (title || cls))
					found = inner[j];
		}
		if (inner)
			XFree(inner);
	}
	if (children)
		XFree(children);
	return found;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
	Window found;
	intptr_t handle;
	Window none;
	if (!begin(0, &none))
		return NULL;
	found = find_toplevel(lpClassName, lpWindowName);
	handle = handle_for(found);
	end();
	return (void *)handle;
}

int GetWindowText(void *hWnd, char *lpString, int nMaxCount)
{
	Window top;
	int len = 0;
	if (!begin((intptr_t)hWnd, &top))
		return 0;
	if (top && lpString && nMaxCount > 0)
		len = x_title(top, lpString, nMaxCount);
	else if (lpString && nMaxCount > 0)
		lpString[0] = 0;
	end();
	return len;
}

void *GetParent(void *hWnd)
{
	Window top, root, parent, w = (Window)hWnd, *children;
	unsigned int n;
	intptr_t own = (intptr_t)hWnd, result = 0;
	if (!begin((intptr_t)hWnd, &top))
		return NULL;
	/* A top-level window has no parent; a child window's parent is the window of the control that holds it
	   (a WinForms control has two X windows, both standing for its handle). */
	if (top) {
		own = handle_for(w);
		while (!result && w != top && XQueryTree(x_display(), w, &root, &parent, &children, &n)) {
			if (children)
				XFree(children);
			if (parent == root || parent == 0)
				break;
			w = parent;
			if (handle_for(w) != own)
				result = handle_for(w);
		}
	}
	end();
	return (void *)result;
}

static int has_state(Window w, const char *state)
{
	Display *d = x_display();
	Atom type, *atoms = NULL, wanted = XInternAtom(d, state, False);
	int format, found = 0;
	unsigned long n = 0, after, i;
	if (XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_STATE", False), 0, 64, False, XA_ATOM,
			&type, &format, &n, &after, (unsigned char **)&atoms) == Success && atoms) {
		for (i = 0; i < n; i++)
			if (atoms[i] == wanted)
				found = 1;
	}
	if (atoms)
		XFree(atoms);
	return found;
}

BOOL IsIconic(void *hWnd)
{
	Window top;
	int iconic = 0;
	if (!begin((intptr_t)hWnd, &top))
		return FALSE;
	if (top) {
		Display *d = x_display();
		Atom type;
		int format;
		unsigned long n = 0, after;
		long *state = NULL;
		Atom wm_state = XInternAtom(d, "WM_STATE", False);
		if (XGetWindowProperty(d, top, wm_state, 0, 2, False, wm_state, &type, &format, &n, &after,
				(unsigned char **)&state) == Success && state && n > 0)
			iconic = state[0] == IconicState;
		if (state)
			XFree(state);
		iconic = iconic || has_state(top, "_NET_WM_STATE_HIDDEN");
	}
	end();
	return iconic;
}

BOOL IsZoomed(void *hWnd)
{
	Window top;
	int zoomed = 0;
	if (!begin((intptr_t)hWnd, &top))
		return FALSE;
	if (top)
		zoomed = has_state(top, "_NET_WM_STATE_MAXIMIZED_VERT") && has_state(top, "_NET_WM_STATE_MAXIMIZED_HORZ");
	end();
	return zoomed;
}

static void net_wm_message(Window w, const char *type, long a, long b, long c)
{
	Display *d = x_display();
	XEvent e;
	memset(&e, 0, sizeof e);
	e.xclient.type = ClientMessage;
	e.xclient.window = w;
	e.xclient.message_type = XInternAtom(d, type, False);
	e.xclient.format = 32;
	e.xclient.data.l[0] = a;
	e.xclient.data.l[1] = b;
	e.xclient.data.l[2] = c;
	XSendEvent(d, DefaultRootWindow(d), False, SubstructureRedirectMask | SubstructureNotifyMask, &e);
}

static int have_wm(void)
{
	Display *d = x_display();
	Atom type;
	int format;
	unsigned long n = 0, after;
	unsigned char *wm = NULL;
	XGetWindowProperty(d, DefaultRootWindow(d), XInternAtom(d, "_NET_SUPPORTING_WM_CHECK", False), 0, 1, False,
		XA_WINDOW, &type, &format, &n, &after, &wm);
	if (wm)
		XFree(wm);
	return n > 0;
}

/* Without a window manager, minimizing and restoring are done as one would: the window is unmapped or
   mapped and its WM_STATE says so. */
static void set_wm_state(Window w, long state)
{
	Display *d = x_display();
	long value[2] = { state, None };
	Atom wm_state = XInternAtom(d, "WM_STATE", False);
	XChangeProperty(d, w, wm_state, wm_state, 32, PropModeReplace, (unsigned char *)value, 2);
}

/* Returns nonzero when the request was made, as ShowWindowAsync does. */
BOOL ShowWindowAsync(void *hWnd, int nCmdShow)
{
	Window top;
	Display *d;
	if (!begin((intptr_t)hWnd, &top))
		return FALSE;
	d = x_display();
	if (top) {
		switch (nCmdShow) {
		case SW_HIDE:
			XUnmapWindow(d, top);
			break;
		case SW_SHOWMINIMIZED:
		case SW_MINIMIZE:
		case SW_SHOWMINNOACTIVE:
		case SW_FORCEMINIMIZE:
			if (have_wm()) {
				XIconifyWindow(d, top, DefaultScreen(d));
			} else {
				set_wm_state(top, IconicState);
				XUnmapWindow(d, top);
			}
			break;
		case SW_MAXIMIZE:
			XMapRaised(d, top);
			net_wm_message(top, "_NET_WM_STATE", 1, XInternAtom(d, "_NET_WM_STATE_MAXIMIZED_VERT", False),
				XInternAtom(d, "_NET_WM_STATE_MAXIMIZED_HORZ", False));
			break;
		default:
			/* SW_SHOWNORMAL, SW_SHOW, SW_RESTORE and the others show the window. */
			if (!have_wm())
				set_wm_state(top, NormalState);
			XMapRaised(d, top);
			break;
		}
	}
	return end() && top;
}

BOOL BringWindowToTop(void *hWnd)
{
	Window top;
	if (!begin((intptr_t)hWnd, &top))
		return FALSE;
	if (top)
		XRaiseWindow(x_display(), top);
	return end() && top;
}

/* Raises the window and gives it the keyboard focus; a window manager is asked to activate it, and
   without one _NET_ACTIVE_WINDOW is set as a window manager would (WinForms reads its active form there). */
BOOL SetForegroundWindow(void *hWnd)
{
	Window top;
	Display *d;
	int ok;
	if (!begin((intptr_t)hWnd, &top))
		return FALSE;
	d = x_display();
	if (top) {
		Window root = DefaultRootWindow(d);
		Atom active = XInternAtom(d, "_NET_ACTIVE_WINDOW", False);
		XRaiseWindow(d, top);
		/* A window just shown may not be mapped yet (its program has not flushed): it is activated all the same. */
		if (viewable(top))
			XSetInputFocus(d, top, RevertToParent, CurrentTime);
		if (have_wm())
			net_wm_message(top, "_NET_ACTIVE_WINDOW", 2, CurrentTime, 0);
		else
			XChangeProperty(d, root, active, XA_WINDOW, 32, PropModeReplace, (unsigned char *)&top, 1);
	}
	ok = end();
	return ok && top;
}

void *GetForegroundWindow(void)
{
	Display *d;
	Window focus = 0, top = 0;
	int revert;
	intptr_t handle = 0;
	if (!begin(0, &top))
		return NULL;
	d = x_display();
	{
		Atom type;
		int format;
		unsigned long n = 0, after;
		Window *active = NULL;
		if (XGetWindowProperty(d, DefaultRootWindow(d), XInternAtom(d, "_NET_ACTIVE_WINDOW", False), 0, 1, False,
				XA_WINDOW, &type, &format, &n, &after, (unsigned char **)&active) == Success && active && n > 0)
			focus = active[0];
		if (active)
			XFree(active);
	}
	if (!focus)
		XGetInputFocus(d, &focus, &revert);
	if (focus != None && focus != PointerRoot)
		top = x_toplevel(focus);
	if (top)
		handle = handle_for(top);
	end();
	return (void *)handle;
}

/* Thread ids: the windows of this process answer with this process's id (one UI thread), other programs'
   windows with their _NET_WM_PID; 0 for a window that does not exist. */
static unsigned int window_thread(intptr_t hwnd, int *pid)
{
	Window top;
	unsigned int id = 0;
	if (!begin(hwnd, &top))
		return 0;
	if (top) {
		if (handle_for(top) != (intptr_t)top) {
			id = (unsigned int)getpid();
		} else {
			Display *d = x_display();
			Atom type;
			int format;
			unsigned long n = 0, after;
			long *value = NULL;
			if (XGetWindowProperty(d, top, XInternAtom(d, "_NET_WM_PID", False), 0, 1, False, XA_CARDINAL,
					&type, &format, &n, &after, (unsigned char **)&value) == Success && value && n > 0)
				id = (unsigned int)value[0];
			if (value)
				XFree(value);
			if (id == 0)
				id = (unsigned int)top;
		}
	}
	end();
	if (pid)
		*pid = (int)id;
	return id;
}

unsigned int GetWindowThreadProcessId(void *hWnd, int *lpdwProcessId)
{
	return window_thread((intptr_t)hWnd, lpdwProcessId);
}

/* As on Windows, a thread cannot be attached to itself, nor to thread 0. */
BOOL AttachThreadInput(unsigned int idAttach, unsigned int idAttachTo, BOOL fAttach)
{
	(void)fAttach;
	return idAttach != 0 && idAttachTo != 0 && idAttach != idAttachTo;
}

static pthread_mutex_t spi_lock = PTHREAD_MUTEX_INITIALIZER;
static unsigned int foreground_lock_timeout = 200000;

BOOL SystemParametersInfo(unsigned int uiAction, unsigned int uiParam, void *pvParam, unsigned int fWinIni)
{
	BOOL ok = FALSE;
	(void)uiParam;
	(void)fWinIni;
	pthread_mutex_lock(&spi_lock);
	if (uiAction == SPI_GETFOREGROUNDLOCKTIMEOUT && pvParam) {
		*(unsigned int *)pvParam = foreground_lock_timeout;
		ok = TRUE;
	} else if (uiAction == SPI_SETFOREGROUNDLOCKTIMEOUT) {
		foreground_lock_timeout = (unsigned int)(uintptr_t)pvParam;
		ok = TRUE;
	}
	pthread_mutex_unlock(&spi_lock);
	return ok;
}

/* WM_COPYDATA as the callers lay out its COPYDATASTRUCT (dwData and cbData 32 bits, then the pointer). */
struct copydata {
	uint32_t dwData;
	uint32_t cbData;
	const char *lpData;
};

static pthread_mutex_t log_lock = PTHREAD_MUTEX_INITIALIZER;

/* The text that would have gone to another program goes to the file $FENVITRA_SENDMESSAGE_LOG, one line
   per message: dwData, a tab, and lpData's text. */
static void log_copydata(const struct copydata *data)
{
	const char *path = getenv("FENVITRA_SENDMESSAGE_LOG");
	FILE *f;
	uint32_t i;
	if (!path || !*path || !data)
		return;
	pthread_mutex_lock(&log_lock);
	f = fopen(path, "a");
	if (f) {
		fprintf(f, "%u\t", data->dwData);
		for (i = 0; data->lpData && i < data->cbData && data->lpData[i]; i++) {
			char c = data->lpData[i];
			if (c == '\n')
				fputs("\\n", f);
			else if (c == '\\')
				fputs("\\\\", f);
			else
				fputc(c, f);
		}
		fputc('\n', f);
		fclose(f);
	}
	pthread_mutex_unlock(&log_lock);
}

/* A window of this process gets the message through WinForms (synchronously, as Windows does);
   another program's window gets nothing and the call returns 0. */
intptr_t SendMessage(void *hWnd, unsigned int Msg, intptr_t wParam, intptr_t lParam)
{
	int delivered;
	intptr_t result;
	if (!hWnd)
		return 0;
	result = mono_send((intptr_t)hWnd, Msg, wParam, lParam, 0, &delivered);
	if (delivered)
		return result;
	if (Msg == WM_COPYDATA)
		log_copydata((const struct copydata *)lParam);
	return 0;
}

/* Declared by its caller with a 64-bit message and 32-bit parameters. */
intptr_t PostMessage(void *hWnd, int64_t Msg, int wParam, int lParam)
{
	int delivered;
	intptr_t result;
	if (!hWnd)
		return 0;
	result = mono_send((intptr_t)hWnd, (unsigned int)Msg, wParam, lParam, 1, &delivered);
	return delivered ? result : 0;
}

/* The clipboard viewer chain: this process's viewer is the only one, so there is no next viewer. */
int SetClipboardViewer(int hWndNewViewer)
{
	(void)hWndNewViewer;
	return 0;
}

BOOL ChangeClipboardChain(void *hWndRemove, void *hWndNewNext)
{
	(void)hWndRemove;
	(void)hWndNewNext;
	return TRUE;
}

/* This machine is never shut down: the request is refused. */
BOOL ExitWindowsEx(int uFlags, int dwReason)
{
	(void)uFlags;
	(void)dwReason;
	return FALSE;
}
