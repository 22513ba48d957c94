/*
 * Holds one provision or advance entry: its operation type, heading, date and received amount as
 * values, plus the declared person and operation data as nested objects. It is exposed to COM
 * clients through IProvisionFondoSuplidoCom.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces.Entities;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("CDCE3EE5-0B27-4020-B760-93149442A88F")]
    [ProgId("CallaBex_Batuz_140_Invoice.ProvisionFondoSuplidoCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IProvisionFondoSuplidoCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProvisionFondoSuplidoCom : IProvisionFondoSuplidoCom
    {
        #region Properties

        public TipoOperacionProvisionSuplidoEnum TipoOperacion { get; set; }
        
        public string Epigrafe { get; set; }
        
        /// <summary>
        /// The date and the amount below are plain strings that are not validated or converted
        /// here.
        /// </summary>
        public string FechaOperacion { get; set; }
        
        public string ImportePercibido { get; set; }

        #region  Entity
        
        /// <summary>
        /// The nested objects are supplied by the caller and are never created by this class.
        /// </summary>
        public IDocumentoPersonaCom Declarado { get; set; }

        public IDatosOperacionCom DatosOperacion { get; set; }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Nulls both nested references without calling Dispose on either. It is called by the
        /// owning collection's Dispose.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null) Declarado = null;
            if (DatosOperacion != null) DatosOperacion = null;
        }
        #endregion
    }
}
