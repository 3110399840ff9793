/*
 * Mirrors the Win32 DEVMODE structure, display form, for platform invoke calls. Without a
 * StructLayout attribute a C# struct lays out sequentially, so field order must match the native
 * order exactly. The Win32 API reads dmSize to learn the structure size, so it is set to
 * Marshal.SizeOf of this struct before a call.
 */
using System.Runtime.InteropServices;

namespace Alnolor.MIT.Player
{
    public struct DEVMODE
    {
        /// <summary>
        /// ByValTStr embeds a fixed 32-character buffer inline, and longer names are cut to fit.
        /// With no CharSet given, the struct marshals as ANSI, matching the ANSI form of DEVMODE.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public short dmSpecVersion;
        public short dmDriverVersion;
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
        /// <summary>
        /// These four ints fill the slot that Win32 shares with printer fields as a union, and here
        /// they are read as the display fields.
        /// </summary>
        public int dmPositionX;
        public int dmPositionY;
        public int dmDisplayOrientation;
        public int dmDisplayFixedOutput;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public short dmLogPixels;
        public short dmBitsPerPel;
        public int dmPelsWidth;
        public int dmPelsHeight;
        public int dmDisplayFlags;
        public int dmDisplayFrequency;
        public int dmICMMethod;
        public int dmICMIntent;
        public int dmMediaType;
        public int dmDitherType;
        public int dmReserved1;
        public int dmReserved2;
        public int dmPanningWidth;
        public int dmPanningHeight;
    }
}
