/*
 * COM-visible identifier for a cash amount to annul, holding the declared document reference. The
 * annulation entry for cash amounts points to one of these objects.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// With ClassInterfaceType.None, callers reach Declarado and Dispose only through the
    /// interface.
    /// </summary>
    [Guid("7DDD5E47-6ED7-4F78-A2A3-439D9FFE6F25")]
    [ComSourceInterfaces(typeof(IIDImportePercibidoMetalicoPJCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.IDImportePercibidoMetalicoPJCom")]
    public class IDImportePercibidoMetalicoPJCom : IIDImportePercibidoMetalicoPJCom
    {
        /// <summary>
        /// Document reference for the declared party; null until assigned.
        /// </summary>
        public IDocumentoTypeCom Declarado { get; set; }


        /// <summary>
        /// Sets Declarado to null without disposing the document object it referred to.
        /// </summary>
        public void Dispose()
        {
            if (Declarado != null)
            {
                Declarado = null;
            }
        }
    }
}
