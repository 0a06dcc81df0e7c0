/*
 * STAND-IN of the Windows user32.dll entry points the add-in calls (Win32API.cs): FindWindow,
 * PostMessage(WM_CLOSE) and LoadImage of a cursor file. Built as libvnuser32.so;
 * VelraNia.dll.config maps "user32.dll" to it.
 *
 * Mono's WinForms windows are X11 windows, so a window handle here is an X11 window id.
 * FindWindow walks the top-level windows from the top of the stacking order and compares the
 * title (_NET_WM_NAME, else WM_NAME) and class (WM_CLASS), case-insensitively as Windows does.
 * PostMessage answers WM_CLOSE with WM_DELETE_WINDOW, which Mono turns into a close.
 * LoadImage reads a Windows .cur or .ani file and makes an X11 (XRender) cursor; Mono's
 * Cursor(IntPtr) uses its handle as an X11 cursor id (XDefineCursor). The X11 resources belong to
 * this library's own display connection, which stays open so the cursor stays valid.
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/extensions/Xrender.h>

#define WM_CLOSE          0x0010
#define IMAGE_CURSOR      2
#define LR_LOADFROMFILE   0x0010
#define LR_DEFAULTSIZE    0x0040
#define DEFAULT_CURSOR_SIZE 32   /* SM_CXCURSOR / SM_CYCURSOR */
#define MAX_FRAMES        256

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static Display *g_display;
static XErrorHandler g_previous_handler;
static int g_x_error;

/* X errors caused by this library's requests are recorded; others go to the handler that was
 * installed before (Mono's). */
static int on_x_error(Display *display, XErrorEvent *event)
{
    if (display == g_display) {
        g_x_error = event->error_code;
        return 0;
    }
    return g_previous_handler != NULL ? g_previous_handler(display, event) : 0;
}

/* Caller holds g_lock. */
static Display *open_display(void)
{
    XErrorHandler previous;
    if (g_display == NULL)
        g_display = XOpenDisplay(NULL);
    if (g_display == NULL)
        return NULL;
    previous = XSetErrorHandler(on_x_error);
    if (previous != on_x_error)
        g_previous_handler = previous;
    g_x_error = 0;
    return g_display;
}

/* ---------------------------------------------------------------- FindWindow / PostMessage */

static int has_title(Display *display, Window window, char **title)
{
    Atom net_wm_name = XInternAtom(display, "_NET_WM_NAME", False);
    Atom utf8 = XInternAtom(display, "UTF8_STRING", False);
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *data = NULL;
    char *name = NULL;

    *title = NULL;
    if (XGetWindowProperty(display, window, net_wm_name, 0, 1024, False, utf8, &type, &format,
                           &count, &after, &data) == Success && data != NULL && type == utf8) {
        *title = strdup((char *)data);
        XFree(data);
        return 1;
    }
    if (data != NULL)
        XFree(data);
    if (XFetchName(display, window, &name) && name != NULL) {
        *title = strdup(name);
        XFree(name);
        return 1;
    }
    return 0;
}

static int matches(Display *display, Window window, const char *class_name, const char *window_name,
                   int *named)
{
    char *title = NULL;
    int ok = 1;

    *named = has_title(display, window, &title);
    if (window_name != NULL)
        ok = title != NULL && strcasecmp(title, window_name) == 0;
    free(title);
    if (ok && class_name != NULL) {
        XClassHint hint = { NULL, NULL };
        ok = 0;
        if (XGetClassHint(display, window, &hint)) {
            ok = (hint.res_class != NULL && strcasecmp(hint.res_class, class_name) == 0) ||
                 (hint.res_name != NULL && strcasecmp(hint.res_name, class_name) == 0);
            if (hint.res_name != NULL)
                XFree(hint.res_name);
            if (hint.res_class != NULL)
                XFree(hint.res_class);
        }
    }
    return ok;
}

