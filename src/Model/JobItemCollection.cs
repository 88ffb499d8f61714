/*
 * Gives grids a plain BindingList of JobItem, adding no members of its own.
 */
using System.ComponentModel;

namespace TmCommander.Model {
    public class JobItemCollection : BindingList<JobItem> {
    }
}
