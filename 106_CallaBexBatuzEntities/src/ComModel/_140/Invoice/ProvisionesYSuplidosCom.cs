/*
 * Collects provision and advance entries under one header. Entries are added one by one into a
 * lazily created list or assigned as a whole array through FondosSuplidos. The getter returns the
 * array if set and otherwise a snapshot of the list. Dispose disposes the entries in both stores,
 * then drops the header.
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
    [Guid("7D9D6CEF-C818-49CC-BF9D-6E5058A06B7E")]
    [ProgId("CallaBex_Batuz_140_Invoice.ProvisionesYSuplidosCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProvisionesYSuplidosCom : IProvisionesYSuplidosCom
    {
        #region Private Variables

        /// <summary>
        /// Created on the first AddProvisionFondoSuplido call; null before that.
        /// </summary>
        List<IProvisionFondoSuplidoCom> _fondosSuplidosList = null;
        /// <summary>
        /// Wins over the list in the getter whenever non-null.
        /// </summary>
        IProvisionFondoSuplidoCom[] _fondosSuplidosField;

        #endregion

        #region Properties

        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Example: add one entry, and the getter returns a 1-element copy. Set an array of four,
        /// and the getter returns those four while the list keeps its one.
        /// </summary>
        public IProvisionFondoSuplidoCom[] FondosSuplidos
        {
            get
            {
                if (this._fondosSuplidosField != null)
                    return this._fondosSuplidosField;

                if (this._fondosSuplidosList != null
                    && this._fondosSuplidosList.Count > 0)
                {
                    // The returned array is a new copy, detached from the list.
                    return this._fondosSuplidosList.ToArray();
                }

                // Returns null, not an empty array, when no array is set and the list is absent or
                // empty.
                return this._fondosSuplidosField;

            }
            set
            {
                this._fondosSuplidosField = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// No null or duplicate check is made. Entries added while an array is set remain hidden
        /// until that array is set to null.
        /// </summary>
        public void AddProvisionFondoSuplido(IProvisionFondoSuplidoCom FondosSuplidosCom)
        {
            try
            {
                if (this._fondosSuplidosList == null)
                    this._fondosSuplidosList = new List<IProvisionFondoSuplidoCom>();

                if (this._fondosSuplidosList != null)
                    this._fondosSuplidosList.Add(FondosSuplidosCom);
            }
            catch (Exception ex)
            {
                // Wraps the failure in a new Exception whose message appends the original message.
                throw new Exception("Error al añadir un VentasEnConsigna a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Disposes list entries, then array entries, then nulls the header. An entry present in
        /// both stores is disposed twice. A null entry throws, and the catch below swallows it,
        /// leaving later steps undone.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._fondosSuplidosList != null)
                {
                    foreach (IProvisionFondoSuplidoCom prov in _fondosSuplidosList)
                        prov.Dispose();

                    // Clear runs before the field is nulled, so the list instance itself is left
                    // empty.
                    _fondosSuplidosList.Clear();
                    _fondosSuplidosList = null;
                }

                if (this._fondosSuplidosField != null)
                {
                    foreach (IProvisionFondoSuplidoCom prov in _fondosSuplidosField)
                        prov.Dispose();

                    _fondosSuplidosField = null;
                }

                if (Cabecera != null)
                    Cabecera = null;
            }
            catch (Exception) { }
        }
        #endregion

    }
}
