/*
 * Wraps Windows elevation tasks: checking whether the current identity is in the Administrators
 * role, launching a program through the shell's "runas" verb, relaunching the current program with
 * its own arguments, creating COM objects through the elevation moniker, and putting the shield
 * icon on a button. RestartElevated rebuilds the command line and hands it to StartElevated.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace TelteZa.Shared
{
    public class UacHelper
    {
        private const int BCM_FIRST = 0x1600;
        private const int BCM_SETSHIELD = (BCM_FIRST + 0x0000000C); //Elevated button

        [DllImport("user32")]
        private static extern uint SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

        /// <summary>
        /// True only when the current Windows identity is in the built-in Administrators role.
        /// </summary>
        public static bool IsElevated
        {
            get
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// The runas verb is honoured only with UseShellExecute set to true; Process.Start asks for
        /// elevation and does not wait for the new process.
        /// </summary>
        public static void StartElevated(string filename, string workingDirectory, string arguments)
        {
            ProcessStartInfo startInfo = new ()
            {
                UseShellExecute = true,
                Verb = "runas",
                WorkingDirectory = workingDirectory,
                FileName = filename,
                Arguments = arguments
            };

            Process.Start(startInfo);
        }

        public static void RestartElevated()
        {
            StringBuilder commandLine = new();
            string[] args = Environment.GetCommandLineArgs();
            
            if (args.Length > 1)
            {
                // Index 0 of GetCommandLineArgs is the program itself, so only entries from 1 on
                // are quoted and joined with trailing spaces; for example, args a and b c give "a"
                // "b c" .
                for (int i = 1; i < args.Length; i++)
                {
                    commandLine.AppendFormat("\"{0}\" ", args[i]);    
                }
            }

            var CurrentDir = Environment.CurrentDirectory;
            // The new process starts in the current directory of this one.
            StartElevated(args[0], CurrentDir, commandLine.ToString());
        }

        /// <summary>
        /// The elevation moniker creates the COM object named after "new:" in an elevated context.
        /// </summary>
        static public object StartElevatedCOM(string moniker)
        {
            //Create the moniker and return it
            return Marshal.BindToMoniker("Elevation:Administrator!new:" + moniker);            
        }

        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet, so the message always
        /// has a target window.
        /// </summary>
        static public void DisplayShield(Control control)
        {
            SendMessage(control.Handle, BCM_SETSHIELD, 0, 0xFFFFFFFF);
        }
    }
}
