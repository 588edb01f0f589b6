/*
 * Event data holding one Bluetooth device, set in the constructor and exposed through a read-only
 * property.
 */
using System;
using Android.OS;
using Android.Bluetooth;

namespace GalvaVan
{
	public class DeviceFoundEventArgs : EventArgs
	{
		BluetoothDevice device;
		public DeviceFoundEventArgs(BluetoothDevice Device)
		{
			device = Device;
		}
		public BluetoothDevice Device
		{
			get { return device; }
		}
	}
}
