/* Stand-in for the Windows system library WinINet (wininet.dll), which Mono on Linux lacks.
 * It holds only what the project calls: InternetGetConnectedState, answered from the machine's
 * own network interfaces. Built into libwininet.so and mapped to "WININET" by a dllmap in the
 * calling program's .exe.config. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x2
#define INTERNET_CONNECTION_OFFLINE 0x20

/* TRUE (1) with the LAN flag when an interface other than loopback is up and running,
 * else FALSE (0) with the offline flag. */
int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
    struct ifaddrs *list, *ifa;
    int connected = 0;
    (void)dwReserved;
    if (getifaddrs(&list) == 0) {
        for (ifa = list; ifa != NULL; ifa = ifa->ifa_next)
            if ((ifa->ifa_flags & IFF_UP) && (ifa->ifa_flags & IFF_RUNNING) && !(ifa->ifa_flags & IFF_LOOPBACK))
                connected = 1;
        freeifaddrs(list);
    }
    if (lpdwFlags != NULL)
        *lpdwFlags = connected ? INTERNET_CONNECTION_LAN : INTERNET_CONNECTION_OFFLINE;
    return connected;
}
