/*
 * Rotates the primary display by reading its current mode with the user32 EnumDisplaySettings and
 * writing it back with ChangeDisplaySettings. Each Rotaciona method follows the same steps: read
 * the current mode, swap the reported width and height when the turn moves between landscape and
 * portrait, and apply the new orientation only if it differs from the current one. A failed read
 * leaves the display untouched. NativeMethods holds the two imports and the orientation constants.
 */
using System.Runtime.InteropServices;

namespace Alnolor.MIT.Player
{
    public class RotateScreen
    {
        /// <summary>
        /// The constructor is private and every member is static, so the class is only used through
        /// its static methods.
        /// </summary>
        private RotateScreen()
        { 
        }


        public static void RotacionaDefault()
        {
            DEVMODE dm = new DEVMODE();
            // The name fields are given 32-character strings to fill the fixed-length name fields
            // of the DEVMODE layout.
            dm.dmDeviceName = new string(new char[32]);
            dm.dmFormName = new string(new char[32]);
            // EnumDisplaySettings requires dmSize to be set to the structure's size before the
            // call.
            dm.dmSize = (short)Marshal.SizeOf(dm);

            // A null device name targets the current display, and ENUM_CURRENT_SETTINGS reads its
            // active mode. A return of 0 means the read failed.
            if (0 != NativeMethods.EnumDisplaySettings(null, NativeMethods.ENUM_CURRENT_SETTINGS, ref dm))
            {
                // At 90 or 270 degrees the current mode reports portrait dimensions, so they are
                // swapped back. For example, 1080x1920 becomes 1920x1080 before the mode returns
                // to default.
                if (dm.dmDisplayOrientation == NativeMethods.DMDO_90 ||
                    dm.dmDisplayOrientation == NativeMethods.DMDO_270)
                {
                    int temp = dm.dmPelsHeight;
                    dm.dmPelsHeight = dm.dmPelsWidth;
                    dm.dmPelsWidth = temp;
                }

                if (dm.dmDisplayOrientation != NativeMethods.DMDO_DEFAULT)
                {
                    dm.dmDisplayOrientation = NativeMethods.DMDO_DEFAULT;
                    // A flags value of 0 applies the mode to the current session.
                    int iRet = NativeMethods.ChangeDisplaySettings(ref dm, 0);
                }

            }


        }

        public static void Rotaciona90Graus()
        {
            DEVMODE dm = new DEVMODE();
            dm.dmDeviceName = new string(new char[32]);
            dm.dmFormName = new string(new char[32]);
            dm.dmSize = (short)Marshal.SizeOf(dm);

            if (0 != NativeMethods.EnumDisplaySettings(null, NativeMethods.ENUM_CURRENT_SETTINGS, ref dm))
            {
                // Turning from 0 or 180 degrees to 90 needs portrait dimensions, so 1920x1080
                // becomes 1080x1920. Starting from 270 the dimensions are already portrait and are
                // left as they are.
                if (dm.dmDisplayOrientation == NativeMethods.DMDO_DEFAULT ||
                    dm.dmDisplayOrientation == NativeMethods.DMDO_180)
                {
                    int temp = dm.dmPelsHeight;
                    dm.dmPelsHeight = dm.dmPelsWidth;
                    dm.dmPelsWidth = temp;
                }

                if (dm.dmDisplayOrientation != NativeMethods.DMDO_90)
                {
                    dm.dmDisplayOrientation = NativeMethods.DMDO_90;
                    int iRet = NativeMethods.ChangeDisplaySettings(ref dm, 0);
                }

            }
        }

        public static void Rotaciona180Graus()
        {
            DEVMODE dm = new DEVMODE();
            dm.dmDeviceName = new string(new char[32]);
            dm.dmFormName = new string(new char[32]);
            dm.dmSize = (short)Marshal.SizeOf(dm);

            if (0 != NativeMethods.EnumDisplaySettings(null, NativeMethods.ENUM_CURRENT_SETTINGS, ref dm))
            {
                // 180 degrees has the same aspect as the default orientation, so only a start from
                // 90 or 270 needs the swap. A start from 0 keeps 1920x1080.
                if (dm.dmDisplayOrientation == NativeMethods.DMDO_90 ||
                    dm.dmDisplayOrientation == NativeMethods.DMDO_270)
                {
                    int temp = dm.dmPelsHeight;
                    dm.dmPelsHeight = dm.dmPelsWidth;
                    dm.dmPelsWidth = temp;
                }

                if (dm.dmDisplayOrientation != NativeMethods.DMDO_180)
                {
                    dm.dmDisplayOrientation = NativeMethods.DMDO_180;
                    int iRet = NativeMethods.ChangeDisplaySettings(ref dm, 0);
                }

            }
        }

        public static void Rotaciona270Graus()
        {
            DEVMODE dm = new DEVMODE();
            dm.dmDeviceName = new string(new char[32]);
            dm.dmFormName = new string(new char[32]);
            dm.dmSize = (short)Marshal.SizeOf(dm);

            if (0 != NativeMethods.EnumDisplaySettings(null, NativeMethods.ENUM_CURRENT_SETTINGS, ref dm))
            {
                // 270 degrees is portrait like 90, so the swap is done when starting from 0 or
                // 180.
                if (dm.dmDisplayOrientation == NativeMethods.DMDO_DEFAULT ||
                    dm.dmDisplayOrientation == NativeMethods.DMDO_180)
                {
                    int temp = dm.dmPelsHeight;
                    dm.dmPelsHeight = dm.dmPelsWidth;
                    dm.dmPelsWidth = temp;
                }

                if (dm.dmDisplayOrientation != NativeMethods.DMDO_270)
                {
                    dm.dmDisplayOrientation = NativeMethods.DMDO_270;
                    int iRet = NativeMethods.ChangeDisplaySettings(ref dm, 0);
                }

            }
        }
    }

    /// <summary>
    /// Holds the user32 imports and the constants shared by every RotateScreen method.
    /// </summary>
    public class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern int EnumDisplaySettings(string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);

        [DllImport("user32.dll")]
        public static extern int ChangeDisplaySettings(ref DEVMODE lpDevMode, int dwFlags);

        // contant declarations 

        public const int ENUM_CURRENT_SETTINGS = -1;
        /// <summary>
        /// Orientation values for dmDisplayOrientation, one for each quarter turn: 0 is the
        /// default, and 1, 2 and 3 are 90, 180 and 270 degrees.
        /// </summary>
        public const int DMDO_DEFAULT = 0;
        public const int DMDO_90 = 1;
        public const int DMDO_180 = 2;
        public const int DMDO_270 = 3;
    }
}
