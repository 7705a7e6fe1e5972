/*
 * Stand-in for the Windows-only native libraries the designer declares with DllImport:
 * OtfSupport.dll (the OpenType font helper), gdi32, user32, winspool.drv, kernel32 (Global*),
 * the label-printer SDK CF2WRAP.dll and CFTAPBAR.dll. Mono's dllmap lines in the program's
 * .config route each of those DLL names here.
 *
 * - OtfSupport lists the machine's OpenType (CFF) fonts for real, through fontconfig, and makes a
 *   handle for one.
 * - The GDI text and path calls succeed without drawing (Windows GDI is the renderer that is not
 *   rebuilt); text extents are estimated from the selected font's size.
 * - The printer SDK, CFTAPBAR and winspool answer that there is no supported printer.
 * - user32 calls answer as for a window that is not there.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* ---- fontconfig, declared here so that no -dev package is needed to build ---- */
typedef struct _FcPattern FcPattern;
typedef struct _FcObjectSet FcObjectSet;
typedef struct _FcConfig FcConfig;
typedef struct { int nfont; int sfont; FcPattern **fonts; } FcFontSet;
typedef unsigned char FcChar8;
typedef int FcBool;
typedef enum { FcResultMatch } FcResult;
extern FcBool FcInit(void);
extern FcPattern *FcPatternCreate(void);
extern FcBool FcPatternAddString(FcPattern *p, const char *object, const FcChar8 *s);
extern FcObjectSet *FcObjectSetBuild(const char *first, ...);
extern FcFontSet *FcFontList(FcConfig *config, FcPattern *p, FcObjectSet *os);
extern FcResult FcPatternGetString(const FcPattern *p, const char *object, int n, FcChar8 **s);
extern void FcFontSetDestroy(FcFontSet *s);
extern void FcObjectSetDestroy(FcObjectSet *os);
extern void FcPatternDestroy(FcPattern *p);

#define LOGFONT_SIZE 92
#define FACE_OFFSET 28
#define ENUMLOGFONT_SIZE (LOGFONT_SIZE + 192)

/* Writes UTF-8 text as at most max-1 UTF-16 units plus a terminating zero. */
static void put_utf16(uint8_t *dst, const char *utf8, int max)
{
	const unsigned char *s = (const unsigned char *)utf8;
	int n = 0;
	while (*s && n < max - 1) {
		uint32_t c = *s++;
		if (c >= 0xF0 && s[0] && s[1] && s[2]) { c = ((c & 7) << 18) | ((s[0] & 63) << 12) | ((s[1] & 63) << 6) | (s[2] & 63); s += 3; }
		else if (c >= 0xE0 && s[0] && s[1]) { c = ((c & 15) << 12) | ((s[0] & 63) << 6) | (s[1] & 63); s += 2; }
		else if (c >= 0xC0 && s[0]) { c = ((c & 31) << 6) | (s[0] & 63); s += 1; }
		if (c >= 0x10000) {
			if (n + 2 > max - 1) break;
			c -= 0x10000;
			uint16_t hi = 0xD800 | (c >> 10), lo = 0xDC00 | (c & 0x3FF);
			memcpy(dst + 2 * n++, &hi, 2);
			memcpy(dst + 2 * n++, &lo, 2);
		} else {
			uint16_t u = (uint16_t)c;
			memcpy(dst + 2 * n++, &u, 2);
		}
	}
	memset(dst + 2 * n, 0, 2);
}

/* Fills up to max ENUMLOGFONTW records (or only counts when buff is NULL); returns the count. */
static int list_otf(uint8_t *buff, int max)
{
	int count = 0;
	if (!FcInit()) return 0;
	FcPattern *pattern = FcPatternCreate();
	FcPatternAddString(pattern, "fontformat", (const FcChar8 *)"CFF");
	FcObjectSet *os = FcObjectSetBuild("family", "style", "fullname", (char *)0);
	FcFontSet *set = FcFontList(0, pattern, os);
	if (set) {
		for (int i = 0; i < set->nfont; i++) {
			FcChar8 *family = 0, *style = 0, *full = 0;
			if (FcPatternGetString(set->fonts[i], "family", 0, &family) != FcResultMatch || !family) continue;
			/* one record a family: GDI enumerates faces, not styles */
			int seen = 0;
			for (int j = 0; j < i && !seen; j++) {
				FcChar8 *other = 0;
				if (FcPatternGetString(set->fonts[j], "family", 0, &other) == FcResultMatch && other && strcmp((char *)other, (char *)family) == 0) seen = 1;
			}
			if (seen) continue;
			if (buff) {
				if (count >= max) break;
				uint8_t *rec = buff + (size_t)count * ENUMLOGFONT_SIZE;
				memset(rec, 0, ENUMLOGFONT_SIZE);
				int32_t weight = 400;
				memcpy(rec + 16, &weight, 4);
				rec[23] = 1; /* DEFAULT_CHARSET */
				put_utf16(rec + FACE_OFFSET, (char *)family, 32);
				FcPatternGetString(set->fonts[i], "fullname", 0, &full);
				FcPatternGetString(set->fonts[i], "style", 0, &style);
				put_utf16(rec + LOGFONT_SIZE, full ? (char *)full : (char *)family, 64);
				put_utf16(rec + LOGFONT_SIZE + 128, style ? (char *)style : "Regular", 32);
			}
			count++;
		}
		FcFontSetDestroy(set);
	}
	FcObjectSetDestroy(os);
	FcPatternDestroy(pattern);
	return count;
}

