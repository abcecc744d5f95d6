/* Stand-in for the TV's billing service client (libbilling_api_internal.so). Billing is not
 * rebuilt: a payment is answered unpaid unless the test's own call billing_stub_set_paid sets it
 * paid; an Open API request is answered with JSON built from the API name, the server type and
 * the request; the purchase list holds only items bought while paid; a billing screen's reply
 * names the screen. Replies go to the callbacks the client registered, with its user data, on the
 * calling thread. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int (*payment_cb)(void *user_data, const char *result, const char *detail);
typedef void (*request_api_cb)(void *user_data, const char *result);

static payment_cb callback;
static void *callback_data;
static request_api_cb api_callback;
static void *api_callback_data;
static int paid;
static char *purchases;

/* Appends text to a malloc'd buffer, escaped as the inside of a JSON string when escape is set. */
static char *append(char *buffer, const char *text, int escape)
{
    size_t used = buffer ? strlen(buffer) : 0, size = used + 2 * strlen(text) + 1;
    buffer = realloc(buffer, size);
    char *out = buffer + used;
    for (; *text; text++) {
        if (escape && (*text == '"' || *text == '\\'))
            *out++ = '\\';
        *out++ = *text;
    }
    *out = '\0';
    return buffer;
}

void billing_stub_set_paid(int value)
{
    paid = value;
}

void set_callback(payment_cb cb, void *user_data)
{
    callback = cb;
    callback_data = user_data;
}

void set_request_api_callback(request_api_cb cb, void *user_data)
{
    api_callback = cb;
    api_callback_data = user_data;
}

int billing_request_payment(const char *app_id, const char *server_type, const char *pay_detail)
{
    if (!app_id || !server_type || !pay_detail || !callback)
        return 0;
    if (paid)
        purchases = append(append(purchases, purchases ? "," : "", 0), pay_detail, 0);
    char *result = append(NULL, "{\"PaymentResult\":\"", 0);
    result = append(result, paid ? "paid" : "unpaid", 0);
    result = append(result, "\",\"AppID\":\"", 0);
    result = append(result, app_id, 1);
    result = append(result, "\",\"ServerType\":\"", 0);
    result = append(append(result, server_type, 1), "\"}", 0);
    callback(callback_data, result, pay_detail);
    free(result);
    return 1;
}

int request_open_api(const char *api_name, const char *request_info, int server_type)
{
    if (!api_name || !*api_name || !api_callback)
        return 0;
    char number[16];
    snprintf(number, sizeof number, "%d", server_type);
    char *result = append(NULL, "{\"API\":\"", 0);
    result = append(append(result, api_name, 1), "\",\"ServerType\":", 0);
    result = append(append(result, number, 0), ",\"Request\":", 0);
    result = append(result, request_info && *request_info ? request_info : "null", 0);
    if (strcmp(api_name, "getUserPurchaseList") == 0)
        result = append(append(append(result, ",\"PurchaseList\":[", 0), purchases ? purchases : "", 0), "]", 0);
    result = append(result, "}", 0);
    api_callback(api_callback_data, result);
    free(result);
    return 1;
}

int request_billing_deeplink(int type, const char *optional_data, int return_data)
{
    static const char *screens[] = {NULL, "RegisterCreditCard", "PurchasesHistory", "RegisterPromotionalCode", "PaymentInfo"};
    if (type < 1 || type > 4)
        return 0;
    if (return_data && callback)
        callback(callback_data, screens[type], optional_data ? optional_data : "");
    return 1;
}