/* Top-level windows, topmost first. A window without a title may be a window manager's frame;
 * its children are looked at too. */
static Window find_in(Display *display, Window parent, const char *class_name, const char *window_name,
                      int depth)
{
    Window root, up, *children = NULL, found = 0;
    unsigned int count = 0;

    if (!XQueryTree(display, parent, &root, &up, &children, &count))
        return 0;
    for (unsigned int i = count; i-- > 0 && found == 0;) {
        int named;
        if (matches(display, children[i], class_name, window_name, &named))
            found = children[i];
        else if (!named && depth == 0)
            found = find_in(display, children[i], class_name, window_name, 1);
    }
    if (children != NULL)
        XFree(children);
    return found;
}

void *FindWindow(const char *class_name, const char *window_name)
{
    Display *display;
    Window found = 0;

    pthread_mutex_lock(&g_lock);
    display = open_display();
    if (display != NULL) {
        found = find_in(display, DefaultRootWindow(display), class_name, window_name, 0);
        XSync(display, False);
        if (g_x_error != 0)
            found = 0;
    }
    pthread_mutex_unlock(&g_lock);
    return (void *)(uintptr_t)found;
}

/* Only WM_CLOSE is delivered; wParam and lParam are unused for it. */
int PostMessage(void *window, int message, int wparam, int lparam)
{
    Display *display;
    int ok = 0;
    (void)wparam;
    (void)lparam;

    if (message != WM_CLOSE || window == NULL)
        return 0;
    pthread_mutex_lock(&g_lock);
    display = open_display();
    if (display != NULL) {
        XEvent event;
        memset(&event, 0, sizeof(event));
        event.xclient.type = ClientMessage;
        event.xclient.window = (Window)(uintptr_t)window;
        event.xclient.message_type = XInternAtom(display, "WM_PROTOCOLS", False);
        event.xclient.format = 32;
        event.xclient.data.l[0] = (long)XInternAtom(display, "WM_DELETE_WINDOW", False);
        event.xclient.data.l[1] = CurrentTime;
        XSendEvent(display, (Window)(uintptr_t)window, False, NoEventMask, &event);
        XSync(display, False);
        ok = g_x_error == 0;
    }
    pthread_mutex_unlock(&g_lock);
    return ok;
}

/* ---------------------------------------------------------------- LoadImage (cursor files) */

struct frame
{
    int width, height, hot_x, hot_y;
    uint32_t *pixels;   /* premultiplied ARGB */
};

static uint32_t u32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t u16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }

/* A DIB image of an icon/cursor entry: header, palette, XOR bitmap, AND mask, bottom-up.
 * PNG-compressed entries are not decoded. */
