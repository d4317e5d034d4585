/*
 * Runs the program as a single-instance application with frmMain as its main form. When the
 * program is launched again, the running instance receives the new command line. It finds its main
 * window by caption and sends each argument to that window inside a COPYDATASTRUCT.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using NtCom.NtConst;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace SPD
{
    internal class Program : WindowsFormsApplicationBase
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // This must run before any window is created, which is why it comes before frmMain is
            // constructed.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.EnableVisualStyles();
            new Program { MainForm = new frmMain() }.Run(args);
        }
        public Program() : base(AuthenticationMode.Windows)
        {
            // Later launches raise StartupNextInstance in this process instead of opening a second
            // window.
            this.IsSingleInstance = true;
            this.EnableVisualStyles = true;
            this.SaveMySettingsOnExit = false;
            this.ShutdownStyle = ShutdownMode.AfterAllFormsClose;
            StartupNextInstance += new StartupNextInstanceEventHandler(this.Program_StartupNextInstance);
        }

        private void Program_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            e.BringToForeground = true;
            if (e.CommandLine.Count > 0)
            {
                int hndl = 0;
                // Polls with no pause until a window with the main form's caption is found.
                while (hndl == 0)
                {
                    hndl = SystemValue.FindWindow(null, ((frmMain)this.MainForm).Text);
                    if (hndl != 0)
                        break;
                }
                SystemValue.COPYDATASTRUCT cds = new SystemValue.COPYDATASTRUCT();
                byte[] sarr;
                int sarrlen = 0;
                foreach (string vCmd in e.CommandLine)
                {
                    sarr = Encoding.Default.GetBytes(vCmd);
                    sarrlen = sarr.Length;
                    cds = new SystemValue.COPYDATASTRUCT();
                    cds.dwData = 0;
                    cds.lpData = vCmd;
                    // This is the byte length in the default encoding plus one, so "abc" gives 4.
                    cds.cbData = sarrlen + 1;
                    SystemValue.SendMessage(hndl, 74, 0, ref cds);
                }
            }
        }

   
    }
}
