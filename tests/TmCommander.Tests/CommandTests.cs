/*
 * Drives the main form through a test Session to check commands. The tests cover: a queue's
 * details dialog that switches an item, a refused switch without the hardware key, switch-on-all
 * on the unsafe schedule, a schedule change, and UICommand ordering and enabling. Harness.Answer
 * registers a callback for the next dialog before the action that opens it, because that action
 * returns only after the callback closes the dialog. WaitFor polls until worker threads have
 * written states.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TmCommander.Model;
using Xunit;

namespace TmCommander.Tests
{
    public class CommandTests
    {
        [Fact]
        public void QueueDetailsListTheQueueItemsAndSwitchThem()
        {
            // True selects dummy mode and 0 the first schedule.
            using (var session = new Session(true, 0))
            {
                Restr restr = session.Shell.RestrCollection[0];
                RestrItem item = restr.Items[0];
                // States come from the monitor thread, so the test waits until the first item has
                // one before recording it.
                Harness.WaitFor(() => item.ObjectState != ObjectState.Undefined);
                ObjectState before = item.ObjectState;
                string caption = null;
                int rows = 0;
                // Runs when the details dialog opens. It records the caption and row count, then
                // clicks the command button of row 0, which toggles the first item.
                Harness.Answer(f => {
                    caption = f.Text;
                    var grid = (DataGridView)f.Controls.Find("_DataGridView1", true)[0];
                    rows = grid.Rows.Count;
                    // OnCellContentClick is protected, so reflection raises the cell-content click
                    // that a user click on the cell would raise.
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["CommandButton"].Index, 0) });
                    f.Close();
                });

                DataGridView mainGrid = session.Form._MainDataGridView;
                // Clicks Details in row 0; the call returns only after the callback has closed the
                // dialog, so the asserts below see its values.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(mainGrid, new object[] { new DataGridViewCellEventArgs(mainGrid.Columns["DetailsButton"].Index, 0) });

                Assert.Equal(restr.FullName, caption);
                // The first queue of this schedule has three items.
                Assert.Equal(3, rows);
                // The test requires only that the state changed, so it holds whether the item
                // started On or Off.
                Assert.NotEqual(before, item.ObjectState);
            }
        }

        [Fact]
        public void OutsideDummyModeTheMissingHardwareKeyRefusesTheSwitch()
        {
            using (var session = new Session(false, 0))
            {
                RestrItem item = session.Shell.RestrCollection[0].Items[0];
                // The item must be On first, so that the refused switch can be shown to leave it
                // unchanged.
                Harness.WaitFor(() => item.ObjectState == ObjectState.On);
                string[] texts = null;
                // Closing the dialog lets ToggleObject return; Harness.Texts collects the texts
                // the dialog showed.
                Harness.Answer(f => { texts = Harness.Texts(f); f.Close(); });

                session.Shell.ToggleObject(item);
                // The message may appear after ToggleObject returns, so the test waits until the
                // callback has run.
                Harness.WaitFor(() => texts != null);

                Assert.Contains("Аппаратный ключ не найден", texts);
                Assert.Equal(ObjectState.On, item.ObjectState);
            }
        }

        [Fact]
        public void SwitchOnAllCommandsEveryItemThatIsNotOnOnlyForAnUnsafeSchedule()
        {
            using (var session = new Session(false, 1))
            {
                RestrItem[] items = session.Shell.RestrCollection[0].Items.ToArray();
                // Outside dummy mode on this schedule, the first item is expected to start Off.
                Harness.WaitFor(() => items[0].ObjectState == ObjectState.Off);
                ToolStripButton button = Harness.Field<ToolStripButton>(session.Form, "switchOnAllToolStripButton");
                // The switch-on-all button is visible here, on the unsafe schedule.
                Assert.True(button.Visible);

                button.PerformClick();

                // PerformClick returns before switching ends; the test polls until every item of
                // the first queue reports On.
                Harness.WaitFor(() => items.All(i => i.ObjectState == ObjectState.On));
            }
        }

        [Fact]
        public void ScheduleChangesWhileNoJobExists()
        {
            using (var session = new Session(true, 0))
            {
                AppShell shell = session.Shell;
                // Queue 3 is current, a row that the second schedule does not have.
                Harness.ClickCell(session.Form._MainDataGridView, "RestrNum", 2);
                // Picks the entry at index 1 in the schedule dialog; that entry has Id 2.
                Harness.Answer(f => Harness.Choose(f, 1));

                // Runs the command by its key, the same path a menu or toolbar click takes.
                Harness.Execute(shell, "TRY_CHANGE_GRAPHIC");

                Assert.Equal(2, shell.Graphic.Id);
                Assert.Equal("График 2 unsafe", session.Form.Text);
                // The first name column's header follows the new schedule.
                Assert.Equal("РЭС", session.Form._MainDataGridView.Columns["RestrName1"].HeaderText);
                Assert.Equal(new[] { "РЭС 4" }, shell.RestrCollection.Select(q => q.RestrName1));
                // A single row remains, so no row of the old schedule is left behind, including
                // the current one.
                Assert.Equal(1, session.Form._MainDataGridView.Rows.Count);
                // Waits for the monitor's first pass over the new schedule before starting a job
                // on it.
                Harness.WaitFor(() => shell.Monitor.Power.HasValue && shell.RestrCollection[0].Items.Any(i => i.ObjectState != ObjectState.Undefined));

                shell.RestrCollection[0].JobChecked = true;
                Harness.Execute(shell, "JOB_RUN");
                shell.UICommandService.UpdateCommands();

                // Once a job exists, the schedule-change command turns off at the next
                // UpdateCommands.
                Assert.False(Harness.Field<ToolStripButton>(session.Form, "changeGraphicToolStripButton").Enabled);
            }
        }

        [Fact]
        public void CommandRunsItsBeforeHandlerFirstAndFollowsItsUpdate()
        {
            // A bare UICommandService with no form exercises the command plumbing on its own.
            var service = new UICommandService();
            var calls = new List<string>();
            bool enabled = false;
            service.AddCommand("CMD", delegate { calls.Add("execute"); }, delegate(UICommand c) { c.Enabled = enabled; });
            service.AddExecuteBeforeHandler(delegate { calls.Add("before"); });
            var button = new ToolStripButton();
            var menuItem = new ToolStripMenuItem();
            service.AddInvokers("CMD", menuItem, button);

            // The update handler copies enabled=false to the command, which pushes it to both
            // invokers.
            service.UpdateCommands();
            Assert.False(button.Enabled);
            Assert.False(menuItem.Enabled);
            enabled = true;
            service.UpdateCommands();
            // The menu item's click runs the before-handler and then the execute handler.
            menuItem.PerformClick();

            Assert.True(button.Enabled);
            Assert.Equal(new[] { "before", "execute" }, calls);
        }
    }
}
