/*
 * Stand-in for the user32.dll calls of DRAVOLIO.RichTextBox's Win32 class, for Mono on Linux.
 * Mono's own user32 mapping lacks LockWindowUpdate, IsIconic, ShowWindowAsync and SetForegroundWindow;
 * built as libuser32.dll.so beside the assembly, this library is loaded first and answers all five calls
 * as Windows does when there is nothing to do: SendMessage 0, IsIconic false, the others success.
 */
#include <stdint.h>

int LockWindowUpdate(void *hWndLock) { return 1; }
intptr_t SendMessage(void *hWnd, int msg, int wParam, void *lParam) { return 0; }
int IsIconic(void *hWnd) { return 0; }
int ShowWindowAsync(void *hWnd, int nCmdShow) { return 1; }
int SetForegroundWindow(void *hWnd) { return 1; }
