/*
 * Marks persisted properties and fields with their table, column name, and key, default, password
 * and auto-increment flags.
 */
using System;

namespace GalneVio.Attribute
{
    // Annotation for declaring Property information for a property.
    [AttributeUsageAttribute(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PropertyAttribute : System.Attribute
    {
        public bool AutoIncrement = false;
        public bool Default = false;
        public String DatabaseFieldName = "";
        public bool Password = false;
        public bool PrimaryKey = false;
        public String TableName = "";

        public PropertyAttribute()
        { }
    }
}
