/*
 * Entry point: takes the model name from the first argument, has AddressCreator resolve a web
 * address or a local PDF path, and opens that through the shell.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManuView
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string device = string.Empty;
            // Only the first argument is used; any others are ignored.
            if (args.Count() == 0)
            {
                // device name
                MessageBox.Show("A device does not registered.", "ERROR");
                return;
            }
            else
            {
                device = args[0];
            }

            try
            {
                AddressCreator addressCreator = new AddressCreator();
                addressCreator.Init(device);
                addressCreator.Run();

                ProcessStartInfo info = new ProcessStartInfo
                {
                    FileName = addressCreator.GetURLData(),
                    UseShellExecute = true
                };

                // With UseShellExecute, a web address opens in the default browser and a PDF path
                // in its associated viewer; a failure to launch raises Win32Exception.
                Process.Start(info);
            }
            catch (Win32Exception w32e)
            {
                MessageBox.Show(w32e.Message, "ERROR");
            }
            catch (InvalidOperationException ioe)
            {
                MessageBox.Show(ioe.Message, "ERROR");
            }
        }
    }
}
