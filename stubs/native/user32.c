/* Stand-in for Windows' user32.dll: the calls the program makes on its own windows. Mono's
   Windows Forms keeps its own windows, so these only answer as Windows would. */
#include <stdint.h>

typedef struct { int32_t x, y; } POINT;

static POINT cursor;

int SetWindowText(void *hwnd, const char *text) { return 1; }
int ShowWindow(void *hwnd, int32_t cmd) { return 1; }
int SetForegroundWindow(void *hwnd) { return 1; }
int GetCursorPos(POINT *p) { *p = cursor; return 1; }
int SetCursorPos(int32_t x, int32_t y) { cursor.x = x; cursor.y = y; return 1; }
int ReleaseCapture(int32_t hwnd) { return 1; }
int ChangeWindowMessageFilter(int16_t msg, int32_t flag) { return 1; }
uint32_t SendMessage(void *hwnd, uint32_t msg, uint32_t wparam, void *lparam) { return 0; }
