/*
 * Checks two model rules with no server involved. Sorting a queue's item list changes only its
 * view order, and the tag type table titles each type once, with a variant that adds a leading
 * null row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using TmCommander.Model;
using Xunit;

namespace TmCommander.Tests
{
    public class RuleTests
    {
        [Fact]
        public void SortingItemsKeepsTheScheduleOrder()
        {
            using (var session = new Session(false, 0))
            {
                Restr restr = session.Shell.RestrCollection[0];
                Harness.WaitFor(() => session.Shell.Monitor.IsConnected);
                IBindingList items = restr.Items;

                // ApplySort works through the IBindingList interface with an ObjectName property
                // descriptor, the same path a bound grid takes when it sorts.
                items.ApplySort(TypeDescriptor.GetProperties(typeof(RestrItem))["ObjectName"], ListSortDirection.Descending);

                Assert.Equal(new[] { "Ф-3", "Ф-2", "Ф-1" }, restr.Items.Select(i => i.ObjectName));
                // OrderedList keeps the schedule order Ф-1, Ф-2, Ф-3 whatever the view sort is, so
                // code that walks queues in order must use it rather than Items.
                Assert.Equal(new[] { "Ф-1", "Ф-2", "Ф-3" }, restr.Items.OrderedList.Select(i => i.ObjectName));
            }
        }

        [Fact]
        public void TagTypeTableTitlesEachTypeOnce()
        {
            DataTable table = StructFns.GetTagTypeTableWithNull();

            // The null variant puts a DBNull row with an empty title first, followed by byte codes
            // 1 to 3.
            Assert.Equal(new object[] { DBNull.Value, (byte)1, (byte)2, (byte)3 }, table.Rows.Cast<DataRow>().Select(r => r[0]));
            Assert.Equal(new[] { "", "ТС", "ТИТ", "ТИИ" }, table.Rows.Cast<DataRow>().Select(r => (string)r[1]));
            // The plain table is one cached instance with three rows, so the extra null row lives
            // only in the separate with-null table.
            Assert.Same(StructFns.GetTagTypeTable(), StructFns.GetTagTypeTable());
            Assert.Equal(3, StructFns.GetTagTypeTable().Rows.Count);
        }
    }
}
