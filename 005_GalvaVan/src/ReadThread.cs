using System;
using System.Text;
using System.Threading;
using Java.Lang;
using Java.IO;
using System.IO;

namespace GalvaVan
{
	public class ReadThread : Java.Lang.Thread
	{
		Stream input;

		public ReadThread(Stream input)
		{
			this.input = input;
		}

		public event StreamReadEventHandler StreamRead;
		public class StreamReadEventArgs : EventArgs
		{
			public string Data { get; private set; }

			public StreamReadEventArgs(string Data)
			{
				this.Data = Data;
			}
		}
		public delegate void StreamReadEventHandler(object sender, StreamReadEventArgs e);

		protected void OnStreamRead(StreamReadEventArgs e)
		{
			if (StreamRead != null)
			{
				// Handlers run on this reader thread, not on the UI thread.
				StreamRead(this, e);
			}
		}

		public override void Run()
		{
			base.Run();

			byte[] inputbuffer = new byte[1024];
			int bytesread;
			// The decoder keeps the first bytes of a multi-byte character split across two reads
			// until the rest arrives.
			Decoder decodificador = Encoding.UTF8.GetDecoder();
			char[] caracteres = new char[Encoding.UTF8.GetMaxCharCount(inputbuffer.Length)];

			while (true)
			{
				try
				{
					bytesread = input.Read(inputbuffer, 0, inputbuffer.Length);
					// Zero bytes: the stream has ended (the remote side closed the connection).
					if (bytesread <= 0)
						break;
					string result = new string(caracteres, 0, decodificador.GetChars(inputbuffer, 0, bytesread, caracteres, 0));


						StreamReadEventArgs args = new StreamReadEventArgs(result);
						OnStreamRead(args);

				}
				catch (Java.IO.IOException)
				{
					// Besides the end of the stream, only a Java IOException ends the loop; any other
					// exception escapes Run.
					break;
				}
			}
		}
	}
}
