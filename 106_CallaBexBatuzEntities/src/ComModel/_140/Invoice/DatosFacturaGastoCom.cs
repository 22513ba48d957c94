/*
 * Holds an expense invoice's description, its total as unparsed text and a set of key entries for
 * COM clients. Keys reach Claves through an assigned array or through repeated AddIngresos calls
 * into a private list. The getter returns the array when it is set, otherwise a copy of a
 * non-empty list, otherwise null. Dispose tries to dispose each collected key and then drops both
 * collections.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("0038A04B-086B-4C5B-AC95-917D1C5D18DF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DatosFacturaGastoCom")]
    [ComSourceInterfaces(typeof(IDatosFacturaGastoCom))]
    [ComVisible(true)]
    public class DatosFacturaGastoCom : IDatosFacturaGastoCom
    {

        public string DescripcionOperacion { get; set; }

        //ListasClaves
        private List<IIDClaveGastoCom> _clavesList;

        /// <summary>
        /// Once this field is set, keys added through AddIngresos stay stored but are hidden from
        /// Claves. Assigning null brings them back.
        /// </summary>
        private IIDClaveGastoCom[] _clavesField;
        public IIDClaveGastoCom[] Claves
        {
            get
            {
                if (this._clavesField != null)
                {
                    return this._clavesField;
                }
                else if (_clavesList != null && _clavesList.Count > 0)
                {
                    // Each read allocates a new array, so changes to the result do not reach the
                    // list.
                    return this._clavesList.ToArray();
                }
                else
                {
                    return this._clavesField;
                }
            }
            set
            {
                this._clavesField = value;
            }
        }

        /// <summary>
        /// The total is free text; nothing here checks that it matches the keys or is numeric.
        /// </summary>
        public string ImporteTotalFactura { get; set; }

        # region "Métodos"

        /// <summary>
        /// Método para añadir una Clave a la lista.
        /// </summary>
        /// <param name="ClavesCom"></param>
        public void AddIngresos(IIDClaveGastoCom ClavesCom)
        {
            // Null and repeated keys are appended as given. A failure is rethrown with only the
            // original message, and the original exception is not attached.
            try
            {
                // Si no existe la lista la creo.
                if (this._clavesList == null)
                {
                    this._clavesList = new List<IIDClaveGastoCom>();
                }
                // Si está instanciada, añado el elemento a la lista.
                if (this._clavesList != null)
                {
                    this._clavesList.Add(ClavesCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Ingreso a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// An exception from any item ends the loop and is swallowed, so later items and the array
        /// may stay referenced.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_clavesList != null)
                {
                    foreach (var item in _clavesList)
                    {
                        ((IIngresoSinFacturaCom)item).Dispose();
                    }
                    _clavesList.Clear();
                    _clavesList = null;
                }
                if (_clavesField != null)
                {
                    foreach (var item in _clavesField)
                    {
                        ((IIngresoSinFacturaCom)item).Dispose();
                    }
                    _clavesField = null;
                }
            }
            catch (Exception)
            {
                // No hacer nada.
            }
        }

        #endregion
    }
}
