using System;
namespace pellavel.Module
{
    /// <summary>
    /// The business module that a class belongs to.
    /// </summary>
    public enum EnumMK
    {
        None,
        ZPPUBFZJSL003,
    }

    /// <summary>
    /// The table that a class is stored in.
    /// </summary>
    public enum EnumTableType
    {
        ZPPUBFZTPLMaster,
        ZPPUBFZTPLitem,
        ZPPUBFZTPLThree,
    }

    /// <summary>
    /// How a property is edited in place.
    /// </summary>
    public enum EnumPledType
    {
        SuperGV,
    }

    public enum EnumXAFYesNo
    {
        No = 0,
        Yes = 1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ZPEnumMKAttribute : Attribute
    {
        public ZPEnumMKAttribute(EnumMK mk)
        {
            MK = mk;
        }

        public EnumMK MK { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ZPEnumTableTypeAttribute : Attribute
    {
        public ZPEnumTableTypeAttribute(EnumTableType tableType)
        {
            TableType = tableType;
        }

        public EnumTableType TableType { get; }
    }

    /// <summary>
    /// Whether the foreign keys of the class are checked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ZPFKCheckAttribute : Attribute
    {
        public ZPFKCheckAttribute(bool check)
        {
            Check = check;
        }

        public bool Check { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ZPPLEDAttribute : Attribute
    {
        public ZPPLEDAttribute(EnumPledType pledType)
        {
            PledType = pledType;
        }

        public EnumPledType PledType { get; }
    }
}
