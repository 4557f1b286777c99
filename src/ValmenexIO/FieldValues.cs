using System;
using System.Reflection;

namespace Valmenex.ValmenexIO
{
    /// <summary>
    /// A text value that a data view binds to.
    /// </summary>
    public interface IFieldValue
    {
        string Value { get; set; }
        bool ReadOnly { get; }
    }

    /// <summary>
    /// A source of named field values for a data view.
    /// </summary>
    public interface IValmenexDataSourceProvider
    {
        string[] PropertyNames { get; }
        IFieldValue GetPropertyValue(string propertyName);
    }

    /// <summary>
    /// An unbound value that just holds its text.
    /// </summary>
    public class StringFieldValue : IFieldValue
    {
        public StringFieldValue(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public bool ReadOnly { get { return false; } }
    }

    /// <summary>
    /// A value bound to one property of an owner object. Each read takes the property's current
    /// value as text, and each write converts the text to the property's type and sets it, so the
    /// owner raises its own change event.
    /// </summary>
    public class BoundStringFieldValue : IFieldValue
    {
        #region Private Vars
        private readonly object _Owner;
        private readonly PropertyInfo _Property;
        private readonly bool _ForceReadOnly;
        #endregion

        #region Constructor
        public BoundStringFieldValue(object owner, PropertyInfo property, bool forceReadOnly)
        {
            _Owner = owner;
            _Property = property;
            _ForceReadOnly = forceReadOnly;
        }
        #endregion

        #region Properties
        /// <summary>
        /// A null property value reads as "". A write to a read-only value changes nothing.
        /// </summary>
        public string Value
        {
            get { return Convert.ToString(_Property.GetValue(_Owner, null)); }
            set
            {
                if (!ReadOnly)
                {
                    _Property.SetValue(_Owner, Convert.ChangeType(value, _Property.PropertyType), null);
                }//End if (!ReadOnly)
            }
        }

        /// <summary>
        /// True when read-only was forced, or when the property has no public setter.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ForceReadOnly || _Property.GetSetMethod() == null; }
        }
        #endregion
    }
}
