/*
 * Adds sorting to a binding list of LogFile items. A sort request reorders the items in place with
 * a comparer from LogFile, remembers the property and direction, and tells bound views to reload
 * with a reset event.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace TmCommander.Model
{
    public class LogFileCollection : BindingList<LogFile>
    {
        private bool mIsSorted;
        private PropertyDescriptor mSort_PropertyDescriptor;
        private ListSortDirection mSort_Direction;

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override void ApplySortCore(PropertyDescriptor pProp, ListSortDirection pDirection)
        {
            // Sorts a copy and writes it back slot by slot through SetItem. The copy has Count
            // items, so every position is overwritten.
            var list = new List<LogFile>(Items);

            list.Reverse();
            list.Sort(LogFile.GetComparer(pProp, pDirection));

            for (int i = 0; i < Count; i++)
            {
                SetItem(i, list[i]);
            }

            mIsSorted = true;
            mSort_PropertyDescriptor = pProp;
            mSort_Direction = pDirection;

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, pProp));
        }

        protected override bool IsSortedCore
        {
            get { return mIsSorted; }
        }

        protected override void RemoveSortCore()
        {
            // Only clears the flag: the items keep their sorted order, and the stored property and
            // direction stay as they were.
            mIsSorted = false;
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return mSort_Direction; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return mSort_PropertyDescriptor; }
        }
    }
}
