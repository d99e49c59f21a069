/* Stand-in for kernel32.dll's Beep, which Mono on Linux does not have: there is no
   speaker to drive, so it only waits for the beep's duration, as the real call blocks. */
#include <errno.h>
#include <time.h>

int Beep(int frequency, int duration)
{
    struct timespec wait;

    (void)frequency;
    if (duration < 0)
    {
        duration = 0;
    }
    wait.tv_sec = duration / 1000;
    wait.tv_nsec = (long)(duration % 1000) * 1000000L;
    while (nanosleep(&wait, &wait) != 0 && errno == EINTR)
    {
    }
    return 1;
}
