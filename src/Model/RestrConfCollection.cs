/*
 * Keeps restriction configurations in a list, with a helper that builds one from a number and two
 * names, appends it and returns it.
 */
using System;
using System.Collections.Generic;

namespace TmCommander.Model {
    public class RestrConfCollection : System.Collections.Generic.List<RestrConf> {
        public RestrConf AddRestriction(int pNum, String pName1, String pName2) {
            RestrConf result = new RestrConf(pNum, pName1, pName2);
            base.Add(result);
            return result;
        }
    }
}
