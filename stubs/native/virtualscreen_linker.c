/* Stand-in for the TV's virtual screen linker (libvirtualscreen-linker.so): a table of virtual
 * screens that keeps what the calls set and answers the getters from it. A screen exists once a
 * geometry is set for it, until it is deleted; calls for any other screen fail. Each registered
 * callback is raised at its event: state change done after a state change request, geometry
 * changed (and parent controller geometry changed, for a screen with a controller) after a
 * geometry is set, enable after enable and disable. Events from outside the app are raised by the
 * exported vsl_stub_* triggers. Success is 1, failure 0. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct rect { int x, y, width, height; } rect;
typedef struct geometry { int vs; rect r; int angle; } geometry;

typedef void (*enable_cb)(int enable, void *data);
typedef void (*flux_resize_cb)(int width, int height, int follow_ratio, void *data);
typedef void (*geometry_changed_cb)(int vs, int controller_pid, int x, int y, int w, int h, int angle, void *data);
typedef void (*message_cb)(const char *message, void *data);
typedef void (*parent_geometry_cb)(int vs, int parent_pid, int child_pid, int x, int y, int w, int h, int angle, void *data);
typedef void (*state_change_cb)(const char *previous, const char *current, int result, void *data);
typedef void (*window_resize_cb)(int vs, int pid, int res_id, int w, int h, void *data);

#define MAX_VS 16
#define MAX_WINDOWS 64
#define MAX_STATES 16
#define NAME_LEN 64

typedef struct screen {
    int exists, type, layer, focus_skip, focus_visibility_skip, background, transparent;
    int dim, dim_pixels, dim_color[4], highlight, stack, top_pid, parent_pid, controller_pid;
    int flux_configure, flux_notify, flux_depth, sync_on, sync[4], screensaver;
    float scale;
    rect r;
    int angle;
} screen;

static screen screens[MAX_VS];
static struct { int res_id, vs; } windows[MAX_WINDOWS];
static char states[MAX_STATES][NAME_LEN];
static char current_state[NAME_LEN] = "none";
static int enabled = -1, focused = -1, stack_top;
static int background_timeout, portrait_angle, auto_remove, child_sync_timeout;
static int animation_type, animation_duration;

static struct { enable_cb cb; void *data; } on_enable;
static struct { flux_resize_cb cb; void *data; } on_flux_resize;
static struct { geometry_changed_cb cb; void *data; } on_geometry;
static struct { message_cb cb; void *data; } on_message;
static struct { parent_geometry_cb cb; void *data; } on_parent_geometry;
static struct { state_change_cb cb; void *data; } on_state_change;
static struct { window_resize_cb cb; void *data; } on_window_resize;

static screen *find(int vs)
{
    return (vs >= 0 && vs < MAX_VS && screens[vs].exists) ? &screens[vs] : NULL;
}

static int known_state(const char *name)
{
    for (int i = 0; i < MAX_STATES; i++)
        if (strcmp(states[i], name) == 0)
            return 1;
    return 0;
}

static int set_geometry(const char *state, int vs, const rect *r, int angle)
{
    if (!state || !*state || strlen(state) >= NAME_LEN || !r || vs < 0 || vs >= MAX_VS || r->width <= 0 || r->height <= 0)
        return 0;
    for (int i = 0; !known_state(state) && i < MAX_STATES; i++)
        if (!states[i][0])
            strcpy(states[i], state);
    screen *s = &screens[vs];
    if (!s->exists)
        *s = (screen){.exists = 1, .scale = 1.0f, .top_pid = -1, .parent_pid = -1, .controller_pid = -1};
    s->r = *r;
    s->angle = angle;
    if (on_geometry.cb)
        on_geometry.cb(vs, s->controller_pid, r->x, r->y, r->width, r->height, angle, on_geometry.data);
    if (s->controller_pid >= 0 && on_parent_geometry.cb)
        on_parent_geometry.cb(vs, getpid(), s->controller_pid, r->x, r->y, r->width, r->height, angle, on_parent_geometry.data);
    return 1;
}

int VirtualScreenSetGeometry(const char *state, int vs, const rect *r)
{
    return set_geometry(state, vs, r, find(vs) ? screens[vs].angle : 0);
}

int VirtualScreenSetGeometryWithAngle(const char *state, int vs, const rect *r, int angle)
{
    if (angle % 90 != 0)
        return 0;
    return set_geometry(state, vs, r, angle);
}

int VirtualScreenSetMultipleGeometry(const char *state, int size, const geometry *g)
{
    if (size <= 0 || !g)
        return 0;
    for (int i = 0; i < size; i++)
        if (!set_geometry(state, g[i].vs, &g[i].r, g[i].angle))
            return 0;
    return 1;
}

int VirtualScreenRequestStateChange(const char *state)
{
    if (!state || !known_state(state))
        return 0;
    char previous[NAME_LEN];
    strcpy(previous, current_state);
    strcpy(current_state, state);
    if (on_state_change.cb)
        on_state_change.cb(previous, current_state, 0, on_state_change.data);
    return 1;
}

#define SET_CALLBACK(name, slot, type)            \
    int name(type cb, void *data)                 \
    {                                             \
        slot.cb = cb;                             \
        slot.data = data;                         \
        return 1;                                 \
    }

SET_CALLBACK(VirtualScreenSetEnableCallback, on_enable, enable_cb)
SET_CALLBACK(VirtualScreenSetFluxResizeCallback, on_flux_resize, flux_resize_cb)
SET_CALLBACK(VirtualScreenSetVirtualScreenGeometryChangedCallback, on_geometry, geometry_changed_cb)
SET_CALLBACK(VirtualScreenSetMessageCallback, on_message, message_cb)
SET_CALLBACK(VirtualScreenSetParentControllerGeometryChangedCallback, on_parent_geometry, parent_geometry_cb)
SET_CALLBACK(VirtualScreenSetStateChangeCallback, on_state_change, state_change_cb)
SET_CALLBACK(VirtualScreenSetWindowResizedCallback, on_window_resize, window_resize_cb)

static int enable(int vs)
{
    if (!find(vs))
        return 0;
    enabled = vs;
    if (on_enable.cb)
        on_enable.cb(1, on_enable.data);
    return 1;
}

static int disable(void)
{
    if (enabled < 0)
        return 0;
    enabled = -1;
    if (on_enable.cb)
        on_enable.cb(0, on_enable.data);
    return 1;
}

int VirtualScreenEnable(int vs) { return enable(vs); }
int VirtualScreenEnableSync(int vs) { return enable(vs); }
int VirtualScreenDisable(void) { return disable(); }
int VirtualScreenDisableSync(void) { return disable(); }

/* Setters of one screen's field: fail for a screen that does not exist. */
#define SCREEN_SETTER(name, field)                \
    int name(int vs, int value)                   \
    {                                             \
        screen *s = find(vs);                     \
        if (!s)                                   \
            return 0;                             \
        s->field = value;                         \
        return 1;                                 \
    }

