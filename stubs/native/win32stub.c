/*
 * win32stub.c - a native stand-in for the few user32.dll / gdi32.dll entry points that the
 * trade client (004 TradeClientApp) calls through DllImport; those Windows DLLs do not exist
 * under Mono. TradeClientApp.exe.config maps them to libwin32stub.so (dllmap), which the
 * client's build compiles with gcc into its output folder.
 *
 * keybd_event sends the key to the focused X window through the XTest extension.
 * The window-region calls (CreateRoundRectRgn, SetWindowRgn) and the window-drag calls
 * (ReleaseCapture, SendMessage) do nothing and return success.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>

#define KEYEVENTF_KEYUP 0x0002

static Display *display;

/* The X keysym of a Windows virtual-key code, or NoSymbol. */
static KeySym vk_to_keysym(unsigned char vk)
{
	if (vk >= 0x70 && vk <= 0x7B) /* VK_F1..VK_F12 */
		return XK_F1 + (vk - 0x70);
	if (vk >= 'A' && vk <= 'Z')
		return XK_a + (vk - 'A');
	if (vk >= '0' && vk <= '9')
		return XK_0 + (vk - '0');
	switch (vk) {
	case 0x08: return XK_BackSpace;
	case 0x09: return XK_Tab;
	case 0x0D: return XK_Return;
	case 0x10: return XK_Shift_L;
	case 0x11: return XK_Control_L;
	case 0x12: return XK_Alt_L;
	case 0x1B: return XK_Escape;
	case 0x20: return XK_space;
	case 0x25: return XK_Left;
	case 0x26: return XK_Up;
	case 0x27: return XK_Right;
	case 0x28: return XK_Down;
	case 0x2E: return XK_Delete;
	}
	return NoSymbol;
}

/* user32: synthesises a key press, or a release when dwFlags holds KEYEVENTF_KEYUP. */
void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, int dwExtraInfo)
{
	KeySym sym = vk_to_keysym(bVk);
	KeyCode code;

	if (sym == NoSymbol)
		return;
	if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
		return;
	code = XKeysymToKeycode(display, sym);
	if (code == 0)
		return;
	XTestFakeKeyEvent(display, code, (dwFlags & KEYEVENTF_KEYUP) ? False : True, CurrentTime);
	XFlush(display);
}

/* gdi32: a region handle (any non-zero value; nothing is allocated). */
int CreateRoundRectRgn(int left, int top, int right, int bottom, int width, int height)
{
	return 1;
}

/* user32: the window keeps its rectangular shape; non-zero means success. */
int SetWindowRgn(void *hWnd, int hRgn, int redraw)
{
	return 1;
}

/* user32: the message is not delivered; 0 is the usual "handled" result. */
int SendMessage(void *hWnd, unsigned int msg, int wParam, int lParam)
{
	return 0;
}

/* user32: there is no capture to release; TRUE means success. */
int ReleaseCapture(void)
{
	return 1;
}
