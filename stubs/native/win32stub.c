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

/* The X keysym of a Windows virtual-key code (the client sends F1 and F2 only), or NoSymbol. */
static KeySym vk_to_keysym(unsigned char vk)
{
	if (vk == 0x70 || vk == 0x71) /* VK_F1, VK_F2 */
		return XK_F1 + (vk - 0x70);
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
