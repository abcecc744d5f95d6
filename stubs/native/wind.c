/* Stand-in for the TV's edje window library (libwind.so): a window object that keeps what its
 * calls set, raises the visibility callbacks when it is shown or hidden, and delivers an emitted
 * edje signal to the callbacks added for that signal and source. Nothing is drawn. */
#include <stdlib.h>
#include <string.h>

typedef void (*signal_cb)(void *data, const char *signal);
typedef void (*visibility_cb)(void *data, int visibility);

enum { UNOBSCURED = 0, FULLY_OBSCURED = 2 };
#define MAX_CBS 16

struct signal_entry { char *signal; char *source; signal_cb cb; void *data; };
struct visibility_entry { visibility_cb cb; void *data; };

typedef struct wind {
    int type, visible, x, y, width, height, parent, parent_below, alpha, layer;
    int boost, focus_skip, ignore_rot, auto_show, auto_show_res, auto_show_option;
    char *title, *edje_file, *edje_group, *img_file;
    struct signal_entry signals[MAX_CBS];
    struct visibility_entry visibility[MAX_CBS];
} wind;

static void set_text(char **field, const char *value)
{
    free(*field);
    *field = value ? strdup(value) : NULL;
}

static void notify_visibility(wind *w, int visibility)
{
    for (int i = 0; i < MAX_CBS; i++)
        if (w->visibility[i].cb)
            w->visibility[i].cb(w->visibility[i].data, visibility);
}

wind *wind_create(int type)
{
    if (type != 0 && type != 1)
        return NULL;
    wind *w = calloc(1, sizeof *w);
    w->type = type;
    w->parent = w->parent_below = -1;
    return w;
}

int wind_destroy(wind *w)
{
    if (!w)
        return -1;
    for (int i = 0; i < MAX_CBS; i++) {
        free(w->signals[i].signal);
        free(w->signals[i].source);
    }
    free(w->title); free(w->edje_file); free(w->edje_group); free(w->img_file);
    free(w);
    return 0;
}

int wind_show(wind *w)
{
    if (!w)
        return -1;
    if (!w->visible) {
        w->visible = 1;
        notify_visibility(w, UNOBSCURED);
    }
    return 0;
}

int wind_hide(wind *w)
{
    if (!w)
        return -1;
    if (w->visible) {
        w->visible = 0;
        notify_visibility(w, FULLY_OBSCURED);
    }
    return 0;
}

int wind_move(wind *w, int x, int y)
{
    if (!w)
        return -1;
    w->x = x; w->y = y;
    return 0;
}

int wind_resize(wind *w, int width, int height)
{
    if (!w || width <= 0 || height <= 0)
        return -1;
    w->width = width; w->height = height;
    return 0;
}

int wind_geometry_set(wind *w, int x, int y, int width, int height)
{
    return wind_move(w, x, y) == 0 ? wind_resize(w, width, height) : -1;
}

int wind_title_set(wind *w, const char *title)
{
    if (!w)
        return -1;
    set_text(&w->title, title);
    return 0;
}

int wind_parent_set(wind *w, int res_id)
{
    if (!w || res_id < 0)
        return -1;
    w->parent = res_id; w->parent_below = -1;
    return 0;
}

int wind_parent_set_below(wind *w, int parent_res_id)
{
    if (!w || parent_res_id < 0)
        return -1;
    w->parent = -1; w->parent_below = parent_res_id;
    return 0;
}

int wind_parent_unset(wind *w)
{
    if (!w || (w->parent < 0 && w->parent_below < 0))
        return -1;
    w->parent = w->parent_below = -1;
    return 0;
}

int wind_alpha_set(wind *w, int alpha)
{
    if (!w)
        return -1;
    w->alpha = alpha;
    return 0;
}

int wind_layer_set(wind *w, int layer)
{
    if (!w || layer < 10 || layer > 50)
        return -1;
    w->layer = layer;
    return 0;
}

int wind_edje_file_set(wind *w, const char *path, const char *group)
{
    if (!w || !path)
        return -1;
    set_text(&w->edje_file, path);
    set_text(&w->edje_group, group);
    return 0;
}

int wind_edje_img_content_set(wind *w, const char *part, const char *path)
{
    return (w && w->edje_file && part && path) ? 0 : -1;
}

int wind_edje_text_set(wind *w, const char *part, const char *text)
{
    return (w && w->edje_file && part && text) ? 0 : -1;
}

int wind_edje_signal_callback_add(wind *w, const char *signal, const char *source, signal_cb cb, void *data)
{
    if (!w || !signal || !source || !cb)
        return -1;
    for (int i = 0; i < MAX_CBS; i++) {
        if (!w->signals[i].cb) {
            w->signals[i] = (struct signal_entry){strdup(signal), strdup(source), cb, data};
            return 0;
        }
    }
    return -1;
}

int wind_edje_signal_callback_del(wind *w, const char *signal, const char *source, signal_cb cb)
{
    if (!w || !signal || !source)
        return -1;
    for (int i = 0; i < MAX_CBS; i++) {
        struct signal_entry *e = &w->signals[i];
        if (e->cb == cb && strcmp(e->signal, signal) == 0 && strcmp(e->source, source) == 0) {
            free(e->signal);
            free(e->source);
            memset(e, 0, sizeof *e);
            return 0;
        }
    }
    return -1;
}

int wind_edje_signal_emit(wind *w, const char *signal, const char *source)
{
    if (!w || !signal || !source)
        return -1;
    for (int i = 0; i < MAX_CBS; i++) {
        struct signal_entry *e = &w->signals[i];
        if (e->cb && strcmp(e->signal, signal) == 0 && strcmp(e->source, source) == 0)
            e->cb(e->data, signal);
    }
    return 0;
}

int wind_img_file_set(wind *w, const char *path)
{
    if (!w || !path)
        return -1;
    set_text(&w->img_file, path);
    return 0;
}

int wind_set_boostmode(wind *w, int mode)
{
    if (!w)
        return -1;
    w->boost = mode;
    return 0;
}

int wind_set_focus_skip(wind *w, int focus_skip)
{
    if (!w)
        return -1;
    w->focus_skip = focus_skip;
    return 0;
}

int wind_set_ignore_rot_transform(wind *w, int ignore)
{
    if (!w)
        return -1;
    w->ignore_rot = ignore;
    return 0;
}

int wind_set_auto_show(wind *w, int enable, int resource_id, int option)
{
    if (!w || (option != 0 && option != 1))
        return -1;
    w->auto_show = enable; w->auto_show_res = resource_id; w->auto_show_option = option;
    return 0;
}

int wind_visibility_callback_add(wind *w, visibility_cb cb, void *data)
{
    if (!w || !cb)
        return -1;
    for (int i = 0; i < MAX_CBS; i++) {
        if (!w->visibility[i].cb) {
            w->visibility[i] = (struct visibility_entry){cb, data};
            return 0;
        }
    }
    return -1;
}

int wind_visibility_callback_del(wind *w, visibility_cb cb)
{
    if (!w)
        return -1;
    for (int i = 0; i < MAX_CBS; i++) {
        if (w->visibility[i].cb == cb) {
            w->visibility[i] = (struct visibility_entry){0};
            return 0;
        }
    }
    return -1;
}
