/*
 * Keeps byte counters shared by the whole process for TCP and serial traffic. Transport code adds
 * to them, for example TCPClientAlnolor after each read and each successful write, and
 * GetStatistics reads all four.
 */
using System.Threading;

namespace Alnolor.Componentes
{
    /// <summary>
    /// Contadores de bytes enviados e recebidos pelas conexões TCP e seriais dos componentes
    /// </summary>
    public static class StatisticsDownUp
    {
        private static long _EnviadoTCP;
        private static long _EnviadoCOM;
        private static long _RecebidoTCP;
        private static long _RecebidoCOM;

        /// <summary>
        /// Interlocked.Add keeps additions made at the same time by reading and sending threads
        /// from losing counts.
        /// </summary>
        public static void SomaEnviadoTCP(long bytes) { Interlocked.Add(ref _EnviadoTCP, bytes); }
        public static void SomaRecebidoTCP(long bytes) { Interlocked.Add(ref _RecebidoTCP, bytes); }
        public static void SomaEnviadoCOM(long bytes) { Interlocked.Add(ref _EnviadoCOM, bytes); }
        public static void SomaRecebidoCOM(long bytes) { Interlocked.Add(ref _RecebidoCOM, bytes); }

        public static void GetStatistics(out long EnviadoTCP, out long EnviadoCOM, out long RecebidoTCP, out long RecebidoCOM)
        {
            // Each counter is read atomically, but the four reads are separate, so one result can
            // mix values from before and after an addition made at the same time.
            EnviadoTCP = Interlocked.Read(ref _EnviadoTCP);
            EnviadoCOM = Interlocked.Read(ref _EnviadoCOM);
            RecebidoTCP = Interlocked.Read(ref _RecebidoTCP);
            RecebidoCOM = Interlocked.Read(ref _RecebidoCOM);
        }
    }
}
