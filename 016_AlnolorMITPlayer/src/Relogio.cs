/*
 * Sets the Windows system clock from date and time text. Each AtualizaData overload reads
 * fixed-position digits, builds a local DateTime, converts it to UTC and passes it to the Win32
 * SetSystemTime in a SystemTime struct. Bad digits or out-of-range values throw inside the try,
 * are logged with the exception message and leave the clock unchanged.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Alnolor.MIT.Player
{
    public class Relogio
    {
        /// <summary>
        /// Field order and ushort size match the Win32 SYSTEMTIME layout that the native calls
        /// read.
        /// </summary>
        private struct SystemTime
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Millisecond;
        }

        [DllImport("kernel32.dll", EntryPoint = "GetSystemTime", SetLastError = true)]
        private extern static void Win32GetSystemTime(ref SystemTime st);

        [DllImport("coredll.dll", EntryPoint = "GetSystemTime", SetLastError = true)]
        private extern static void WinCEGetSystemTime(ref SystemTime st);

        /// <summary>
        /// SetSystemTime takes UTC, hence the ToUniversalTime conversion before each call.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        private extern static bool Win32SetSystemTime(ref SystemTime st);

        [DllImport("coredll.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        private extern static bool WinCESetSystemTime(ref SystemTime st);

        /// <summary>
        /// Data holds day, month, then year as ddMMyyyy or ddMMyy, and Hora is HHmm, with seconds
        /// set to 0. E.g. "251223" and "1430" give 25 Dec 2023 14:30 local time.
        /// </summary>
        public static void AtualizaData(string Data, string Hora)
        {
            try
            {
                int diaAtual = Convert.ToInt32(Data.Substring(0, 2));
                int mesAtual = Convert.ToInt32(Data.Substring(2, 2));
                int anoAtual = 0;
                // Any length other than 8 reads a two-digit year and adds 2000, e.g. 23 becomes
                // 2023.
                if (Data.Length == 8)
                    anoAtual = Convert.ToInt32(Data.Substring(4, 4));
                else
                    anoAtual = Convert.ToInt32(Data.Substring(4, 2)) + 2000;
                int horaAtual = Convert.ToInt32(Hora.Substring(0, 2));
                int minutoAtual = Convert.ToInt32(Hora.Substring(2, 2));
                DateTime dt2 = new DateTime(anoAtual, mesAtual, diaAtual, horaAtual, minutoAtual, 0, DateTimeKind.Local);
                dt2 = Convert.ToDateTime(dt2).ToUniversalTime();

                SystemTime st = new SystemTime();
                st.Year = (ushort)dt2.Year;
                st.Month = (ushort)dt2.Month;
                st.Day = (ushort)dt2.Day;
                // The DayOfWeek cast maps Sunday to 0, matching SYSTEMTIME.
                st.DayOfWeek = (ushort)dt2.DayOfWeek;
                st.Hour = (ushort)dt2.Hour;
                st.Minute = (ushort)dt2.Minute;
                st.Second = (ushort)dt2.Second;
                st.Millisecond = (ushort)dt2.Millisecond;
                Win32SetSystemTime(ref st);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }
        
        /// <summary>
        /// Reads fixed positions and skips single characters at 2, 5, 10 and 13: day 0-1, month
        /// 3-4, two-digit year 6-7, hour 8-9, minute 11-12 and second 14-15. E.g.
        /// "25/12/2314:30:05" gives 25 Dec 2023 14:30:05 local time.
        /// </summary>
        public static void AtualizaData(string DadosVindosBalanca)
        {
            try
            {
                int diaAtual = Convert.ToInt32(DadosVindosBalanca.Substring(0, 2));
                int mesAtual = Convert.ToInt32(DadosVindosBalanca.Substring(3, 2));
                int anoAtual = Convert.ToInt32(DadosVindosBalanca.Substring(6, 2)) + 2000;
                int horaAtual = Convert.ToInt32(DadosVindosBalanca.Substring(8, 2));
                int minutoAtual = Convert.ToInt32(DadosVindosBalanca.Substring(11, 2));
                int segundoAtual = Convert.ToInt32(DadosVindosBalanca.Substring(14, 2));

                // Built as local time so ToUniversalTime applies the machine's current offset.
                DateTime dt2 = new DateTime(anoAtual, mesAtual, diaAtual, horaAtual, minutoAtual, segundoAtual, DateTimeKind.Local);
                dt2 = Convert.ToDateTime(dt2).ToUniversalTime();

                SystemTime st = new SystemTime();
                st.Year = (ushort)dt2.Year;
                st.Month = (ushort)dt2.Month;
                st.Day = (ushort)dt2.Day;
                st.DayOfWeek = (ushort)dt2.DayOfWeek;
                st.Hour = (ushort)dt2.Hour;
                st.Minute = (ushort)dt2.Minute;
                st.Second = (ushort)dt2.Second;
                st.Millisecond = (ushort)dt2.Millisecond;
                Win32SetSystemTime(ref st);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }
    }
}
