// Stand-in for the Bluetooth LE library and the radio it drives, which this machine lacks.
// The devices nearby are the lines of the text file named by BLE_STANDIN_DEVICES: a device id,
// then the UUIDs of the services and characteristics it offers; lines starting with # are comments.
// Only the members that Trykbot calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace InTheHand.Bluetooth
{
    public static class Bluetooth
    {
        private static readonly HashSet<string> s_knownIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static event EventHandler<BluetoothAdvertisingEvent> AdvertisementReceived;

        public static Task<bool> GetAvailabilityAsync()
        {
            // In this stub, availability only means that the file named by BLE_STANDIN_DEVICES
            // exists, unlike the library, which asks the machine's Bluetooth adapter.
            return Task.FromResult(File.Exists(Environment.GetEnvironmentVariable("BLE_STANDIN_DEVICES")));
        }

        public static Task<IReadOnlyCollection<BluetoothDevice>> ScanForDevicesAsync(RequestDeviceOptions options = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A filter's Name is compared, ignoring case, with the device id in this stub, whereas
            // the library matches filter names against the name a device advertises.
            List<BluetoothDevice> found = ListedDevices().Where(d => options == null || options.AcceptAllDevices
                || options.Filters.Count == 0 || options.Filters.Any(f => string.Equals(f.Name, d.Id, StringComparison.OrdinalIgnoreCase))).ToList();
            MakeKnown(found);
            return Task.FromResult<IReadOnlyCollection<BluetoothDevice>>(found);
        }

        public static Task<BluetoothLEScan> RequestLEScanAsync(RequestDeviceOptions options = null)
        {
            BluetoothLEScan scan = new BluetoothLEScan();
            List<BluetoothDevice> found = ListedDevices();
            MakeKnown(found);
            foreach (BluetoothDevice device in found)
            {
                // Every listed device is announced at once, on the calling thread, before this
                // returns, unlike the library, whose advertisements arrive over the life of the
                // scan.
                AdvertisementReceived?.Invoke(null, new BluetoothAdvertisingEvent(device));
            }
            return Task.FromResult(scan);
        }

        internal static Task<BluetoothDevice> FindKnown(string id)
        {
            BluetoothDevice device = null;
            lock (s_knownIds)
            {
                if (id != null && s_knownIds.Contains(id))
                {
                    device = FindListed(id);
                }
            }
            return Task.FromResult(device);
        }

        internal static BluetoothDevice FindListed(string id)
        {
            return ListedDevices().FirstOrDefault(d => string.Equals(d.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        internal static List<BluetoothDevice> ListedDevices()
        {
            List<BluetoothDevice> devices = new List<BluetoothDevice>();
            string path = Environment.GetEnvironmentVariable("BLE_STANDIN_DEVICES");
            if (!File.Exists(path))
            {
                return devices;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0 && !parts[0].StartsWith("#"))
                {
                    devices.Add(new BluetoothDevice(parts[0], parts.Skip(1).Select(Guid.Parse)));
                }
            }
            return devices;
        }

        private static void MakeKnown(IEnumerable<BluetoothDevice> devices)
        {
            lock (s_knownIds)
            {
                s_knownIds.UnionWith(devices.Select(d => d.Id));
            }
        }
    }

    public struct BluetoothUuid
    {
        internal Guid Value;

        public static BluetoothUuid GetDescriptor(string uuid)
        {
            return new BluetoothUuid { Value = Guid.Parse(uuid) };
        }

        public static BluetoothUuid GetCharacteristic(string uuid)
        {
            return new BluetoothUuid { Value = Guid.Parse(uuid) };
        }
    }

    public class BluetoothDevice
    {
        internal readonly HashSet<Guid> Uuids;

        internal BluetoothDevice(string id, IEnumerable<Guid> uuids)
        {
            Id = id;
            Uuids = new HashSet<Guid>(uuids);
            Gatt = new RemoteGattServer(this);
        }

        public string Id { get; private set; }

        public RemoteGattServer Gatt { get; private set; }

        public static Task<BluetoothDevice> FromIdAsync(string bluetoothDeviceId)
        {
            return Bluetooth.FindKnown(bluetoothDeviceId);
        }
    }

    public class RemoteGattServer
    {
        private readonly BluetoothDevice m_device;

        internal RemoteGattServer(BluetoothDevice device)
        {
            m_device = device;
        }

        public bool IsConnected { get; private set; }

        public Task ConnectAsync()
        {
            IsConnected = Bluetooth.FindListed(m_device.Id) != null;
            return Task.CompletedTask;
        }

        public void Disconnect()
        {
            IsConnected = false;
        }

        public Task<GattService> GetPrimaryServiceAsync(BluetoothUuid service)
        {
            return Task.FromResult(m_device.Uuids.Contains(service.Value) ? new GattService(m_device) : null);
        }
    }

    public class GattService
    {
        private readonly BluetoothDevice m_device;

        internal GattService(BluetoothDevice device)
        {
            m_device = device;
        }

        public Task<GattCharacteristic> GetCharacteristicAsync(BluetoothUuid characteristic)
        {
            return Task.FromResult(m_device.Uuids.Contains(characteristic.Value) ? new GattCharacteristic(m_device) : null);
        }
    }

    public class GattCharacteristic
    {
        private readonly BluetoothDevice m_device;

        internal GattCharacteristic(BluetoothDevice device)
        {
            m_device = device;
        }

        /// <summary>
        /// This stub does nothing here, where the library subscribes to the characteristic's
        /// notifications.
        /// </summary>
        public Task StartNotificationsAsync()
        {
            return Task.CompletedTask;
        }

        public Task WriteValueWithoutResponseAsync(byte[] value)
        {
            // Nothing is sent to a device in this stub: the bytes are only printed to the console
            // as the id, " <- " and dash-separated hex pairs, which is the text the tests look
            // for.
            Console.WriteLine(m_device.Id + " <- " + BitConverter.ToString(value));
            return Task.CompletedTask;
        }
    }

    public class BluetoothAdvertisingEvent : EventArgs
    {
        internal BluetoothAdvertisingEvent(BluetoothDevice device)
        {
            Device = device;
        }

        public BluetoothDevice Device { get; private set; }
    }

    public class BluetoothLEScan
    {
        public bool Active { get; private set; } = true;

        public void Stop()
        {
            Active = false;
        }
    }

    public class RequestDeviceOptions
    {
        public bool AcceptAllDevices { get; set; }

        public IList<BluetoothLEScanFilter> Filters { get; } = new List<BluetoothLEScanFilter>();
    }

    public class BluetoothLEScanFilter
    {
        public string Name { get; set; }
    }
}
