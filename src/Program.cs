/*
 * Runs a new ExMRP form as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace ExMrp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ExMRP());
        }
    }
}
