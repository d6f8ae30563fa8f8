/*
 * Stand-in for Windows' user32 and gdi32, for running the program under Mono on Linux only.
 * It answers the calls that CaptureTools.Natives declares from the X server (Xlib, Xinerama)
 * and draws into Mono's bitmaps and graphics through libgdiplus. CaptureTools.dll.config maps
 * user32.dll and gdi32.dll to this library; on Windows neither file is used.
 * A window handle is the X window id that Mono gives a Form; a window DC is that same id.
 */
#include <stdlib.h>
#include <stdio.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/extensions/Xinerama.h>

typedef struct { int X, Y; } POINT;
typedef struct { int Left, Top, Right, Bottom; } RECT;
typedef struct { int cbSize, flags; void *hCursor; POINT ptScreenPos; } CURSORINFO;
typedef struct {
    char dmDeviceName[32];
    short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    int dmFields, dmPositionX, dmPositionY, dmDisplayOrientation, dmDisplayFixedOutput;
    short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    short dmLogPixels;
    int dmBitsPerPel, dmPelsWidth, dmPelsHeight;
} DEVMODEA;
typedef struct { int cb; char DeviceName[32], DeviceString[128]; } DISPLAY_DEVICEA;

/* the few libgdiplus calls used, declared here */
typedef struct { unsigned Width, Height; int Stride, PixelFormat; void *Scan0, *Reserved; } BitmapData;
typedef struct { int X, Y, Width, Height; } GpRect;
int GdipCreateBitmapFromScan0(int, int, int, int, unsigned char *, void **);
int GdipBitmapLockBits(void *, const GpRect *, unsigned, int, BitmapData *);
int GdipBitmapUnlockBits(void *, BitmapData *);
int GdipDisposeImage(void *);
int GdipGetImageGraphicsContext(void *, void **);
int GdipDeleteGraphics(void *);
int GdipGetDC(void *, void **);
int GdipReleaseDC(void *, void *);
int GdipCreateSolidFill(unsigned, void **);
int GdipCreatePen1(unsigned, float, int, void **);
int GdipFillPolygonI(void *, void *, const POINT *, int, int);
int GdipDrawPolygonI(void *, void *, const POINT *, int);
int GdipDeleteBrush(void *);
int GdipDeletePen(void *);
#define PixelFormat32bppRGB 0x00022009
#define ImageLockModeWrite 2

static Display *dpy;

