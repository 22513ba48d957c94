/* Stand-in for the Windows system library user32 (user32.dll), which Mono on Linux lacks.
 * It holds only what the project calls: the window-long and window-position functions with which
 * 049's WizardManagerForm takes the border off its MDI client, and EnableWindow, with which 108's
 * FormBase re-enables the host window as a screen closes. Under Mono the handles of Windows
 * Forms are no Win32 windows (Mono draws them itself), so each call fails as user32 fails for a
 * handle that is not a window: it answers 0 and changes nothing. Built into libuser32.so and mapped
 * to "user32.dll" by a dllmap in the calling assembly's .exe.config, or found by Mono as
 * libuser32.so beside the program. */

int GetWindowLong(void *hWnd, int nIndex)
{
    (void)hWnd; (void)nIndex;
    return 0;
}

int SetWindowLong(void *hWnd, int nIndex, int dwNewLong)
{
    (void)hWnd; (void)nIndex; (void)dwNewLong;
    return 0;
}

int SetWindowPos(void *hWnd, void *hWndInsertAfter, int X, int Y, int cx, int cy, unsigned int uFlags)
{
    (void)hWnd; (void)hWndInsertAfter; (void)X; (void)Y; (void)cx; (void)cy; (void)uFlags;
    return 0;
}

int EnableWindow(void *hWnd, int bEnable)
{
    (void)hWnd; (void)bEnable;
    return 0;
}
