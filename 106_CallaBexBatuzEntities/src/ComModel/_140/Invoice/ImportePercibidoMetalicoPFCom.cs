/*
 * Links a declared person to their quarterly amounts for one cash-received entry. It is exposed to
 * COM clients through IImportePercibidoMetalicoPFCom and is released by its owning collection's
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("DFD6CA44-CC01-4109-8154-E21AA8977C7C")]
    [ProgId("CallaBex_Batuz_140_Invoice.ImportePercibidoMetalicoPFCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IImportePercibidoMetalicoPFCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ImportePercibidoMetalicoPFCom : IImportePercibidoMetalicoPFCom
    {
        #region Properties
                
        /// <summary>
        /// Assigned by the caller; left null unless set.
        /// </summary>
        public IDocumentoPersonaCom Declarado { get; set; }

        public IImportesTrimestresCom Importes { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Only the two references are nulled. Neither Declarado nor Importes has its own Dispose
        /// called here.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null) Declarado = null;
            if (Importes != null) Importes = null;
        }
        #endregion
    }
}
