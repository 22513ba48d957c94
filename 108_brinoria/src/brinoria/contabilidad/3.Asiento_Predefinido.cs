/*
 * Carries a property-change notification that also holds the old and new values as strings, so a
 * handler can see what a line field changed from and to.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.docscompra;
using brinoria.@global;
using static System.Windows.Forms.ListBox;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.db;
using CallaBex.Controls;
using brinoria.cliente;

namespace brinoria.contabilidad
{
    public class PropertyChangedLineaAsientoPredefinidoEventArgs : PropertyChangedEventArgs
    {
        public string OldVal { get; private set; }
        public string NewVal { get; private set; }

        /// <summary>
        /// Only the property name goes to the base event args; the two values are stored as given
        /// and can be null.
        /// </summary>
        public PropertyChangedLineaAsientoPredefinidoEventArgs(String propertyName, String oldVal, String newVal)
            : base(propertyName)
        {

            this.OldVal = oldVal;
            this.NewVal = newVal;
        }
    }
}
