/*
 * Drives a full Session for each test and checks how feeder states, powers and quality flags from
 * the monitor reach the queue items, the queue totals and the main form's controls. Reads arrive
 * asynchronously, so each test first waits with Harness.WaitFor, either for IsConnected or for the
 * value it checks, and asserts only afterwards. Each Session sits in a using block, so its form
 * and monitor are gone before the next one starts.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TmCommander.Model;
using Xunit;

namespace TmCommander.Tests
{
    public class MonitorTests
    {
        [Fact]
        public void MonitorReadsStatesPowersAndFlagsFromTheServer()
        {
            using (var session = new Session(false, 0))
            {
                AppShell shell = session.Shell;
                Harness.WaitFor(() => shell.Monitor.IsConnected);
                Restr[] queues = shell.RestrCollection.OrderedList.ToArray();
                // Flattening the queues in schedule order gives the items global indexes; queue 0
                // holds three items, so items[0] to items[2] are its feeders and items[3] onward
                // belong to later queues.
                RestrItem[] items = queues.SelectMany(q => q.Items).ToArray();

                Assert.Equal(new[] { "Ф-1", "Ф-2", "Ф-3", "Ф-4", null, "Ф-6" }, items.Select(i => i.ObjectName));
                Assert.Equal("On On Off Undefined Undefined Undefined", string.Join(" ", items.Select(i => i.ObjectState)));
                // A manually set analog value is taken; a manually set status is not.
                Assert.Equal(new[] { null, null, null, "UNRELIABLE_HDW | UNRELIABLE_MANU", "Нет данных", "MANUALLY_SET" }, items.Select(i => i.Message));
                Assert.Equal(10, items[0].Power);
                Assert.Equal(1, items[2].StreamNum);
                // Queue 0 reports 12.5 with two of its three items on, while queue 1 reports null
                // rather than 0 when it has nothing to add.
                Assert.Equal(12.5, queues[0].Power);
                Assert.Equal(2, queues[0].ItemCount_On);
                Assert.Equal(3, queues[0].ItemCount);
                Assert.Null(queues[1].Power);
                Assert.Equal(500, shell.Monitor.Power);
                // An empty label means connected with no error; the missing-server test shows the
                // failure text in the same label.
                Assert.Equal("", Harness.Field<ToolStripStatusLabel>(session.Form, "connectionStatusLabel").Text);
                Assert.False(Harness.Field<ToolStripButton>(session.Form, "switchOnAllToolStripButton").Visible);
            }
            // A schedule with no feeders still reads the total power.
            using (var session = new Session(false, 2))
            {
                // The total here matches schedule 0, so the total power does not depend on the
                // items that were loaded.
                Harness.WaitFor(() => session.Shell.Monitor.IsConnected);
                Assert.Equal(500, session.Shell.Monitor.Power);
            }
        }

        [Fact]
        public void MissingServerIsReportedInTheStatusBar()
        {
            using (var session = new Session(false, 0, "NoServer.xml"))
            {
                ToolStripStatusLabel status = Harness.Field<ToolStripStatusLabel>(session.Form, "connectionStatusLabel");
                // The wait is on the status text, because IsConnected never becomes true when the
                // server is missing.
                Harness.WaitFor(() => status.Text == "Нет соединения с сервером");
                Assert.False(session.Shell.Monitor.IsConnected);
                // Power stays null, not 0, when nothing could be read.
                Assert.Null(session.Shell.Monitor.Power);
            }
        }

        [Fact]
        public void DummyMonitorSimulatesStatesAndTotalPower()
        {
            using (var session = new Session(true, 0))
            {
                AppShell shell = session.Shell;
                // This waits until every queue has at least one item with a known state, so that
                // the sum in the next wait covers simulated states.
                Harness.WaitFor(() => shell.RestrCollection.All(q => q.Items.Any(i => i.ObjectState != ObjectState.Undefined)));
                // The simulated total is 1000 plus the power of every item that is on.
                Harness.WaitFor(() => shell.Monitor.Power == 1000 + shell.RestrCollection.Sum(q => q.GetPower()));
                // The power box shows it with group separators, and focus may still leave the box.
                TextBox box = Harness.Field<TextBox>(session.Form, "checkedValueBox");
                // "N3" gives three decimals and the culture's group separator: a total of 1012.5
                // shows as "1,012.500", and the added 1000 makes sure a separator appears.
                Harness.WaitFor(() => box.Text == shell.Monitor.Power.Value.ToString("N3") && box.Text.Contains(","));
                var leaving = new CancelEventArgs();
                // OnValidating is protected, so reflection raises it as if focus left the box, and
                // Cancel staying false shows that the grouped text passes validation.
                typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { leaving });
                Assert.False(leaving.Cancel);
            }
        }

        [Fact]
        public void CheckingTheLastQueueChecksTheQueuesBeforeItAndSumsTheirPower()
        {
            using (var session = new Session(false, 0))
            {
                AppShell shell = session.Shell;
                Harness.WaitFor(() => shell.Monitor.IsConnected);
                // CustomerCode is 1.
                Harness.ClickCell(session.Form._MainDataGridView, "JobChecked", 2);

                // A click on row 2, the last queue, also checks rows 0 and 1, so every queue ends
                // up checked.
                Assert.True(shell.RestrCollection.All(q => q.JobChecked));
                // Queues with no known state add nothing.
                TextBox selectedPower = Harness.Field<TextBox>(session.Form, "jobPowerBox");
                // The "12.500" is queue 0's 12.5 alone, because queue 1's null power adds nothing
                // to the sum.
                Harness.WaitFor(() => selectedPower.Text == "12.500");
            }
        }
    }
}
