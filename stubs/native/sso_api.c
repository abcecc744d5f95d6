/* Stand-in for the TV's sign-in service client (libsso_api.so). Sign-in is not rebuilt: it is
 * logged out at start; switching to an account logs in as it and keeps its password; the login
 * information, GUID, UID and JSON answers derive from the account; tokens and codes derive from
 * the app id, scope and account, and are refused with a non-zero result while logged out;
 * partner mappings are kept per app and partner name. A login change raises the subscribed
 * callback and rewrites db/sso/login_status in $VCONF_DIR. Every callback gets back the user data
 * it was given, on the calling thread. The trigger sso_stub_logout logs out from outside the app. */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef void (*reply_cb)(void *user_data, int result, const char *response);
typedef void (*result_cb)(void *user_data, int result);
typedef void (*show_cb)(void *user_data, int result, int state);
typedef void (*login_state_cb)(void *user_data, int result, int state, const char *account, const char *icon);

typedef struct login_info { char id[128], pwd[128], guid[128], uid[128], icon[1024]; } login_info;

#define MAX 32
#define LEN 128
#define FAIL (-1)

static struct { char id[LEN], password[LEN]; } accounts[MAX];
static int account_count, current = -1;
static struct { char app[LEN], cp[LEN], uid[LEN]; } mappings[MAX];
static struct { char app[LEN], token[LEN]; } signatures[MAX];
static login_state_cb subscriber;
static void *subscriber_data;

static uint64_t hash(const char *a, const char *b, const char *c)
{
    uint64_t h = 14695981039346656037ULL;
    const char *parts[] = {a, b, c};
    for (int i = 0; i < 3; i++)
        for (const char *p = parts[i] ? parts[i] : ""; ; p++) {
            h = (h ^ (unsigned char)*p) * 1099511628211ULL;
            if (!*p)
                break;
        }
    return h;
}

static const char *account(void)
{
    return current >= 0 ? accounts[current].id : NULL;
}

static void guid_of(const char *id, char *out) { snprintf(out, LEN, "%016llx", (unsigned long long)hash("guid", id, NULL)); }
static void uid_of(const char *id, char *out) { snprintf(out, LEN, "%010llu", (unsigned long long)(hash("uid", id, NULL) % 10000000000ULL)); }
static void icon_of(const char *id, char *out) { snprintf(out, 1024, "icons/%s.png", id); }

static int reply(reply_cb cb, void *user_data, int result, const char *response)
{
    if (cb)
        cb(user_data, result, result == 0 ? response : NULL);
    return result;
}

static char *login_json(void)
{
    char *json = malloc(4 * LEN + 128), guid[LEN], uid[LEN];
    if (current < 0) {
        strcpy(json, "{\"login_status\":0}");
        return json;
    }
    guid_of(account(), guid);
    uid_of(account(), uid);
    sprintf(json, "{\"login_status\":1,\"login_id\":\"%s\",\"guid\":\"%s\",\"uid\":\"%s\"}", account(), guid, uid);
    return json;
}

static void login_changed(void)
{
    const char *dir = getenv("VCONF_DIR");
    char path[4096];
    snprintf(path, sizeof path, "%s/db", dir ? dir : ".");
    mkdir(path, 0755);
    strcat(path, "/sso");
    mkdir(path, 0755);
    strcat(path, "/login_status");
    FILE *f = fopen(path, "w");
    if (f) {
        fputs(current >= 0 ? "1" : "0", f);
        fclose(f);
    }
    if (subscriber) {
        char icon[1024] = "";
        if (current >= 0)
            icon_of(account(), icon);
        subscriber(subscriber_data, 0, current >= 0, current >= 0 ? account() : "", icon);
    }
}

static int find_account(const char *id)
{
    for (int i = 0; id && i < account_count; i++)
        if (strcmp(accounts[i].id, id) == 0)
            return i;
    return -1;
}

static int switch_to(const char *id, const char *password, reply_cb cb, void *user_data)
{
    int i = find_account(id);
    if (!id || !*id || strlen(id) >= LEN || (i < 0 && account_count == MAX))
        return reply(cb, user_data, FAIL, NULL);
    if (i < 0) {
        i = account_count++;
        strcpy(accounts[i].id, id);
    }
    if (password && strlen(password) < LEN)
        strcpy(accounts[i].password, password);
    current = i;
    char *json = login_json();
    login_changed();
    reply(cb, user_data, 0, json);
    free(json);
    return 0;
}

void sso_stub_logout(void)
{
    if (current >= 0) {
        current = -1;
        login_changed();
    }
}

