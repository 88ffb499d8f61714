// Stand-in for the maker's telemetry client wrappers (SSH.Eula.TmsClient.Wraps): address and
// point records, and the list reads and telecontrol call, answered by the in-process stand-in
// server of TmsClient.cs.
using System;

namespace SSH.Eula.TmsClient.Wraps {
    public struct TAdrTm {
        public short Ch;
        public short RTU;
        public short Point;
    }

    public struct TStatusPoint {
        public short Status;
        public short Flags;

        /// <summary>
        /// Sets every Flags to all ones, which reads as "no data" until the server fills it.
        /// </summary>
        public static void Reset(TStatusPoint[] pArray) {
            for (int n = 0; n < pArray.Length; n++) {
                pArray[n].Flags = -1;
            }
        }
    }

    public struct TAnalogPoint {
        public float asFloat;
        public short Flags;

        public static TAnalogPoint[] CreateArray(int pCount) {
            return new TAnalogPoint[pCount];
        }

        public static void Reset(TAnalogPoint[] pArray) {
            for (int n = 0; n < pArray.Length; n++) {
                pArray[n].Flags = -1;
            }
        }
    }

    /// <summary>
    /// The stand-in server answers at once, so the timeouts are not used. The list reads fill the
    /// points the table has and leave the others untouched.
    /// </summary>
    public static class Tmconn {
        public static int StatusByList(int pCid, TAdrTm[] pIds, TStatusPoint[] pData, uint pTimeout) {
            lock (TmServer.Lock) {
                PointTable table = TmServer.GetTable(pCid);
                TStatusPoint point;
                for (int n = 0; n < pIds.Length; n++) {
                    if (table.Status.TryGetValue(PointTable.Key(pIds[n].Ch, pIds[n].RTU, pIds[n].Point), out point)) {
                        pData[n] = point;
                    }
                }
            }
            return 0;
        }

        public static int tmcAnalogByList(int pCid, short pCount, TAdrTm[] pIds, TAnalogPoint[] pData, uint pTimeout, int pReserved) {
            lock (TmServer.Lock) {
                PointTable table = TmServer.GetTable(pCid);
                TAnalogPoint point;
                for (int n = 0; n < pCount; n++) {
                    if (table.Analog.TryGetValue(PointTable.Key(pIds[n].Ch, pIds[n].RTU, pIds[n].Point), out point)) {
                        pData[n] = point;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Switches the status point on or off in the shared table: 1 when commanded, 0 when the
        /// table has no such status point.
        /// </summary>
        public static int Telecontrol(int pCid, TAdrTm pAddress, bool pOn) {
            lock (TmServer.Lock) {
                PointTable table = TmServer.GetTable(pCid);
                Tuple<int, int, int> key = PointTable.Key(pAddress.Ch, pAddress.RTU, pAddress.Point);
                TStatusPoint point;
                if (!table.Status.TryGetValue(key, out point)) {
                    return 0;
                }
                point.Status = (short)(pOn ? 1 : 0);
                table.Status[key] = point;
                return 1;
            }
        }
    }
}
