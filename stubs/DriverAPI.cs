// Stand-in for the HMI editor's driver SDK (ComSystem.BaseClasses.EditDriver), which no registry serves:
// one driver's settings by key, and the S5 addresses of the SIES5 pages parsed and formatted.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace ComSystem.BaseClasses.EditDriver
{
    public class DriverAPI
    {
        // Device codes (bytes 2-3 of an item): 0x0000 DB, 0x0001 X.
        private static readonly string[] s_devices = { "DB", "X" };
        private static readonly string[] s_areas = { "DB", "XB" };
        private static readonly int[] s_minimums = { 2, 1 };
        private const int DEVICE_MAX = 255;

        private readonly Hashtable m_values = new Hashtable();

        /// <summary>
        /// The value stored under key, null when unset.
        /// </summary>
        public object this[string key]
        {
            get { return m_values[key]; }
            set { m_values[key] = value; }
        }

        /// <summary>
        /// Parses DB&lt;n&gt;.DBW&lt;w&gt; / X&lt;n&gt;.XBW&lt;w&gt;, or with bits DB&lt;n&gt;.DBX&lt;w&gt;.&lt;b&gt; / X&lt;n&gt;.XBX&lt;w&gt;.&lt;b&gt;
        /// into an 8-byte item: n in bytes 0-1, the device code in 2-3, w in 4-5, b in 6. 0 on success.
        /// </summary>
        public uint StringToDeviceItem(ushort model, string address, ref byte[] item, bool bits)
        {
            Match match = Regex.Match(address ?? "", @"^(DB|X)(\d+)\.([A-Z]+)(\d+)(?:\.(\d+))?$");
            if (!match.Success) {
                return 1;
            }

            int code = Array.IndexOf(s_devices, match.Groups[1].Value);
            int number, word, bit = 0;
            if (match.Groups[3].Value != s_areas[code] + (bits ? "X" : "W") || match.Groups[5].Success != bits
                || !int.TryParse(match.Groups[2].Value, out number) || number < s_minimums[code] || number > DEVICE_MAX
                || !int.TryParse(match.Groups[4].Value, out word) || word > ushort.MaxValue
                || (bits && (!int.TryParse(match.Groups[5].Value, out bit) || bit > 15))) {
                return 1;
            }

            item = new byte[] { (byte)(number >> 8), (byte)number, (byte)(code >> 8), (byte)code,
                (byte)(word >> 8), (byte)word, (byte)bit, 0 };
            return 0;
        }

        /// <summary>
        /// Formats an item in its canonical form, without leading zeros. 0 on success.
        /// </summary>
        public uint DeviceItemToString(ushort model, byte[] item, ref string address, bool bits)
        {
            int code = item == null || item.Length < 8 ? -1 : (item[2] << 8) | item[3];
            if (code < 0 || code >= s_devices.Length) {
                return 1;
            }

            address = string.Format("{0}{1}.{2}{3}{4}", s_devices[code], (item[0] << 8) | item[1],
                s_areas[code], bits ? "X" : "W", (item[4] << 8) | item[5]);
            if (bits) {
                address += "." + item[6];
            }
            return 0;
        }

        /// <summary>
        /// The default address of a system (devType 0), bit (1) or word (2) device: DB2, word 0, bit 0.
        /// </summary>
        public uint GetDefaultAddress(ushort model, byte devType, ref byte[] item)
        {
            item = new byte[] { 0, 2, 0, 0, 0, 0, 0, 0 };
            return 0;
        }
    }
}
