/* Stand-in for the billing SDK's native library (sfunityoffline): purchases always answer unpaid. */
#include <stdio.h>

/* context: the engine's UnitySendMessage(gameObject, method, message), queued for the next frame. */
typedef void (*send_fn)(const char *gameObject, const char *method, const char *message);

void onInit(void *context)
{
    printf("sfunityoffline: onInit\n");
    fflush(stdout);
}

int isMusicEnabled(void *context)
{
    return 1;
}

void viewMoreGames(void *context)
{
    printf("sfunityoffline: viewMoreGames\n");
    fflush(stdout);
}

void pay(void *context, const char *id, const char *gameObject, const char *method)
{
    ((send_fn)context)(gameObject, method, "{\"result\":\"1\",\"customParams\":\"\"}");
}

void onExitWithUI(void *context, const char *gameObject, const char *method)
{
    ((send_fn)context)(gameObject, method, "{\"result\":\"0\"}");
}
