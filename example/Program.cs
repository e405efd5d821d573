/*
 * Runs the module end to end, as a host would. Load walks the required-module types depth first,
 * so each module is listed after the modules it needs. The exported types of every loaded module
 * become the tables of one in-memory store. One session then builds a template with a top-level
 * item and a child item, each with two columns, and commits it. A second session over the same
 * store reads the templates back and prints each item tree from its top-level items down.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using pellavel.Module.pub;

namespace zperpaudFZMB.Example
{
    /// <summary>
    /// Does the XAF application's part: loads the modules, builds the store from their exported
    /// types, saves a note template and reads it back in a second session.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            List<ModuleBase> modules = new List<ModuleBase>();
            // Load adds the requirements before the module itself, so pellavelCoreModule comes
            // before zperpaudFZMBModule in the list.
            Load(typeof(zperpaudFZMBModule), modules);
            List<Type> types = new List<Type>();
            foreach (ModuleBase module in modules)
            {
                Console.WriteLine("Module " + module.GetType().Name);
                foreach (Type type in module.GetExportedTypes())
                {
                    Console.WriteLine("  exports " + type.Name);
                    types.Add(type);
                }
            }
            // The store gets a table only for the types collected here; CommitChanges throws
            // InvalidOperationException for an object whose type no module exported.
            InMemoryDataStore store = new InMemoryDataStore(types);

            Session session = new Session(store);
            ZPPUBFZTPLMaster template = new ZPPUBFZTPLMaster(session) { Code = "FZ01", Name = "Receivables note" };
            ZPPUBFZTPLitem receivables = new ZPPUBFZTPLitem(session) { ZPPUBFZTPLMaster = template, Code = "01", Name = "Accounts receivable" };
            ZPPUBFZTPLitem aging = new ZPPUBFZTPLitem(session) { ZPPUBFZTPLMaster = template, Code = "0101", Name = "By aging", Parent = receivables };
            foreach (ZPPUBFZTPLitem item in new[] { receivables, aging })
            {
                // Each item gets a JF column and an NCDF column, which is why both offsets print
                // as set.
                new ZPPUBFZTPLThree(session) { ZPPUBFZTPLitem = item, ExcelCol = 1, Name = "Closing balance", DXFLMode = EnumDXFLMode.JF };
                new ZPPUBFZTPLThree(session) { ZPPUBFZTPLitem = item, ExcelCol = 2, Name = "Opening balance", DXFLMode = EnumDXFLMode.NCDF };
            }
            // CommitChanges first runs OnSaving on each object and then checks the Save rules; if
            // any rule is broken it throws and the store is left unchanged.
            session.CommitChanges();

            // A new Session loads every stored row again, so this loop sees objects read from the
            // store and not the ones created above; loaded objects skip AfterConstruction.
            foreach (ZPPUBFZTPLMaster loaded in new XPCollection<ZPPUBFZTPLMaster>(new Session(store)))
            {
                Console.WriteLine("Template " + loaded.Code + " " + loaded);
                // Only items with no Parent start a branch; Print reaches the rest through
                // Children, so the child item "0101" is printed once, nested under "01".
                foreach (ZPPUBFZTPLitem item in loaded.ZPPUBFZTPLitems)
                    if (item.Parent == null)
                        Print(item, "  ");
            }
        }

        /// <summary>
        /// Loads the required modules first, then the module itself.
        /// </summary>
        private static void Load(Type moduleType, List<ModuleBase> modules)
        {
            // Activator.CreateInstance needs a public parameterless constructor on each module
            // type.
            ModuleBase module = (ModuleBase)Activator.CreateInstance(moduleType);
            foreach (Type required in module.RequiredModuleTypes)
                Load(required, modules);
            modules.Add(module);
        }

        private static void Print(ZPPUBFZTPLitem item, string indent)
        {
            // String concatenation turns a null offset column into an empty string, so an item
            // with no matching column still prints.
            Console.WriteLine(indent + item.Code + " " + item + ": period-end offset " + item.DXZPPUBFZTPLThree
                + ", year-start offset " + item.NCDXZPPUBFZTPLThree);
            foreach (ZPPUBFZTPLitem child in item.Children)
                Print(child, indent + "  ");
        }
    }
}
