/*
 * Holds one restriction queue's settings. The number and two names are fixed at construction, and
 * the list of item settings can still be changed through Items.
 */
using System.Collections.Generic;

namespace TmCommander.Model
{
    public class RestrConf
    {
        private readonly int mNum;
        private readonly string mName1;
        private readonly string mName2;
        private readonly List<RestrItemConf> mItems = new List<RestrItemConf>();

        public RestrConf(int pNum, string pName1, string pName2)
        {
            mNum = pNum;
            mName1 = pName1;
            mName2 = pName2;
        }

        public int Num
        {
            get { return mNum; }
        }

        public string Name1
        {
            get { return mName1; }
        }

        public string Name2
        {
            get { return mName2; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers add and remove items directly.
        /// </summary>
        public List<RestrItemConf> Items
        {
            get { return mItems; }
        }

        public string FullName
        {
            // Fills the label with the number and both names in that order, e.g. 3, "A", "B" gives
            // "... № 3, A, B".
            get { return string.Format("Очередь ограничений № {0}, {1}, {2}", mNum, mName1, mName2); }
        }
    }
}
