/*
 * Carries the identifying data of one COM-visible item: an operation type taken from an enum, an
 * operation date and a reference to a document object. Dispose only nulls the document reference;
 * the enum and date values stay as they are.
 */
using System;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("5381431C-BD9A-44CC-B0B9-3A537EA3C04C")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.IDFondoSuplidoCom")]
    [ComSourceInterfaces(typeof(IIDFondoSuplidoCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDFondoSuplidoCom : IIDFondoSuplidoCom
    {
        public TipoOperacionProvisionSuplidoEnum TipoOperacion { get; set; }

        /// <summary>
        /// Stored as a plain string; nothing here checks its format.
        /// </summary>
        public string FechaOperacion { get; set; }

        public IDocumentoCom Declarado { get; set; }

        /// <summary>
        /// Metodo para liberar los recursos
        /// </summary>
        public void Dispose()
        {
            if (this.Declarado != null)
                this.Declarado = null;
        }
    }
}
