/*
 * Holds the enum type that TypeList.GetList reads from a list class to enumerate values, falling
 * back to a nested type when absent.
 */
using System;

namespace Sage.Zip.Forms
{
    public class RelatedEnumAttribute : System.Attribute
    {
        /// <summary>
        /// Variable privada 
        /// </summary>
        private Type _type;

        public RelatedEnumAttribute(Type type)
        {
            // Null is accepted here; GetList throws when it later reads a null EnumType.
            _type = type;
        }

        public Type EnumType
        {
            get { return _type; }
        }
    }
}
