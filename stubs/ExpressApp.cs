// Stand-in for DevExpress XAF (DevExpress.ExpressApp), not the real library: only the members
// that this module calls, so that it builds and its host can load it.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.ExpressApp
{
    /// <summary>
    /// A module that the host loads after its required modules.
    /// </summary>
    public abstract class ModuleBase : Component
    {
        private readonly List<Type> requiredModuleTypes = new List<Type>();
        protected bool isXml;
        protected int CurVersionNum;

        /// <summary>
        /// The modules that the host loads before this one.
        /// </summary>
        public IList<Type> RequiredModuleTypes
        {
            get { return requiredModuleTypes; }
        }

        /// <summary>
        /// The persistent types that the host builds its store from.
        /// </summary>
        public IEnumerable<Type> GetExportedTypes()
        {
            return GetDeclaredExportedTypes();
        }

        protected virtual IEnumerable<Type> GetRegularTypes()
        {
            return new Type[0];
        }

        protected virtual IEnumerable<Type> GetDeclaredExportedTypes()
        {
            return new Type[0];
        }

        protected virtual IEnumerable<Type> GetDeclaredControllerTypes()
        {
            return new Type[0];
        }
    }

    public enum EnumFieldType
    {
        COD,
        Name
    }

    public class FieldTypeAttribute : Attribute
    {
        public FieldTypeAttribute(EnumFieldType fieldType) { }
    }
}

namespace DevExpress.ExpressApp.Model
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ModelDefaultAttribute : Attribute
    {
        public ModelDefaultAttribute(string propertyName, string propertyValue) { }
    }
}

// Namespaces that this module only imports.
namespace DevExpress.ExpressApp.DC { }
namespace DevExpress.ExpressApp.Editors { }
namespace DevExpress.ExpressApp.Actions { }
namespace DevExpress.Data.Filtering { }
namespace DevExpress.Xpo.Metadata { }
namespace DevExpress.Persistent.Base.Security { }
namespace DevExpress.Persistent.BaseImpl { }
