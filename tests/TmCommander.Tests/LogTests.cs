/*
 * Checks the job-log journal and the trace file. The journal test moves any existing log directory
 * aside. It then writes two job logs named by LogFile.BuildFileName plus one unrelated file. It
 * expects only the job logs, newest first, with the newest shown. The trace test expects
 * TraceFileService to write only when it is constructed with true, including its extra lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TmCommander.Model;
using Xunit;

namespace TmCommander.Tests
{
    public class LogTests
    {
        [Fact]
        public void JournalListsTheJobLogsNewestFirstAndShowsTheChosenOne()
        {
            using (var session = new Session(true, 0))
            {
                // The logs already there are set aside for the test and put back after it.
                string dir = LogFile.GetDirFullName();
                string saved = dir + ".saved";
                if (Directory.Exists(dir)) {
                    Directory.Move(dir, saved);
                }
                try {
                    // With the directory absent, GetFiles gives null rather than an empty array.
                    Assert.Null(LogFile.GetFiles());
                    Directory.CreateDirectory(dir);
                    File.WriteAllText(Path.Combine(dir, LogFile.BuildFileName(new DateTime(2026, 1, 3, 9, 5, 7))), "first");
                    File.WriteAllText(Path.Combine(dir, LogFile.BuildFileName(new DateTime(2026, 11, 30, 23, 0, 0))), "second");
                    // A name not built by BuildFileName is left out of the journal.
                    File.WriteAllText(Path.Combine(dir, "other.txt"), "not a job log");
                    string[] names = null;
                    string text = null, deletedText = null;
                    Harness.Answer(f => {
                        names = ((DataGridView)f.Controls.Find("_DataGridView1", true)[0]).Rows.Cast<DataGridViewRow>()
                            .Select(r => ((LogFile)r.DataBoundItem).FileName).ToArray();
                        text = f.Controls.Find("_LogTextBox", true)[0].Text;
                        // A log deleted while the journal is open shows why it cannot be read.
                        File.Delete(Path.Combine(dir, names[1]));
                        // Moving the binding position selects the second row, which loads that
                        // log.
                        Harness.Field<BindingSource>(f, "_BindingSource1").Position = 1;
                        deletedText = f.Controls.Find("_LogTextBox", true)[0].Text;
                        f.Close();
                    });

                    Harness.Field<ToolStripButton>(session.Form, "_LogToolStripButton").PerformClick();

                    // The later timestamp comes first, with names exactly as BuildFileName formats
                    // them.
                    Assert.Equal(new[] { "2026-11-30_{23.00.00}.txt", "2026-01-03_{09.05.07}.txt" }, names);
                    Assert.Equal("second", text);
                    Assert.Contains(names[1], deletedText);
                } finally {
                    // Deletes the test's directory before restoring the set-aside one, even after
                    // a failed assert.
                    if (Directory.Exists(dir)) {
                        Directory.Delete(dir, true);
                    }
                    if (Directory.Exists(saved)) {
                        Directory.Move(saved, dir);
                    }
                }
            }
        }

        [Fact]
        public void TraceIsWrittenInDebugModeOnly()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "_trace.txt");
            // Removes any earlier trace so that only this test's lines are read.
            File.Delete(file);

            // Built with false, the service writes nothing, so "quiet" must be absent from the
            // file.
            new TraceFileService(false).Write("quiet");
            new TraceFileService(true).Write("loud", new[] { "extra" });

            // Only the last space-separated word of each line is compared, so any prefix before
            // the text is ignored. The extra argument lands on a line of its own.
            Assert.Equal(new[] { "loud", "extra" }, File.ReadAllLines(file).Select(l => l.Split(' ').Last()));
        }
    }
}
