/*
 * Starts the program by handing the command-line arguments to the single-instance manager.
 */
using System;

namespace TalraVex
{
    class EntryPoint : System.Windows.Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            SingleInstanceManager manager = new SingleInstanceManager();
            manager.Run(args);
        }
    }
}