static int decode_dib(const uint8_t *p, size_t size, int hot_x, int hot_y, struct frame *out)
{
    uint32_t header, compression, colors_used, colors;
    int width, height, bpp, has_alpha = 0;
    size_t xor_stride, and_stride, palette_at, xor_at, and_at;

    if (size < 40 || (header = u32(p)) < 40 || header > size)
        return 0;
    width = (int32_t)u32(p + 4);
    height = (int32_t)u32(p + 8) / 2;
    bpp = u16(p + 14);
    compression = u32(p + 16);
    colors_used = u32(p + 32);
    if (width <= 0 || height <= 0 || width > 256 || height > 256 || compression != 0)
        return 0;
    if (bpp != 1 && bpp != 4 && bpp != 8 && bpp != 24 && bpp != 32)
        return 0;
    colors = bpp <= 8 ? (colors_used ? colors_used : 1u << bpp) : 0;
    xor_stride = ((size_t)width * bpp + 31) / 32 * 4;
    and_stride = ((size_t)width + 31) / 32 * 4;
    palette_at = header;
    xor_at = palette_at + colors * 4;
    and_at = xor_at + xor_stride * height;
    if (and_at + and_stride * height > size)
        return 0;

    out->pixels = calloc((size_t)width * height, sizeof(uint32_t));
    if (out->pixels == NULL)
        return 0;
    out->width = width;
    out->height = height;
    out->hot_x = hot_x < width ? hot_x : width - 1;
    out->hot_y = hot_y < height ? hot_y : height - 1;
    if (bpp == 32)
        for (int y = 0; y < height && !has_alpha; y++)
            for (int x = 0; x < width && !has_alpha; x++)
                has_alpha = p[xor_at + y * xor_stride + x * 4 + 3] != 0;

    for (int y = 0; y < height; y++) {
        const uint8_t *row = p + xor_at + (size_t)(height - 1 - y) * xor_stride;
        const uint8_t *mask = p + and_at + (size_t)(height - 1 - y) * and_stride;
        for (int x = 0; x < width; x++) {
            uint32_t r, g, b, a;
            int transparent = (mask[x / 8] >> (7 - x % 8)) & 1;
            if (bpp >= 24) {
                const uint8_t *px = row + x * (bpp / 8);
                b = px[0];
                g = px[1];
                r = px[2];
                a = bpp == 32 && has_alpha ? px[3] : (transparent ? 0 : 255);
            }
            else {
                uint32_t index = (row[x * bpp / 8] >> (8 - bpp - (x * bpp) % 8)) & ((1u << bpp) - 1);
                const uint8_t *entry = index < colors ? p + palette_at + index * 4 : (const uint8_t *)"\0\0\0\0";
                b = entry[0];
                g = entry[1];
                r = entry[2];
                a = transparent ? 0 : 255;
            }
            /* AND 1 with a non-black XOR colour inverts the screen on Windows; shown black here. */
            if (!(bpp == 32 && has_alpha) && transparent && (r | g | b) != 0) {
                r = g = b = 0;
                a = 255;
            }
            out->pixels[(size_t)y * width + x] = a << 24 | (r * a / 255) << 16 | (g * a / 255) << 8 | (b * a / 255);
        }
    }
    return 1;
}

/* A .cur (or .ico) file: picks the entry nearest the wanted size (0 = the first entry). */
static int decode_cursor_file(const uint8_t *p, size_t size, int want, struct frame *out)
{
    int count, best = -1, best_score = 0, type;

    if (size < 6 || u16(p) != 0 || ((type = u16(p + 2)) != 1 && type != 2))
        return 0;
    count = u16(p + 4);
    if (count == 0 || 6 + (size_t)count * 16 > size)
        return 0;
    for (int i = 0; i < count; i++) {
        const uint8_t *entry = p + 6 + i * 16;
        int side = entry[0] ? entry[0] : 256;
        int score = want == 0 ? 0 : (side >= want ? side - want : (want - side) * 2);
        if (best < 0 || score < best_score) {
            best = i;
            best_score = score;
        }
    }
    {
        const uint8_t *entry = p + 6 + best * 16;
        uint32_t length = u32(entry + 8), offset = u32(entry + 12);
        int hot_x = type == 2 ? u16(entry + 4) : 0, hot_y = type == 2 ? u16(entry + 6) : 0;
        if (offset > size || length > size - offset)
            return 0;
        return decode_dib(p + offset, length, hot_x, hot_y, out);
    }
}

static void scale(struct frame *f, int width, int height)
{
    uint32_t *pixels;
    if (width == f->width && height == f->height)
        return;
    pixels = calloc((size_t)width * height, sizeof(uint32_t));
    if (pixels == NULL)
        return;
    for (int y = 0; y < height; y++)
        for (int x = 0; x < width; x++)
            pixels[(size_t)y * width + x] = f->pixels[(size_t)(y * f->height / height) * f->width + x * f->width / width];
    f->hot_x = f->hot_x * width / f->width;
    f->hot_y = f->hot_y * height / f->height;
    f->width = width;
    f->height = height;
    free(f->pixels);
    f->pixels = pixels;
}

