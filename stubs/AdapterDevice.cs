// Stand-in for the USB-SPI adapter's driver library, which can't be had here. It is not the
// driver: it always finds an adapter, keeps the sensor's registers in memory (all 0 at start)
// and makes up angle frames from a fixed magnet angle, so that the pages can run without a device.
using System;
using System.Threading;

namespace EVNOTRO
{
    public struct GEN_PARAM
    {
        public uint channel;
        public uint baudrate;
        public uint spimode;
        public byte muted;
    }

    public struct ChannelConfig
    {
    }

    public class JalvonoDevice
    {
        /// <summary>
        /// The magnet's angle under the sensor, in 16-bit counts (90 degrees).
        /// </summary>
        const int MagnetAngle = 0x4000;
        static readonly byte[] registers = new byte[256];
        static readonly Random noise = new Random();

        /// <summary>
        /// Returns 0 when an adapter is found and 1 when none is; the stand-in always finds one.
        /// </summary>
        public static int MA_AutoChannel(ref GEN_PARAM param)
        {
            return 0;
        }

        public static int MA_Open(ref IntPtr handle, GEN_PARAM param, ref ChannelConfig config)
        {
            handle = new IntPtr(param.channel);
            return 0;
        }

        public static int MA_ReadReg(IntPtr handle, int address, ref byte value)
        {
            value = registers[address];
            return 0;
        }

        public static int MA_WriteReg_Restricted(IntPtr handle, int address, byte value, int restricted)
        {
            registers[address] = value;
            return 0;
        }

        /// <summary>
        /// Fills count bytes: 3 header bytes, then 3-byte records whose first two bytes are the
        /// angle less the zero setting, high byte first, with a couple of counts of noise.
        /// </summary>
        public static int MA_ReadData(IntPtr handle, byte[] buffer, int count)
        {
            Thread.Sleep(20);
            int zero = ((registers[0x04] << 4) | (registers[0x05] & 0x0F)) << 4;
            for (int n = 3; n + 2 < count; n += 3)
            {
                int angle = (MagnetAngle - zero + noise.Next(0, 3)) & 0xFFFF;
                buffer[n] = (byte)(angle >> 8);
                buffer[n + 1] = (byte)angle;
                buffer[n + 2] = 0;
            }
            return count;
        }
    }

    /// <summary>
    /// The same stand-in under the name that 002's page calls it.
    /// </summary>
    public class SensimaDevice : JalvonoDevice
    {
    }
}
