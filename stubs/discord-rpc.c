/*
 * Stand-in for Discord's native rich-presence library (discord-rpc), which cannot run here.
 * It has only the three entry points the program's binding (src/DiscordRPC.cs) calls, with the
 * library's C signatures and struct layout, and hands each presence on to the Discord stand-in
 * (stubs/Discord) by appending a line to discord-presence.log in the working directory.
 * Built by stubs/run.sh under both names the program loads: discord-rpc-x64.dll, discord-rpc-x32.dll.
 */
#include <stdint.h>
#include <stdio.h>

typedef struct DiscordEventHandlers {
    void (*ready)(void);
    void (*disconnected)(int errorCode, const char* message);
    void (*errored)(int errorCode, const char* message);
    void (*joinGame)(const char* joinSecret);
    void (*spectateGame)(const char* spectateSecret);
    void (*joinRequest)(const void* request);
} DiscordEventHandlers;

typedef struct DiscordRichPresence {
    const char* state;
    const char* details;
    int64_t startTimestamp;
    int64_t endTimestamp;
    const char* largeImageKey;
    const char* largeImageText;
    const char* smallImageKey;
    const char* smallImageText;
    const char* partyId;
    int partySize;
    int partyMax;
    const char* matchSecret;
    const char* joinSecret;
    const char* spectateSecret;
    int8_t instance;
} DiscordRichPresence;

/* Kept, never called: the real library calls them only from Discord_RunCallbacks. */
static DiscordEventHandlers handlers;

static const char* text(const char* s)
{
    return s ? s : "";
}

static void append(const char* line)
{
    FILE* log = fopen("discord-presence.log", "a");
    if (log) {
        fputs(line, log);
        fclose(log);
    }
}

void Discord_Initialize(const char* applicationId, DiscordEventHandlers* h, int autoRegister, const char* optionalSteamId)
{
    if (h)
        handlers = *h;
}

void Discord_UpdatePresence(const DiscordRichPresence* p)
{
    char line[2048];
    snprintf(line, sizeof line, "%s | %s | %s (%s) | %s (%s)\n", text(p->details), text(p->state),
             text(p->largeImageKey), text(p->largeImageText), text(p->smallImageKey), text(p->smallImageText));
    append(line);
}

void Discord_ClearPresence(void)
{
    append("(presence cleared)\n");
}