static Cursor make_render_cursor(Display *display, const struct frame *f)
{
    XImage image;
    Pixmap pixmap;
    GC gc;
    Picture picture;
    Cursor cursor;
    XRenderPictFormat *format = XRenderFindStandardFormat(display, PictStandardARGB32);

    if (format == NULL)
        return 0;
    memset(&image, 0, sizeof(image));
    image.width = f->width;
    image.height = f->height;
    image.format = ZPixmap;
    image.data = (char *)f->pixels;
    image.byte_order = LSBFirst;
    image.bitmap_unit = 32;
    image.bitmap_bit_order = LSBFirst;
    image.bitmap_pad = 32;
    image.depth = 32;
    image.bits_per_pixel = 32;
    image.bytes_per_line = f->width * 4;
    image.red_mask = 0xff0000;
    image.green_mask = 0x00ff00;
    image.blue_mask = 0x0000ff;
    if (!XInitImage(&image))
        return 0;
    pixmap = XCreatePixmap(display, DefaultRootWindow(display), f->width, f->height, 32);
    gc = XCreateGC(display, pixmap, 0, NULL);
    XPutImage(display, pixmap, gc, &image, 0, 0, 0, 0, f->width, f->height);
    XFreeGC(display, gc);
    picture = XRenderCreatePicture(display, pixmap, format, 0, NULL);
    XFreePixmap(display, pixmap);
    cursor = XRenderCreateCursor(display, picture, f->hot_x, f->hot_y);
    XRenderFreePicture(display, picture);
    return cursor;
}

static uint8_t *read_file(const char *path, size_t *size)
{
    FILE *file = fopen(path, "rb");
    uint8_t *data = NULL;
    long length;

    if (file == NULL)
        return NULL;
    if (fseek(file, 0, SEEK_END) == 0 && (length = ftell(file)) > 0 && fseek(file, 0, SEEK_SET) == 0) {
        data = malloc((size_t)length);
        if (data != NULL && fread(data, 1, (size_t)length, file) != (size_t)length) {
            free(data);
            data = NULL;
        }
        *size = (size_t)length;
    }
    fclose(file);
    return data;
}

/* An .ani file: RIFF "ACON" with "anih" (frame/step counts, default rate in 1/60 s), optional
 * "rate" and "seq " tables and a LIST "fram" of "icon" chunks, each a .cur/.ico file.
 * Fills up to MAX_FRAMES steps (frame + delay in ms); returns the step count. */
static int decode_ani(const uint8_t *p, size_t size, int want, struct frame *frames, int *frame_of_step,
                      unsigned *delay_ms, int *frame_count)
{
    const uint8_t *rate = NULL, *seq = NULL;
    uint32_t steps = 0, display_rate = 10, frames_declared = 0;
    size_t at = 12;

    *frame_count = 0;
    if (size < 12 || memcmp(p, "RIFF", 4) != 0 || memcmp(p + 8, "ACON", 4) != 0)
        return 0;
    while (at + 8 <= size) {
        uint32_t length = u32(p + at + 4);
        const uint8_t *body = p + at + 8;
        if (length > size - at - 8)
            break;
        if (memcmp(p + at, "anih", 4) == 0 && length >= 36) {
            frames_declared = u32(body + 4);
            steps = u32(body + 8);
            display_rate = u32(body + 28);
        }
        else if (memcmp(p + at, "rate", 4) == 0)
            rate = body;
        else if (memcmp(p + at, "seq ", 4) == 0)
            seq = body;
        else if (memcmp(p + at, "LIST", 4) == 0 && length >= 4 && memcmp(body, "fram", 4) == 0) {
            size_t inner = 4;
            while (inner + 8 <= length && *frame_count < MAX_FRAMES) {
                uint32_t icon_length = u32(body + inner + 4);
                if (icon_length > length - inner - 8)
                    break;
                if (memcmp(body + inner, "icon", 4) == 0) {
                    if (!decode_cursor_file(body + inner + 8, icon_length, want, &frames[*frame_count]))
                        break;
                    (*frame_count)++;
                }
                inner += 8 + icon_length + (icon_length & 1);
            }
        }
        at += 8 + length + (length & 1);
    }
    if (*frame_count == 0 || (frames_declared != 0 && frames_declared != (uint32_t)*frame_count))
        return 0;
    if (steps == 0)
        steps = (uint32_t)*frame_count;
    if (steps > MAX_FRAMES)
        steps = MAX_FRAMES;
    for (uint32_t i = 0; i < steps; i++) {
        uint32_t frame = seq != NULL ? u32(seq + i * 4) : i;
        uint32_t jiffies = rate != NULL ? u32(rate + i * 4) : display_rate;
        if (frame >= (uint32_t)*frame_count)
            return 0;
        frame_of_step[i] = (int)frame;
        delay_ms[i] = jiffies * 1000 / 60;
    }
    return (int)steps;
}

