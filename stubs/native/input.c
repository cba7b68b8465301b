/* Stand-in for user32.dll's SendInput: keyboard input goes as X key events to the foreground window
   (the one _NET_ACTIVE_WINDOW or the X input focus names), with the modifiers that are down. */
#include <string.h>
#include <X11/Xatom.h>
#include <X11/keysym.h>
#include "native.h"

#define INPUT_KEYBOARD 1
#define KEYEVENTF_KEYUP 0x2
#define KEYEVENTF_UNICODE 0x4

static unsigned int modifiers;

/* The X key for a Windows virtual-key code (US layout, as the X server's default keyboard). */
static KeySym keysym_of(int vk)
{
	static const struct { int vk; KeySym sym; } keys[] = {
		{ 0x08, XK_BackSpace }, { 0x09, XK_Tab }, { 0x0D, XK_Return }, { 0x10, XK_Shift_L }, { 0x11, XK_Control_L },
		{ 0x12, XK_Alt_L }, { 0x13, XK_Pause }, { 0x14, XK_Caps_Lock }, { 0x1B, XK_Escape }, { 0x20, XK_space },
		{ 0x21, XK_Prior }, { 0x22, XK_Next }, { 0x23, XK_End }, { 0x24, XK_Home }, { 0x25, XK_Left }, { 0x26, XK_Up },
		{ 0x27, XK_Right }, { 0x28, XK_Down }, { 0x2D, XK_Insert }, { 0x2E, XK_Delete }, { 0x5B, XK_Super_L },
		{ 0x6A, XK_KP_Multiply }, { 0x6B, XK_KP_Add }, { 0x6D, XK_KP_Subtract }, { 0x6E, XK_KP_Decimal },
		{ 0x6F, XK_KP_Divide }, { 0x90, XK_Num_Lock }, { 0x91, XK_Scroll_Lock }, { 0xA0, XK_Shift_L },
		{ 0xA1, XK_Shift_R }, { 0xA2, XK_Control_L }, { 0xA3, XK_Control_R }, { 0xA4, XK_Alt_L }, { 0xA5, XK_Alt_R },
		{ 0xBA, XK_semicolon }, { 0xBB, XK_equal }, { 0xBC, XK_comma }, { 0xBD, XK_minus }, { 0xBE, XK_period },
		{ 0xBF, XK_slash }, { 0xC0, XK_grave }, { 0xDB, XK_bracketleft }, { 0xDC, XK_backslash },
		{ 0xDD, XK_bracketright }, { 0xDE, XK_apostrophe }, { 0xE2, XK_less } };
	unsigned int i;
	if (vk >= '0' && vk <= '9')
		return XK_0 + (vk - '0');
	if (vk >= 'A' && vk <= 'Z')
		return XK_a + (vk - 'A');
	if (vk >= 0x60 && vk <= 0x69)
		return XK_KP_0 + (vk - 0x60);
	if (vk >= 0x70 && vk <= 0x87)
		return XK_F1 + (vk - 0x70);
	for (i = 0; i < sizeof keys / sizeof keys[0]; i++)
		if (keys[i].vk == vk)
			return keys[i].sym;
	return NoSymbol;
}

static unsigned int modifier_of(KeySym sym)
{
	switch (sym) {
	case XK_Shift_L: case XK_Shift_R: return ShiftMask;
	case XK_Control_L: case XK_Control_R: return ControlMask;
	case XK_Alt_L: case XK_Alt_R: return Mod1Mask;
	default: return 0;
	}
}

static Window foreground(Display *d)
{
	Atom type;
	int format, revert;
	unsigned long n = 0, after;
	Window *active = NULL, w = 0;
	if (XGetWindowProperty(d, DefaultRootWindow(d), XInternAtom(d, "_NET_ACTIVE_WINDOW", False), 0, 1, False,
			XA_WINDOW, &type, &format, &n, &after, (unsigned char **)&active) == Success && active && n > 0)
		w = active[0];
	if (active)
		XFree(active);
	if (!w)
		XGetInputFocus(d, &w, &revert);
	return w == PointerRoot ? 0 : w;
}

/* The callers' INPUT: the type, then (at offset 4) the keyboard input's wVk, wScan and dwFlags. */
unsigned int SendInput(unsigned int nInputs, const unsigned char *pInputs, int cbSize)
{
	Display *d;
	Window target;
	unsigned int i, sent = 0;
	x_lock();
	d = x_display();
	if (!d || !pInputs || cbSize < 12) {
		x_unlock();
		return 0;
	}
	x_begin();
	target = foreground(d);
	for (i = 0; target && i < nInputs; i++) {
		const unsigned char *input = pInputs + (size_t)i * cbSize;
		int type;
		unsigned short vk, scan;
		unsigned int flags;
		KeySym sym;
		XEvent e;
		memcpy(&type, input, 4);
		memcpy(&vk, input + 4, 2);
		memcpy(&scan, input + 6, 2);
		memcpy(&flags, input + 8, 4);
		if (type != INPUT_KEYBOARD)
			continue;
		sym = flags & KEYEVENTF_UNICODE ? (scan < 0x100 ? scan : 0x1000000 | scan) : keysym_of(vk);
		if (sym == NoSymbol || !XKeysymToKeycode(d, sym))
			continue;
		memset(&e, 0, sizeof e);
		e.xkey.type = flags & KEYEVENTF_KEYUP ? KeyRelease : KeyPress;
		e.xkey.display = d;
		e.xkey.window = target;
		e.xkey.root = DefaultRootWindow(d);
		e.xkey.time = CurrentTime;
		e.xkey.x = e.xkey.y = e.xkey.x_root = e.xkey.y_root = 1;
		e.xkey.same_screen = True;
		e.xkey.keycode = XKeysymToKeycode(d, sym);
		e.xkey.state = modifiers;
		XSendEvent(d, target, True, flags & KEYEVENTF_KEYUP ? KeyReleaseMask : KeyPressMask, &e);
		if (flags & KEYEVENTF_KEYUP)
			modifiers &= ~modifier_of(sym);
		else
			modifiers |= modifier_of(sym);
		sent++;
	}
	if (!x_end())
		sent = 0;
	x_unlock();
	return sent;
}
