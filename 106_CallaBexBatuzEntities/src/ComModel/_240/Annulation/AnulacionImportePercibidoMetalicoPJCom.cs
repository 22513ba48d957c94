/*
 * COM-visible annulation entry that holds one reference to a cash-amount identifier object. The
 * annulation container for cash amounts collects entries like this through its add method or array
 * property.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so COM clients use only the
    /// implemented interface, found through this Guid and ProgId.
    /// </summary>
    [Guid("F2402EAE-A81D-4311-8DD7-EED02DF201C2")]
    [ComSourceInterfaces(typeof(IAnulacionImportePercibidoMetalicoPJCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.AnulacionImportePercibidoMetalicoPJCom")]
    public class AnulacionImportePercibidoMetalicoPJCom : IAnulacionImportePercibidoMetalicoPJCom
    {
        public IIDImportePercibidoMetalicoPJCom IDImportePercibidoMetalico { get; set; }

        /// <summary>
        /// Only drops the reference and never calls Dispose on the identifier object, so whoever
        /// else holds that object keeps it intact.
        /// </summary>
        public void Dispose()
        {
            if (IDImportePercibidoMetalico != null)
            {
                IDImportePercibidoMetalico = null;
            }
        }
    }
}
