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

			while (true)
			{
				try
				{
					bytesread = input.Read(inputbuffer, 0, inputbuffer.Length);
					// Only the bytes just read are decoded, so a multi-byte character split across
					// two reads does not decode intact.
					string result = Encoding.UTF8.GetString(inputbuffer, 0, bytesread);


						StreamReadEventArgs args = new StreamReadEventArgs(result);
						OnStreamRead(args);

				}
				catch (Java.IO.IOException)
				{
					// Only a Java IOException ends the loop; any other exception escapes Run.
					break;
				}
			}
		}
	}
}
