/* Stand-in for mygamebridge, the native ad, store review, Facebook, Google Games and analytics
 * bridge of the phone builds. No service is reached: each call prints one line, its name and
 * arguments, and is kept as the last call, which mygamebridge_last_call returns. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char last_call[1024];

static void record(const char *format, ...) {
	va_list args;
	va_start(args, format);
	vsnprintf(last_call, sizeof last_call, format, args);
	va_end(args);
	puts(last_call);
	fflush(stdout);
}

static const char *text(const char *s) { return s ? s : "(null)"; }

const char *mygamebridge_last_call(void) { return last_call; }

#define NO_ARGUMENTS(name) void name(void) { record(#name "()"); }
NO_ARGUMENTS(showRectBannerAds)
NO_ARGUMENTS(hideRectBannerAds)
NO_ARGUMENTS(showInterstitialAd)
NO_ARGUMENTS(showSmallBannerAds)
NO_ARGUMENTS(hideSmallBannerAds)
NO_ARGUMENTS(showRemindReviewApp)
NO_ARGUMENTS(gameReady)
NO_ARGUMENTS(watchVideoAds)
NO_ARGUMENTS(inviteFriend)
NO_ARGUMENTS(shareFBScore)
NO_ARGUMENTS(showLeaderboardGG)

/* A video counts as cached only while MYGAMEBRIDGE_CACHED_VIDEO=1 is in the environment. */
int isCachedVideo(void) {
	const char *cached = getenv("MYGAMEBRIDGE_CACHED_VIDEO");
	record("isCachedVideo()");
	return cached != NULL && strcmp(cached, "1") == 0;
}

void submitGGHighscore(int score) { record("submitGGHighscore(%d)", score); }

void analyticsSendEvent(const char *category, const char *action, const char *label, int score) {
	record("analyticsSendEvent(%s, %s, %s, %d)", text(category), text(action), text(label), score);
}
