/*
 * Tests the item tree: the template's item list and Children, the ancestor check on Parent, the
 * IHCategory parent setter, and the rule that an item code is unique per template. Every test
 * starts from a template in a fresh store of its own.
 */
using System;
using System.ComponentModel;
using DevExpress.Persistent.Base.General;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo;
using pellavel.Module.pub;
using Xunit;

namespace zperpaudFZMB.Tests
{
    public class ItemTreeTests
    {
        private readonly ZPPUBFZTPLMaster template = Host.Template(new Session(Host.NewStore()), "T1");

        [Fact]
        public void ItemsFormATreeThroughParent()
        {
            ZPPUBFZTPLitem top = Host.Item(template, "01");
            ZPPUBFZTPLitem child = Host.Item(template, "0101", top);
            ZPPUBFZTPLitem other = Host.Item(template, "02");

            // The template lists its items in creation order, not in tree order.
            Assert.Equal(new[] { top, child, other }, template.ZPPUBFZTPLitems);
            Assert.Equal(new[] { child }, top.Children);
            Assert.Same(top, ((ITreeNode)child).Parent);
            Assert.True(child.HJBZ);
        }

        [Fact]
        public void ItemCannotBecomeItsOwnAncestor()
        {
            ZPPUBFZTPLitem top = Host.Item(template, "01");
            ZPPUBFZTPLitem grandchild = Host.Item(template, "010101", Host.Item(template, "0101", top));

            // Making an item its own parent or a child of its own descendant throws a plain
            // Exception whose message holds the item's Name, and Parent stays null.
            Assert.Contains("Item 01", Assert.Throws<Exception>(() => top.Parent = top).Message);
            Assert.Contains("Item 01", Assert.Throws<Exception>(() => top.Parent = grandchild).Message);
            Assert.Null(top.Parent);
        }

        [Fact]
        public void CategoryParentThatIsNotAnItemMakesTheItemTopLevel()
        {
            IHCategory child = Host.Item(template, "0101", Host.Item(template, "01"));
            // A parent that is not an item does not throw; the item simply becomes top-level.
            child.Parent = new OtherNode();
            Assert.Null(child.Parent);
        }

        [Fact]
        public void ItemCodeIsUniqueWithinOneTemplateOnly()
        {
            Host.Item(template, "01");
            Host.Item(Host.Template(template.Session, "T2"), "01");
            // The same code under two templates commits, so the template is part of the unique
            // combination.
            template.Session.CommitChanges();

            Host.Item(template, "01");
            // The failing commit checks every object in the session, including the ones committed
            // earlier, so the second "01" under T1 breaks the rule.
            ValidationException refused = Assert.Throws<ValidationException>(() => template.Session.CommitChanges());
            Assert.Contains("ZPPUBFZTPLitem_Code_Unique", refused.Message);
        }

        private class OtherNode : ITreeNode
        {
            public ITreeNode Parent { get { return null; } }
            public IBindingList Children { get { return null; } }
        }
    }
}
