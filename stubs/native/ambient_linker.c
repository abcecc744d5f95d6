/* Stand-in for the TV's ambient manager link (libambient-linker.so). After initialization it
 * keeps the wallpaper and message it is given and raises the app's callbacks at the ambient
 * transitions: a transition motion asks the app to do its black process, the done black process
 * ends the motion, a wallpaper's template effect ends, and a message is answered. */
#include <stdlib.h>
#include <string.h>

typedef void (*type_cb)(void *user_data, int type);
typedef void (*message_cb)(void *user_data, const char *type, const char *data);

static int initialized;
static type_cb motion_done, black, template_effect_done;
static message_cb message;
static void *user_data;
static char *wallpaper, *last_message;
static int motion_type = -1;

int AmbientLinker_Initialize_Ecore(type_cb motion_done_cb, type_cb black_cb, type_cb template_cb,
                                   message_cb msg_cb, void *data)
{
    motion_done = motion_done_cb;
    black = black_cb;
    template_effect_done = template_cb;
    message = msg_cb;
    user_data = data;
    initialized = 1;
    return 1;
}

void AmbientLinker_Finalize(void)
{
    initialized = 0;
    motion_done = black = template_effect_done = NULL;
    message = NULL;
    motion_type = -1;
}

static int replace(char **field, const char *value)
{
    if (!initialized || !value)
        return 0;
    free(*field);
    *field = strdup(value);
    return 1;
}

int AmbientLinker_Set_Wallpaper(const char *path)
{
    if (!replace(&wallpaper, path))
        return 0;
    if (template_effect_done)
        template_effect_done(user_data, 0);
    return 1;
}

int AmbientLinker_Start_Transition_Motion(unsigned int type)
{
    if (!initialized || motion_type >= 0)
        return 0;
    motion_type = (int)type;
    if (black)
        black(user_data, (int)type);
    return 1;
}

int AmbientLinker_Transition_Black_Process_Done(unsigned int type)
{
    if (!initialized || motion_type != (int)type)
        return 0;
    motion_type = -1;
    if (motion_done)
        motion_done(user_data, (int)type);
    return 1;
}

int AmbientLinker_Set_Message(const char *msg)
{
    if (!replace(&last_message, msg))
        return 0;
    if (message)
        message(user_data, "reply", last_message);
    return 1;
}