/* buffSize 0: the byte size the list needs. Otherwise the number of records written. */
int GetOtfInfo(void *hdc, int buffSize, void *pBuff)
{
	(void)hdc;
	if (buffSize <= 0 || !pBuff) return list_otf(0, 0) * ENUMLOGFONT_SIZE;
	return list_otf((uint8_t *)pBuff, buffSize / ENUMLOGFONT_SIZE);
}

/* ---- font handles: the size each was made with, for text extents ---- */
#define MAX_FONTS 256
static struct { int used; int size; int width; } fonts[MAX_FONTS];
static int selected_font = 0;

int CreateOtfFont(void *hdc, void *pBuff, int fontSize, int fontWidth, unsigned short fontStyle, double ang)
{
	(void)hdc; (void)pBuff; (void)fontStyle; (void)ang;
	for (int i = 1; i < MAX_FONTS; i++) {
		if (!fonts[i].used) {
			fonts[i].used = 1;
			fonts[i].size = abs(fontSize);
			fonts[i].width = abs(fontWidth);
			return i;
		}
	}
	return 0;
}

/* ---- gdi32 ---- */
intptr_t SelectObject(void *hdc, intptr_t obj)
{
	(void)hdc;
	intptr_t old = selected_font;
	if (obj > 0 && obj < MAX_FONTS && fonts[obj].used) selected_font = (int)obj;
	return old ? old : 1;
}
int DeleteObject(intptr_t obj)
{
	if (obj > 0 && obj < MAX_FONTS) {
		fonts[obj].used = 0;
		if (selected_font == obj) selected_font = 0;
	}
	return 1;
}
typedef struct { int32_t cx, cy; } SIZE;
static int extent(int length, SIZE *size)
{
	int height = selected_font ? fonts[selected_font].size : 16;
	int width = selected_font && fonts[selected_font].width ? fonts[selected_font].width : height / 2;
	size->cx = width * length;
	size->cy = height;
	return 1;
}
int GetTextExtentPoint32(void *hdc, const void *s, int c, SIZE *size) { (void)hdc; (void)s; return extent(c, size); }
int GetTextExtentPoint32A(void *hdc, const void *s, int c, SIZE *size) { (void)hdc; (void)s; return extent(c, size); }
int GetTextExtentPoint32W(void *hdc, const void *s, int c, SIZE *size) { (void)hdc; (void)s; return extent(c, size); }
int TextOut(void *hdc, int x, int y, const void *s, int c) { (void)hdc; (void)x; (void)y; (void)s; (void)c; return 1; }
int TextOutA(void *hdc, int x, int y, const void *s, int c) { return TextOut(hdc, x, y, s, c); }
int TextOutW(void *hdc, int x, int y, const void *s, int c) { return TextOut(hdc, x, y, s, c); }
int SetBkMode(void *hdc, int mode) { (void)hdc; (void)mode; return 2; }
int SetTextColor(void *hdc, int color) { (void)hdc; (void)color; return 0; }
int SaveDC(void *hdc) { (void)hdc; return 1; }
int RestoreDC(void *hdc, int saved) { (void)hdc; (void)saved; return 1; }
int SelectClipPath(void *hdc, int mode) { (void)hdc; (void)mode; return 1; }
int BeginPath(void *hdc) { (void)hdc; return 1; }
int EndPath(void *hdc) { (void)hdc; return 1; }
int AbortPath(void *hdc) { (void)hdc; return 1; }
int Rectangle(void *hdc, int l, int t, int r, int b) { (void)hdc; (void)l; (void)t; (void)r; (void)b; return 1; }
intptr_t CreateRectRgn(int l, int t, int r, int b) { (void)l; (void)t; (void)r; (void)b; return 0; }
/* no path was recorded, so it holds no points */
int GetPath(void *hdc, void *points, void *types, int size) { (void)hdc; (void)points; (void)types; (void)size; return 0; }
int SetROP2(void *hdc, int mode) { (void)hdc; (void)mode; return 13; }
int MoveToEx(void *hdc, int x, int y, void *old) { (void)hdc; (void)x; (void)y; (void)old; return 1; }
int LineTo(void *hdc, int x, int y) { (void)hdc; (void)x; (void)y; return 1; }
intptr_t CreatePen(int style, int width, unsigned int color) { (void)style; (void)width; (void)color; return 0; }

