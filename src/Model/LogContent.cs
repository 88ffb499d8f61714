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

        public IList<string> Lines
        {
            get { return mLines; }
        }

        public void Clear()
        {
            mLines.Clear();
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
