/*
 * Keeps a list of RestrItem that bound controls can sort through the BindingList sorting hooks,
 * plus a separate snapshot of the items. ApplySortCore copies the items, sorts the copy with the
 * comparer from RestrItem.GetComparer, writes it back slot by slot, records the sort state and
 * raises a Reset. OrderedList stays null until Complete is called, and later sorting does not
 * reorder it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TmCommander.Model
{
    public class RestrItemCollection : BindingList<RestrItem>
    {
        List<RestrItem> mOrderedList;
        bool mIsSorted;
        PropertyDescriptor mSort_PropertyDescriptor;
        ListSortDirection mSort_Direction;

        public RestrItemCollection()
        {
        }

        internal void Complete()
        {
            // Snapshot copy; items added or removed afterwards are not reflected here.
            mOrderedList = new List<RestrItem>(this);
        }

        public List<RestrItem> OrderedList
        {
            get { return mOrderedList; }
        }

        #region Sorting
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override void ApplySortCore(PropertyDescriptor pProp, ListSortDirection pDirection)
        {
            var list = new List<RestrItem>( this.Items );
            list.Reverse( );
            list.Sort( RestrItem.GetComparer( pProp, pDirection ) );

            for (int i = 0; i < this.Count; ++i )
            {
                // Overwrites each position in place, so the count and the list object stay the
                // same.
                SetItem( i, list[i] );
            }

            mIsSorted = true;
            mSort_PropertyDescriptor = pProp;
            mSort_Direction = pDirection;
            // Reset makes bound controls reread the whole list after the per-item changes.
            OnListChanged( new ListChangedEventArgs(ListChangedType.Reset, pProp) );
        }

        protected override bool IsSortedCore
        {
            get { return mIsSorted; }
        }

        protected override void RemoveSortCore()
        {
            // Only clears the flag; the items keep their sorted order.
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
        #endregion
    }

}
