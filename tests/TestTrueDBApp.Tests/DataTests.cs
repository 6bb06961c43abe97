/*
 * Tests that save, reload, update and delete ClassBank and ClassOffice records against the
 * database and check what reads back. The helpers build unsaved banks with a unique name, so rows
 * from earlier runs never match. Reload rereads a bank by code together with its offices. The
 * tests cover a bank with offices saved twice, an edit that changes, adds and removes offices in
 * one save, a failing save that must leave nothing behind and write the daily SQL error log, an
 * office saved and deleted on its own, and the active filter of ClassBanks.GetBanks.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BaseClassLibrary;
using TestTrueDBApp;
using Xunit;

namespace TestTrueDBApp.Tests
{
    /// <summary>
    /// The business objects through the real chain: SqlClient, the SQL Server stand-in, PostgreSQL.
    /// </summary>
    public class DataTests
    {
        internal static ClassBank NewBank(string name, bool active = true)
        {
            // Guid "N" format is 32 hex digits with no dashes, so every name is unique and tests
            // can find their own rows by name.
            return new ClassBank { CharCode = "0049", Name = name + " " + Guid.NewGuid().ToString("N"), BIC = "BSCHESMM", Active = active };
        }

        internal static ClassOffice NewOffice(string charCode, string address1 = "")
        {
            // The second constructor argument is the bank code, as the standalone office test
            // shows. 0 here leaves it to the bank's save, which the first test checks through
            // CodBank.
            return new ClassOffice(ClassBase.NULL_CODE, 0) { CharCode = charCode, Address1 = address1 };
        }

        private static ClassBank Reload(decimal code)
        {
            var bank = new ClassBank(code);
            // Offices come from a separate call, so every office comparison goes through this
            // helper.
            bank.GetOffices();
            return bank;
        }

        [Fact]
        public void BankSavedWithOfficesReadsBackWithThem()
        {
            ClassBank bank = NewBank("Norte");
            bank.AddOffice(new ClassOffice { CharCode = "0001", Address1 = "Calle Mayor 1", County = "León" });
            bank.AddOffice(NewOffice("0002"));
            bank.SaveData();
            // A second save of the same object updates it and stores no office twice.
            bank.Name += " bis";
            // The second save must update the same row: the reread name ends in " bis" and the
            // office list has two entries, not four.
            bank.SaveData();

            ClassBank read = Reload(bank.Code);
            Assert.True(read.IsValid);
            Assert.Equal(bank.Name, read.Name);
            Assert.Equal("BSCHESMM", read.BIC);
            // Name is composed from the fields. "0001" with Address1 "Calle Mayor 1" and County
            // "León" gives "0001 - Calle Mayor 1 (León)". A bare char code gives just "0002".
            Assert.Equal(new[] { "0001 - Calle Mayor 1 (León)", "0002" }, read.Offices.Select(o => o.Name));
            // Every office carries the saved bank's code, though NewOffice gave it 0.
            Assert.All(read.Offices, o => Assert.Equal(bank.Code, o.CodBank));
        }

        [Fact]
        public void UpdateWritesBankAndChangedAddedAndRemovedOffices()
        {
            ClassBank bank = NewBank("Sur");
            bank.AddOffice(NewOffice("0001"));
            bank.AddOffice(NewOffice("0002"));
            bank.SaveData();

            ClassBank edit = Reload(bank.Code);
            edit.Active = false;
            edit.Offices[0].Address2 = "Planta 2";
            edit.RemoveOffice(edit.Offices[1]);
            edit.AddOffice(NewOffice("0003", "Gran Vía"));
            // One save writes the bank flag, the changed 0001, the removal of 0002 and the insert
            // of 0003. The kept office reads back first and the added one after.
            edit.SaveData();

            ClassBank read = Reload(bank.Code);
            Assert.False(read.Active);
            Assert.Equal(new[] { "0001, Planta 2", "0003 - Gran Vía" }, read.Offices.Select(o => o.Name));
        }

        [Fact]
        public void FailedSaveRollsBackAndIsLogged()
        {
            ClassBank bank = NewBank("Fallo");
            bank.AddOffice(NewOffice("0001"));
            // The null CharCode makes the save throw. The assertions then require that nothing is
            // kept: the bank is invalid, back in State.New, and absent even from the list that
            // includes inactive banks.
            bank.AddOffice(NewOffice(null));

            var ex = Assert.Throws<SqlException>(() => bank.SaveData());

            Assert.False(bank.IsValid);
            Assert.Equal(State.New, bank.State);
            Assert.DoesNotContain(ClassBanks.GetBanks(false), b => b.Name == bank.Name);
            // The log file name is the base directory, then "logs/SqlError", then today as
            // yyyyMMdd, then ".log".
            string log = AppDomain.CurrentDomain.BaseDirectory + "logs/SqlError" + DateTime.Today.ToString("yyyyMMdd") + ".log";
            Assert.Contains(ex.Message, File.ReadAllText(log));
        }

        [Fact]
        public void OfficeSavesDeletesAndRefreshesOnItsOwn()
        {
            ClassBank bank = NewBank("Este");
            bank.SaveData();

            // Created with the bank's code and saved directly, without going through the bank.
            var office = new ClassOffice(ClassBase.NULL_CODE, bank.Code) { CharCode = "0100" };
            office.SaveData();
            Assert.Equal(State.Current, office.State);
            office.ZipCode = "28001";
            office.SaveData();
            Assert.Equal("28001", new ClassOffice(office.Code).ZipCode);

            office.ZipCode = "00000";
            // Refresh rereads the row, dropping the unsaved "00000" and clearing Modified.
            office.Refresh();
            Assert.Equal("28001", office.ZipCode);
            Assert.False(office.Modified);

            office.DeleteData();
            Assert.Equal(State.Deleted, office.State);
            // Loading the deleted code afterwards gives an invalid record.
            Assert.False(new ClassOffice(office.Code).IsValid);
        }

        [Fact]
        public void GetBanksLeavesInactiveOutAndDeleteRemoves()
        {
            ClassBank active = NewBank("Activo");
            ClassBank inactive = NewBank("Inactivo", false);
            active.SaveData();
            inactive.SaveData();

            // GetBanks(true) returns only active banks. GetBanks(false) also returns inactive
            // ones.
            Assert.Contains(ClassBanks.GetBanks(true), b => b.Code == active.Code);
            Assert.DoesNotContain(ClassBanks.GetBanks(true), b => b.Code == inactive.Code);
            Assert.Contains(ClassBanks.GetBanks(false), b => b.Code == inactive.Code);

            active.DeleteData();
            Assert.Equal(State.Deleted, active.State);
            Assert.DoesNotContain(ClassBanks.GetBanks(false), b => b.Code == active.Code);
        }
    }
}
