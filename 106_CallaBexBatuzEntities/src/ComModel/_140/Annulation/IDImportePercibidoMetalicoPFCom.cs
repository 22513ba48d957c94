/*
 * Carries one COM-visible reference to a document object, acting as the identifying part of an
 * item that another class wraps. Dispose sets that reference to null without calling anything on
 * the document, so any other holder of it keeps a usable object.
 */
using System;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("CB537953-2848-4C8B-AB16-005E53F943CC")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.IDImportePercibidoMetalicoPFCom")]
    [ComSourceInterfaces(typeof(IIDImportePercibidoMetalicoPFCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDImportePercibidoMetalicoPFCom : IIDImportePercibidoMetalicoPFCom
    {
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
