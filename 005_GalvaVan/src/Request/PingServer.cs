using System.Text;
using System.Net.NetworkInformation;


using GalvaVan.Misc;


namespace GalvaVan.Request
{
	/// <summary>
	/// A single ICMP check of the configured server address, with no retry.
	/// </summary>
	public static class PingServer
	{
		private static IPStatus Ping()
		{
			Ping pingSender = new Ping();

			PingOptions options = new PingOptions();
			options.DontFragment = true;

			string data = "test";
			byte[] buffer = Encoding.ASCII.GetBytes(data);
			// The timeout is in milliseconds, so a slow but live server counts as down.
			int timeout = 120;

			PingReply reply = pingSender.Send(myGlobal.myConfig.ipServidor, timeout, buffer, options);
			return reply.Status;
		}

		public static bool ServidorAtivo()
		{
			if (Ping() != IPStatus.Success)
			{
				return false;
			}
			else
			{
				return true;
			}
		}


		
	}
	
}