/* Only cursor files (IMAGE_CURSOR with LR_LOADFROMFILE) can be loaded; returns 0 otherwise or
 * when no cursor can be made (no display, no RENDER extension, unreadable file). */
void *LoadImage(void *instance, const char *name, unsigned type, int cx, int cy, int flags)
{
    static struct frame frames[MAX_FRAMES];
    static int frame_of_step[MAX_FRAMES];
    static unsigned delay_ms[MAX_FRAMES];
    Display *display;
    uint8_t *data;
    size_t size = 0;
    int frame_count = 0, steps = 0, event_base, error_base, major = 0, minor = 0;
    Cursor result = 0;
    (void)instance;

    if (type != IMAGE_CURSOR || !(flags & LR_LOADFROMFILE) || name == NULL)
        return NULL;
    if (cx == 0 && (flags & LR_DEFAULTSIZE))
        cx = DEFAULT_CURSOR_SIZE;
    if (cy == 0 && (flags & LR_DEFAULTSIZE))
        cy = DEFAULT_CURSOR_SIZE;
    data = read_file(name, &size);
    if (data == NULL)
        return NULL;

    pthread_mutex_lock(&g_lock);
    steps = decode_ani(data, size, cx, frames, frame_of_step, delay_ms, &frame_count);
    if (steps == 0 && frame_count == 0 && decode_cursor_file(data, size, cx, &frames[0])) {
        frame_count = 1;
        steps = 1;
        frame_of_step[0] = 0;
        delay_ms[0] = 0;
    }
    display = steps > 0 ? open_display() : NULL;
    if (display != NULL && XRenderQueryExtension(display, &event_base, &error_base) &&
        XRenderQueryVersion(display, &major, &minor) && (major > 0 || minor >= 5)) {
        Cursor cursors[MAX_FRAMES];
        for (int i = 0; i < frame_count; i++) {
            scale(&frames[i], cx ? cx : frames[i].width, cy ? cy : frames[i].height);
            cursors[i] = make_render_cursor(display, &frames[i]);
        }
        if (steps == 1 || (major == 0 && minor < 8)) {
            result = cursors[frame_of_step[0]];
        }
        else {
            XAnimCursor animation[MAX_FRAMES];
            for (int i = 0; i < steps; i++) {
                animation[i].cursor = cursors[frame_of_step[i]];
                animation[i].delay = delay_ms[i];
            }
            result = XRenderCreateAnimCursor(display, steps, animation);
            for (int i = 0; i < frame_count; i++)
                XFreeCursor(display, cursors[i]);
        }
        XSync(display, False);
        if (g_x_error != 0)
            result = 0;
    }
    for (int i = 0; i < frame_count; i++) {
        free(frames[i].pixels);
        frames[i].pixels = NULL;
    }
    pthread_mutex_unlock(&g_lock);
    free(data);
    return (void *)(uintptr_t)result;
}
