/*
 * Stand-in for the two functions of Windows' user32.dll that PCLink7 calls through DllApi (DllImport("user32.dll")):
 * GetSystemMenu and RemoveMenu, which take the Close item off the data list and information windows' system menu.
 * Linux has no user32 and the Windows Forms of Mono draw no system menu, so both do nothing. Built by gcc to
 * libuser32.so beside PCLink7.exe, where Mono finds it for "user32.dll".
 */

void *GetSystemMenu(void *hWnd, unsigned int bRevert)
{
    (void)hWnd;
    (void)bRevert;
    return (void *)0;
}

int RemoveMenu(void *hMenu, unsigned int uPosition, unsigned int uFlags)
{
    (void)hMenu;
    (void)uPosition;
    (void)uFlags;
    return 1;
}
