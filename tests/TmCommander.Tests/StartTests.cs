/*
 * Starts the program and checks how a schedule gets loaded: through the real entry point on a
 * sample configuration, by a chosen index, with the configuration file missing, and with the
 * choice cancelled. The entry-point test runs the message loop itself. A WinForms timer inside
 * that loop looks for the main form and closes it once the monitor connects, which lets the entry
 * point return.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SSH.Eula.AF;
using SSH.TmCommander.Common;
using TmCommander.Forms;
using TmCommander.Model;
using Xunit;

namespace TmCommander.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramOpensTheMainFormOnTheSampleConfigurationAgainstTheStandIn()
        {
            // The file goes to the program's fixed path, and MissingConfigurationFileFails deletes
            // it there, so any test that needs it copies it first.
            File.Copy(Harness.File("SampleConf.xml"), CommonFns.ConfigFileFullName, true);
            MainForm2 form = null;
            string firstName = null;
            // This answers the startup's schedule prompt with choice 0.
            Harness.Answer(f => Harness.Choose(f, 0));
            var timer = new Timer { Interval = 200 };
            // Tick runs on the UI thread within the loop. The timer is disposed before Close so it
            // cannot fire again, and the name is read first because the monitor is cleared once
            // the form closes.
            timer.Tick += delegate {
                form = Application.OpenForms.OfType<MainForm2>().FirstOrDefault();
                if (form != null && AppShell.Instance.Monitor.IsConnected) {
                    timer.Dispose();
                    firstName = AppShell.Instance.RestrCollection[0].Items[0].ObjectName;
                    form.Close();
                }
            };
            timer.Start();

            // The call returns only after the message loop ends.
            typeof(AppShell).Assembly.EntryPoint.Invoke(null, null);

            // The Idle handlers added at startup are removed by building equal delegates on the
            // same target and method, so they do not stay attached for later tests.
            Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), AppShell.Instance, "OnIdle");
            Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "OnIdle");
            Assert.Equal("График аварийного отключения", form.Text);
            Assert.Equal("Ф-101 Северная", firstName);
            Assert.Null(AppShell.Instance.Monitor);
        }

        [Fact]
        public void ChosenScheduleIsLoadedWithItsQueuesAndItems()
        {
            using (var session = new Session(true, 1))
            {
                AppShell shell = session.Shell;
                // The form title is the chosen schedule's name.
                Assert.Equal("График 2 unsafe", session.Form.Text);
                Assert.Equal(1, shell.CustomerCode);
                // A commandResultInSec below 2 is raised to 2.
                Assert.Equal(2, shell.CommandResultInSec);
                Restr restr = shell.RestrCollection.Single();
                Assert.Equal("Очередь ограничений № 1, РЭС 4, ПС 4", restr.FullName);
                // A CommandTagId prints as three colon-separated numbers, and NumInRestr counts
                // from 1 in schedule order.
                Assert.Equal(new[] { "8:1:1", "8:1:2" }, restr.Items.Select(i => i.CommandTagId.ToString()));
                Assert.Equal(new[] { 1, 2 }, restr.Items.Select(i => i.NumInRestr));
            }
        }

        [Fact]
        public void MissingConfigurationFileFails()
        {
            File.Delete(CommonFns.ConfigFileFullName);
            var shell = new AppShell();
            shell.AddServices();

            Exception e = Assert.Throws<Exception>(() => shell.LoadConf());

            // The message is the full config path followed by " not found".
            Assert.Equal(CommonFns.ConfigFileFullName + " not found", e.Message);
        }

        [Fact]
        public void CancelledScheduleChoiceAborts()
        {
            // Choice -1 stands for a cancelled prompt, and Load throws instead of returning a
            // session.
            Assert.Throws<AbortException>(() => Session.Load(true, -1));
        }
    }
}
