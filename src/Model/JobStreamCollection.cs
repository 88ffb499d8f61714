using System.ComponentModel;

namespace TmCommander.Model {
    public class JobStreamCollection : BindingList<JobStream> {
        /// <summary>
        /// Returns null when no stream has that number.
        /// </summary>
        public JobStream FindStream(int pStreamNum) {
            foreach (JobStream stream in this) {
                if (stream.StreamNum == pStreamNum) {
                    return stream;
                }
            }
            return null;
        }
    }
}
