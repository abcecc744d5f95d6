/* Stand-in for the TV's toast library (libwintok.so): a toast object that keeps what its setters
 * are given and whether it is shown. Nothing is drawn. */
#include <stdlib.h>
#include <string.h>

typedef struct color { int r, g, b, a; } color;

typedef struct wintok {
    int visible, duration, font_size, animation, x, y, w, h;
    int text_align[3], align[3];
    color bg, font;
    char *text, *image, *font_style;
} wintok;

static int valid_color(int r, int g, int b, int a)
{
    return r >= 0 && r <= 255 && g >= 0 && g <= 255 && b >= 0 && b <= 255 && a >= 0 && a <= 255;
}

static int set_text(wintok *t, char **field, const char *value)
{
    if (!t || !value)
        return -1;
    free(*field);
    *field = strdup(value);
    return 0;
}

wintok *wintok_add(void)
{
    return calloc(1, sizeof(wintok));
}

int wintok_show(wintok *t)
{
    if (!t)
        return -1;
    t->visible = 1;
    return 0;
}

int wintok_hide(wintok *t)
{
    if (!t)
        return -1;
    t->visible = 0;
    return 0;
}

int wintok_set_text(wintok *t, const char *text)
{
    return set_text(t, t ? &t->text : NULL, text);
}

int wintok_set_image(wintok *t, const char *path)
{
    return set_text(t, t ? &t->image : NULL, path);
}

int wintok_set_font_style(wintok *t, const char *name)
{
    return set_text(t, t ? &t->font_style : NULL, name);
}

int wintok_set_bg_color(wintok *t, int r, int g, int b, int a)
{
    if (!t || !valid_color(r, g, b, a))
        return -1;
    t->bg = (color){r, g, b, a};
    return 0;
}

int wintok_set_font_color(wintok *t, int r, int g, int b, int a)
{
    if (!t || !valid_color(r, g, b, a))
        return -1;
    t->font = (color){r, g, b, a};
    return 0;
}

int wintok_set_duration(wintok *t, int duration)
{
    if (!t || duration < 0)
        return -1;
    t->duration = duration;
    return 0;
}

int wintok_set_font_size(wintok *t, int size)
{
    if (!t || size <= 0)
        return -1;
    t->font_size = size;
    return 0;
}

int wintok_set_animation(wintok *t, int type)
{
    if (!t)
        return -1;
    t->animation = type;
    return 0;
}

int wintok_set_geometry(wintok *t, int x, int y, int w, int h)
{
    if (!t || w <= 0 || h <= 0)
        return -1;
    t->x = x; t->y = y; t->w = w; t->h = h;
    return 0;
}

int wintok_set_text_align(wintok *t, int direction, int value, int padding)
{
    if (!t)
        return -1;
    t->text_align[0] = direction; t->text_align[1] = value; t->text_align[2] = padding;
    return 0;
}

int wintok_set_align(wintok *t, int direction, int value, int margin)
{
    if (!t)
        return -1;
    t->align[0] = direction; t->align[1] = value; t->align[2] = margin;
    return 0;
}

int wintok_destroy(wintok *t)
{
    if (!t)
        return -1;
    free(t->text); free(t->image); free(t->font_style);
    free(t);
    return 0;
}
