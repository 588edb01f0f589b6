/*
 * Event data pairing a Bluetooth device with its former and current bond state; the constructor
 * sets all three once, and the properties only read them back.
 */
using System;
using Android.Bluetooth;
using Android.OS;

namespace GalvaVan
{
	public class BondStateChangedEventArgs : EventArgs
	{
		BluetoothDevice device;
		Bond oldState;
		Bond newState;
		public BondStateChangedEventArgs(BluetoothDevice Device, Bond OldState, Bond NewState)
		{
			device = Device;
			oldState = OldState;
			newState = NewState;
		}
		public BluetoothDevice Device
		{
			get{ return device; }
		}
		public Bond OldState
		{
			get{ return oldState; }
		}
		public Bond NewState
		{
			get{ return newState; }
		}
	}
}
