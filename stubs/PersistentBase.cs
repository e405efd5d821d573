// Stand-in for DevExpress XAF (DevExpress.Persistent.Base), not the real library: the UI
// attributes only take their arguments, and the tree interfaces are those this module implements.
using System;
using System.ComponentModel;

namespace DevExpress.Persistent.Base
{
    public class ImageNameAttribute : Attribute
    {
        public ImageNameAttribute(string imageName) { }
    }

    public class IndexAttribute : Attribute
    {
        public IndexAttribute(int index) { }
    }

    public class VisibleInLookupListViewAttribute : Attribute
    {
        public VisibleInLookupListViewAttribute(bool visible) { }
    }

    public class VisibleInListViewAttribute : Attribute
    {
        public VisibleInListViewAttribute(bool visible) { }
    }

    public class VisibleInDetailViewAttribute : Attribute
    {
        public VisibleInDetailViewAttribute(bool visible) { }
    }

    public class NonCloneableAttribute : Attribute
    {
    }

    public class DataSourceCriteriaAttribute : Attribute
    {
        public DataSourceCriteriaAttribute(string criteria) { }
    }
}

namespace DevExpress.Persistent.Base.General
{
    public interface ITreeNode
    {
        ITreeNode Parent { get; }
        IBindingList Children { get; }
    }

    public interface IHCategory : ITreeNode
    {
        new ITreeNode Parent { get; set; }
    }
}
