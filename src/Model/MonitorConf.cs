/*
 * Holds the power tag the monitor checks, fixed at construction, together with a measure and title
 * that AppShell fills from configuration.
 */
using SSH.Eula.TmsClient.HiLevel;


namespace TmCommander.Model
{
    public class MonitorConf
    {
        public MonitorConf(ShortTagId pPowerTagId)
        {
            mPowerTagId = pPowerTagId;
        }

        public ShortTagId PowerTagId { get { return mPowerTagId; } }
        public string Measure { get; set; }
        public string Title { get; set; }

        readonly ShortTagId mPowerTagId;
    }
}
