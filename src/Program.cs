/*
 * Starts the program by running the NFCSmartTool form as its main window.
 */
using System;
using System.Windows.Forms;

namespace NFCSmartTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new NFCSmartTool());
        }
    }
}
