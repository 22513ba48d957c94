using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.@base;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.modulos;
using brinoria.validacion.Form;
using sage.net.ew;
using S50_Utilities;
using static System.Windows.Forms.ListBox;
using brinoria.COBROS_PAGOS;
using EW.Export.Common;
using brinoria.importacion;
using SQLDataOperations;
using brinoria.enumerations;
using brinoria.interficies;
using sage.om;
using CABECERAS_PRESUPUESTOS;
using ASIENTOS_PREDEFINIDOS;
using brinoria.validacion;
using brinoria.db;
using CallaBex.Controls;
using brinoria.actividades;
using brinoria.cliente;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Change-notification arguments that carry the previous and new value of a predefined-entry
    /// line property as strings, next to the property name inherited from PropertyChangedEventArgs.
    /// </summary>
    public class PropertyChangedLineaAsientoPredefinidoEventArgs : PropertyChangedEventArgs
    {
        public string OldVal { get; private set; }
        public string NewVal { get; private set; }

        /// <summary>
        /// Both values are stored as given; null is accepted and passed through unchanged.
        /// </summary>
        public PropertyChangedLineaAsientoPredefinidoEventArgs(String propertyName, String oldVal, String newVal)
            : base(propertyName)
        {

            this.OldVal = oldVal;
            this.NewVal = newVal;
        }
    }
}
