/*
 * Module that exports the three template persistent classes and declares no controllers. Its
 * constructor first registers pellavelCoreModule as a required module through InitializeComponent,
 * and then sets the module's isXml flag and version number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Actions;
namespace pellavel.Module.pub
{
    public sealed class zperpaudFZMBModule : ModuleBase
    {
        private IContainer components;

        public zperpaudFZMBModule()
        {
            InitializeComponent();
            isXml = true;
            CurVersionNum = 201412280;
        }
        protected override IEnumerable<Type> GetRegularTypes()
        {
            return null;
        }
        protected override IEnumerable<Type> GetDeclaredExportedTypes()
        {
            // Each of the three template classes must be listed here to be exported by this
            // module.
            List<Type> types = new List<Type>();
            types.Add(typeof(ZPPUBFZTPLMaster));
            types.Add(typeof(ZPPUBFZTPLitem));
            types.Add(typeof(ZPPUBFZTPLThree));
            return types;
        }
        protected override IEnumerable<Type> GetDeclaredControllerTypes()
        {
            List<Type> types = new List<Type>();

            return types;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Declares pellavelCoreModule as a dependency, so it must be present whenever this module
        /// is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.RequiredModuleTypes.Add(typeof(pellavelCoreModule));
        }
    }
}
