/*
 * Holds a single COM-visible reference to a document object that identifies an item wrapped
 * elsewhere. Calling Dispose clears that reference only; the document object is not disposed here
 * and stays valid for any other code holding it.
 */
using System;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces.Entities;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("99A9EC62-3ED7-46E3-9811-3C42F487AA7F")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.IDTransmisionInmuebleCom")]
    [ComSourceInterfaces(typeof(IIDTransmisionInmuebleCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDTransmisionInmuebleCom : IIDTransmisionInmuebleCom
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
