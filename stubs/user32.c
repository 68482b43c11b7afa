/* Stand-in for the Windows user32 DLL: one window, handle 1, for the functions that src/Texts.cs
   imports, and GetWindowText for the player to show its title. Built by the build into
   libuser32.dll.so. */
#include <string.h>

static char title[1024];

/* Returns the window, 1, when the title matches, else 0; the class is not looked at. */
void *FindWindow(const char *class_name, const char *window_name)
{
	(void)class_name;
	return window_name && strcmp(window_name, title) == 0 ? (void *)1 : (void *)0;
}

int SetWindowText(void *window, const char *text)
{
	if (window != (void *)1 || text == NULL)
		return 0;
	strncpy(title, text, sizeof title - 1);
	return 1;
}

int GetWindowText(void *window, char *buf, int size)
{
	int n = window == (void *)1 ? (int)strlen(title) : 0;
	if (n > size - 1)
		n = size - 1;
	if (size > 0)
	{
		memcpy(buf, title, n);
		buf[n] = '\0';
	}
	return n;
}