static Display *x(void)
{
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

/* size of the display Mono names "Display N": Xinerama head N, or the X screen without Xinerama */
static int head(const char *name, int *width, int *height)
{
    const char *number = name ? strrchr(name, ' ') : NULL;
    int index = number ? atoi(number + 1) : -1, count = 1;
    XineramaScreenInfo *heads = XineramaIsActive(x()) ? XineramaQueryScreens(dpy, &count) : NULL;

    if (index < 0 || index >= count)
        index = -1;
    else if (heads)
        *width = heads[index].width, *height = heads[index].height;
    else
        *width = DisplayWidth(dpy, DefaultScreen(dpy)), *height = DisplayHeight(dpy, DefaultScreen(dpy));
    if (heads)
        XFree(heads);
    return index >= 0;
}

/* ---- user32 ---- */

int EnumDisplayDevices(const char *device, unsigned number, DISPLAY_DEVICEA *info, unsigned flags)
{
    int width, height;

    /* one monitor per display, named by its size and the X server's vendor */
    if (number != 0 || !head(device, &width, &height))
        return 0;
    snprintf(info->DeviceString, sizeof info->DeviceString, "%dx%d (%s)", width, height, ServerVendor(dpy));
    return 1;
}

int EnumDisplaySettings(const char *device, int mode, DEVMODEA *settings)
{
    return head(device, &settings->dmPelsWidth, &settings->dmPelsHeight);
}

int GetCursorInfo(CURSORINFO *info)
{
    Window root, child;
    int x1, y1;
    unsigned mask;

    /* the pointer is always shown; the stand-in has one cursor, the mark DrawIconEx draws */
    info->flags = 1;
    info->hCursor = (void *)1;
    return XQueryPointer(x(), DefaultRootWindow(x()), &root, &child,
                         &info->ptScreenPos.X, &info->ptScreenPos.Y, &x1, &y1, &mask);
}

int GetClientRect(void *window, RECT *rect)
{
    XWindowAttributes attributes;

    if (!XGetWindowAttributes(x(), (Window)window, &attributes))
        return 0;
    rect->Left = rect->Top = 0;
    rect->Right = attributes.width;
    rect->Bottom = attributes.height;
    return 1;
}

int ScreenToClient(void *window, POINT *point)
{
    Window child;

    return XTranslateCoordinates(x(), DefaultRootWindow(x()), (Window)window,
                                 point->X, point->Y, &point->X, &point->Y, &child);
}

/* the DPI the desktop sets for X clients (Xft.dpi), else the Windows default */
unsigned GetDpiForWindow(void *window)
{
    char *dpi = XGetDefault(x(), "Xft", "dpi");

    return dpi ? (unsigned)atof(dpi) : 96;
}

void *GetDC(void *window)
{
    return window;
}

int ReleaseDC(void *window, void *dc)
{
    return 1;
}

/* ---- gdi32: a memory DC holds the libgdiplus bitmap selected into it ---- */

typedef struct MemoryDC { void *bitmap; struct MemoryDC *next; } MemoryDC;
static MemoryDC *memoryDCs;

static MemoryDC *memory(void *dc)
{
    MemoryDC *each = memoryDCs;

    while (each && each != dc)
        each = each->next;
    return each;
}

void *CreateCompatibleDC(void *dc)
{
    MemoryDC *created = calloc(1, sizeof *created);

    created->next = memoryDCs;
    return memoryDCs = created;
}

int DeleteDC(void *dc)
{
    MemoryDC **link = &memoryDCs;

    while (*link && *link != dc)
        link = &(*link)->next;
    if (!*link)
        return 0;
    *link = (*link)->next;
    free(dc);
    return 1;
}

/* a GpBitmap*, which Mono's Image.FromHbitmap clones */
void *CreateCompatibleBitmap(void *dc, int width, int height)
{
    void *bitmap = NULL;

    GdipCreateBitmapFromScan0(width, height, 0, PixelFormat32bppRGB, NULL, &bitmap);
    return bitmap;
}

void *SelectObject(void *dc, void *object)
{
    MemoryDC *target = memory(dc);
    void *previous = target ? target->bitmap : NULL;

    if (target)
        target->bitmap = object;
    return previous;
}

int DeleteObject(void *object)
{
    return GdipDisposeImage(object) == 0;
}

/* copies the window's pixels as the screen shows them, clipped to the screen */
int BitBlt(void *dc, int x0, int y0, int width, int height, void *source, int x1, int y1, unsigned rop)
{
    MemoryDC *target = memory(dc);
    Window child;
    int left, top, right, bottom, row, column;
    XImage *image;
    BitmapData data;
    GpRect area;

    if (!target || !target->bitmap)
        return 0;
    XTranslateCoordinates(x(), (Window)source, DefaultRootWindow(x()), x1, y1, &x1, &y1, &child);
    left = x1 < 0 ? 0 : x1;
    top = y1 < 0 ? 0 : y1;
    right = x1 + width > DisplayWidth(dpy, DefaultScreen(dpy)) ? DisplayWidth(dpy, DefaultScreen(dpy)) : x1 + width;
    bottom = y1 + height > DisplayHeight(dpy, DefaultScreen(dpy)) ? DisplayHeight(dpy, DefaultScreen(dpy)) : y1 + height;
    if (right <= left || bottom <= top)
        return 1;

    image = XGetImage(dpy, DefaultRootWindow(x()), left, top, right - left, bottom - top, AllPlanes, ZPixmap);
    if (!image)
        return 0;
    area = (GpRect){ x0 + left - x1, y0 + top - y1, right - left, bottom - top };
    if (GdipBitmapLockBits(target->bitmap, &area, ImageLockModeWrite, PixelFormat32bppRGB, &data) == 0) {
        for (row = 0; row < area.Height; row++)
            for (column = 0; column < area.Width; column++)
                ((unsigned *)((char *)data.Scan0 + row * data.Stride))[column] = 0xFF000000 | XGetPixel(image, column, row);
        GdipBitmapUnlockBits(target->bitmap, &data);
    }
    XDestroyImage(image);
    return 1;
}

/* draws a plain arrow mark with its tip at x, y: on a memory DC's bitmap, or on the GpGraphics*
   that Mono's Graphics.GetHdc hands out */
int DrawIconEx(void *dc, int x0, int y0, void *icon, int width, int height, unsigned step, void *brush, unsigned flags)
{
    MemoryDC *target = memory(dc);
    void *graphics = dc, *fill, *pen;
    POINT arrow[] = { {0, 0}, {0, 16}, {4, 12}, {7, 18}, {9, 17}, {6, 11}, {11, 11} };
    int i;

    /* a memory DC draws through a graphics of its own; Mono's GetHdc left its graphics busy */
    if (target ? GdipGetImageGraphicsContext(target->bitmap, &graphics) != 0 : GdipReleaseDC(dc, dc) != 0)
        return 0;
    for (i = 0; i < 7; i++)
        arrow[i].X += x0, arrow[i].Y += y0;
    GdipCreateSolidFill(0xFFFFFFFF, &fill);
    GdipCreatePen1(0xFF000000, 1, 0, &pen);
    GdipFillPolygonI(graphics, fill, arrow, 7, 0);
    GdipDrawPolygonI(graphics, pen, arrow, 7);
    GdipDeletePen(pen);
    GdipDeleteBrush(fill);
    if (target)
        GdipDeleteGraphics(graphics);
    else
        GdipGetDC(dc, &dc);
    return 1;
}
