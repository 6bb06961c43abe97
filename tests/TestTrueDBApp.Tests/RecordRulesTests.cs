/*
 * Tests of BaseClassLibrary record rules on ClassOffice and ClassBank objects held only in memory.
 * They cover sorting by SortColumn and SortingOrder, equality and hash codes by Code, Clone, and
 * how Modified passes from an office to its bank. The assembly attribute turns off parallel runs
 * for every test class in the assembly, so the database and form tests never overlap.
 */
using System.Collections.Generic;
using System.Linq;
using BaseClassLibrary;
using TestTrueDBApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestTrueDBApp.Tests
{
    /// <summary>
    /// The rules of BaseClassLibrary that the jobs rest on; no database needed.
    /// </summary>
    public class RecordRulesTests
    {
        private static ClassOffice Office(decimal code, string charCode)
        {
            return new ClassOffice { Code = code, CharCode = charCode };
        }

        [Fact]
        public void SortFollowsSortColumnAndOrder()
        {
            var list = new List<ClassOffice> { Office(2, "B"), Office(3, null), Office(1, "C") };
            // With no SortColumn set, records sort by Code: 1, 2, 3.
            list.Sort();
            Assert.Equal(new decimal[] { 1, 2, 3 }, list.Select(o => o.Code));

            list.ForEach(o => o.SortColumn = "CharCode");
            // By CharCode the null sorts first: 3 (null), then 2 ("B"), then 1 ("C").
            list.Sort();
            Assert.Equal(new decimal[] { 3, 2, 1 }, list.Select(o => o.Code));

            list.ForEach(o => o.SortingOrder = MyNotifyChange.SortOrder.Descending);
            // Descending reverses this: "C", "B", then null, giving codes 1, 2, 3.
            list.Sort();
            Assert.Equal(new decimal[] { 1, 2, 3 }, list.Select(o => o.Code));
            // A missing value equals itself descending too.
            Assert.Equal(0, list[2].CompareTo(list[2]));

            list.ForEach(o => o.SortColumn = "NoSuchColumn");
            // An unknown column name makes any two records compare as equal.
            Assert.Equal(0, list[0].CompareTo(list[2]));
            // Dispose clears the sort column; the record then compares as equal.
            list[0].Dispose();
            Assert.Equal(0, list[0].CompareTo(list[2]));
        }

        [Fact]
        public void EqualityIsByCodeAndCloneIsUnsaved()
        {
            ClassOffice office = Office(5, "0001");
            // == and Equals compare Code only: two offices with code 5 are equal whatever their
            // CharCode, and comparing with null gives false.
            Assert.True(office == Office(5, "0002"));
            Assert.True(office.Equals(Office(5, "0002")));
            Assert.False(office == Office(6, "0001"));
            Assert.False(office == null);
            Assert.Equal(Office(5, "x").GetHashCode(), office.GetHashCode());
            // Sibling record types compare by code alone.
            Assert.True(new ClassBank().Equals(Office(0, "0001")));

            // The clone keeps CharCode but gets NULL_CODE and State.New. It is invalid and no
            // longer equal to the source.
            var clone = (ClassOffice)office.Clone();
            Assert.Equal(ClassBase.NULL_CODE, clone.Code);
            Assert.Equal("0001", clone.CharCode);
            Assert.Equal(State.New, clone.State);
            Assert.False(clone.IsValid);
            Assert.False(clone == office);
        }

        [Fact]
        public void ChangesMarkTheRecordAndItsBank()
        {
            var office = new ClassOffice();
            Assert.False(office.Modified);
            office.CharCode = "0001";
            Assert.True(office.Modified);

            var bank = new ClassBank();
            // Adding an office marks the bank modified.
            bank.AddOffice(office);
            Assert.True(bank.Modified);
            bank.Commit();
            office.Commit();
            // Assigning the value a field already holds leaves both flags false. A real change to
            // the office marks the bank again.
            office.CharCode = "0001";
            Assert.False(office.Modified);
            Assert.False(bank.Modified);
            office.Address1 = "Calle Mayor 1";
            Assert.True(bank.Modified);
        }
    }
}