SCREEN_SETTER(VirtualScreenSetFocusSkip, focus_skip)
SCREEN_SETTER(VirtualScreenSetBackground, background)
SCREEN_SETTER(VirtualScreenSetTransparentBackground, transparent)
SCREEN_SETTER(VirtualScreenEnableFluxConfigurePolicy, flux_configure)
SCREEN_SETTER(VirtualScreenDimSetAlpha, dim_color[3])
SCREEN_SETTER(VirtualScreenSetFocusVisibilitySkip, focus_visibility_skip)

int VirtualScreenSetFocus(int vs)
{
    if (!find(vs))
        return 0;
    focused = vs;
    return 1;
}

int VirtualScreenSetHighLight(int vs)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    for (int i = 0; i < MAX_VS; i++)
        screens[i].highlight = 0;
    s->highlight = 1;
    return 1;
}

int VirtualScreenDimEnable(int vs, int pixels, int r, int g, int b, int alpha)
{
    screen *s = find(vs);
    if (!s || pixels < 0)
        return 0;
    s->dim = 1;
    s->dim_pixels = pixels;
    s->dim_color[0] = r; s->dim_color[1] = g; s->dim_color[2] = b; s->dim_color[3] = alpha;
    return 1;
}

int VirtualScreenDimDisable(int vs)
{
    screen *s = find(vs);
    if (!s || !s->dim)
        return 0;
    s->dim = 0;
    return 1;
}

int VirtualScreenAssign(int res_id, int vs)
{
    if (!find(vs) || res_id <= 0)
        return 0;
    int free_slot = -1;
    for (int i = 0; i < MAX_WINDOWS; i++) {
        if (windows[i].res_id == res_id) {
            windows[i].vs = vs;
            return 1;
        }
        if (free_slot < 0 && windows[i].res_id == 0)
            free_slot = i;
    }
    if (free_slot < 0)
        return 0;
    windows[free_slot].res_id = res_id;
    windows[free_slot].vs = vs;
    return 1;
}

int VirtualScreenGetVirtualscreenId(int res_id)
{
    for (int i = 0; i < MAX_WINDOWS; i++)
        if (res_id > 0 && windows[i].res_id == res_id && find(windows[i].vs))
            return windows[i].vs;
    return -1;
}

int VirtualScreenClientShow(int res_id)
{
    return VirtualScreenGetVirtualscreenId(res_id) >= 0;
}

int VirtualScreenAssignPID(int pid, int vs)
{
    screen *s = find(vs);
    if (!s || pid <= 0)
        return 0;
    s->top_pid = pid;
    return 1;
}

