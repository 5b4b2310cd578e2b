/*
 * Starts a given number of runs of an external simulation, passing each its run index and output
 * interval, while a shared counter, raised per start and lowered by each exit handler, caps how
 * many run at once.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.IO;

namespace ComicsStarter
{
    class Program
    {
        //Anzahl der parallelen Simulationen
        static private int runs = 0;

        static void Main(string[] args)
        {
            Console.WriteLine("Anzahl Läufe angeben:");
            int num = int.Parse(Console.ReadLine());
            Console.WriteLine("Ausgabeintervall angeben (jahre):");
            int interval =int.Parse(Console.ReadLine());
            Console.WriteLine("Anzahl paralleler Sims:");
            int parnum = int.Parse(Console.ReadLine());//Anzahl der parallelen Simulationen
           
            //Überprüfung
            for (int i = 0; i < num; i++)
            {
               // Polls once per second; with parnum 2 and two runs active, the next start waits
               // until one exits.
               while(Volatile.Read(ref runs) == parnum)
               {
                   Thread.Sleep(1000);
               }
                    
                Directory.CreateDirectory(@"../../Database/results"+i);
                Console.WriteLine("simulation "+i+" started...");
               Process p = Process.Start("Test.exe",i+","+interval);
               // Without this Exited never fires, so runs would never drop.
               p.EnableRaisingEvents=true;
               p.Exited+= OnExit;
               Interlocked.Increment(ref runs);
            }
            // Keeps the process alive so the last exits still get reported.
            Console.ReadLine();
        }

        /// <summary>
        /// Called on another thread than Main, hence Interlocked.
        /// </summary>
        static void OnExit(object sender, EventArgs e)
        {
            Console.WriteLine("simulation finished...");
            Interlocked.Decrement(ref runs);
        }
    }
}
