/* Stand-in for Windows' Gdi32.dll: window regions are Windows' own. */
void *CreateRoundRectRgn(int l, int t, int r, int b, int w, int h) { return 0; }
