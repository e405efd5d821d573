using DevExpress.Xpo;
namespace pellavel.Module
{
    /// <summary>
    /// Base of the header (master) business classes.
    /// </summary>
    public abstract class ZPSSYHY : XPObject
    {
        protected ZPSSYHY(Session session)
            : base(session)
        {
        }
    }

    /// <summary>
    /// Base of the detail business classes.
    /// </summary>
    public abstract class ZPLiteBase : XPObject
    {
        protected ZPLiteBase(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// An object that implements ISupportUpdateMasterMember updates its master on saving.
        /// </summary>
        protected internal override void OnSaving()
        {
            base.OnSaving();
            ISupportUpdateMasterMember member = this as ISupportUpdateMasterMember;
            if (member != null)
                member.UpdateMasterMember();
        }
    }

    /// <summary>
    /// Base of the sub-detail business classes, the details of a detail.
    /// </summary>
    public abstract class ZPSLiteBase : ZPLiteBase
    {
        protected ZPSLiteBase(Session session)
            : base(session)
        {
        }
    }

    /// <summary>
    /// A detail that derives values of its master from its own, recomputed on saving.
    /// </summary>
    public interface ISupportUpdateMasterMember
    {
        void UpdateMasterMember();
    }

    /// <summary>
    /// Marks a class whose rows can be imported from Excel.
    /// </summary>
    public interface ISupportExcelDR
    {
    }

    /// <summary>
    /// Marks a class that has memo fields edited with the ZMemoHH editor.
    /// </summary>
    public interface ISupportZPMemoHH
    {
    }
}
