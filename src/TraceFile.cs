/*
 * Appends timestamped lines in code page 1251 to a single trace file in a Log folder under the
 * application's base directory. EnsureDirectory must run before WriteLine, since appending fails
 * if the folder does not exist.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

namespace TmCommander
{
    public class TraceFile
    {
        private readonly string _dirFullName;

        #region Constructors
        public TraceFile()
        {
            _dirFullName = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Log" );
        }
        #endregion

        #region Methods
        public void EnsureDirectory()
        {
            Directory.CreateDirectory( _dirFullName );
        }

        public void WriteLine(string message, IList<string> extraLines) {
            // Builds "<base>\Log\_trace.txt"; the separator is added by hand, not by Path.Combine.
            string filename = string.Format("{0}{1}_trace.txt",
                _dirFullName, @"\" );
            File.AppendAllText(filename, string.Format("{0} {1}\r\n", DateTime.Now, message), Encoding.GetEncoding( 1251 ) );
            // Extra lines are written one append per line, each with CRLF but without a timestamp.
            if (extraLines != null && extraLines.Count > 0) {
                foreach (string item in extraLines) {
                    File.AppendAllText(filename, string.Format("{0}\r\n", item), Encoding.GetEncoding(1251));
                }
            }
        }
        #endregion
    }
}
