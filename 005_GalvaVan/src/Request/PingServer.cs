using System.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;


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

			try
			{
				PingReply reply = pingSender.Send(myGlobal.myConfig.ipServidor, timeout, buffer, options);
				return reply.Status;
			}
			catch (PingException)
			{
				// The server's name cannot be resolved or the network is down: no answer.
				return IPStatus.Unknown;
			}
			catch (SocketException)
			{
				// The same on Mono, which does not wrap the name lookup's failure.
				return IPStatus.Unknown;
			}
			finally
			{
				// The ping's handle is released now, not at finalization.
				pingSender.Dispose();
			}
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
