/*
 * Entry point that runs the CycleInfo form on a single-threaded apartment thread, which Windows
 * Forms requires.
 */
using System;
using System.Windows.Forms;

namespace GraphTest
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new CycleInfo());
        }
    }
}
