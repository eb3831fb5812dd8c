/*
 * Stand-in for the Steam client's native steam_api library, which this machine lacks (a host
 * program: not rebuilt). Built by gcc during `dotnet build` into steam_api.dll.so, the name under
 * which .NET on Linux finds [DllImport("steam_api.dll")].
 */
#include <stdbool.h>
#include <stdint.h>

/* No Steam client on this machine started the process, so Steam would always start it again. */
bool SteamAPI_RestartAppIfNecessary(uint32_t unOwnAppID)
{
    (void)unOwnAppID;
    return true;
}
