// Stand-in for the contest score web service: the console start of the SOAP endpoint in ScoreServer.cs.
using System;
using System.Configuration;

namespace ContestScoreServer
{
    static class Program
    {
        /// <summary>
        /// Serves at the Prefix setting (or the first argument) and prints every score it gets
        /// until Enter is pressed.
        /// </summary>
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Prefix"];
            using (var server = new ScoreServer(prefix))
            {
                server.Submitted += (score, reply) => Console.WriteLine("received {0}\nreplied {1}", score, reply);
                server.Start();
                Console.WriteLine("score service at {0}; Enter stops it", prefix);
                Console.ReadLine();
            }
        }
    }
}
