/*
 * Stand-in for comdlg32.dll, built as libcomdlg32.so for Mono to load in place of the Windows DLL.
 * GetOpenFileName shows no dialog: it asks for the file name on the terminal.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define CDERR_STRUCTSIZE 0x0001
#define FNERR_BUFFERTOOSMALL 0x3003

/* Under Mono the CharSet.Auto strings arrive as UTF-8. */
typedef struct {
	uint32_t lStructSize;
	void *hwndOwner, *hInstance;
	const char *lpstrFilter;
	char *lpstrCustomFilter;
	uint32_t nMaxCustFilter, nFilterIndex;
	char *lpstrFile;
	uint32_t nMaxFile;
	char *lpstrFileTitle;
	uint32_t nMaxFileTitle;
	const char *lpstrInitialDir, *lpstrTitle;
	uint32_t Flags;
	uint16_t nFileOffset, nFileExtension;
	const char *lpstrDefExt;
	intptr_t lCustData;
	void *lpfnHook;
	const char *lpTemplateName;
	void *pvReserved;
	uint32_t dwReserved, FlagsEx;
} OPENFILENAME;

static uint32_t lastError;

uint32_t CommDlgExtendedError(void)
{
	return lastError;
}

int GetOpenFileName(OPENFILENAME *ofn)
{
	char c, *file = ofn->lpstrFile, *name, *dot;
	size_t length = 0;

	lastError = 0;
	if (ofn->lStructSize != sizeof *ofn) {
		lastError = CDERR_STRUCTSIZE;
		return 0;
	}
	printf("%s: ", ofn->lpstrTitle && *ofn->lpstrTitle ? ofn->lpstrTitle : "Open");
	fflush(stdout);
	/* One byte at a time, so that nothing past the line is taken from the next caller. */
	while (read(0, &c, 1) == 1 && c != '\n') {
		if (length + 1 < ofn->nMaxFile)
			file[length] = c;
		length++;
	}
	if (length == 0)
		return 0;
	if (length + 1 > ofn->nMaxFile) {
		lastError = FNERR_BUFFERTOOSMALL;
		return 0;
	}
	file[length] = '\0';
	name = strrchr(file, '/');
	name = name ? name + 1 : file;
	dot = strrchr(name, '.');
	ofn->nFileOffset = name - file;
	ofn->nFileExtension = dot ? dot + 1 - file : length;
	return 1;
}
