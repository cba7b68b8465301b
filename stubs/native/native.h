/* Stand-in for the Windows API (user32, kernel32, advapi32, shell32, winmm): what the .c files here share. */
#ifndef FENVITRA_NATIVE_H
#define FENVITRA_NATIVE_H

#include <stdint.h>
#include <X11/Xlib.h>

typedef int BOOL;
#define TRUE 1
#define FALSE 0

/* Only the Windows functions are exported from the library; these helpers stay inside it. */
#pragma GCC visibility push(hidden)

/* The X display of $DISPLAY, opened on first use; NULL when there is none. Hold x_lock() while using it. */
Display *x_display(void);
void x_lock(void);
void x_unlock(void);
/* Runs X requests without disturbing the process's (Mono's) X error handler; returns 0 if one failed. */
void x_begin(void);
int x_end(void);
/* The top-level window (a child of the root, or the named window under a frame) that holds w; 0 if w is gone. */
Window x_toplevel(Window w);
/* Title (_NET_WM_NAME, else WM_NAME) of w as UTF-8 in buf; returns its length, 0 if it has none. */
int x_title(Window w, char *buf, int size);

/* Windows of this process are Mono WinForms windows: its Hwnd table knows them.
   mono_handle gives the Handle that Mono's Control/Form has for the X window w (its client window),
   or 0 if w is not a window of this process (or no WinForms is loaded). */
intptr_t mono_handle(Window w);
/* Delivers a message to a window of this process through Mono's XplatUI; *delivered is 0 if it could not. */
intptr_t mono_send(intptr_t hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam, int post, int *delivered);

#pragma GCC visibility pop

#endif
