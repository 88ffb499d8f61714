/*
 * Runs jobs end to end in a test Session. The tests cover a dummy job running to its end and
 * writing its log, a break followed by a reset, and the refusal of a run with an unsigned
 * configuration outside dummy mode. CommandStates refreshes the commands and then reads the
 * toolbar buttons' Enabled, so each check follows the current update rules. Jobs run on stream
 * threads, so the tests poll with Harness.WaitFor before reading results.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TmCommander.Model;
using Xunit;

namespace TmCommander.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Marks every queue for the next job.
        /// </summary>
        static void CheckAllQueues(AppShell pShell)
        {
            foreach (Restr restr in pShell.RestrCollection) {
                restr.JobChecked = true;
            }
        }

        static bool[] CommandStates(Session pSession, params string[] pButtons)
        {
            // Enabled reflects the command rules only after UpdateCommands has run their update
            // handlers.
            pSession.Shell.UICommandService.UpdateCommands();
            return pButtons.Select(b => Harness.Field<ToolStripButton>(pSession.Form, b).Enabled).ToArray();
        }

        [Fact]
        public void DummyJobRunsItsStreamsToTheEndAndWritesItsLog()
        {
            using (var session = new Session(true, 0))
            {
                AppShell shell = session.Shell;
                Job job = shell.Job;
                // Start, Stop, Исходное состояние, Выбрать график.
                string[] buttons = { "runJobToolStripButton", "breakJobToolStripButton", "mNewJobToolStripButton", "changeGraphicToolStripButton" };
                // Before any queue is checked, only the schedule change is allowed.
                Assert.Equal(new[] { false, false, false, true }, CommandStates(session, buttons));
                Harness.WaitFor(() => shell.RestrCollection.All(q => q.Items.All(i => i.ObjectState != ObjectState.Undefined)));
                CheckAllQueues(shell);
                // Run becomes possible once every item's state is known and the queues are
                // checked.
                Assert.Equal(new[] { true, false, false, true }, CommandStates(session, buttons));

                Harness.Execute(shell, "JOB_RUN");
                // The core exists from JOB_RUN onward, so it is read after the run starts.
                JobCore core = job.Core;
                Assert.Equal(new[] { false, true, false, false }, CommandStates(session, buttons));
                // Allows up to 30000 ms for both streams to finish.
                Harness.WaitFor(() => core.ProcessStage == ProcessStage.Finished, 30000);

                // After the finish, only mNewJobToolStripButton is enabled.
                Assert.Equal(new[] { false, false, true, false }, CommandStates(session, buttons));
                Assert.Equal(new[] { 1, 2 }, core.Streams.Select(s => s.StreamNum));
                Assert.All(core.Streams, s => Assert.Equal(ProcessStage.Finished, s.ProcessStage));
                Assert.All(core.Streams, s => Assert.Equal(0, s.RemainItemCount));
                // Stream numbers come from each item's conf: four items in stream 1 and two in
                // stream 2 across all checked queues.
                Assert.Equal(new[] { 1, 1, 1, 1, 2, 2 }, core.Items.Select(i => i.StreamNum).OrderBy(n => n));
                Assert.Equal(core.Items.Count, core.ExecutedItemCount);
                Assert.True(core.StartPower > 1000);
                // DescentInPerc is the descent as a share of StartPower. Example: start 1200 and
                // descent 300 give 25, compared to six decimals.
                Assert.Equal(100 * core.DescentPower / core.StartPower, core.DescentInPerc, 6);
                // The job panel shows the run's figures, as its log does.
                TextBox descentBox = Harness.Field<TextBox>(session.Form, "_JobDescentTextBox");
                // The panel updates asynchronously, so its text is polled; N3 gives three decimals
                // in the current culture.
                Harness.WaitFor(() => descentBox.Text == core.DescentPower.ToString("N3"));
                Assert.Equal(core.StartPower.ToString("N3"), Harness.Field<TextBox>(session.Form, "_JobStartValueTextBox").Text);
                Assert.Equal(core.DescentInPerc.ToString("0.0 '%'"), Harness.Field<TextBox>(session.Form, "_JobDescentInPercTextBox").Text);

                // The log is written on a stream thread once the job has finished.
                string[] logs = null;
                // Waits until a new log exists and has content before reading it.
                Harness.WaitFor(() => (logs = session.NewLogs()).Length > 0 && new FileInfo(logs[0]).Length > 0);
                string log = File.ReadAllText(logs.Single());
                // The after-power is StartPower minus DescentPower; for example, 1200 and 300 give
                // 900.
                Assert.Contains(string.Format("[Мощность до: {0:N2} МВт] [Мощность после: {1:N2} МВт] [Снижение: {2:N1} %]", core.StartPower, core.StartPower - core.DescentPower, core.DescentInPerc), log);
                // Attempted items that succeeded are the switched-off ones. Each is listed with
                // its CommandTagId and its remembered On-time power, since the current power may
                // have changed after the switch.
                JobItem[] switchedOff = core.Items.Where(i => i.AttemptCount > 0 && i.JobResult == JobResult.Success).ToArray();
                // The switched-off heading appears exactly when there is at least one such item.
                Assert.Equal(switchedOff.Length > 0, log.Contains("Отключено:"));
                foreach (JobItem item in switchedOff) {
                    Assert.Contains(string.Format("[{0}] []\t Мощность = {1:N2} МВт", item.CommandTagId, item.RestrItem.GetMemPower()), log);
                }
            }
        }

        [Fact]
        public void BreakStopsTheJobAndNewReturnsToTheChoice()
        {
            using (var session = new Session(true, 0))
            {
                AppShell shell = session.Shell;
                Job job = shell.Job;
                CheckAllQueues(shell);
                bool newFired = false;
                job.NewFired += delegate { newFired = true; };
                // Without streams every item goes to stream 1.
                job.UsesStreams = false;

                Harness.Execute(shell, "JOB_RUN");
                // Breaking right after the run leaves the single stream finished with items still
                // remaining.
                Harness.Execute(shell, "JOB_BREAK");
                JobCore core = job.Core;
                Harness.WaitFor(() => core.ProcessStage == ProcessStage.Finished);

                Assert.Equal(1, core.Streams.Single().StreamNum);
                Assert.True(core.Streams.Single().RemainItemCount > 0);
                // While a job exists, the JobChecked column cannot be edited.
                Assert.True(session.Form._MainDataGridView.Columns["JobChecked"].ReadOnly);
                string[] results = null;
                Harness.Answer(f => {
                    results = ((DataGridView)f.Controls.Find("_DataGridView1", true)[0]).Rows.Cast<DataGridViewRow>()
                        .Select(r => (string)r.Cells["JobResult"].FormattedValue).ToArray();
                    f.Close();
                });
                Harness.Field<Button>(session.Form, "_JobDetailsButton").PerformClick();
                // In core item order, each row shows the Success text, the Failed text, or empty
                // for Undefined.
                Assert.Equal(core.Items.Select(i => i.JobResult == JobResult.Success ? "Успешно" : i.JobResult == JobResult.Failed ? "Ошибка" : ""), results);

                Harness.Execute(shell, "JOB_NEW");

                Assert.True(newFired);
                // JOB_NEW drops the core, marks the job for the next run and makes the checkboxes
                // editable again.
                Assert.Null(job.Core);
                Assert.True(job.IsSubjectOfRun);
                Assert.False(session.Form._MainDataGridView.Columns["JobChecked"].ReadOnly);

                // The next run, with streams, shows its own streams from its start.
                job.UsesStreams = true;
                Harness.Execute(shell, "JOB_RUN");
                // The streams grid is rebound when the run starts, so it lists streams 1 and 2 at
                // once instead of the previous run's single stream.
                Assert.Equal(new[] { 1, 2 }, session.Form._JobStreamsDataGridView.Rows.Cast<DataGridViewRow>().Select(r => ((JobStream)r.DataBoundItem).StreamNum));
            }
        }

        [Fact]
        public void OutsideDummyModeTheUnsignedConfigurationRefusesTheRun()
        {
            using (var session = new Session(false, 0))
            {
                AppShell shell = session.Shell;
                CheckAllQueues(shell);
                string[] texts = null;
                Harness.Answer(f => { texts = Harness.Texts(f); f.Close(); });

                // Outside dummy mode the run is refused: a message appears, no core is created,
                // and the sign panel is shown.
                Harness.Execute(shell, "JOB_RUN");

                Assert.Contains("Конфигурация не подписана", texts);
                Assert.Null(shell.Job.Core);
                Assert.True(Harness.Field<Panel>(session.Form, "_SignPanel").Visible);
            }
        }
    }
}
