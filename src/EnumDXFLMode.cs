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
    /// 合并附注设置 分录中的抵消方式
    /// </summary>
    public enum EnumDXFLMode
    {
        /// <summary>
        /// Stored numbers are persisted, so existing values must not be renumbered. No, the
        /// default, marks neither offset column.
        /// </summary>
        No = 0,
        /// <summary>
        /// 借方
        /// </summary>
        JF = 3,
        /// <summary>
        /// 贷方
        /// </summary>
        DF = 6,
        /// <summary>
        /// 初始化=借方
        /// </summary>
        NCJF = 8,
        /// <summary>
        /// 初始化=贷方
        /// </summary>
        NCDF = 9,
    }
}
