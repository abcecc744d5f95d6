/* Stand-in for the TV's key input library (libcapi-system-input-key.so.1): keeps the keys an app
 * adds and grabs, and delivers a remote key press, raised by the exported trigger
 * capi_input_stub_press, to the registered handler when that key is grabbed. */
#include <stdlib.h>
#include <string.h>

typedef void (*key_event_cb)(const char *key, int status, void *user_data);

#define MAX_KEYS 64

static const struct { const char *name; int code; } known_keys[] = {
    {"XF86Back", 9}, {"Return", 36}, {"XF86Red", 67}, {"XF86Green", 68}, {"XF86Yellow", 69},
    {"XF86Blue", 70}, {"XF86Home", 71}, {"XF86AudioMute", 74}, {"XF86AudioLowerVolume", 75},
    {"XF86AudioRaiseVolume", 76}, {"XF86LowerChannel", 95}, {"XF86RaiseChannel", 96},
    {"Up", 111}, {"Left", 113}, {"Right", 114}, {"Down", 116}, {"XF86PowerOff", 124},
};

static int initialized;
static char *added[MAX_KEYS];
static int added_count;
static int grabbed;
static key_event_cb handler;
static void *handler_data;

int capi_input_get_keycode_from_keyname(const char *name)
{
    for (size_t i = 0; name != NULL && i < sizeof known_keys / sizeof known_keys[0]; i++)
        if (strcmp(known_keys[i].name, name) == 0)
            return known_keys[i].code;
    return -1;
}

int capi_input_init(void)
{
    initialized = 1;
    return 0;
}

int capi_input_deinit(void)
{
    if (!initialized)
        return -1;
    while (added_count > 0)
        free(added[--added_count]);
    grabbed = 0;
    initialized = 0;
    return 0;
}

int capi_input_add_keys(const char *key, int mode)
{
    if (!initialized || capi_input_get_keycode_from_keyname(key) < 0 || added_count == MAX_KEYS)
        return -1;
    if (mode != 1 && mode != 3 && mode != 4)
        return -1;
    added[added_count++] = strdup(key);
    return 0;
}

int capi_input_set_grab_keys(void)
{
    if (!initialized || added_count == 0)
        return -1;
    grabbed = 1;
    return 0;
}

int capi_input_unset_grab_keys(void)
{
    if (!initialized || !grabbed)
        return -1;
    grabbed = 0;
    return 0;
}

int capi_input_key_event_handler(key_event_cb callback, void *user_data)
{
    if (callback == NULL)
        return -1;
    handler = callback;
    handler_data = user_data;
    return 0;
}

int capi_input_key_release_handler(void)
{
    handler = NULL;
    handler_data = NULL;
    return 0;
}

/* Trigger: a key of the remote is pressed (status 0) or released (1). Returns 0 when the key
 * reached the app's handler, -1 when no handler is set or the key is not grabbed. */
int capi_input_stub_press(const char *key, int status)
{
    if (handler == NULL || !grabbed)
        return -1;
    for (int i = 0; i < added_count; i++) {
        if (strcmp(added[i], key) == 0) {
            handler(key, status, handler_data);
            return 0;
        }
    }
    return -1;
}
