/*
 * Stand-in for user32.dll, built as libuser32.so for Mono to load in place of the Windows DLL.
 * Only SendMessage is here: it keeps, for each window handle, the command link note and shield
 * state that CommandLinkControl's InteropDefs sends, and draws nothing.
 */
#include <stdint.h>
#include <stdlib.h>

#define BCM_SETNOTE 0x1609
#define BCM_GETNOTE 0x160A
#define BCM_GETNOTELENGTH 0x160B
#define BCM_SETSHIELD 0x160C

typedef uint16_t WCHAR;

struct window {
	void *hwnd;
	WCHAR *note;
	size_t length;
	int shield;
	struct window *next;
};

static struct window *windows;

static struct window *find(void *hwnd)
{
	struct window *w;

	for (w = windows; w; w = w->next)
		if (w->hwnd == hwnd)
			return w;
	w = calloc(1, sizeof *w);
	w->hwnd = hwnd;
	w->next = windows;
	windows = w;
	return w;
}

intptr_t SendMessage(void *hwnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
	struct window *w;
	const WCHAR *text = (const WCHAR *)lParam;
	WCHAR *buffer = (WCHAR *)lParam;
	size_t i;

	if (msg < BCM_SETNOTE || msg > BCM_SETSHIELD)
		return 0;
	w = find(hwnd);
	switch (msg) {
	case BCM_SETNOTE:
		for (w->length = 0; text && text[w->length]; w->length++)
			;
		w->note = realloc(w->note, w->length * sizeof(WCHAR));
		for (i = 0; i < w->length; i++)
			w->note[i] = text[i];
		return 1;
	case BCM_GETNOTELENGTH:
		return w->length;
	case BCM_GETNOTE:
		if ((size_t)*(int *)wParam < w->length + 1)
			return 0;
		for (i = 0; i < w->length; i++)
			buffer[i] = w->note[i];
		buffer[i] = 0;
		return 1;
	default: /* BCM_SETSHIELD */
		w->shield = lParam != 0;
		return 1;
	}
}
