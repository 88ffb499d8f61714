/*
 * Holds values that never change after construction. The constructor stores all five arguments in
 * readonly fields, and the properties only return them. RestrDetailsForm appends Measure to its
 * power column header.
 */
namespace TmCommander.Model {
    /// <summary>
    /// A load-shedding schedule from the configuration: its title, unit and the titles of the two
    /// queue name columns.
    /// </summary>
    public class Graphic {
        /// <summary>
        /// The arguments are stored exactly as given. Null strings are not checked and come back
        /// unchanged from the properties.
        /// </summary>
        public Graphic(int pId, string pTitle, string pMeasure, string pQueueName1Title, string pQueueName2Title) {
            mId = pId;
            mTitle = pTitle;
            mMeasure = pMeasure;
            mQueueName1Title = pQueueName1Title;
            mQueueName2Title = pQueueName2Title;
        }

        #region Properties

        public int Id {
            get { return mId; }
        }

        public string Title {
            get { return mTitle; }
        }

        /// <summary>
        /// This text is appended to header text; for example, a Measure of kW gives the header
        /// "Текущая мощность, kW".
        /// </summary>
        public string Measure {
            get { return mMeasure; }
        }

        public string QueueName1Title {
            get { return mQueueName1Title; }
        }

        public string QueueName2Title {
            get { return mQueueName2Title; }
        }

        #endregion

        #region Fields
        private readonly int mId;
        private readonly string mTitle;
        private readonly string mMeasure;
        private readonly string mQueueName1Title;
        private readonly string mQueueName2Title;
        #endregion
    }
}
