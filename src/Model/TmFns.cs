using SSH.Eula.TmsClient;
using SSH.Eula.TmsClient.HiLevel;
using SSH.Eula.TmsClient.Wraps;

namespace TmCommander.Model {
    /// <summary>
    /// Telecontrol commands for restriction items.
    /// </summary>
    public static class TmFns {
        public static void CommandObject(TmConnection pConnection, RestrItem pItem, ObjectState pState) {
            Tmconn.Telecontrol(pConnection.Cid, ToAdrTm(pItem.CommandTagId), pState == ObjectState.On);
        }

        /// <summary>
        /// Returns the client's result code: 1 when commanded, 0 when there is no such status point.
        /// </summary>
        public static int TurnOffObjectInBatch(TmConnection pConnection, RestrItem pItem) {
            return Tmconn.Telecontrol(pConnection.Cid, ToAdrTm(pItem.CommandTagId), false);
        }

        private static TAdrTm ToAdrTm(ShortTagId pTagId) {
            TAdrTm result;
            result.Ch = (short)pTagId.Part1;
            result.RTU = (short)pTagId.Part2;
            result.Point = (short)pTagId.Part3;
            return result;
        }
    }
}