int sso_get_login_state(int *state)
{
    *state = current >= 0;
    return 0;
}

int sso_get_login_info(login_info *info)
{
    memset(info, 0, sizeof *info);
    if (current < 0)
        return FAIL;
    strcpy(info->id, account());
    guid_of(account(), info->guid);
    uid_of(account(), info->uid);
    icon_of(account(), info->icon);
    return 0;
}

static int out_text(char **out, const char *text)
{
    *out = text ? strdup(text) : NULL;
    return text ? 0 : FAIL;
}

int sso_get_guid(char **guid)
{
    char text[LEN];
    if (current >= 0)
        guid_of(account(), text);
    return out_text(guid, current >= 0 ? text : NULL);
}

int sso_get_login_json_info(char **json)
{
    *json = login_json();
    return 0;
}

int sso_get_account_number(int *number)
{
    *number = account_count;
    return 0;
}

bool sso_check_enforce_login_condition(void)
{
    return current < 0;
}

bool sso_check_temporary_logout_condition(void)
{
    return current < 0 && account_count > 0;
}

int sso_get_account_ui_application_package_id(char **app_id)
{
    return out_text(app_id, "account.ui");
}

int sso_show(int page, const char *user_uid, const char *caller_id, show_cb cb, void *user_data)
{
    if (!caller_id || page < 0)
        return FAIL;
    if (cb)
        cb(user_data, 0, current >= 0);
    return 0;
}

/* Tokens and codes: "<kind>-<hash of app id, scope and account>", refused while logged out. */
static int token(const char *kind, const char *app, const char *scope, reply_cb cb, void *user_data, char *out)
{
    if (current < 0 || !app)
        return reply(cb, user_data, FAIL, NULL);
    snprintf(out, LEN, "%s-%016llx", kind, (unsigned long long)hash(app, scope, account()));
    return reply(cb, user_data, 0, out);
}

#define TOKEN_REQUEST(name, kind)                                                          \
    int name(const char *app, const char *scope, reply_cb cb, void *user_data)             \
    {                                                                                      \
        char text[LEN];                                                                    \
        return token(kind, app, scope, cb, user_data, text);                               \
    }

TOKEN_REQUEST(sso_request_access_token, "AT")
TOKEN_REQUEST(sso_request_auth_code, "AC")
TOKEN_REQUEST(sso_request_user_authcode, "UAC")
TOKEN_REQUEST(sso_request_device_authcode, "DAC")

int sso_request_signature_accesstoken(const char *app, const char *scope, reply_cb cb, void *user_data)
{
    char text[LEN];
    int result = token("ST", app, scope, NULL, NULL, text);
    for (int i = 0; result == 0 && strlen(app) < LEN && i < MAX; i++) {
        if (!signatures[i].app[0] || strcmp(signatures[i].app, app) == 0) {
            strcpy(signatures[i].app, app);
            strcpy(signatures[i].token, text);
            break;
        }
    }
    return reply(cb, user_data, result, text);
}

int sso_get_signature_accesstoken(const char *app, char **out)
{
    for (int i = 0; current >= 0 && i < MAX; i++)
        if (strcmp(signatures[i].app, app) == 0)
            return out_text(out, signatures[i].token);
    return out_text(out, NULL);
}

int sso_get_cp_account_mapping_list(const char *app, const char *cp, reply_cb cb, void *user_data)
{
    char list[MAX * (LEN + 3) + 3] = "[";
    for (int i = 0; i < MAX; i++) {
        if (mappings[i].uid[0] && strcmp(mappings[i].app, app) == 0 && strcmp(mappings[i].cp, cp) == 0) {
            if (list[1])
                strcat(list, ",");
            strcat(strcat(strcat(list, "\""), mappings[i].uid), "\"");
        }
    }
    return reply(cb, user_data, 0, strcat(list, "]"));
}

static int mapping(const char *app, const char *cp, const char *uid)
{
    for (int i = 0; i < MAX; i++)
        if (mappings[i].uid[0] && !strcmp(mappings[i].app, app) && !strcmp(mappings[i].cp, cp) && !strcmp(mappings[i].uid, uid))
            return i;
    return -1;
}

int sso_add_cp_account_mapping_info(const char *app, const char *cp, const char *uid, result_cb cb, void *user_data)
{
    int result = FAIL;
    for (int i = 0; *uid && strlen(app) < LEN && strlen(cp) < LEN && strlen(uid) < LEN && mapping(app, cp, uid) < 0 && i < MAX; i++) {
        if (!mappings[i].uid[0]) {
            strcpy(mappings[i].app, app);
            strcpy(mappings[i].cp, cp);
            strcpy(mappings[i].uid, uid);
            result = 0;
            break;
        }
    }
    if (cb)
        cb(user_data, result);
    return result;
}

