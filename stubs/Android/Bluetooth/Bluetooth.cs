// Android の android.bluetooth（BluetoothManager, BluetoothAdapter, BluetoothDevice, BluetoothSocket, BluetoothClass,
// MajorDeviceClass）の代役。ペアリング済みの機器はホストが登録し、接続はその機器の流れ（Stream）につながる。
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Bluetooth
{
    public class BluetoothManager : Java.Lang.Object
    {
        internal static readonly BluetoothManager Instance = new BluetoothManager();

        public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
    }

    /// <summary>端末の Bluetooth。</summary>
    public class BluetoothAdapter : Java.Lang.Object
    {
        private static readonly BluetoothAdapter instance = new BluetoothAdapter();
        private readonly List<BluetoothDevice> bonded = new List<BluetoothDevice>();

        private BluetoothAdapter() { }

        protected BluetoothAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static BluetoothAdapter DefaultAdapter => instance;

        public bool IsEnabled { get; internal set; } = true;

        public bool IsDiscovering { get; private set; }

        /// <summary>
        /// The adapter name is fixed in this stub, whereas Android returns the device's configured
        /// Bluetooth name.
        /// </summary>
        public string Name => "StandIn";

        public ICollection<BluetoothDevice> BondedDevices
        {
            get { lock (bonded) return bonded.ToArray(); }
        }

        public bool Enable() { IsEnabled = true; return true; }

        public bool Disable() { IsEnabled = false; return true; }

        /// <summary>
        /// This only sets the flag. No devices are ever found and no discovery broadcasts are sent,
        /// unlike Android, which runs a real inquiry.
        /// </summary>
        public bool StartDiscovery() { IsDiscovering = true; return true; }

        public bool CancelDiscovery() { IsDiscovering = false; return true; }

        /// <summary>
        /// This stub checks only that the address has 17 characters. Android also requires
        /// uppercase hex pairs separated by colons, so "aa:bb:cc:dd:ee:ff" passes here but fails on
        /// a device.
        /// </summary>
        public static bool CheckBluetoothAddress(string address) => address != null && address.Length == 17;

        public BluetoothDevice GetRemoteDevice(string address)
        {
            if (!CheckBluetoothAddress(address)) throw new Java.Lang.IllegalArgumentException(address + " is not a valid Bluetooth address");
            lock (bonded)
            {
                return bonded.Find(d => string.Equals(d.Address, address, StringComparison.OrdinalIgnoreCase)) ?? new BluetoothDevice(null, address, MajorDeviceClass.Uncategorized, null);
            }
        }

        internal void Pair(BluetoothDevice device)
        {
            lock (bonded)
            {
                bonded.RemoveAll(d => string.Equals(d.Address, device.Address, StringComparison.OrdinalIgnoreCase));
                bonded.Add(device);
            }
        }

        internal void UnpairAll()
        {
            lock (bonded) bonded.Clear();
        }
    }

    /// <summary>相手の機器。接続すると登録された流れを開く。</summary>
    public sealed class BluetoothDevice : Java.Lang.Object
    {
        private readonly Func<Stream> connect;

        internal BluetoothDevice(string name, string address, MajorDeviceClass majorClass, Func<Stream> connect)
        {
            Name = name;
            Address = address;
            BluetoothClass = new BluetoothClass(majorClass);
            this.connect = connect;
        }

        public string Name { get; }

        public string Address { get; }

        public BluetoothClass BluetoothClass { get; }

        public Bond BondState => connect == null ? Bond.None : Bond.Bonded;

        /// <summary>
        /// The UUID is ignored. Every socket opens the stream registered for the device, whereas
        /// Android looks up that service record on the remote device.
        /// </summary>
        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this, connect);

        public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this, connect);

        public override string ToString() => Address;
    }

    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12,
    }

    /// <summary>機器との接続。</summary>
    public sealed class BluetoothSocket : Java.Lang.Object, IDisposable
    {
        private readonly Func<Stream> connect;
        private Stream stream;

        internal BluetoothSocket(BluetoothDevice device, Func<Stream> connect)
        {
            RemoteDevice = device;
            this.connect = connect;
        }

        public BluetoothDevice RemoteDevice { get; }

        public bool IsConnected => stream != null;

        public void Connect()
        {
            if (connect == null || !BluetoothAdapter.DefaultAdapter.IsEnabled)
            {
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            }
            stream = connect();
        }

        /// <summary>
        /// Input and output are the same stream object here, and both throw before Connect. Android
        /// gives separate streams that exist even before the socket is connected.
        /// </summary>
        public Stream InputStream => stream ?? throw new Java.IO.IOException("socket not connected");

        public Stream OutputStream => stream ?? throw new Java.IO.IOException("socket not connected");

        public void Close()
        {
            stream?.Dispose();
            stream = null;
        }

        void IDisposable.Dispose() => Close();
    }

    public class BluetoothClass : Java.Lang.Object
    {
        internal BluetoothClass(MajorDeviceClass major) { MajorDeviceClass = major; }

        public MajorDeviceClass MajorDeviceClass { get; }
    }

    public enum MajorDeviceClass
    {
        Misc = 0,
        Computer = 256,
        Phone = 512,
        Networking = 768,
        AudioVideo = 1024,
        Peripheral = 1280,
        Imaging = 1536,
        Wearable = 1792,
        Toy = 2048,
        Health = 2304,
        Uncategorized = 7936,
    }
}
