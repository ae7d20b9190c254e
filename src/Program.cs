/*
 * Runs the configuration window as the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace NetworkConfigGUI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new NetworkConfigForm());
        }
    }
}
