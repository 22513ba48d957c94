/*
 * Links a declared person to their quarterly amounts for one property-transfer entry. It is
 * exposed to COM clients through ITransmisionInmuebleCom and is disposed by its owning collection.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("1BD61743-ED7C-43D9-84A1-4F97145F5FE5")]
    [ProgId("CallaBex_Batuz_140_Invoice.TransmisionInmuebleCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.ITransmisionInmuebleCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class TransmisionInmuebleCom : ITransmisionInmuebleCom
    {
        #region Properties
                
        public IDocumentoPersonaCom Declarado { get; set; }

        /// <summary>
        /// A caller-supplied nested object; null unless assigned.
        /// </summary>
        public IImportesTrimestresCom Importes { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Only clears the two references; the nested objects are not disposed.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null) Declarado = null;
            if (Importes != null) Importes = null;
        }
        #endregion
    }
}
