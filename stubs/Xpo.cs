// Stand-in for DevExpress XPO (DevExpress.Xpo), not the real library: an in-memory store, a
// session over it and a persistent base class, doing only what this module's classes call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DevExpress.Persistent.Validation;

namespace DevExpress.Xpo
{
    /// <summary>
    /// A table of rows, keyed by Oid, for each persistent type that the modules export.
    /// </summary>
    public class InMemoryDataStore
    {
        internal readonly Dictionary<Type, Dictionary<int, Dictionary<string, object>>> Tables = new Dictionary<Type, Dictionary<int, Dictionary<string, object>>>();
        internal int LastOid;

        public InMemoryDataStore(IEnumerable<Type> types)
        {
            foreach (Type type in types)
                Tables[type] = new Dictionary<int, Dictionary<string, object>>();
        }
    }

    /// <summary>
    /// The live objects read from a store or created since, written back by CommitChanges.
    /// </summary>
    public class Session
    {
        private readonly InMemoryDataStore store;
        private readonly List<XPObject> deleted = new List<XPObject>();
        internal readonly List<XPObject> Objects = new List<XPObject>();
        internal bool IsLoading;

        /// <summary>
        /// Loads every stored object, in the order it was first saved, setting its stored
        /// properties while IsLoading is true.
        /// </summary>
        public Session(InMemoryDataStore store)
        {
            this.store = store;
            IsLoading = true;
            Dictionary<int, XPObject> loaded = new Dictionary<int, XPObject>();
            foreach (KeyValuePair<Type, Dictionary<int, Dictionary<string, object>>> table in store.Tables)
                foreach (int oid in table.Value.Keys.OrderBy(oid => oid))
                {
                    XPObject obj = (XPObject)Activator.CreateInstance(table.Key, this);
                    obj.Oid = oid;
                    loaded[oid] = obj;
                }
            foreach (XPObject obj in Objects)
                foreach (PropertyInfo property in Stored(obj.GetType()))
                {
                    object value = store.Tables[obj.GetType()][obj.Oid][property.Name];
                    property.SetValue(obj, IsReference(property) ? loaded.GetValueOrDefault(value as int? ?? 0) : value);
                }
            IsLoading = false;
        }

        /// <summary>
        /// Calls OnSaving on each object and checks the Save rules. If any rule is broken it
        /// throws and writes nothing; else it writes the live objects and removes deleted ones.
        /// </summary>
        public void CommitChanges()
        {
            foreach (XPObject obj in Objects.ToList())
                obj.OnSaving();
            SaveRules.Check(Objects.ToList<object>());
            foreach (XPObject obj in Objects)
                if (!store.Tables.ContainsKey(obj.GetType()))
                    throw new InvalidOperationException(obj.GetType().Name + " is not exported by any module.");
            foreach (XPObject obj in Objects.Where(obj => obj.Oid == 0))
                obj.Oid = ++store.LastOid;
            foreach (XPObject obj in Objects)
                store.Tables[obj.GetType()][obj.Oid] = Stored(obj.GetType()).ToDictionary(property => property.Name,
                    property => IsReference(property) ? ((XPObject)property.GetValue(obj))?.Oid : property.GetValue(obj));
            foreach (XPObject obj in deleted)
                store.Tables[obj.GetType()].Remove(obj.Oid);
            deleted.Clear();
        }

        internal void Delete(XPObject obj)
        {
            Objects.Remove(obj);
            if (obj.Oid != 0)
                deleted.Add(obj);
        }

        private static IEnumerable<PropertyInfo> Stored(Type type)
        {
            return type.GetProperties().Where(property => property.GetSetMethod() != null);
        }

        internal static bool IsReference(PropertyInfo property)
        {
            return typeof(XPObject).IsAssignableFrom(property.PropertyType);
        }
    }

    /// <summary>
    /// A persistent object: it joins its session when it is made.
    /// </summary>
    public abstract class XPObject : INotifyPropertyChanged
    {
        internal int Oid;

        protected XPObject(Session session)
        {
            Session = session;
            session.Objects.Add(this);
            if (!session.IsLoading)
                AfterConstruction();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Session Session { get; }

        public bool IsLoading
        {
            get { return Session.IsLoading; }
        }

        /// <summary>
        /// Runs once for a new object, never for a loaded one.
        /// </summary>
        public virtual void AfterConstruction()
        {
        }

        protected internal virtual void OnSaving()
        {
        }

        protected void OnChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores a new value and reports the change; an equal value changes nothing.
        /// </summary>
        protected void SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
                return;
            propertyValueHolder = newValue;
            OnChanged(propertyName);
        }

        /// <summary>
        /// The session's objects of T whose reference of the same association as the collection
        /// property points at this object, in session order.
        /// </summary>
        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            string association = GetType().GetProperty(propertyName).GetCustomAttribute<AssociationAttribute>().Name;
            PropertyInfo reference = typeof(T).GetProperties().First(property => Session.IsReference(property)
                && property.GetCustomAttribute<AssociationAttribute>()?.Name == association);
            return new XPCollection<T>(Session.Objects.OfType<T>().Where(obj => reference.GetValue(obj) == this).ToList());
        }

        /// <summary>
        /// Deletes the members of the aggregated collections first, then drops this object.
        /// </summary>
        public void Delete()
        {
            foreach (PropertyInfo property in GetType().GetProperties())
                if (property.IsDefined(typeof(AggregatedAttribute)))
                    foreach (XPObject member in (IEnumerable)property.GetValue(this))
                        member.Delete();
            Session.Delete(this);
        }

        /// <summary>
        /// The value of the class's DefaultProperty.
        /// </summary>
        public override string ToString()
        {
            DefaultPropertyAttribute defaultProperty = GetType().GetCustomAttribute<DefaultPropertyAttribute>();
            return defaultProperty == null ? base.ToString() : Convert.ToString(GetType().GetProperty(defaultProperty.Name).GetValue(this));
        }
    }

    public class XPCollection<T> : BindingList<T>
    {
        /// <summary>
        /// Lists the session's live objects of T.
        /// </summary>
        public XPCollection(Session session) : this(session.Objects.OfType<T>().ToList())
        {
        }

        internal XPCollection(IList<T> list) : base(list)
        {
        }
    }

    public class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class AggregatedAttribute : Attribute
    {
    }

    public class SizeAttribute : Attribute
    {
        public const int Unlimited = -1;

        public SizeAttribute(int size) { }
    }

    public class NoForeignKeyAttribute : Attribute
    {
    }

    public class IndexedAttribute : Attribute
    {
    }

    public class PersistentAttribute : Attribute
    {
    }

    public class DisplayNameAttribute : Attribute
    {
        public DisplayNameAttribute(string displayName) { }
    }
}
