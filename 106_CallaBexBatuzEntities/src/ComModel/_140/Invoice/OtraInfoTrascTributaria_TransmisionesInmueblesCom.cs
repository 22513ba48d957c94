/*
 * Collects property-transfer entries under one header. Callers either add entries one by one into
 * a lazily created list or assign a whole array. The TransmisionesInmuebles getter returns the
 * array when present and otherwise a copy of the list. Dispose disposes the entries in both stores
 * and then releases the header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("72A07C23-9DDC-463F-9D84-74654A97AC37")]
    [ProgId("CallaBex_Batuz_140_Invoice.OtraInfoTrascTributaria_TransmisionesInmueblesCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInfoTrascTributaria_TransmisionesInmueblesCom : IOtraInfoTrascTributaria_TransmisionesInmueblesCom
    {
        #region Private Variables

        /// <summary>
        /// Stays null until AddTransmisionesInmuebles is first called.
        /// </summary>
        List<ITransmisionInmuebleCom> _transmisionesInmueblesList = null;
        /// <summary>
        /// Takes precedence over the list in the getter whenever it is non-null.
        /// </summary>
        ITransmisionInmuebleCom[] _transmisionesInmueblesField;

        #endregion

        #region Properties
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Example: with three added entries and no array, the getter returns a new 3-element
        /// array. With a non-null array it ignores the list entirely.
        /// </summary>
        public ITransmisionInmuebleCom[] TransmisionesInmuebles
        {
            get
            {
                if (this._transmisionesInmueblesField != null)
                    return this._transmisionesInmueblesField;

                if (this._transmisionesInmueblesList != null
                    && this._transmisionesInmueblesList.Count > 0)
                {
                    // A fresh copy on each read, so edits to the result are not stored back.
                    return this._transmisionesInmueblesList.ToArray();
                }

                // The fallback for a null array and a missing or empty list, which yields null
                // rather than an empty array.
                return this._transmisionesInmueblesField;

            }
            set
            {
                // Stored as given, with no copy. Setting null makes the getter fall back to the
                // list again.
                this._transmisionesInmueblesField = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Accepts null and repeated items without checks. Items added after an array has been set
        /// are invisible through the getter until the array is cleared.
        /// </summary>
        public void AddTransmisionesInmuebles(ITransmisionInmuebleCom TransmisionesInmueblesCom)
        {
            try
            {
                // The list is created on first use.
                if (this._transmisionesInmueblesList == null)
                    this._transmisionesInmueblesList = new List<ITransmisionInmuebleCom>();

                if (this._transmisionesInmueblesList != null)
                    this._transmisionesInmueblesList.Add(TransmisionesInmueblesCom);
            }
            catch (Exception ex)
            {
                // Wraps the failure in a plain Exception that carries the original message text.
                throw new Exception("Error al añadir un VariacionExistencias a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Calls Dispose on each list entry, then on each array entry, and nulls the header. An
        /// entry in both stores is disposed twice. Any exception, including one from a null entry,
        /// is swallowed and ends the remaining steps.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_transmisionesInmueblesList != null)
                {
                    foreach (ITransmisionInmuebleCom variacion in _transmisionesInmueblesList)
                        variacion.Dispose();

                    // Clear empties the shared list instance before the field lets go of it.
                    _transmisionesInmueblesList.Clear();
                    _transmisionesInmueblesList = null;
                }

                if (_transmisionesInmueblesField != null)
                {
                    foreach (ITransmisionInmuebleCom variacion in _transmisionesInmueblesField)
                        variacion.Dispose();

                    _transmisionesInmueblesField = null;
                }

                // The header is only dereferenced, not disposed.
                if (Cabecera != null)
                    Cabecera = null;
            }
            catch (Exception) { }
        }
        #endregion

    }
}
