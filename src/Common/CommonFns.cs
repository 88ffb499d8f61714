using System;
using System.IO;

namespace SSH.TmCommander.Common {
    public static class CommonFns {
        /// <summary>
        /// The configuration file beside the executable.
        /// </summary>
        public static string ConfigFileFullName {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TmCommanderConf.xml"); }
        }

        /// <summary>
        /// Checks the configuration's signature. Configurations are signed by the vendor, whose key
        /// this repository does not hold, so no configuration can be verified here: this is a
        /// licence check that stays in force and always answers false.
        /// </summary>
        public static bool VerifyConfig() {
            return false;
        }
    }
}
