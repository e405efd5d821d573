/*
 * Checks the module's dependencies and exports: it requires only pellavelCoreModule, which exports
 * nothing, and it exports the master, item and column classes in that order. The assembly
 * attribute runs all tests one at a time, because ColumnTests changes a static flag.
 */
using System;
using DevExpress.ExpressApp;
using pellavel.Module;
using pellavel.Module.pub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zperpaudFZMB.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void ModuleRequiresCoreAndExportsTheTemplateClasses()
        {
            ModuleBase module = new zperpaudFZMBModule();
            Assert.Equal(new[] { typeof(pellavelCoreModule) }, module.RequiredModuleTypes);
            ModuleBase core = (ModuleBase)Activator.CreateInstance(module.RequiredModuleTypes[0]);
            Assert.Empty(core.GetExportedTypes());
            Assert.Equal(new[] { typeof(ZPPUBFZTPLMaster), typeof(ZPPUBFZTPLitem), typeof(ZPPUBFZTPLThree) }, module.GetExportedTypes());
        }
    }
}
