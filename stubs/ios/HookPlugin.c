/* Stand-in of the iOS tracker's native code: each function that HookPlugin declares prints its
   name and its arguments in their declared order, and keeps that line for lastCall(). */
#include <stdarg.h>
#include <stdio.h>

static char last[1024];

static void logCall(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vsnprintf(last, sizeof last, format, args);
    va_end(args);
    printf("%s\n", last);
    fflush(stdout);
}

const char *lastCall(void) { return last; }

/* A C# bool reaches native code as a 4-byte int. */
void initGoPayHooBridge(const char *game_id, const char *track_guid, const char *track_id, const char *track_name, const char *currency, int is_debug, const char *version)
{
    logCall("initGoPayHooBridge(%s, %s, %s, %s, %s, %s, %s)", game_id, track_guid, track_id, track_name, currency, is_debug ? "true" : "false", version);
}

void trackLogin(const char *username) { logCall("trackLogin(%s)", username); }
void trackRegistrationCompletes(const char *username, const char *country_code) { logCall("trackRegistrationCompletes(%s, %s)", username, country_code); }
void trackSessionStarts(void) { logCall("trackSessionStarts()"); }
void trackTutorialStarts(void) { logCall("trackTutorialStarts()"); }
void trackTutorialCompletes(void) { logCall("trackTutorialCompletes()"); }
void trackEnterScreen(const char *screen_name) { logCall("trackEnterScreen(%s)", screen_name); }
void trackPauseGame(void) { logCall("trackPauseGame()"); }
void trackLevelStarts(const char *level_name, int level_number) { logCall("trackLevelStarts(%s, %d)", level_name, level_number); }
void trackLevelCompletes(void) { logCall("trackLevelCompletes()"); }
void trackAchievementCompletes(const char *achievement_name, const char *achievement_reward) { logCall("trackAchievementCompletes(%s, %s)", achievement_name, achievement_reward); }
void trackSessionEnds(void) { logCall("trackSessionEnds()"); }

void purchaseTracking(const char *transaction_id, const char *exchange_option_type, const char *exchange_option_identifier, const char *segregation, double fenroria_token_value, int quantity, int is_free)
{
    logCall("purchaseTracking(%s, %s, %s, %s, %g, %d, %s)", transaction_id, exchange_option_type, exchange_option_identifier, segregation, fenroria_token_value, quantity, is_free ? "true" : "false");
}