int sso_remove_cp_account_mapping_info(const char *app, const char *cp, const char *uid, result_cb cb, void *user_data)
{
    int i = mapping(app, cp, uid);
    if (i >= 0)
        mappings[i].uid[0] = '\0';
    if (cb)
        cb(user_data, i >= 0 ? 0 : FAIL);
    return i >= 0 ? 0 : FAIL;
}

int sso_subscribe_login_state_change(login_state_cb cb, void *user_data)
{
    subscriber = cb;
    subscriber_data = user_data;
    return 0;
}

int sso_unsubscribe_login_state_change(void)
{
    if (!subscriber)
        return FAIL;
    subscriber = NULL;
    return 0;
}

int sso_request_account_list(reply_cb cb, void *user_data)
{
    char list[MAX * (3 * LEN + 32) + 3] = "[", guid[LEN];
    for (int i = 0; i < account_count; i++) {
        guid_of(accounts[i].id, guid);
        sprintf(list + strlen(list), "%s{\"login_id\":\"%s\",\"guid\":\"%s\"}", i ? "," : "", accounts[i].id, guid);
    }
    return reply(cb, user_data, 0, strcat(list, "]"));
}

int sso_switch_account(const char *id, reply_cb cb, void *user_data, const char *password)
{
    return switch_to(id, password, cb, user_data);
}

int sso_switch_account_by_guid(const char *guid, reply_cb cb, void *user_data, const char *password)
{
    char text[LEN];
    for (int i = 0; guid && i < account_count; i++) {
        guid_of(accounts[i].id, text);
        if (strcmp(text, guid) == 0)
            return switch_to(accounts[i].id, password, cb, user_data);
    }
    return reply(cb, user_data, FAIL, NULL);
}

int sso_switch_account_with_usertoken(const char *id, reply_cb cb, void *user_data, const char *usertoken)
{
    if (!usertoken || !*usertoken)
        return reply(cb, user_data, FAIL, NULL);
    return switch_to(id, NULL, cb, user_data);
}

int sso_verify_password(const char *password, reply_cb cb, void *user_data)
{
    int ok = current >= 0 && password && strcmp(accounts[current].password, password) == 0;
    return reply(cb, user_data, ok ? 0 : FAIL, ok ? "verified" : NULL);
}

int sso_request_reset_passwd(const char *email, reply_cb cb, void *user_data)
{
    int ok = find_account(email) >= 0;
    return reply(cb, user_data, ok ? 0 : FAIL, email);
}

/* Verification and PIN setup are for the account that is logged in. */
static int for_current(const char *id, int method, reply_cb cb, void *user_data)
{
    char response[2 * LEN];
    if (current < 0 || !id || strcmp(id, account()) != 0 || method < 0 || method > 2)
        return reply(cb, user_data, FAIL, NULL);
    snprintf(response, sizeof response, "{\"login_id\":\"%s\",\"method\":%d}", id, method);
    return reply(cb, user_data, 0, response);
}

int sso_request_account_verification(const char *id, reply_cb cb, void *user_data)
{
    return for_current(id, 0, cb, user_data);
}

int sso_request_account_verification_using_pin(const char *id, reply_cb cb, void *user_data, int method)
{
    return for_current(id, method, cb, user_data);
}

int sso_request_account_setup_pin(const char *id, reply_cb cb, void *user_data, int method)
{
    return for_current(id, method, cb, user_data);
}

int sso_set_passfw(const char *id, const char *password, reply_cb cb, void *user_data)
{
    int i = find_account(id);
    if (i < 0 || !password || strlen(password) >= LEN)
        return reply(cb, user_data, FAIL, NULL);
    strcpy(accounts[i].password, password);
    return reply(cb, user_data, 0, id);
}

int sso_get_user_json_info(reply_cb cb, void *user_data)
{
    char *json = login_json();
    int result = reply(cb, user_data, current >= 0 ? 0 : FAIL, json);
    free(json);
    return result;
}

int sso_get_dynamic_my_account_list(reply_cb cb, void *user_data)
{
    char json[2 * LEN];
    if (current < 0)
        return reply(cb, user_data, FAIL, NULL);
    snprintf(json, sizeof json, "{\"login_id\":\"%s\",\"pages\":[\"profile\",\"security\"]}", account());
    return reply(cb, user_data, 0, json);
}
