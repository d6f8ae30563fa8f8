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

typedef struct { int cb; char DeviceName[32], DeviceString[128]; } DISPLAY_DEVICEA;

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