int VirtualScreenSetParentPID(int vs, int parent_pid)
{
    screen *s = find(vs);
    if (!s || parent_pid < -1)
        return 0;
    s->parent_pid = parent_pid;
    return 1;
}

int VirtualScreenGetTopWindowPID(int vs, int *top_pid, int *parent_pid)
{
    screen *s = find(vs);
    if (!s || s->top_pid < 0)
        return 0;
    *top_pid = s->top_pid;
    *parent_pid = s->parent_pid;
    return 1;
}

int VirtualScreenAssignController(int controller_pid, int vs)
{
    screen *s = find(vs);
    if (!s || controller_pid <= 0)
        return 0;
    s->controller_pid = controller_pid;
    return 1;
}

int VirtualScreenSetVirtualScreenLayer(int vs, int layer)
{
    screen *s = find(vs);
    if (!s || layer < 0 || layer > 7)
        return 0;
    s->layer = layer;
    return 1;
}

int VirtualScreenSetVirtualScreenType(int vs, int type)
{
    screen *s = find(vs);
    if (!s || (type != 0 && type != 1))
        return 0;
    s->type = type;
    return 1;
}

int VirtualScreenGetVirtualScreenType(int vs, int *type)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    *type = s->type;
    return 1;
}

int VirtualScreenSetBitmapScaleFactor(int vs, float factor)
{
    screen *s = find(vs);
    if (!s || factor <= 0)
        return 0;
    s->scale = factor;
    return 1;
}

int VirtualScreenGetBitmapScaleFactor(int vs, float *factor)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    *factor = s->scale;
    return 1;
}

int VirtualScreenRaise(int vs)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    s->stack = ++stack_top;
    return 1;
}

int VirtualScreenLower(int vs)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    for (int i = 0; i < MAX_VS; i++)
        if (screens[i].exists && screens[i].stack < s->stack)
            s->stack = screens[i].stack;
    s->stack--;
    return 1;
}

int VirtualScreenDeleteVirtualScreen(int vs)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    if (enabled == vs)
        enabled = -1;
    if (focused == vs)
        focused = -1;
    memset(s, 0, sizeof *s);
    return 1;
}

int VirtualScreenMoveResizeSyncOn(int vs, int dx, int dy, int dw, int dh)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    s->sync_on = 1;
    s->sync[0] = dx; s->sync[1] = dy; s->sync[2] = dw; s->sync[3] = dh;
    return 1;
}

int VirtualScreenMoveResizeSyncOff(int vs)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    s->sync_on = 0;
    return 1;
}

int VirtualScreenScreenSaverOn(int vs) { screen *s = find(vs); return s ? (s->screensaver = 1) : 0; }
int VirtualScreenScreenSaverOff(int vs) { screen *s = find(vs); return s ? (s->screensaver = 0, 1) : 0; }

int VirtualScreenEnableFluxResizeNotifyPolicy(int vs, int depth)
{
    screen *s = find(vs);
    if (!s || depth < 0 || depth > 2)
        return 0;
    s->flux_notify = 1;
    s->flux_depth = depth;
    return 1;
}

int VirtualScreenDisableFluxResizeNotifyPolicy(int vs)
{
    screen *s = find(vs);
    if (!s)
        return 0;
    s->flux_notify = 0;
    return 1;
}

/* Settings of the linker as a whole. */
#define GLOBAL_SETTER(name, field, minimum)       \
    int name(int value)                           \
    {                                             \
        if (value < minimum)                      \
            return 0;                             \
        field = value;                            \
        return 1;                                 \
    }

GLOBAL_SETTER(VirtualScreenSetBackgroundTimeout, background_timeout, 0)
GLOBAL_SETTER(VirtualScreenChangePortraitAngle, portrait_angle, 0)
GLOBAL_SETTER(VirtualScreenEnableChildControllerGeometrySyncUpdate, child_sync_timeout, 0)
GLOBAL_SETTER(VirtualScreenSetAnimationType, animation_type, 0)
GLOBAL_SETTER(VirtualScreenSetAnimationDuration, animation_duration, 0)

int VirtualScreenEnableAutoRemoveByRestack(void) { auto_remove = 1; return 1; }
int VirtualScreenDisableAutoRemoveByRestack(void) { auto_remove = 0; return 1; }

/* Triggers: events from outside the app. */
int vsl_stub_message(const char *message)
{
    if (!on_message.cb)
        return 0;
    on_message.cb(message, on_message.data);
    return 1;
}

int vsl_stub_window_resized(int vs, int pid, int res_id, int width, int height)
{
    if (!find(vs) || !on_window_resize.cb)
        return 0;
    on_window_resize.cb(vs, pid, res_id, width, height, on_window_resize.data);
    return 1;
}

int vsl_stub_flux_resize(int width, int height, int follow_ratio)
{
    if (!on_flux_resize.cb)
        return 0;
    on_flux_resize.cb(width, height, follow_ratio, on_flux_resize.data);
    return 1;
}