/* ---- user32: no native window is there ---- */
int SetForegroundWindow(void *hwnd) { (void)hwnd; return 0; }
int ShowWindowAsync(void *hwnd, int cmd) { (void)hwnd; (void)cmd; return 0; }
int IsIconic(void *hwnd) { (void)hwnd; return 0; }
int GetWindowTextLength(void *hwnd) { (void)hwnd; return 0; }
int GetWindowTextLengthA(void *hwnd) { (void)hwnd; return 0; }
int GetWindowTextLengthW(void *hwnd) { (void)hwnd; return 0; }
void *GetWindow(void *hwnd, unsigned int cmd) { (void)hwnd; (void)cmd; return 0; }
int GetWindowInfo(void *hwnd, void *info) { (void)hwnd; (void)info; return 0; }

/* ---- winspool.drv: no Windows printer can be opened ---- */
int OpenPrinter(const void *name, void **handle, void *defaults) { (void)name; (void)defaults; if (handle) *handle = 0; return 0; }
int OpenPrinterA(const void *name, void **handle, void *defaults) { return OpenPrinter(name, handle, defaults); }
int OpenPrinterW(const void *name, void **handle, void *defaults) { return OpenPrinter(name, handle, defaults); }
int ClosePrinter(void *handle) { (void)handle; return 0; }
int GetPrinter(void *handle, int level, void *buff, int size, int *needed) { (void)handle; (void)level; (void)buff; (void)size; if (needed) *needed = 0; return 0; }
int GetPrinterW(void *handle, int level, void *buff, int size, int *needed) { return GetPrinter(handle, level, buff, size, needed); }
int DocumentProperties(void *hwnd, void *printer, const void *device, void *out, void *in, int mode) { (void)hwnd; (void)printer; (void)device; (void)out; (void)in; (void)mode; return -1; }
int DocumentPropertiesA(void *hwnd, void *printer, const void *device, void *out, void *in, int mode) { return DocumentProperties(hwnd, printer, device, out, in, mode); }
int DocumentPropertiesW(void *hwnd, void *printer, const void *device, void *out, void *in, int mode) { return DocumentProperties(hwnd, printer, device, out, in, mode); }

/* ---- kernel32 (Global*): a handle is the memory itself ---- */
void *GlobalLock(void *handle) { return handle; }
int GlobalUnlock(void *handle) { (void)handle; return 0; }
void *GlobalFree(void *handle) { (void)handle; return 0; }

/* ---- CF2WRAP.dll: the label-printer SDK finds no supported printer ---- */
int CFTCheckSupportPrinter(const void *name) { (void)name; return 0; }
void *CFTOpenPrinter(const void *name) { (void)name; return 0; }
int CFTClosePrinter(void *printer) { (void)printer; return 0; }
int CFTResetDC(void *hdc, void *dev) { (void)hdc; (void)dev; return 0; }
int CFTGetPrinterParameters(void *p, unsigned int id, void *data, unsigned int size, unsigned int *needed, unsigned int *type) { (void)p; (void)id; (void)data; (void)size; if (needed) *needed = 0; if (type) *type = 0; return 0; }
int CFTSetPrinterParameters(void *p, unsigned int id, void *data, unsigned int size, unsigned int *needed) { (void)p; (void)id; (void)data; (void)size; if (needed) *needed = 0; return 0; }
int CFTDispCCPD(void *p, void *hwnd, unsigned int paper) { (void)p; (void)hwnd; (void)paper; return 0; }
int CFTSetPaperInfo(void *p, void *info) { (void)p; (void)info; return 0; }
int CFTGetPaperInfo(void *p, unsigned int paper, void *info) { (void)p; (void)paper; (void)info; return 0; }
int CFTGetPaperSizePixel(void *p, void *paper, void *page, void *margin) { (void)p; (void)paper; (void)page; (void)margin; return 0; }
int CFTGetPapers(void *p, void *buff, unsigned int size, unsigned int *needed) { (void)p; (void)buff; (void)size; if (needed) *needed = 0; return 0; }
int CFTSetDEVMODE(void *p, void *dev, unsigned int size, unsigned int *needed) { (void)p; (void)dev; (void)size; if (needed) *needed = 0; return 0; }
int CFTGetDEVMODE(void *p, void *dev, unsigned int size, unsigned int *needed) { (void)p; (void)dev; (void)size; if (needed) *needed = 0; return 0; }
int CFTEscapeRFID(void *p, void *hdc, void *data, unsigned int size, unsigned int block) { (void)p; (void)hdc; (void)data; (void)size; (void)block; return 0; }
int CFTExtEscapeRFID(void *p, void *hdc, void *data, unsigned int size, unsigned int block, void *extra) { (void)p; (void)hdc; (void)data; (void)size; (void)block; (void)extra; return 0; }
int CFTEscapeBase(void *p, void *hdc, unsigned int id, void *data, unsigned int size) { (void)p; (void)hdc; (void)id; (void)data; (void)size; return 0; }
int CFTWriteTestPrint(const void *name, unsigned int pattern, unsigned int count, void *info) { (void)name; (void)pattern; (void)count; (void)info; return 0; }

/* ---- CFTAPBAR.dll: no printer-specific bar widths ---- */
int CFTGetBarcodeValue(void *in, void *out) { (void)in; (void)out; return 0; }
int CFTGetDeviceBarcodeOption(void *in, void *out) { (void)in; (void)out; return 0; }
