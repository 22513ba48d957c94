/*
 * Wraps one COM-visible item whose only data is a reference to an identifying object, so a COM
 * client can build it and hand it to a list owner. Dispose just drops that reference and does not
 * call Dispose on the referenced object.
 */
using System;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("65483799-F362-4C09-8798-69F15715A26D")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.AnulacionImportePercibidoMetalicoPFCom")]
    [ComSourceInterfaces(typeof(IAnulacionImportePercibidoMetalicoPFCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AnulacionImportePercibidoMetalicoPFCom : IAnulacionImportePercibidoMetalicoPFCom
    {
         public IIDImportePercibidoMetalicoPFCom IDImportePercibidoMetalico { get; set; }

        /// <summary>
         /// Metodo para liberar los recursos
         /// </summary>
         public void Dispose()
         {
             if (this.IDImportePercibidoMetalico != null)
                 this.IDImportePercibidoMetalico = null;
         }
    }
}
