/*
 * Reports internet connectivity by asking WinINet's InternetGetConnectedState for connection
 * flags, while UsesProxy always answers false.
 */
namespace calvato
{
	/// <summary>
	/// Zusammenfassung für ioCommunicator.
	/// </summary>
	public class ioCommunicator
	{
		public ioCommunicator() {}

		public static bool UsesProxy()
		{
			return false;
			
		}

		//connection status by WININET //
		
		[System.Runtime.InteropServices.DllImport("WININET",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
			private static extern bool InternetGetConnectedState(ref int lpdwFlags, int dwReserved);
		
		private enum InternetConnectionState : int 
		{
			INTERNET_CONNECTION_MODEM = 0x1,
			INTERNET_CONNECTION_LAN = 0x2,
			INTERNET_CONNECTION_PROXY = 0x4,
			INTERNET_RAS_INSTALLED = 0x10,
			INTERNET_CONNECTION_OFFLINE = 0x20,
			INTERNET_CONNECTION_CONFIGURED = 0x40 
		}
		
		private static int GetConnectionStatus()
		{
			int flags = 0;
			// The flags are passed on only when the call succeeds; a failed call maps to 0, which
			// IsConnectedToInternet reads as offline.
			if ( InternetGetConnectedState( ref flags, 0 ) ) 
				return flags;
			else 
				return 0; // ist weder INTERNET_CONNECTION_MODEM noch INTERNET_CONNECTION_LAN, denn sonst wäre InternetGetConnectedState true!
		}
		
		public static bool IsConnectedToInternet()
		{
			// Any nonzero flag set counts as connected; for example, a LAN connection gives 0x2
			// and so true.
			if (GetConnectionStatus() != 0)
				return true;
			else
				return false;
		}
        
	}
}
