using System;
using System.Threading;

namespace SqlServerStandIn
{
    internal static class Program
    {
        /// <summary>
        /// SqlServerStandIn.exe PORT INSTANCE USER PASSWORD DATAFOLDER: serves until it is stopped.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length != 5)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe PORT INSTANCE USER PASSWORD DATAFOLDER");
                return 2;
            }
            var server = new Server(int.Parse(args[0]), args[1], args[2], args[3], args[4]);
            server.Start();
            Console.WriteLine("SQL Server stand-in: instance {0} on 127.0.0.1, TCP port {1}, browser on UDP 1434", args[1], server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
