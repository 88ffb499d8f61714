/*
 * Creates the shell, registers its services and loads the configuration, then runs MainForm2 until
 * it closes; the using block disposes the shell afterwards.
 */
using System;
using System.Windows.Forms;
using SSH.Eula.AF;
using SSH.Eula.Util;
using TmCommander.Forms;

namespace TmCommander
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (AppShell shell = new AppShell())
            {
                try
                {
                    // If either step fails, Main ends before any form is created. For other
                    // exceptions only the message text is shown.
                    shell.AddServices();
                    shell.LoadConf();
                }
                catch (AbortException)
                {
                    // The operator cancelled the schedule choice.
                    return;
                }
                catch (Exception e)
                {
                    MessageBoxFns.Show(e.Message);
                    return;
                }
                Application.Run(new MainForm2());
            }
        }
    }
}
