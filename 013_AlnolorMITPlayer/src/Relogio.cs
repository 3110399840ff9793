/*
 * Sets the operating system clock from date and time strings. Both overloads cut fixed-position
 * digits out of their input, build a local DateTime, convert it to UTC, copy the fields into a
 * SYSTEMTIME-shaped struct and pass it to the Win32 SetSystemTime, which expects UTC. A parse
 * failure or an invalid date throws, and the exception is caught and only logged, so the clock
 * stays as it was.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Alnolor.Componentes;

namespace Alnolor.MIT.Player
{
    public class Relogio
    {
        /// <summary>
        /// Eight 16-bit fields in the order of the Win32 SYSTEMTIME structure. The struct is passed
        /// by reference to native code, so the field order and types must not change.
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
        private static extern void Win32GetSystemTime(ref SystemTime st);

        [DllImport("coredll.dll", EntryPoint = "GetSystemTime", SetLastError = true)]
        private static extern void WinCEGetSystemTime(ref SystemTime st);

        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        private static extern bool Win32SetSystemTime(ref SystemTime st);

        [DllImport("coredll.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        private static extern bool WinCESetSystemTime(ref SystemTime st);

        /// <summary>
        /// Atualiza horario de acordo com Alnolor.MIT.Player
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Hora"></param>
        public static void AtualizaData(string Data, string Hora)
        {
            try
            {
                // Data holds day and month as two digits each, then the year.
                int dia = Convert.ToInt32(Data.Substring(0, 2));
                int mes = Convert.ToInt32(Data.Substring(2, 2));
                int ano;

                // An 8-character Data has a four-digit year. Any other length takes two digits and
                // adds 2000, so "251223" and "25122023" both give 25 December 2023.
                if (Data.Length == 8)
                    ano = Convert.ToInt32(Data.Substring(4, 4));
                else
                    ano = Convert.ToInt32(Data.Substring(4, 2)) + 2000;

                // Hora is read as HHmm, and the seconds are always set to zero.
                int hora = Convert.ToInt32(Hora.Substring(0, 2));
                int minuto = Convert.ToInt32(Hora.Substring(2, 2));

                DateTime dtHora = new DateTime(ano, mes, dia,
                                               hora, minuto, 00, DateTimeKind.Local);

                // The input is local time, but SetSystemTime takes UTC. For example, 10:30 local
                // in a zone at UTC-3 becomes 13:30 UTC.
                dtHora = Convert.ToDateTime(dtHora).ToUniversalTime();

                SystemTime st = new SystemTime()
                {
                    Year = (ushort) dtHora.Year,
                    Month = (ushort) dtHora.Month,
                    Day = (ushort) dtHora.Day,
                    DayOfWeek = (ushort) dtHora.DayOfWeek,
                    Hour = (ushort) dtHora.Hour,
                    Minute = (ushort) dtHora.Minute,
                    Second = (ushort) dtHora.Second,
                    Millisecond = (ushort) dtHora.Millisecond
                };

                Win32SetSystemTime(ref st);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Atualiza horario da balança.
        /// </summary>
        /// <param name="DadosVindosBalanca"></param>
        public static void AtualizaData(string DadosVindosBalanca)
        {
            try
            {
                // The input is read by fixed positions: day at 0, month at 3, two-digit year at 6,
                // hour at 8, minute at 11 and second at 14. For example, "25/12/2310:30:45" gives
                // 25 December 2023 10:30:45.
                int dia = Convert.ToInt32(DadosVindosBalanca.Substring(0, 2));
                int mes = Convert.ToInt32(DadosVindosBalanca.Substring(3, 2));
                int ano = Convert.ToInt32(DadosVindosBalanca.Substring(6, 2)) + 2000;

                int hora = Convert.ToInt32(DadosVindosBalanca.Substring(8, 2));
                int minuto = Convert.ToInt32(DadosVindosBalanca.Substring(11, 2));
                int segundo = Convert.ToInt32(DadosVindosBalanca.Substring(14, 2));

                DateTime dtHora = new DateTime(ano, mes, dia,
                                               hora, minuto, segundo, DateTimeKind.Local);
                dtHora = Convert.ToDateTime(dtHora).ToUniversalTime();

                SystemTime st = new SystemTime()
                {
                    Year = (ushort) dtHora.Year,
                    Month = (ushort) dtHora.Month,
                    Day = (ushort) dtHora.Day,
                    DayOfWeek = (ushort) dtHora.DayOfWeek,
                    Hour = (ushort) dtHora.Hour,
                    Minute = (ushort) dtHora.Minute,
                    Second = (ushort) dtHora.Second,
                    Millisecond = (ushort) dtHora.Millisecond
                };

                // The struct is filled from the UTC value, and .NET's DayOfWeek numbering, with
                // Sunday as 0, matches SYSTEMTIME's.
                Win32SetSystemTime(ref st);
            }
            catch (Exception ex)
            {
                LoggerApp.GeraLogErro(MethodInfo.GetCurrentMethod().Name, ex.Message);
            }
        }
    }
}
