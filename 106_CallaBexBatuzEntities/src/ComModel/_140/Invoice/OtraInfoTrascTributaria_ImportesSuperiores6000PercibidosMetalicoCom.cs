/*
 * Collects cash-received entries under one header. Entries arrive either one at a time through
 * AddImportesPercibidosMetalico, which fills an internal list, or all at once through the
 * ImportesPercibidosMetalico setter, which stores an array. The getter prefers the array and falls
 * back to a snapshot of the list, so the two sources are never merged. Dispose walks both stores,
 * disposes each entry and clears the header reference.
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
    [Guid("831208B0-29DF-418C-B92C-0D7A51CE9F33")]
    [ProgId("CallaBex_Batuz_140_Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom : IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom
    {
        #region Private Variables

        /// <summary>
        /// Created lazily on the first Add; it stays null if callers only use the array setter.
        /// </summary>
        List<IImportePercibidoMetalicoPFCom> _importesPercibidosMetalicoList = null;
        /// <summary>
        /// When non-null, this array hides everything added to the list.
        /// </summary>
        IImportePercibidoMetalicoPFCom[] _importesPercibidosMetalicoField;

        #endregion

        #region Properties
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Example: two calls to Add with no array set make the getter return a 2-element array.
        /// Setting a 1-element array then makes the getter return that array, while the list still
        /// holds the two entries.
        /// </summary>
        public IImportePercibidoMetalicoPFCom[] ImportesPercibidosMetalico
        {
            get
            {
                if (this._importesPercibidosMetalicoField != null)
                    return this._importesPercibidosMetalicoField;

                if (this._importesPercibidosMetalicoList != null
                    && this._importesPercibidosMetalicoList.Count > 0)
                {
                    // ToArray builds a new array on each read, so changes to the returned array do
                    // not reach the list.
                    return this._importesPercibidosMetalicoList.ToArray();
                }

                // Reached only when the array is null and the list is null or empty, so the getter
                // returns null rather than an empty array.
                return this._importesPercibidosMetalicoField;

            }
            set
            {
                // Assigning null brings the list back into view on the next get.
                this._importesPercibidosMetalicoField = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends to the list even when the array setter has been used, and duplicates and null
        /// entries are accepted. Such entries stay hidden from the getter while the array is
        /// non-null.
        /// </summary>
        public void AddImportesPercibidosMetalico(IImportePercibidoMetalicoPFCom TransmisionesInmueblesCom)
        {
            try
            {
                // Lazy creation, so the first Add needs no prior setup.
                if (this._importesPercibidosMetalicoList == null)
                    this._importesPercibidosMetalicoList = new List<IImportePercibidoMetalicoPFCom>();

                if (this._importesPercibidosMetalicoList != null)
                    this._importesPercibidosMetalicoList.Add(TransmisionesInmueblesCom);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception whose message includes the original message.
                throw new Exception("Error al añadir un VariacionExistencias a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Disposes every entry in the list and then in the array, and drops the header. An entry
        /// held in both stores has Dispose called twice. A null entry throws inside the loop, and
        /// the outer catch then skips the rest of the cleanup without reporting.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_importesPercibidosMetalicoList != null)
                {
                    foreach (IImportePercibidoMetalicoPFCom variacion in _importesPercibidosMetalicoList)
                        variacion.Dispose();

                    // The list is emptied before its reference is dropped, so anyone still holding
                    // this list also sees it empty.
                    _importesPercibidosMetalicoList.Clear();
                    _importesPercibidosMetalicoList = null;
                }

                if (_importesPercibidosMetalicoField != null)
                {
                    foreach (IImportePercibidoMetalicoPFCom variacion in _importesPercibidosMetalicoField)
                        variacion.Dispose();

                    _importesPercibidosMetalicoField = null;
                }

                // Only the reference is cleared; Dispose is not called on the header.
                if (Cabecera != null)
                    Cabecera = null;
            }
            catch (Exception) { }
        }
        #endregion

    }
}
