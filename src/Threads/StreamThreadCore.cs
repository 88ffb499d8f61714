/*
 * Runs the switch-off job for one stream of items. It connects, marks items that are already Off
 * as successful and starts the rest, then makes up to two passes that send an off command to each
 * item still Undefined and On and wait for its state to change. Stop only sets a flag, which the
 * passes check between items and while waiting, so a command already sent is not aborted. Once the
 * passes begin, every item is stopped and the cursor disposed however they end; the connection is
 * disposed in every case.
 */
using System;
using TmCommander.Model;
using SSH.Eula.TmsClient.Wraps;
using System.Threading;
using SSH.Eula.Util;

namespace TmCommander.Threads
{
  public class StreamThreadCore : IStreamThreadCore
  {
    public StreamThreadCore(JobStream pJobStream)
    {
      mJobStream = pJobStream;
      // The field initializer's 15 is replaced by the application's setting.
      CommandResult_IntervalInSec = AppShell.Instance.CommandResultInSec;
    }

    public void Start()
    {
      mConnectionService = new TmConnectionService();
      try {
        // If connecting or OnStart throws, the exception leaves Start after the connection is
        // disposed, without stopping the items.
        mConnectionService.EnsureConnected();
        OnStart();
        mJobItemCursor = new JobItemCursor();
        try {
          MainCycle();
        }
        catch (Exception ex) {
          // Errors from the passes are written to the trace file and not rethrown, so Start
          // returns normally.
          AppShell.Instance.TraceFileService.Write(ExceptionFns.ParseException(ex, true));
        }
        finally {
          foreach (var item in mJobStream.Items)
            item.Stop();
          mJobItemCursor.Dispose();
        }
      }
      finally {
        mConnectionService.Dispose();
        mConnectionService = null;
      }
    }

    public void Stop()
    {
      mStopRequested = true;
    }

    private readonly JobStream mJobStream;
    private TmConnectionService mConnectionService;
    private bool mStopRequested;
    private JobItemCursor mJobItemCursor;

    private void MainCycle()
    {
      // tryN becomes the item's AttemptCount, so an item whose JobResult is still Undefined in the
      // second pass gets a second command with AttemptCount 2.
      for (var tryN = 1; tryN <= 2; tryN++) {
        if (mJobStream.RemainItemCount == 0)
          return;
        if (mStopRequested)
          return;
        var nLastRefresh = 0;
        foreach (var item in mJobStream.Items) {
          if (mStopRequested)
            return;
          if (item.JobResult.Equals(JobResult.Undefined) && item.RestrItem.ObjectState.Equals(ObjectState.On)) {
            mJobItemCursor.Go(item);
            var commandTime = DateTime.Now;
            item.AttemptCount = tryN;
            item.CommandTime = commandTime;
            var line = string.Format("{0}\t [ТС:{1}] Отключить, Попытка №{2} [{3}]", DateTime.Now, item.CommandTagId, item.AttemptCount, item.ObjectName);
            AppShell.Instance.Job.LogContent.AddLine(line);
            var tmCommandReturnCode = TmFns.TurnOffObjectInBatch(mConnectionService.Connection, item.RestrItem);
            line = string.Format("{0}\t [ТС:{1}] Отключить, Результат:[{2}] [{3}]", DateTime.Now, item.CommandTagId, tmCommandReturnCode, item.ObjectName);
            AppShell.Instance.Job.LogContent.AddLine(line);
            // Polls every 100 ms until the object leaves On, the interval passes, for example 15
            // s, or Stop is called.
            while (item.RestrItem.ObjectState.Equals(ObjectState.On)
                   && DateTime.Now.Subtract(commandTime).TotalSeconds < CommandResult_IntervalInSec
                   && !mStopRequested)
              Thread.Sleep(100);
            // Post-increment compares the value from before the addition. The first command
            // compares 0 and the eleventh compares 10, so the refresh runs after every 11
            // commands.
            if (nLastRefresh++ == 10) {
              nLastRefresh = 0;
              mJobStream.UpdateResultInfo();
            }
          }
        }
        // Covers items handled since the last periodic refresh before the next pass checks
        // RemainItemCount.
        mJobStream.UpdateResultInfo();
      }
    }

    private void OnStart()
    {
      foreach (var item in mJobStream.Items) {
        var restrItem = item.RestrItem;
        // Only Off counts as already done; items in any other state, including Undefined, are
        // started.
        switch (restrItem.ObjectState) {
          case ObjectState.Off:
            item.JobResult = JobResult.Success;
            continue;
        }
        item.Start();
      }
    }
    private readonly int CommandResult_IntervalInSec = 15;
  }
}
