/*
 * Holds a batch of goods registrations under one header. Items come either as a full array
 * assigned to BienesAlta or through repeated AddBienAlta calls, which build a list on first use.
 * The getter returns the array when it is set, a copy of the list when the list has items, and
 * null otherwise. Dispose goes through both stores, disposes each item, then drops the stores and
 * the header.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
    using System;
    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("C79E8871-044A-4AAA-BC2D-C0FAA01E99B9")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.BienesAltaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IBienesAltaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class BienesAltaCom : IBienesAltaCom
    {
        #region Private Members
            /// <summary>
            /// Null until AddBienAlta first runs.
            /// </summary>
            private List<IBienAltaCom> _bienesAltaList = null;
            private IBienAltaCom[] _bienesAltaField;
        #endregion

        #region Public Methods
            public ICabeceraCom Cabecera { get; set;}
            public IBienAltaCom[] BienesAlta
            {
                get
                {
                    // Example: after three AddBienAlta calls and no assigned array, a read gives a
                    // new three-element copy. Once an array is assigned, only that array is
                    // returned.
                    if (this._bienesAltaField != null)
                        return this._bienesAltaField;
                    else
                    {
                        if (this._bienesAltaList != null && this._bienesAltaList.Count > 0)
                            return this._bienesAltaList.ToArray();
                        else
                            return this._bienesAltaField;
                    }
                }
                set { this._bienesAltaField = value; }
            }
            /// <summary>
            /// The item is stored as passed; the list is created on the first call.
            /// </summary>
            public void AddBienAlta(IBienAltaCom PagosCom)
            {
                try
                {
                    if (this._bienesAltaList == null)
                        this._bienesAltaList = new List<IBienAltaCom>();

                    if (this._bienesAltaList != null)
                        this._bienesAltaList.Add(PagosCom);
                }
                catch (Exception ex)
                {
                    // The original exception surfaces only as text appended to this message.
                    throw new Exception("Error al añadir un Bien a la lista. " + ex.Message);
                }
            }
            public void Dispose()
            {
                try
                {
                    if (this._bienesAltaList != null)
                    {
                        // Disposing an item nulls its DatosBien reference. An item present in both
                        // the list and the array is disposed twice, and the second call changes
                        // nothing.
                        foreach (IBienAltaCom poDesglosePagoCom in this._bienesAltaList)
                            poDesglosePagoCom.Dispose();

                        this._bienesAltaList.Clear();
                        this._bienesAltaList = null;
                    }
                    if (this._bienesAltaField != null)
                    {
                        foreach (IBienAltaCom poBienAltaCom in this._bienesAltaField)
                            poBienAltaCom.Dispose();

                        this._bienesAltaField = null;
                    }

                    // The header is released but not disposed.
                    if (this.Cabecera != null)
                        this.Cabecera = null;
                }
                catch(Exception) { }
            }
        #endregion
    }
}
