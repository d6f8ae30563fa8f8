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
#include <X11/extensions/Xinerama.h>

typedef struct { int X, Y; } POINT;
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
int GdipGetDC(void *, void **);
int GdipReleaseDC(void *, void *);
int GdipCreateSolidFill(unsigned, void **);
int GdipCreatePen1(unsigned, float, int, void **);
int GdipFillPolygonI(void *, void *, const POINT *, int, int);
int GdipDrawPolygonI(void *, void *, const POINT *, int);
int GdipDeleteBrush(void *);
int GdipDeletePen(void *);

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
    return XQueryPointer(x(), DefaultRootWindow(dpy), &root, &child,
                         &info->ptScreenPos.X, &info->ptScreenPos.Y, &x1, &y1, &mask);
}

/* draws a plain arrow mark with its tip at x, y on the GpGraphics* that Mono's Graphics.GetHdc
   hands out */
int DrawIconEx(void *dc, int x0, int y0, void *icon, int width, int height, unsigned step, void *brush, unsigned flags)
{
    void *graphics = dc, *fill, *pen;
    POINT arrow[] = { {0, 0}, {0, 16}, {4, 12}, {7, 18}, {9, 17}, {6, 11}, {11, 11} };
    int i;

    /* Mono's GetHdc left its graphics busy */
    if (GdipReleaseDC(dc, dc) != 0)
        return 0;
    for (i = 0; i < 7; i++)
        arrow[i].X += x0, arrow[i].Y += y0;
    GdipCreateSolidFill(0xFFFFFFFF, &fill);
    GdipCreatePen1(0xFF000000, 1, 0, &pen);
    GdipFillPolygonI(graphics, fill, arrow, 7, 0);
    GdipDrawPolygonI(graphics, pen, arrow, 7);
    GdipDeletePen(pen);
    GdipDeleteBrush(fill);
    GdipGetDC(dc, &dc);
    return 1;
}
