using System.Collections.Generic;

namespace TmCommander.Model
{
    /// <summary>
    /// Collects log text lines, which may be added from several threads.
    /// </summary>
    public class LogContent
    {
        private readonly List<string> mLines = new List<string>();
        private readonly object mSyncRoot = new object();

        /// <summary>
        /// A copy taken under the lock, so it can be enumerated while lines are still added.
        /// </summary>
        public IList<string> Lines
        {
            get { lock (mSyncRoot) { return new List<string>(mLines); } }
        }

        public void Clear()
        {
            lock (mSyncRoot)
            {
                mLines.Clear();
            }
        }

        public void AddLine(string pLine)
        {
            // Serializes concurrent adds so writers on several threads do not corrupt the list.
            lock (mSyncRoot)
            {
                mLines.Add(pLine);
            }
        }
    }
}
