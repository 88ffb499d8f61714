using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SSH.TmCommander.Common;
using TmCommander.Forms;
using TmCommander.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TmCommander.Tests
{
    /// <summary>
    /// The program as Program and MainForm2 join it: the shell with its settings, the test
    /// configuration with the schedule chosen in the choice dialog, and the main form.
    /// </summary>
    sealed class Session : IDisposable
    {
        public readonly AppShell Shell;
        public readonly MainForm2 Form;

        readonly bool mLogDirExisted;
        readonly string[] mLogs;

        public Session(bool pDummy, int pChoice = 0, string pServer = "TestServer.xml")
        {
            Shell = Load(pDummy, pChoice, pServer);
            mLogDirExisted = Directory.Exists(LogFile.GetDirFullName());
            mLogs = LogFile.GetFiles() ?? new string[0];
            Form = new MainForm2();
            Form.Show();
            Harness.Pump();
        }

        public static AppShell Load(bool pDummy, int pChoice, string pServer = "TestServer.xml")
        {
            File.Copy(Harness.File("TestConf.xml"), CommonFns.ConfigFileFullName, true);
            var shell = new AppShell();
            shell.AddServices();
            shell.AppSettings.IsDummy = pDummy;
            shell.AppSettings.TmServerName = pServer;
            Harness.Answer(f => Harness.Choose(f, pChoice));
            shell.LoadConf();
            return shell;
        }

        /// <summary>
        /// The job logs written since the session began.
        /// </summary>
        public string[] NewLogs()
        {
            return (LogFile.GetFiles() ?? new string[0]).Except(mLogs).ToArray();
        }

        public void Dispose()
        {
            // A run still going is broken off, so that its log is written before the log folder is
            // left as the session found it.
            JobCore core = Shell.Job.Core;
            if (core != null && core.IsSubjectOfBreak) {
                core.Break();
                Harness.WaitFor(() => core.ProcessStage == ProcessStage.Finished);
            }
            foreach (string file in NewLogs()) {
                File.Delete(file);
            }
            if (!mLogDirExisted && Directory.Exists(LogFile.GetDirFullName())) {
                Directory.Delete(LogFile.GetDirFullName());
            }
            Form.Close();
            Form.Dispose();
            Shell.Dispose();
            // The idle handlers of a closed program would otherwise run in the next test's dialogs.
            Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Shell, "OnIdle");
            Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "OnIdle");
        }
    }

    static class Harness
    {
        public static string File(string pName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pName);
        }

        /// <summary>
        /// Answers the next modal dialog the way an operator would, once it is open.
        /// </summary>
        public static void Answer(Action<Form> pAnswer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null) {
                    timer.Dispose();
                    pAnswer(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Picks a schedule in the choice dialog and presses OK; a negative index cancels.
        /// </summary>
        public static void Choose(Form pDialog, int pIndex)
        {
            if (pIndex < 0) {
                ((Button)pDialog.CancelButton).PerformClick();
                return;
            }
            ((ListBox)pDialog.Controls.Find("_GraphicListBox", true)[0]).SelectedIndex = pIndex;
            ((Button)pDialog.AcceptButton).PerformClick();
        }

        /// <summary>
        /// Clicks a command's tool button, as the form's invokers do.
        /// </summary>
        public static void Execute(AppShell pShell, string pCommandKey)
        {
            var button = new ToolStripButton();
            pShell.UICommandService.AddInvoker(pCommandKey, button);
            button.PerformClick();
        }

        /// <summary>
        /// What a control raises on a click of the left mouse button over one of its points.
        /// </summary>
        public static void Click(Control pControl, Point pAt)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, pAt.X, pAt.Y, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" }) {
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pControl, new object[] { e });
            }
            Pump();
        }

        /// <summary>
        /// Clicks the middle of a grid cell.
        /// </summary>
        public static void ClickCell(DataGridView pGrid, string pColumn, int pRow)
        {
            Rectangle cell = pGrid.GetCellDisplayRectangle(pGrid.Columns[pColumn].Index, pRow, false);
            Click(pGrid, new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
        }

        public static void Pump()
        {
            Application.DoEvents();
        }

        public static void WaitFor(Func<bool> pCondition, int pTimeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(pTimeoutMs);
            while (!pCondition()) {
                Assert.True(DateTime.Now < end, "timed out");
                Pump();
                Thread.Sleep(50);
            }
            Pump();
        }

        /// <summary>
        /// The texts a dialog holds (a message box keeps its message in a field).
        /// </summary>
        public static string[] Texts(Form pDialog)
        {
            return pDialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(pDialog)).ToArray();
        }

        public static T Field<T>(object pOwner, string pName)
        {
            return (T)pOwner.GetType().GetField(pName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(pOwner);
        }
    }
}
