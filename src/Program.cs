/*
 * Starts the abort window only when given two integer coordinates and when no other process holds
 * the named mutex AbortTransaction; otherwise it exits without showing anything.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace RedButtonAbortTransaction
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length == 2)  // args[0] == TopLocation, args[1] == leftLocation.
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                var mutex = new Mutex(true, "AbortTransaction", out var createdNew);

                // Both coordinates must parse as integers; -1 and -1 ask for the bottom-right
                // corner.
                if (createdNew && int.TryParse(args[0], out var top) && int.TryParse(args[1], out var left))
                    Application.Run(new FormTransactionAbortEvent(top, left));

                GC.KeepAlive(mutex);  // hold the mutex while the form runs.
            }
        }
    }
}
