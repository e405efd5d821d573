using DevExpress.ExpressApp.DC;
using DevExpress.Persistent.Base;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.ExpressApp;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp.Model;
using DevExpress.Persistent.Base.Security;
using DevExpress.Persistent.Validation;
namespace pellavel.Module.pub
{
    /// <summary>
    /// 合并附注设置栏目类型
    /// </summary>
    public enum EnumFZColType
    {
        /// <summary>
        /// 数值合计列
        /// </summary>
        SZSum = 0,
        /// <summary>
        /// 数值不合计列
        /// </summary>
        SZNoSum = 3,
        /// <summary>
        /// 比例列
        /// </summary>
        SZBL = 6,
        /// <summary>
        /// 比例合计列
        /// </summary>
        SZBLSum = 7,
        /// <summary>
        /// 文字类型列
        /// </summary>
        ZF = 9,
    }
}
