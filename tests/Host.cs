using DevExpress.Xpo;
using pellavel.Module.pub;

namespace zperpaudFZMB.Tests
{
    /// <summary>
    /// Does what the host does: makes the store from the module's exported types and links an item
    /// by setting its references.
    /// </summary>
    internal static class Host
    {
        internal static InMemoryDataStore NewStore()
        {
            return new InMemoryDataStore(new zperpaudFZMBModule().GetExportedTypes());
        }

        internal static ZPPUBFZTPLMaster Template(Session session, string code)
        {
            return new ZPPUBFZTPLMaster(session) { Code = code, Name = "Template " + code };
        }

        internal static ZPPUBFZTPLitem Item(ZPPUBFZTPLMaster template, string code, ZPPUBFZTPLitem parent = null)
        {
            return new ZPPUBFZTPLitem(template.Session) { ZPPUBFZTPLMaster = template, Code = code, Name = "Item " + code, Parent = parent };
        }

        internal static ZPPUBFZTPLThree Column(ZPPUBFZTPLitem item, string name)
        {
            return new ZPPUBFZTPLThree(item.Session) { ZPPUBFZTPLitem = item, Name = name };
        }
    }
}
