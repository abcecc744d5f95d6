/* Stand-in for the TV's window utility library (libvd-win-util.so): desk zoom, hide-done
 * monitoring, the cursor manager's mouse and touch state and events, and the connected input
 * devices. Events from outside the app (another process hiding, a mouse or touch device acting,
 * a device plugged in) are raised by the exported vd_win_util_stub_* triggers. */
#include <unistd.h>

typedef void (*hide_done_cb)(void *user_data, unsigned int pid);
typedef void (*mouse_button_down_cb)(int button, int x, int y);
typedef void (*button_cb)(int dev_class, int device_id, int x, int y);
typedef void (*pointer_state_cb)(int state);
typedef void (*button_down_skipped_cb)(int dev_class, int idx, int x, int y);
typedef void (*last_input_device_cb)(int dev_class);
typedef void (*touch_mouse_support_cb)(int dev_class, int pid, int res_id, int support);
typedef void (*button_down_skipped_res_cb)(int dev_class, int idx, int x, int y, int res_id);

enum { DEV_MOUSE = 3, DEV_TOUCH = 4 };
#define MAX_MONITORS 16

static double zoom_x = 1.0, zoom_y = 1.0;
static int offset_x, offset_y;

static struct { unsigned int pid; hide_done_cb cb; void *data; } monitors[MAX_MONITORS];

static mouse_button_down_cb mouse_button_down;
static button_cb button_up, button_down;
static pointer_state_cb pointer_state;
static button_down_skipped_cb button_down_skipped;
static last_input_device_cb last_input_device_changed;
static touch_mouse_support_cb touch_mouse_support_changed;
static button_down_skipped_res_cb button_down_skipped_res;

static unsigned int mouse_info = 0;
static int last_input_device = 0;
static int connected_devices = 0;
/* Mouse and touch support: the device's state, and this process's own setting (-1: not set). */
static int mouse_status = 1, own_mouse_status = -1, mouse_not_allowed = 0;
static int touch_status = 1, own_touch_status = -1, touch_not_allowed = 0;

int set_desk_zoom(void *display, double zx, double zy, int ox, int oy)
{
    if (zx <= 0 || zy <= 0)
        return -1;
    zoom_x = zx; zoom_y = zy; offset_x = ox; offset_y = oy;
    return 0;
}

int get_desk_zoom(void *display, double *zx, double *zy, int *ox, int *oy)
{
    *zx = zoom_x; *zy = zoom_y; *ox = offset_x; *oy = offset_y;
    return 0;
}

int monitor_hide_done(unsigned int pid, hide_done_cb cb, void *data)
{
    if (pid == 0 || cb == 0)
        return -1;
    for (int i = 0; i < MAX_MONITORS; i++) {
        if (monitors[i].cb == 0) {
            monitors[i].pid = pid; monitors[i].cb = cb; monitors[i].data = data;
            return 0;
        }
    }
    return -1;
}

int get_monitor_hide_done_status(unsigned int pid)
{
    for (int i = 0; i < MAX_MONITORS; i++)
        if (monitors[i].cb && monitors[i].pid == pid)
            return 1;
    return 0;
}

/* Trigger: the windows of process pid are hidden. Each monitor of pid fires once and is dropped.
 * Returns how many fired. */
int vd_win_util_stub_hide_done(unsigned int pid)
{
    int fired = 0;
    for (int i = 0; i < MAX_MONITORS; i++) {
        if (monitors[i].cb && monitors[i].pid == pid) {
            hide_done_cb cb = monitors[i].cb;
            monitors[i].cb = 0;
            cb(monitors[i].data, pid);
            fired++;
        }
    }
    return fired;
}

int CursorManagerSetMouseInfo(unsigned int enable)
{
    if (enable > 1)
        return -1;
    mouse_info = enable;
    return 1;
}

