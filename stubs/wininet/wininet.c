/* Stand-in for WinINet's InternetGetConnectedState (wininet.dll), the one call calvato imports.
   The machine counts as connected through a LAN: flags = INTERNET_CONNECTION_LAN, result 1. */

#define INTERNET_CONNECTION_LAN 0x2

int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
	(void)dwReserved;
	if (lpdwFlags)
		*lpdwFlags = INTERNET_CONNECTION_LAN;
	return 1;
}
