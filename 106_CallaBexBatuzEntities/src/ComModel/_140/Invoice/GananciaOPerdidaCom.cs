/*
 * Holds either a gain or a loss in one object field. Ganancia stores a gain detail object, Perdida
 * stores a string, and Item returns whichever was set last. BienBajaCom refers to this object as
 * Renta.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using System;

    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("F15B506E-133C-46B9-B05E-BA2A555A7131")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.GananciaOPerdidaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IGananciaOPerdidaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class GananciaOPerdidaCom : IGananciaOPerdidaCom
    {
        #region Private Members
        /// <summary>
        /// Ganancia, Perdida and Item all share this field, so setting one replaces the others.
        /// </summary>
        private object _itemField;
        #endregion

        #region Public Methods
            public object Item { get{ return this._itemField; } set { this._itemField = value; } }
            public IGananciaDetalleCom Ganancia { get { return (IGananciaDetalleCom)this._itemField; } set { this._itemField = value; } }
            /// <summary>
            /// Reading Perdida after Ganancia was set throws InvalidCastException, and the reverse
            /// does too. When nothing is set, both views return null.
            /// </summary>
            public string Perdida { get { return (string)this._itemField; } set { this._itemField = value; } }
            /// <summary>
            /// Only clears the field; a stored gain detail object is not otherwise touched.
            /// </summary>
            public void Dispose()
            {
                try
                {                    
                    if (this._itemField != null)
                        this._itemField = null;
                }
                catch(Exception) { }
            }
        #endregion
    }
}