int CursorManagerSetMouseButtonDownCallback(mouse_button_down_cb cb) { mouse_button_down = cb; return 1; }
int CursorManagerSetButtonUpCallback(button_cb cb) { button_up = cb; return 1; }
int CursorManagerSetButtonDownCallback(button_cb cb) { button_down = cb; return 1; }
int CursorManagerSetPointerStateCallback(pointer_state_cb cb) { pointer_state = cb; return 1; }
int CursorManagerSetMouseButtonDownSkippedCallback(button_down_skipped_cb cb) { button_down_skipped = cb; return 1; }
int CursorManagerLastInputDeviceCallback(last_input_device_cb cb) { last_input_device_changed = cb; return 1; }
int CursorManagerSetTouchMouseSupportChangeCallback(touch_mouse_support_cb cb) { touch_mouse_support_changed = cb; return 1; }
int CursorManagerSetButtonDownSkippedResIDCallback(button_down_skipped_res_cb cb) { button_down_skipped_res = cb; return 1; }

int CursorManagerGetLastInputDevice(void)
{
    return last_input_device;
}

static int own_status(int own, int device, int not_allowed)
{
    return not_allowed ? 0 : (own >= 0 ? own : device);
}

/* Sets a 0 or 1 flag: 1 on success, 0 for any other value. */
static int set_flag(int *field, int value)
{
    if (value != 0 && value != 1)
        return 0;
    *field = value;
    return 1;
}

/* The status a process sees: its own setting, or the device's for another process; -1 for no pid. */
static int status_of(int pid, int own, int device, int not_allowed)
{
    if (pid <= 0)
        return -1;
    return pid == getpid() ? own_status(own, device, not_allowed) : device;
}

int Mouse_Pointer_Alter(int enable, void *win)
{
    if (!set_flag(&mouse_status, enable))
        return 0;
    if (pointer_state)
        pointer_state(enable);
    return 1;
}

int Mouse_Pointer_Not_Allow(int enable, void *win) { return set_flag(&mouse_not_allowed, enable); }

int Mouse_Pointer_Support(int type, void *win) { return set_flag(&own_mouse_status, type); }

int Get_Mouse_Support_Status(int pid)
{
    return status_of(pid, own_mouse_status, mouse_status, mouse_not_allowed);
}

int Touch_Not_Allow(int type, void *win) { return set_flag(&touch_not_allowed, type); }

int Touch_Support(int type, void *win) { return set_flag(&own_touch_status, type); }

int Get_Touch_Support_Status(int pid)
{
    return status_of(pid, own_touch_status, touch_status, touch_not_allowed);
}

/* A resource id is this process's window here: it answers with this process's own status. */
int Get_Mouse_Touch_Support_Status_by_Res_Id(int res_id, int dev_class)
{
    if (res_id <= 0)
        return -1;
    if (dev_class == DEV_MOUSE)
        return own_status(own_mouse_status, mouse_status, mouse_not_allowed);
    if (dev_class == DEV_TOUCH)
        return own_status(own_touch_status, touch_status, touch_not_allowed);
    return -1;
}

unsigned int GetPhysicallyConnectedInputDevices(void)
{
    return connected_devices;
}

/* Triggers: events of the input devices, from outside the app. */
void vd_win_util_stub_connect_input_devices(unsigned int devices)
{
    connected_devices = devices & 3;
}

void vd_win_util_stub_mouse_button_down(int button, int x, int y)
{
    last_input_device = DEV_MOUSE;
    if (mouse_button_down)
        mouse_button_down(button, x, y);
}

void vd_win_util_stub_button(int down, int dev_class, int device_id, int x, int y)
{
    button_cb cb = down ? button_down : button_up;
    if (cb)
        cb(dev_class, device_id, x, y);
}

/* A button down that the cursor manager owns, reported to both skipped callbacks. */
void vd_win_util_stub_button_down_skipped(int dev_class, int idx, int x, int y, int res_id)
{
    if (button_down_skipped)
        button_down_skipped(dev_class, idx, x, y);
    if (button_down_skipped_res)
        button_down_skipped_res(dev_class, idx, x, y, res_id);
}

void vd_win_util_stub_pointer_state(int state)
{
    mouse_status = state;
    if (pointer_state)
        pointer_state(state);
}

void vd_win_util_stub_last_input_device(int dev_class)
{
    last_input_device = dev_class;
    if (last_input_device_changed)
        last_input_device_changed(dev_class);
}

void vd_win_util_stub_touch_mouse_support(int dev_class, int pid, int res_id, int support)
{
    if (dev_class == DEV_MOUSE)
        mouse_status = support;
    else if (dev_class == DEV_TOUCH)
        touch_status = support;
    if (touch_mouse_support_changed)
        touch_mouse_support_changed(dev_class, pid, res_id, support);
}
