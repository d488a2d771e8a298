/*
 * Launches the executable named on the first line of XPA_Launcher.ini, read from the working
 * directory, then blocks until it exits. The launch runs on a task so Main can look the process up
 * by name, and a missing or empty file ends with a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Game
{
    class Program
    {
        static void Main(string[] args)
        {
            var processFileName = "";
            var processName = "";

            if (System.IO.File.Exists("XPA_Launcher.ini"))
            {
                IEnumerable<string> lines = System.IO.File.ReadLines("XPA_Launcher.ini");

                if (lines.Any())
                {
                    string firstLine = lines.First();

                    processFileName = firstLine;
                    // For a first line "bin\game.exe" this gives "game", the name matched by
                    // GetProcessesByName.
                    processName = System.IO.Path.GetFileNameWithoutExtension(firstLine);
                }
                else
                {
                    MessageBox.Show("File 'XPA_Launcher.ini' is empty.\n\nPlease put one line with the name of the game executable file.");

                    return;
                }
            }
            else
            {
                MessageBox.Show("File 'XPA_Launcher.ini' not found.\n\nPlease create a file named 'XPA_Launcher.ini' in the same folder of this executable.\n\nInside the file put just one line with the name of the game executable file.");

                return;
            }

            // A blank first line still counts as a line, so "" reaches this check and fails it.
            if (System.IO.File.Exists(processFileName))
            {
                Task.Factory.StartNew(() =>
                {
                    startApp(processFileName);
                });

                // Gives the launched process a second to appear before the lookup.
                Thread.Sleep(1000);

                var processes = System.Diagnostics.Process.GetProcessesByName(processName);

                // With no match or several matches, Main returns without waiting.
                if (processes.Length == 1)
                {
                    processes[0].WaitForExit();
                }
            }
            else
            {
                MessageBox.Show("'" + processFileName + "' not found.");
            }
        }

        static void startApp(string path, string args = "")
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(path, args) { CreateNoWindow = false, UseShellExecute = true, WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal });
            }
            catch
            {
                // Launch failures stop here, so Main still sleeps and then finds no process.
                Console.WriteLine("Failed to launch '{0}'", path);
            }
        }
    }
}
