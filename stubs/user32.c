/* Stand-in for the three user32.dll calls CurrentReadings makes to keep its scroll position
 * (GetScrollPos, SetScrollPos, SendMessage). Built as libuser32.so beside the program, which Mono
 * loads for "user32.dll"; under Mono the text box keeps its own position, so these do nothing. */
int GetScrollPos(void *hWnd, int nBar) { return 0; }
int SetScrollPos(void *hWnd, int nBar, int nPos, int bRedraw) { return 0; }
int SendMessage(void *hWnd, int msg, int wParam, int lParam) { return 0; }
