/*
 * Creates and finds text log files with timestamped names in a folder under the application base
 * directory, using a separate folder when the settings are in dummy mode. AddFile names each new
 * file from the current time through BuildFileName, and GetFiles searches with a wildcard pattern
 * that mirrors that name format. Each LogFile instance wraps one full path and its bare file name,
 * and GetComparer supplies a comparer that sorts instances by a chosen property and direction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using SSH.Eula.Util.ComponentModel;

namespace TmCommander.Model
{
    /// <summary>
    /// ログファイル
    /// </summary>
    public class LogFile
    {
        #region Fields
        private readonly string mFileName;
        private readonly string mFileFullName;
        #endregion

        #region Methods
        internal static IComparer<LogFile> GetComparer(PropertyDescriptor pProp, ListSortDirection pDirection)
        {
            return new PropComparer<LogFile>(pProp, pDirection);
        }

        /// <summary>
        /// ログのディレクトリのフルパス
        /// </summary>
        /// <returns>ログのディレクトリのフルパス</returns>
        public static string GetDirFullName()
        {
            // Dummy-mode logs go to their own folder, so they never mix with the normal logs.
            if (AppShell.Instance.AppSettings.IsDummy)
            {
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogDummy");
			}
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
        }

        /// <summary>
        /// ログのファイル名を生成する
        /// </summary>
        /// <param name="pTime">日時</param>
        /// <returns>ログのファイル名</returns>
        public static string BuildFileName(DateTime pTime)
        {
            // Doubled braces emit literal braces, and each field is zero-padded, so a time of
            // 9:07:02 gives the tail "_{09.07.02}.txt" after the four-digit year, month and day.
            return string.Format(
                @"{0:0000}-{1:00}-{2:00}_{{{3:00}.{4:00}.{5:00}}}.txt",
                pTime.Year,
                pTime.Month,
                pTime.Day,
                pTime.Hour,
                pTime.Minute,
                pTime.Second
            );
        }

        /// <summary>
        /// ログファイルリストを取得する。
        /// Log ディレクトリが無ければ null
        /// ファイルが無ければ null
        /// </summary>
        /// <returns>ログファイルリスト (フルパス)</returns>
        public static string[] GetFiles()
        {
            string dirFullName = GetDirFullName();
            if (Directory.Exists(dirFullName))
            {
                // Each ? stands for exactly one character of the BuildFileName format, and the
                // trailing * also accepts extra text before .txt.
                var result = Directory.GetFiles(dirFullName, @"????-??-??_{??.??.??}*.txt", SearchOption.TopDirectoryOnly);
                // An empty search returns null, like a missing directory, so callers test for null
                // rather than for an empty array.
                if (0 < result.Length)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// ログファイルを生成する
        /// </summary>
        /// <param name="pLines">内容</param>
        public static void AddFile(IList<string> pLines)
        {
            var dirFullName = GetDirFullName();
            // This is a no-op when the directory already exists, and it lets the first log be
            // written on a fresh install.
            Directory.CreateDirectory(dirFullName);
            var fileName = dirFullName + @"\"
                  + BuildFileName(DateTime.Now);

            // CreateText replaces any existing file with the same name.
            using (var writer = File.CreateText(fileName))
            {
                foreach (var line in pLines)
                {
                    writer.WriteLine(line);
                }
                writer.Close();
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="pFileFullName">フルパスのファイル名</param>
        public LogFile(string pFileFullName)
        {
            mFileFullName = pFileFullName;
            var info = new FileInfo(pFileFullName);
            // Name keeps only the last path segment, for example "x.txt" from a full path ending
            // in "\x.txt".
            mFileName = info.Name;
        }
        #endregion

        #region Accessor
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                return mFileName;
            }
        }

        /// <summary>
        /// フルパスのファイル名
        /// </summary>
        public string FileFullName
        {
            get
            {
                return mFileFullName;
            }
        }
        #endregion
    }
}
