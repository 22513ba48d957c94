/*
 * COM-visible identifier for a public-entity subsidy to annul; it carries only the declared
 * document reference.
 */
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// Fixed COM identity; clients use the implemented interface, not a class interface.
    /// </summary>
    [Guid("768413EC-DDCC-4DD1-B5F5-303233392D09")]
    [ComSourceInterfaces(typeof(IIDSubvencionEntidadPublicaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.IDSubvencionEntidadPublicaCom")]
    public class IDSubvencionEntidadPublicaCom : IIDSubvencionEntidadPublicaCom
    {

        /// <summary>
        /// Null until assigned; no cleanup is defined for it here.
        /// </summary>
        public IDocumentoTypeCom Declarado { get; set; }
    }
}
