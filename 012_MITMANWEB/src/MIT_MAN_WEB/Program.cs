using System.IO;
using Microsoft.AspNetCore.Hosting;

namespace MIT_MAN_WEB
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // The port defaults to 5000; when there is a first command-line argument, it is used
            // as the port.
            string porta = "5000";
            if (args.Length > 0)
            {
                porta = args[0];
            }

            var host = new WebHostBuilder().UseKestrel()
                .UseContentRoot(Directory.GetCurrentDirectory())
                .UseUrls("http://*:" + porta)
                .UseStartup<Startup>()
                .Build();

            host.Run();
        }
    }
}
