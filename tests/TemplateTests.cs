/*
 * Round-trip tests through the store. A committed template reloads in a new session with its
 * items, its tree and its columns. A template that fails validation leaves the store empty.
 * Deleting one template removes its items and columns but leaves a second template untouched.
 */
using System.Linq;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo;
using pellavel.Module.pub;
using Xunit;

namespace zperpaudFZMB.Tests
{
    public class TemplateTests
    {
        [Fact]
        public void TemplateComesBackWithItsItemsAndColumns()
        {
            InMemoryDataStore store = Host.NewStore();
            ZPPUBFZTPLMaster template = Host.Template(new Session(store), "T1");
            ZPPUBFZTPLitem top = Host.Item(template, "01");
            Host.Item(template, "0101", top);
            Host.Column(top, "Closing").DXFLMode = EnumDXFLMode.JF;
            // Commit writes references as Oids; the new session below resolves them back to the
            // reloaded objects.
            template.Session.CommitChanges();

            ZPPUBFZTPLMaster loaded = Assert.Single(new XPCollection<ZPPUBFZTPLMaster>(new Session(store)));
            Assert.Equal(new[] { "T1", "Template T1" }, new[] { loaded.Code, loaded.Name });
            // Items come back in the order they were first saved, because Session loads each table
            // in ascending Oid order.
            Assert.Equal(new[] { "01", "0101" }, loaded.ZPPUBFZTPLitems.Select(item => item.Code));
            ZPPUBFZTPLitem loadedTop = loaded.ZPPUBFZTPLitems[0];
            Assert.Same(loaded.ZPPUBFZTPLitems[1], Assert.Single(loadedTop.Children));
            // The period-end reference survives the reload and points at the reloaded column.
            Assert.Same(Assert.Single(loadedTop.ZPPUBFZTPLThrees), loadedTop.DXZPPUBFZTPLThree);
        }

        [Fact]
        public void TemplateWithoutNameIsRefusedAndNothingIsWritten()
        {
            InMemoryDataStore store = Host.NewStore();
            Session session = new Session(store);
            // Name is left empty, so the required-field rule names ZPPUBFZTPLMaster.Name in the
            // exception message.
            new ZPPUBFZTPLMaster(session) { Code = "T1" };

            ValidationException refused = Assert.Throws<ValidationException>(() => session.CommitChanges());
            Assert.Contains("ZPPUBFZTPLMaster.Name", refused.Message);
            // The rules are checked before anything is written, so a fresh session finds no
            // template.
            Assert.Empty(new XPCollection<ZPPUBFZTPLMaster>(new Session(store)));
        }

        [Fact]
        public void DeletingTemplateRemovesItsItemsAndColumns()
        {
            InMemoryDataStore store = Host.NewStore();
            ZPPUBFZTPLMaster template = Host.Template(new Session(store), "T1");
            Host.Column(Host.Item(template, "01"), "Closing");
            Host.Item(Host.Template(template.Session, "T2"), "01");
            template.Session.CommitChanges();

            Session session = new Session(store);
            // T1 was saved first, so it loads at index 0; the counts below show that deleting it
            // also removes its item and column.
            new XPCollection<ZPPUBFZTPLMaster>(session)[0].Delete();
            session.CommitChanges();

            Session reloaded = new Session(store);
            Assert.Equal("T2", Assert.Single(new XPCollection<ZPPUBFZTPLMaster>(reloaded)).Code);
            // The only remaining item belongs to T2.
            Assert.Single(new XPCollection<ZPPUBFZTPLitem>(reloaded));
            Assert.Empty(new XPCollection<ZPPUBFZTPLThree>(reloaded));
        }
    }
}
