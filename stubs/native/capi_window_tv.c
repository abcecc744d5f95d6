/* Stand-in for the TV's window API (libcapi-window-tv.so): the panel's maximum resolution and the
 * cursor theme and cursor name last set. Nothing is drawn. */
#include <stdlib.h>
#include <string.h>

static int max_width = 3840, max_height = 2160;
static char *cursor_theme, *cursor_name;

int capi_window_tv_window_gfx_get_max_resolution(int *width, int *height)
{
    if (!width || !height)
        return -1;
    *width = max_width;
    *height = max_height;
    return 0;
}

static int set_name(char **field, const char *value)
{
    if (!value || !*value)
        return 0;
    free(*field);
    *field = strdup(value);
    return 1;
}

int capi_window_tv_cursor_theme_name_set(const char *name)
{
    return set_name(&cursor_theme, name);
}

int capi_window_tv_cursor_from_name_set(const char *name)
{
    return cursor_theme ? set_name(&cursor_name, name) : 0;
}
