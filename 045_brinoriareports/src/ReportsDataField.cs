/*
 * Implements an expression field with a name, description, read-only flag, type and value. The
 * first constructor describes a field without a value; the second builds a value field, which
 * ReportsDataFields uses for filter values.
 */
using System;
using Sage.Expressions;

namespace brinoria.reports
{
    public class ReportsDataField : IDataField
    {
        private string _cDescription;
        private string _cName;
        private bool _ReadOnly;
        private Type _Type;
        private object _Value;

        public ReportsDataField(string tName, string tDescription, bool tReadOnly, Type tType)
        {
            _cName = tName;
            _cDescription = tDescription;
            _ReadOnly = tReadOnly;
            _Type = tType;
        }

        /// <summary>
        /// Value fields are always read-only, always typed as string whatever the value's actual
        /// type, and carry an empty description.
        /// </summary>
        public ReportsDataField(string tName, object tValue)
        {
            _cName = tName;
            _cDescription = string.Empty;
            _Value = tValue;
            _ReadOnly = true;   //Forzado
            _Type = typeof(string); //Forzado
        }

        public string Description
        {
            get
            {
                return _cDescription;
            }
        }

        public string Name
        {
            get
            {
                return _cName;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _ReadOnly;
            }
        }

        public Type Type
        {
            get
            {
                return _Type;
            }
        }

        /// <summary>
        /// Can be set after construction, including on fields created as read-only.
        /// </summary>
        public object Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
    }
}
