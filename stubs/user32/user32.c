/*
 * Stand-in for the user32.dll calls of DRAVOLIO.RichTextBox's Win32 class, for Mono on Linux.
 * Mono's own user32 mapping lacks LockWindowUpdate, IsIconic, ShowWindowAsync and SetForegroundWindow;
 * built as libuser32.dll.so beside the assembly, this library is loaded first and answers all five calls
 * as Windows does when there is nothing to do: IsIconic false, the others success. SendMessage answers 0;
 * for WM_PAINT it sends an Expose event to the window (under Mono a control's handle is its X11 window),
 * so the window repaints and its Paint event runs. Every other message does nothing.
 */
#include <stdint.h>
#include <X11/Xlib.h>

static Display *display;

int LockWindowUpdate(void *hWndLock) { return 1; }
int IsIconic(void *hWnd) { return 0; }
int ShowWindowAsync(void *hWnd, int nCmdShow) { return 1; }
int SetForegroundWindow(void *hWnd) { return 1; }

intptr_t SendMessage(void *hWnd, int msg, int wParam, void *lParam)
{
    XEvent event = { 0 };
    if (msg != 0x000F) return 0;
    if (display == NULL) display = XOpenDisplay(NULL);
    if (display == NULL) return 0;
    event.xexpose.type = Expose;
    event.xexpose.display = display;
    event.xexpose.window = (Window) (intptr_t) hWnd;
    event.xexpose.width = 1;
    event.xexpose.height = 1;
    XSendEvent(display, event.xexpose.window, False, ExposureMask, &event);
    XFlush(display);
    return 0;
}
