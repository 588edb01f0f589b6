/*
 * Event data carrying one Java UUID, set in the constructor and read back through the UUID
 * property.
 */
using System;
using Java.Util;
using Android.OS;

namespace GalvaVan
{
	public class UUIDFetchedEventArgs : EventArgs
	{
		UUID uuid;
		public UUIDFetchedEventArgs (UUID uuid)
		{
			this.uuid = uuid;
		}

		public UUID UUID
		{
			get{ return uuid; }
		}
	}
}
