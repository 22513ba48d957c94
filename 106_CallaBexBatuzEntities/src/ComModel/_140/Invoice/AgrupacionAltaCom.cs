/*
 * Holds one grouping being registered: its reference, type, description, operation date and the
 * goods it contains. A COM client can supply the goods in two ways: assign a whole array to
 * Bienes, or call AddBienes repeatedly to build an internal list. Reading Bienes returns the
 * assigned array first and uses a copy of the list only when no array is set. Dispose drops both
 * stores, so the object keeps no references to goods afterwards.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using System;
    using System.Collections.Generic;

    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    /// <summary>
    /// COM clients find and create this class by the fixed Guid and ProgId, so changing either
    /// breaks existing registrations. ClassInterfaceType.None exposes only the IAgrupacionAltaCom
    /// members.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("EE6BE9BD-C457-40EA-8366-699567C885F8")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.AgrupacionAltaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IAgrupacionAltaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AgrupacionAltaCom : IAgrupacionAltaCom
    {
        #region Private Members
            /// <summary>
            /// AddBienes creates this list on its first call, so it stays null until a good is
            /// added.
            /// </summary>
            private List<IBienAgrupacionCom> _bienesList = null;
            private IBienAgrupacionCom[] _bienesField;
        #endregion

        #region Public Methods
            public string ReferenciaAgrupacion { get; set; }
            public CallaBex.Batuz.Interfaces.Entities.TipoAgrupacionEnum TipoAgrupacion { get; set; }
            public string DescripcionAgrupacion { get; set; }
            public string FechaOperacion { get; set; }
            public IBienAgrupacionCom[] Bienes
            {
                get
                {
                    // An assigned array takes precedence over added goods. After Bienes is set,
                    // AddBienes still grows the list, but those goods are not returned until the
                    // array is set back to null.
                    if (this._bienesField != null)
                        return this._bienesField;
                    else
                    {
                        // ToArray makes a new copy on every read, so changes to the returned array
                        // never reach the list. With no array and an empty or missing list, the
                        // result is null, not an empty array.
                        if (this._bienesList != null && this._bienesList.Count > 0)
                            return this._bienesList.ToArray();
                        else
                            return this._bienesField;
                    }
                }
                set { this._bienesField = value; }
            }
            public void AddBienes(IBienAgrupacionCom BienesCom)
            {
                try
                {
                    if (this._bienesList == null)
                        this._bienesList = new List<IBienAgrupacionCom>();

                    if (this._bienesList != null)
                        this._bienesList.Add(BienesCom);
                }
                catch (Exception ex)
                {
                    // The failure reaches the caller as a plain Exception whose text is the fixed
                    // Spanish prefix followed by the original message.
                    throw new Exception("Error al añadir un Bien a la lista. " + ex.Message);
                }
            }
            /// <summary>
            /// Clears and drops the list and array references without disposing the goods in them.
            /// Any exception is swallowed, so Dispose does not throw.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    if (this._bienesList != null)
                    {
                        this._bienesList.Clear();
                        this._bienesList = null;
                    }
                    if (this._bienesField != null)
                        this._bienesField = null;
                }
                catch(Exception) { }
            }
        #endregion
    }
}
