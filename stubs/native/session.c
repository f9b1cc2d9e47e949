/*
 * Stand-in for the Windows functions that find the user of the active console session
 * (kernel32, wtsapi32, advapi32), for Mono on Linux. The session's user SID is a setting:
 * the environment variable EVLELIX_ACTIVE_SESSION_SID ("S-1-5-21-..."); without it no session
 * is connected. The SID is parsed into its binary form and turned back into text on request,
 * as the Windows functions do.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>

#define NO_SESSION 0xFFFFFFFFu
#define TOKEN_USER_CLASS 1
#define MAX_SUB_AUTHORITIES 15

typedef struct {
    uint8_t revision;
    uint8_t sub_authority_count;
    uint8_t identifier_authority[6];
    uint32_t sub_authority[MAX_SUB_AUTHORITIES];
} sid_t;

typedef struct {
    void *sid;
    uint32_t attributes;
} token_user_t;

static int parse_sid(const char *text, sid_t *sid)
{
    unsigned long long authority;
    char *end;
    if (text == NULL || strncmp(text, "S-", 2) != 0) return 0;
    memset(sid, 0, sizeof(*sid));
    sid->revision = (uint8_t)strtoul(text + 2, &end, 10);
    if (*end != '-') return 0;
    authority = strtoull(end + 1, &end, 10);
    for (int i = 0; i < 6; i++) sid->identifier_authority[5 - i] = (uint8_t)(authority >> (8 * i));
    while (*end == '-' && sid->sub_authority_count < MAX_SUB_AUTHORITIES) {
        sid->sub_authority[sid->sub_authority_count++] = (uint32_t)strtoul(end + 1, &end, 10);
    }
    return *end == '\0';
}

uint32_t WTSGetActiveConsoleSessionId(void)
{
    sid_t sid;
    return parse_sid(getenv("EVLELIX_ACTIVE_SESSION_SID"), &sid) ? 1u : NO_SESSION;
}

int WTSQueryUserToken(uint32_t session_id, void **token)
{
    sid_t *sid;
    if (session_id == NO_SESSION) return 0;
    sid = malloc(sizeof(sid_t));
    if (!parse_sid(getenv("EVLELIX_ACTIVE_SESSION_SID"), sid)) { free(sid); return 0; }
    *token = sid;
    return 1;
}

int GetTokenInformation(void *token, int information_class, void *information, uint32_t length, uint32_t *return_length)
{
    *return_length = sizeof(token_user_t) + sizeof(sid_t);
    if (token == NULL || information_class != TOKEN_USER_CLASS || information == NULL || length < *return_length) return 0;
    token_user_t *user = information;
    sid_t *copy = (sid_t *)((char *)information + sizeof(token_user_t));
    memcpy(copy, token, sizeof(sid_t));
    user->sid = copy;
    user->attributes = 0;
    return 1;
}

int ConvertSidToStringSidW(const sid_t *sid, uint16_t **string_sid)
{
    char text[256];
    unsigned long long authority = 0;
    int n;
    if (sid == NULL) return 0;
    for (int i = 0; i < 6; i++) authority = (authority << 8) | sid->identifier_authority[i];
    n = snprintf(text, sizeof(text), "S-%u-%llu", sid->revision, authority);
    for (int i = 0; i < sid->sub_authority_count; i++) n += snprintf(text + n, sizeof(text) - n, "-%u", sid->sub_authority[i]);
    *string_sid = calloc(n + 1, sizeof(uint16_t));
    for (int i = 0; i < n; i++) (*string_sid)[i] = (uint16_t)text[i];
    return 1;
}

void *LocalFree(void *memory)
{
    free(memory);
    return NULL;
}

int CloseHandle(void *handle)
{
    free(handle);
    return 1;
}
