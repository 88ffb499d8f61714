// Stand-in for the maker's telemetry client (SSH.Eula.TmsClient, .HiLevel), with an in-process
// stand-in for the telemetry server behind it: the server name is a point table file (XML) in the
// program's folder, loaded once per process and shared by all connections.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.TmsClient.Wraps;
using SSH.Eula.Util;
using SSH.Eula.Util.Xml;

namespace SSH.Eula.TmsClient.HiLevel {
    /// <summary>
    /// A telemetry address "ch:rtu:point"; Null is 0:0:0.
    /// </summary>
    public struct ShortTagId {
        public static readonly ShortTagId Null = new ShortTagId(0, 0, 0);

        public ShortTagId(int pPart1, int pPart2, int pPart3) {
            mPart1 = pPart1;
            mPart2 = pPart2;
            mPart3 = pPart3;
        }

        public int Part1 { get { return mPart1; } }
        public int Part2 { get { return mPart2; } }
        public int Part3 { get { return mPart3; } }

        public bool IsNull() {
            return mPart1 == 0 && mPart2 == 0 && mPart3 == 0;
        }

        public static ShortTagId Parse(string pText) {
            ShortTagId id;
            if (!TryParse(pText, out id)) {
                throw new FormatException("Неверный адрес ТМ: '" + pText + "'");
            }
            return id;
        }

        /// <summary>
        /// pId is Null when pText is null or not of the form "ch:rtu:point".
        /// </summary>
        public static bool TryParse(string pText, out ShortTagId pId) {
            pId = Null;
            if (pText == null) {
                return false;
            }
            string[] parts = pText.Split(':');
            int part1, part2, part3;
            if (parts.Length != 3
                || !Int32.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out part1)
                || !Int32.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out part2)
                || !Int32.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out part3)) {
                return false;
            }
            pId = new ShortTagId(part1, part2, part3);
            return true;
        }

        public override string ToString() {
            if (IsNull()) {
                return "";
            }
            return String.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", mPart1, mPart2, mPart3);
        }

        #region Fields
        private readonly int mPart1;
        private readonly int mPart2;
        private readonly int mPart3;
        #endregion
    }

    public enum TagType : byte {
        ТС = 1,
        ТИТ = 2,
        ТИИ = 3,
        TelesignalTag = ТС
    }
}

namespace SSH.Eula.TmsClient {
    public struct FullTagId {
        public FullTagId(TagType pType, int pCh, int pRtu, int pPoint) {
            Type = pType;
            Ch = pCh;
            Rtu = pRtu;
            Point = pPoint;
        }

        public readonly TagType Type;
        public readonly int Ch;
        public readonly int Rtu;
        public readonly int Point;
    }

    [Flags]
    public enum TagFlags : short {
        UNRELIABLE_HDW = 0x0001,
        UNRELIABLE_MANU = 0x0002,
        MANUALLY_SET = 0x0004
    }

    public static class Fns {
        /// <summary>
        /// The name of the status (ТС) point at pTagId; null when the table has none.
        /// </summary>
        public static string GetTagName(int pCid, FullTagId pTagId) {
            lock (TmServer.Lock) {
                PointTable table = TmServer.GetTable(pCid);
                string name;
                if (pTagId.Type == TagType.ТС
                    && table.Names.TryGetValue(PointTable.Key(pTagId.Ch, pTagId.Rtu, pTagId.Point), out name)) {
                    return name;
                }
                return null;
            }
        }
    }

    public class TmConnection : IDisposable {
        /// <summary>
        /// pServerName is the point table file, relative to the program's folder.
        /// </summary>
        public TmConnection(string pServerName) {
            mCid = TmServer.Open(pServerName);
        }

        public int Cid {
            get { return mCid; }
        }

        public void Dispose() {
            TmServer.Close(mCid);
        }

        private readonly int mCid;
    }

    /// <summary>
    /// The stand-in server: point tables cached per full file name, and the open connections by
    /// Cid. The monitor and stream threads call in concurrently, so every access takes Lock.
    /// </summary>
    internal static class TmServer {
        internal static readonly object Lock = new object();

        internal static int Open(string pServerName) {
            string fullName = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pServerName));
            lock (Lock) {
                PointTable table;
                if (!msTables.TryGetValue(fullName, out table)) {
                    if (!File.Exists(fullName)) {
                        throw new ConnectException("Сервер ТМ недоступен: нет таблицы точек " + fullName, true);
                    }
                    table = new PointTable(fullName);
                    msTables.Add(fullName, table);
                }
                msLastCid++;
                msConnections.Add(msLastCid, table);
                return msLastCid;
            }
        }

        internal static void Close(int pCid) {
            lock (Lock) {
                msConnections.Remove(pCid);
            }
        }

        /// <summary>
        /// The caller holds Lock.
        /// </summary>
        internal static PointTable GetTable(int pCid) {
            PointTable table;
            if (!msConnections.TryGetValue(pCid, out table)) {
                throw new ConnectException("Соединение с сервером ТМ не открыто (cid " + pCid + ")", true);
            }
            return table;
        }

        #region Fields
        private static readonly Dictionary<string, PointTable> msTables = new Dictionary<string, PointTable>();
        private static readonly Dictionary<int, PointTable> msConnections = new Dictionary<int, PointTable>();
        private static int msLastCid;
        #endregion
    }

    /// <summary>
    /// &lt;points&gt; with &lt;status address="ch:rtu:point" name=".." value="0|1" flags="n"/&gt; and
    /// &lt;analog address="ch:rtu:point" value="812.5" flags="n"/&gt;; flags are optional.
    /// </summary>
    internal class PointTable {
        internal PointTable(string pFileName) {
            XmlDocument doc = new XmlDocument();
            doc.Load(pFileName);
            foreach (XmlNode node in doc.SelectNodes("/points/status")) {
                Tuple<int, int, int> key = ReadKey(node);
                TStatusPoint point = new TStatusPoint();
                point.Status = XmlFns.ReadAttribute<short>(node, "value");
                point.Flags = XmlFns.ReadAttribute<short>(node, "flags");
                Status[key] = point;
                Names[key] = XmlFns.ReadAttribute(node, "name");
            }
            foreach (XmlNode node in doc.SelectNodes("/points/analog")) {
                TAnalogPoint point = new TAnalogPoint();
                point.asFloat = XmlFns.ReadAttribute<float>(node, "value");
                point.Flags = XmlFns.ReadAttribute<short>(node, "flags");
                Analog[ReadKey(node)] = point;
            }
        }

        internal static Tuple<int, int, int> Key(int pCh, int pRtu, int pPoint) {
            return Tuple.Create(pCh, pRtu, pPoint);
        }

        private static Tuple<int, int, int> ReadKey(XmlNode pNode) {
            ShortTagId id = ShortTagId.Parse(XmlFns.ReadAttribute(pNode, "address"));
            return Key(id.Part1, id.Part2, id.Part3);
        }

        internal readonly Dictionary<Tuple<int, int, int>, TStatusPoint> Status = new Dictionary<Tuple<int, int, int>, TStatusPoint>();
        internal readonly Dictionary<Tuple<int, int, int>, string> Names = new Dictionary<Tuple<int, int, int>, string>();
        internal readonly Dictionary<Tuple<int, int, int>, TAnalogPoint> Analog = new Dictionary<Tuple<int, int, int>, TAnalogPoint>();
    }
}
