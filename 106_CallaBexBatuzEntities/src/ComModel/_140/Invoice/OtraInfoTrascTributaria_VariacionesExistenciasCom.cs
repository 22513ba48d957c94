/*
 * Collects stock-variation entries under one header. Entries come from AddVariacionExistencias
 * into a lazily created list or from the VariacionesExistencias setter as an array. The getter
 * prefers the array and falls back to a list snapshot. Dispose clears both stores and the header
 * without calling anything on the entries.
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
    [Guid("1277246C-5A9B-4A42-9C31-C45ADF83412E")]
    [ProgId("CallaBex_Batuz_140_Invoice.OtraInfoTrascTributaria_VariacionesExistenciasCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInfoTrascTributaria_VariacionesExistenciasCom : IOtraInfoTrascTributaria_VariacionesExistenciasCom
    {
        #region Private Variables

        /// <summary>
        /// Null until the first AddVariacionExistencias call creates it.
        /// </summary>
        List<IVariacionExistenciasCom> _variacionesExistenciasList = null;
        /// <summary>
        /// A non-null value here makes the getter ignore the list.
        /// </summary>
        IVariacionExistenciasCom[] _variacionesExistenciasField;

        #endregion

        #region Properties

        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Example: after two Add calls and no set, a read returns a new 2-element array. After an
        /// array is assigned, that same array instance is returned.
        /// </summary>
        public IVariacionExistenciasCom[] VariacionesExistencias
        {
            get
            {
                if (this._variacionesExistenciasField != null)
                    return this._variacionesExistenciasField;

                if (this._variacionesExistenciasList != null
                    && this._variacionesExistenciasList.Count > 0)
                {
                    // Each read builds a new array from the list.
                    return this._variacionesExistenciasList.ToArray();
                }

                // Null when neither store has entries. An empty list is treated the same as no
                // list.
                return this._variacionesExistenciasField;

            }
            set
            {
                this._variacionesExistenciasField = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Any value, null included, is appended. Entries added while an array is set do not appear
        /// through the getter.
        /// </summary>
        public void AddVariacionExistencias(IVariacionExistenciasCom VariacionExistenciasCom)
        {
            try
            {
                if (this._variacionesExistenciasList == null)
                    this._variacionesExistenciasList = new List<IVariacionExistenciasCom>();

                if (this._variacionesExistenciasList != null)
                    this._variacionesExistenciasList.Add(VariacionExistenciasCom);
            }
            catch (Exception ex)
            {
                // Rethrown as a new Exception whose message embeds the caught one.
                throw new Exception("Error al añadir un VariacionExistencias a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Unlike its siblings, this Dispose does not dispose individual entries; it only empties
        /// the list and drops the array and header references. Exceptions are swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_variacionesExistenciasList != null)
                {
                    // Emptying the list also affects any other holder of the same list instance.
                    _variacionesExistenciasList.Clear();
                    _variacionesExistenciasList = null;
                }

                if (_variacionesExistenciasField != null)
                {
                    _variacionesExistenciasField = null;
                }

                if (Cabecera != null)
                    Cabecera = null;
            }
            catch (Exception) { }
        }
        #endregion

    }
}
