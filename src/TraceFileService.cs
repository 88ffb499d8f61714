/*
 * Appends trace lines to a TraceFile, but only when the service was built in debug mode. All
 * instances take one static lock, so their writes never interleave. The file is created lazily on
 * the first write, and a failed write is retried once after the directory is ensured again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SSH.Eula.AF.Core;

namespace TmCommander
{
    public class TraceFileService : IOnDisposing
    {
        // ========================================
        // Protected
        // ========================================
        protected static readonly object LockThis = new object();

        // ========================================
        // Private
        // ========================================
        TraceFile _file;
        readonly bool _debugMode;
        readonly StringBuilder _sb = new StringBuilder();

        // ========================================
        // Construction
        // ========================================
        public TraceFileService(bool debugMode)
        {
            _debugMode = debugMode;
        }

        // ========================================
        // Operations
        // ========================================
        public void Write(string line, IList<string> extraLines = null)
        {
            // Outside debug mode the call returns before taking the lock, so there is no locking
            // cost.
            if (!_debugMode) { return; }
            lock (LockThis)
            {
                WriteCore(line, extraLines);
            }
        }

        // ========================================
        // Helper
        // ========================================
		void WriteCore(string line, IList<string> extraLines)
		{
			// The file object is created on the first write only, and the check runs under the
			// lock, so two threads cannot create it twice.
			if (_file == null)
			{
				_file = new TraceFile();
				_file.EnsureDirectory();
			}

			try
			{
				_file.WriteLine(line, extraLines);
			}
			catch (Exception)
			{
				// 외부에서 디렉토리가 삭제되는 등의 상황 대응
				_file.EnsureDirectory();
				// If this retry also fails, the exception reaches the caller of Write.
				_file.WriteLine(line, extraLines);
			}
		}

        public void OnDisposing() { }
    }
}
