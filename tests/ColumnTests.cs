/*
 * Tests how an item's two offset-column references follow the DXFLMode of its columns, and how the
 * static GVar.SVar.IsDbDr flag suspends that. Each test starts with a fresh store holding one
 * template and one item. Dispose clears the flag because it is static and would otherwise carry
 * into later tests; test parallelization is disabled for the whole assembly for the same reason.
 */
using System;
using DevExpress.Xpo;
using pellavel.Module;
using pellavel.Module.pub;
using Xunit;

namespace zperpaudFZMB.Tests
{
    /// <summary>
    /// The offset columns, and the database flag, which every test here resets.
    /// </summary>
    public class ColumnTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own store
        /// and item.
        /// </summary>
        private readonly InMemoryDataStore store = Host.NewStore();
        private readonly ZPPUBFZTPLitem item;

        public ColumnTests()
        {
            item = Host.Item(Host.Template(new Session(store), "T1"), "01");
        }

        public void Dispose()
        {
            GVar.SVar.IsDbDr = false;
        }

        [Fact]
        public void OffsetModesChooseTheOffsetColumnsAndTheLastMatchWins()
        {
            ZPPUBFZTPLThree closing = Host.Column(item, "Closing");
            ZPPUBFZTPLThree credit = Host.Column(item, "Credit");
            ZPPUBFZTPLThree opening = Host.Column(item, "Opening");
            // Column never sets ExcelCol, so the 1 here is the value the item's first column gets
            // when it is created.
            Assert.Equal(1, closing.ExcelCol);

            string changed = null;
            closing.PropertyChanged += (sender, e) => changed = e.PropertyName;
            closing.DXFLMode = EnumDXFLMode.JF;
            Assert.Equal("DXFLMode", changed);
            credit.DXFLMode = EnumDXFLMode.DF;
            opening.DXFLMode = EnumDXFLMode.NCDF;
            // Both JF and DF select the period-end column; credit was set after closing, so the
            // later match wins. NCDF selects the year-start column.
            Assert.Same(credit, item.DXZPPUBFZTPLThree);
            Assert.Same(opening, item.NCDXZPPUBFZTPLThree);

            credit.DXFLMode = EnumDXFLMode.No;
            // Once credit stops matching, the period-end reference falls back to closing, the
            // remaining JF column.
            Assert.Same(closing, item.DXZPPUBFZTPLThree);

            closing.DXFLMode = EnumDXFLMode.No;
            opening.DXFLMode = EnumDXFLMode.No;
            Assert.Null(item.DXZPPUBFZTPLThree);
            Assert.Null(item.NCDXZPPUBFZTPLThree);
        }

        [Fact]
        public void SavingRecomputesTheOffsetColumns()
        {
            // The mode is set before the column belongs to the item, so the reference stays null
            // until CommitChanges recomputes it.
            ZPPUBFZTPLThree closing = new ZPPUBFZTPLThree(item.Session) { Name = "Closing", DXFLMode = EnumDXFLMode.DF };
            closing.ZPPUBFZTPLitem = item;
            Assert.Null(item.DXZPPUBFZTPLThree);
            item.Session.CommitChanges();
            Assert.Same(closing, item.DXZPPUBFZTPLThree);

            // Delete drops the column from the session, and the next commit recomputes the
            // reference to null.
            closing.Delete();
            item.Session.CommitChanges();
            Assert.Null(item.DXZPPUBFZTPLThree);
        }

        [Fact]
        public void NothingIsRecomputedWhileTheDatabaseFlagIsSet()
        {
            ZPPUBFZTPLThree closing = Host.Column(item, "Closing");
            // The flag is set after the column exists, so the JF value is stored while the item's
            // reference stays null.
            GVar.SVar.IsDbDr = true;
            closing.DXFLMode = EnumDXFLMode.JF;
            Assert.Equal(EnumDXFLMode.JF, closing.DXFLMode);
            Assert.Null(item.DXZPPUBFZTPLThree);
        }

        [Fact]
        public void StoredTreeLoadsAsItIs()
        {
            ZPPUBFZTPLitem child = Host.Item(item.ZPPUBFZTPLMaster, "0101", item);
            // With the flag set, the Parent setter accepts a cycle (item → child → item) that
            // ItemTreeTests shows it would otherwise reject.
            GVar.SVar.IsDbDr = true;
            item.Parent = child;
            GVar.SVar.IsDbDr = false;
            item.Session.CommitChanges();

            // The item was saved first, so it has the lowest Oid and loads at index 0; the cycle
            // comes back intact.
            ZPPUBFZTPLitem loaded = new XPCollection<ZPPUBFZTPLitem>(new Session(store))[0];
            Assert.Same(loaded, loaded.Parent.Parent);
        }
    }
}
