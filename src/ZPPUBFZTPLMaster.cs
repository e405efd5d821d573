/*
 * Defines the persistent XPO model for note templates in three levels: a template owns aggregated
 * items, and each item owns aggregated column definitions, so children are saved and deleted with
 * their owner. Items also form a tree inside one template through Parent and Children, and a cycle
 * check guards user edits. Each item keeps two read-only references to the columns whose offset
 * mode is period-end (JF/DF) or opening (NCJF/NCDF). MastercalculatePro rescans the item's columns
 * to refresh them, and a column starts that rescan when its DXFLMode changes or when
 * UpdateMasterMember is called on it. Every check and rescan is skipped while XPO is loading the
 * object or while GVar.SVar.IsDbDr is set.
 */
using System;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Base.General;
using DevExpress.ExpressApp.DC;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Model;
using System.Drawing;
namespace pellavel.Module.pub
{
    /// <summary>
    /// Root of a template, shown by its Name and cloneable; deleting it also deletes its items,
    /// because the item collection is aggregated.
    /// </summary>
    [System.ComponentModel.DefaultProperty("Name")]
    [ImageName("模版")]
    [System.ComponentModel.DisplayName("附注项目模版")]
    [ModelDefault("IsCloneable", "True")]
    [ZPEnumMK(EnumMK.None)]
    [ZPEnumTableType(EnumTableType.ZPPUBFZTPLMaster)]
    public class ZPPUBFZTPLMaster : ZPSSYHY
    {
        public ZPPUBFZTPLMaster(Session session)
            : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        /// <summary>
        /// Template code of up to 40 characters; unlike Name, it has no required-field rule.
        /// </summary>
        private string _Code;
        [Index(2)]
        [DisplayName("附注项目模版代码")]
        [Size(40)]
        [VisibleInLookupListView(true)]
        [FieldType(DevExpress.ExpressApp.EnumFieldType.COD)]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                SetPropertyValue<string>("Code", ref _Code, value);
            }
        }
        private string _Name;
        [Index(3)]
        [RuleRequiredField]
        [DisplayName("附注项目模版名称")]
        [Size(200)]
        [FieldType(DevExpress.ExpressApp.EnumFieldType.Name)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                SetPropertyValue<string>("Name", ref _Name, value);
            }
        }

        
        /// <summary>
        /// XPO pairs this collection with ZPPUBFZTPLitem.ZPPUBFZTPLMaster through the shared
        /// association name, so both ends must keep the same string.
        /// </summary>
        [Index(40)]
        [DisplayName("附注设置明细")]
        [Aggregated, Association("ZPPUBFZTPLMaster-ZPPUBFZTPLitem")]
        public XPCollection<ZPPUBFZTPLitem> ZPPUBFZTPLitems
        {
            get
            {
                return GetCollection<ZPPUBFZTPLitem>("ZPPUBFZTPLitems");
            }
        }
    }

    /// <summary>
    /// Code must be unique within one template on save, so codes may repeat across templates: an
    /// item "01" in template A and another "01" in template B both pass, but two "01" items in A
    /// fail.
    /// </summary>
    [RuleCombinationOfPropertiesIsUnique("ZPPUBFZTPLitem_Code_Unique", DefaultContexts.Save, "ZPPUBFZTPLMaster,Code")]
    [System.ComponentModel.DefaultProperty("Name")]
    [ModelDefault("IsCloneable", "True")]
    [System.ComponentModel.DisplayName("附注项目设置明细")]
    [ZPEnumMK(EnumMK.None)]
    [ZPEnumTableType(EnumTableType.ZPPUBFZTPLitem)]
    [ZPFKCheck(true)]
    public class ZPPUBFZTPLitem : ZPLiteBase, IHCategory, ISupportExcelDR
    , ISupportZPMemoHH,  ISupportUpdateMasterMember
    {
        /// <summary>
        /// Backing field for Parent, which is set only through the property so that the cycle check
        /// runs.
        /// </summary>
        private ZPPUBFZTPLitem parent;
        private string _Code;
        private string _Name;
        private uint _SeqId;
        private string _FZXH;
        private string _TJKJ;
        /// <summary>
        /// Starts as true, so a new item shows a total row unless it is switched off.
        /// </summary>
        private bool _HJBZ = true;
        /// <summary>
        /// This field and the next are filled only by MastercalculatePro, and are null when no
        /// column has a matching mode.
        /// </summary>
        private ZPPUBFZTPLThree _DXZPPUBFZTPLThree;
        private ZPPUBFZTPLThree _NCDXZPPUBFZTPLThree;
        private ZPPUBFZTPLMaster _ZPPUBFZTPLMaster;

        public ZPPUBFZTPLitem(Session session)
            : base(session)
        {
        }
        #region 关联辅助方法
        /// <summary>
        /// Walks upward from the proposed parent through Parent links and throws if it reaches this
        /// item. Example: B.Parent is A; setting A.Parent = B visits B, then A, finds this, and
        /// throws. A null parent skips the loop.
        /// </summary>
        private void CheckCircularReferences(ZPPUBFZTPLitem obj)
        {
            for (ZPPUBFZTPLitem temp = obj; temp != null; temp = temp.Parent)
                if (temp == this)
                    throw new Exception("父节点不能为自己,请选择其他节点->" + temp.ToString());
        }
        #endregion
        /// <summary>
        /// Read-only inverse of Parent: XPO fills it from the shared tree association, and it is
        /// hidden and not copied when the item is cloned.
        /// </summary>
        [ModelDefault("AllowEdit", "False")]
        [NonCloneable]
        [VisibleInListView(false)]
        [VisibleInDetailView(false)]
        [DisplayName("子节点")]
        [Association("XPTreeObjectParent-XPTreeObjectChild")]
        public XPCollection<ZPPUBFZTPLitem> Children
        {
            get
            {
                return GetCollection<ZPPUBFZTPLitem>("Children");
            }
        }
        /// <summary>
        /// The lookup only offers items of the same template. No database foreign key is created
        /// for it, but the column is indexed.
        /// </summary>
        [DisplayName("上级节点")]
        [VisibleInListView(false)]
        [Index(3)]
        [DataSourceCriteria("ZPPUBFZTPLMaster='@This.ZPPUBFZTPLMaster'")]
        [ZPPLED(EnumPledType.SuperGV)]
        [NoForeignKey,Indexed()]
        [Association("XPTreeObjectParent-XPTreeObjectChild")]
        [Persistent]
        public ZPPUBFZTPLitem Parent
        {
            get { return parent; }
            set
            {
                // Only user edits are checked; values set during loading or while IsDbDr is on are
                // stored without the cycle walk.
                if (!IsLoading && !GVar.SVar.IsDbDr)
                    CheckCircularReferences(value);
                SetPropertyValue<ZPPUBFZTPLitem>("Parent", ref parent, value);
            }
        }

        /// <summary>
        /// Exposes the same parent and child relation through the ITreeNode interface; the
        /// XPCollection serves as the required IBindingList.
        /// </summary>
        ITreeNode ITreeNode.Parent { get { return this.Parent; } }

        System.ComponentModel.IBindingList ITreeNode.Children
        {
            get
            {
                return this.Children;
            }
        }

        /// <summary>
        /// Required and up to 20 characters; it is also the key of the per-template uniqueness rule
        /// on the class.
        /// </summary>
        [FieldType(DevExpress.ExpressApp.EnumFieldType.COD)]
        [Size(20)]
        [DisplayName("附注项目代码")]
        [RuleRequiredField]
        [VisibleInLookupListView(true)]
        [Index(1)]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                SetPropertyValue<string>("Code", ref _Code, value);
            }
        }

        [RuleRequiredField]
        [Index(2)]
        [DisplayName("附注项目名称")]
        [Size(300), ModelDefault("RowCount", "0")]
        [FieldType(DevExpress.ExpressApp.EnumFieldType.Name)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                SetPropertyValue<string>("Name", ref _Name, value);
            }
        }
        

        /// <summary>
        /// Unsigned sort number; a new item starts at 0.
        /// </summary>
        [Index(4)]
        [DisplayName("序号")]
        public uint SeqId
        {
            get
            {
                return _SeqId;
            }
            set
            {
                SetPropertyValue<uint>("SeqId", ref _SeqId, value);
            }
        }
        [DisplayName("默认附注序号")]
        [Index(7)]
        [Size(10)]
        public string FZXH
        {
            get
            {
                return _FZXH;
            }
            set
            {
                SetPropertyValue<string>("FZXH", ref _FZXH, value);
            }
        }

        
        [ZPPLED(EnumPledType.SuperGV)]
        [Index(8)]
        [DisplayName("显示合计行")]
        public bool HJBZ
        {
            get
            {
                return _HJBZ;
            }
            set
            {
                SetPropertyValue<bool>("HJBZ", ref _HJBZ, value);
            }
        }
        /// <summary>
        /// Unlimited text, edited in a three-row editor.
        /// </summary>
        [DisplayName("统计口径")]
        [Index(9), ModelDefault("RowCount", "3")]
        [ModelDefault("DVEd", "ZMemoHH")]
        [Size(SizeAttribute.Unlimited)]
        public string TJKJ
        {
            get
            {
                return _TJKJ;
            }
            set
            {
                SetPropertyValue<string>("TJKJ", ref _TJKJ, value);
            }
        }
        /// <summary>
        /// Not editable: it holds the last column whose mode is JF or DF, as set by
        /// MastercalculatePro.
        /// </summary>
        [Index(17)]
        [ModelDefault("AllowEdit", "False")]
        [DisplayName("期末抵消栏")]
        [NoForeignKey]
        public ZPPUBFZTPLThree DXZPPUBFZTPLThree
        {
            get
            {
                return _DXZPPUBFZTPLThree;
            }
            set
            {
                SetPropertyValue<ZPPUBFZTPLThree>("DXZPPUBFZTPLThree", ref _DXZPPUBFZTPLThree, value);
            }
        }

        /// <summary>
        /// Not editable: it holds the last column whose mode is NCJF or NCDF, as set by
        /// MastercalculatePro.
        /// </summary>
        [Index(18)]
        [ModelDefault("AllowEdit", "False")]
        [DisplayName("年初抵消栏")]
        [NoForeignKey]
        public ZPPUBFZTPLThree NCDXZPPUBFZTPLThree
        {
            get
            {
                return _NCDXZPPUBFZTPLThree;
            }
            set
            {
                SetPropertyValue<ZPPUBFZTPLThree>("NCDXZPPUBFZTPLThree", ref _NCDXZPPUBFZTPLThree, value);
            }
        }

        [DisplayName("合并附注栏目属性定义")]
        [Association("ZPPUBFZTPLitem-ZPPUBFZTPLThree")]
        [Aggregated]
        public XPCollection<ZPPUBFZTPLThree> ZPPUBFZTPLThrees
        {
            get
            {
                return GetCollection<ZPPUBFZTPLThree>("ZPPUBFZTPLThrees");
            }
        }

        /// <summary>
        /// Required owner; the DataSourceCriteria on Parent compares against it, so it must be set
        /// before a parent can be picked.
        /// </summary>
        [DisplayName("所属附注项目模版")]
        [Association("ZPPUBFZTPLMaster-ZPPUBFZTPLitem")]
        [RuleRequiredField]
        [VisibleInListView(true)]
        [VisibleInDetailView(true)]
        [VisibleInLookupListView(true)]
        public ZPPUBFZTPLMaster ZPPUBFZTPLMaster
        {
            get
            {
                return _ZPPUBFZTPLMaster;
            }
            set
            {
                SetPropertyValue<ZPPUBFZTPLMaster>("ZPPUBFZTPLMaster", ref _ZPPUBFZTPLMaster, value);
            }
        }

        #region ISupportUpdateMasterMember 成员

        public void UpdateMasterMember()
        {
            MastercalculatePro();
        }

        /// <summary>
        /// Makes one pass over the columns in collection order, so the later match wins and columns
        /// in mode No are ignored. Example: c1=JF, c2=NCDF, c3=DF gives DX=c3 and NCDX=c2. Both
        /// references are always assigned, so a stale one is cleared to null once no column
        /// matches.
        /// </summary>
        public void MastercalculatePro()
        {
            ZPPUBFZTPLThree DX = null;
            ZPPUBFZTPLThree NCDX = null;
            foreach (ZPPUBFZTPLThree column in ZPPUBFZTPLThrees)
            {
                
                if (column.DXFLMode == EnumDXFLMode.JF || column.DXFLMode == EnumDXFLMode.DF)
                    DX = column;
                if (column.DXFLMode == EnumDXFLMode.NCJF || column.DXFLMode == EnumDXFLMode.NCDF)
                    NCDX = column;
            }
            DXZPPUBFZTPLThree = DX;
            NCDXZPPUBFZTPLThree = NCDX;
            // Raises change notifications for both references, even when the assignments left them
            // as they were.
            OnChanged("DXZPPUBFZTPLThree");
            OnChanged("NCDXZPPUBFZTPLThree");
            
        }
	    #endregion
     
        #region IHCategory 成员

        /// <summary>
        /// A value that is not a ZPPUBFZTPLitem becomes null through the cast, so it clears the
        /// parent instead of failing.
        /// </summary>
        ITreeNode IHCategory.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value as ZPPUBFZTPLitem;
            }
        }

        #endregion

    }

    /// <summary>
    /// Defines one column of an item's note table; its offset mode feeds the owning item's DX and
    /// NCDX references.
    /// </summary>
    [ZPEnumTableType(EnumTableType.ZPPUBFZTPLThree)]
    [System.ComponentModel.DefaultProperty("Name")]
    [ModelDefault("IsCloneable", "True")]
    [ZPEnumMK(EnumMK.ZPPUBFZJSL003)]
    [System.ComponentModel.DisplayName("合并附注栏目属性定义")]
    public class ZPPUBFZTPLThree : ZPSLiteBase
     , ISupportUpdateMasterMember
    {
        
        public ZPPUBFZTPLThree(DevExpress.Xpo.Session session) : base(session) { }

        /// <summary>
        /// Column number, which starts at 1 for a new column.
        /// </summary>
        int _ExcelCol=1;
        
        [Index(1)]
        [DisplayName("列号")]
        public int ExcelCol
        {
            get
            {
                return _ExcelCol;
            }
            set
            {
                SetPropertyValue("ExcelCol", ref _ExcelCol, value);
            }
        }

        private string _Name;
        [RuleRequiredField]
        [FieldType(DevExpress.ExpressApp.EnumFieldType.Name)]
        [Index(2)]
        [DisplayName("栏目名称")]
        [Size(200)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                SetPropertyValue<string>("Name", ref _Name, value);
            }
        }

        /// <summary>
        /// Unset values default to SZSum, the enum's 0 member.
        /// </summary>
        private EnumFZColType _FZColType;
        [ZPPLED( EnumPledType.SuperGV)]
        [Index(3)]
        [DisplayName("附注栏目类型")]
        public EnumFZColType FZColType
        {
            get
            {
                return _FZColType;
            }
            set
            {
                SetPropertyValue<EnumFZColType>("FZColType", ref _FZColType, value);
            }
        }

        private EnumXAFYesNo _NSGWZGZS;
        [ZPPLED(EnumPledType.SuperGV)]
        [DisplayName("IPO附注包含")]
        [Index(4)]
        public EnumXAFYesNo NSGWZGZS
        {
            get
            {
                return _NSGWZGZS;
            }
            set
            {
                SetPropertyValue<EnumXAFYesNo>("NSGWZGZS", ref _NSGWZGZS, value);
            }
        }


        /// <summary>
        /// Defaults to No, which MastercalculatePro ignores.
        /// </summary>
        private EnumDXFLMode _DXFLMode;
        /// <summary>
        /// 附注栏目抵消方式
        /// </summary>
        [Index(8)]
        [DisplayName("抵消方式")]
        [ZPPLED(EnumPledType.SuperGV)]
        public EnumDXFLMode DXFLMode
        {
            get
            {
                return _DXFLMode;
            }
            set
            {
                // On a real user change, the new mode is stored before the owner is rescanned, so
                // the rescan sees it; no rescan happens during loading, while IsDbDr is set, or
                // without an owner.
                if (value != _DXFLMode && !IsLoading && !GVar.SVar.IsDbDr)
                {
                    SetPropertyValue<EnumDXFLMode>("DXFLMode", ref _DXFLMode, value);
                    if (ZPPUBFZTPLitem != null)
                        ZPPUBFZTPLitem.MastercalculatePro();
                }
                // Stores the value in every case, including loading and IsDbDr, where the owner is
                // not rescanned.
                SetPropertyValue<EnumDXFLMode>("DXFLMode", ref _DXFLMode, value);
            }
        }


        int _BLYCol;
        [Index(9)]
        [DisplayName("比例源对应列")]
        public int BLYCol
        {
            get
            {
                return _BLYCol;
            }
            set
            {
                SetPropertyValue("BLYCol", ref _BLYCol, value);
            }
        }

        /// <summary>
        /// Required owning item; without it, neither DXFLMode changes nor UpdateMasterMember can
        /// refresh any cached column.
        /// </summary>
        private ZPPUBFZTPLitem _ZPPUBFZTPLitem;
        [Association("ZPPUBFZTPLitem-ZPPUBFZTPLThree")]
        [ZPPLED(EnumPledType.SuperGV)]
        [DisplayName("所属附注项目")]
        [RuleRequiredField]
        [VisibleInDetailView(true)]
        public ZPPUBFZTPLitem ZPPUBFZTPLitem
        {
            get
            {
                return _ZPPUBFZTPLitem;
            }
            set
            {
                SetPropertyValue<ZPPUBFZTPLitem>("ZPPUBFZTPLitem", ref _ZPPUBFZTPLitem, value);
            }
        }

        #region ISupportUpdateMasterMember 成员

        /// <summary>
        /// Refreshes the owner's offset-column references under the same guards as the DXFLMode
        /// setter, and does nothing when there is no owner.
        /// </summary>
        public void UpdateMasterMember()
        {
            if (ZPPUBFZTPLitem != null && !IsLoading && !GVar.SVar.IsDbDr)
                ZPPUBFZTPLitem.MastercalculatePro();
        }

        #endregion
    }
}
