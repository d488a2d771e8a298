/* Stand-in for the game that XPA_Launcher starts: runs two seconds, leaves game_done, exits. */
#include <stdio.h>
#include <unistd.h>

int main(void)
{
    sleep(2);
    fclose(fopen("game_done", "w"));
    return 0;
}
