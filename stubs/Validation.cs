// Stand-in for DevExpress XAF validation (DevExpress.Persistent.Validation), not the real
// library: the two rules this module declares, checked over a session's objects on save.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Persistent.Validation
{
    public enum DefaultContexts
    {
        Save
    }

    /// <summary>
    /// The property may be neither null nor an empty string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RuleRequiredFieldAttribute : Attribute
    {
    }

    /// <summary>
    /// No two objects of the class may share the values of all the comma-separated properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RuleCombinationOfPropertiesIsUniqueAttribute : Attribute
    {
        public RuleCombinationOfPropertiesIsUniqueAttribute(string id, DefaultContexts targetContextIDs, string targetProperties)
        {
            Id = id;
            TargetContextIDs = targetContextIDs;
            TargetProperties = targetProperties;
        }

        public string Id { get; }
        public DefaultContexts TargetContextIDs { get; }
        public string TargetProperties { get; }
    }

    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message) { }
    }

    internal static class SaveRules
    {
        /// <summary>
        /// Throws one ValidationException naming every Save rule that the objects break.
        /// </summary>
        internal static void Check(IList<object> objects)
        {
            List<string> broken = new List<string>();
            foreach (object obj in objects)
            {
                Type type = obj.GetType();
                foreach (PropertyInfo property in type.GetProperties().Where(property => property.IsDefined(typeof(RuleRequiredFieldAttribute))))
                {
                    object value = property.GetValue(obj);
                    if (value == null || Equals(value, ""))
                        broken.Add(type.Name + "." + property.Name + " is required: " + obj);
                }
                foreach (RuleCombinationOfPropertiesIsUniqueAttribute rule in type.GetCustomAttributes<RuleCombinationOfPropertiesIsUniqueAttribute>())
                {
                    PropertyInfo[] properties = rule.TargetProperties.Split(',').Select(name => type.GetProperty(name.Trim())).ToArray();
                    if (rule.TargetContextIDs == DefaultContexts.Save && objects.Any(other => other != obj && other.GetType() == type
                        && properties.All(property => Equals(property.GetValue(obj), property.GetValue(other)))))
                        broken.Add(rule.Id + ": " + obj);
                }
            }
            if (broken.Count > 0)
                throw new ValidationException(string.Join(Environment.NewLine, broken));
        }
    }
}
