/*
 * Attribute that tags a property with a name fixed at construction; GetFiedlName returns that name
 * unchanged, including a null passed in.
 */
using System;

namespace brinoria.ewbase.Attributes
{

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class FieldNameAttribute : Attribute
    {
        private readonly string _name = string.Empty;

        // This is a positional argument
        public FieldNameAttribute(string name)
        {
            this._name = name;
            

        }

        public string GetFiedlName()
        {
            return _name;
        }

    }
}
