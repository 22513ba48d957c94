/*
 * COM-visible annulation entry for a public-entity subsidy that holds only a reference to the
 * subsidy identifier; unlike its sibling entries, it has no cleanup method.
 */
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// The Guid and ProgId fix this class's COM identity, so changing them changes how clients
    /// create it.
    /// </summary>
    [Guid("5886CC40-B7E0-4A66-BD99-8A4EB1095C94")]
    [ComSourceInterfaces(typeof(IAnulacionSubvencionEntidadPublicaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.AnulacionSubvencionEntidadPublicaCom")]
    public class AnulacionSubvencionEntidadPublicaCom : IAnulacionSubvencionEntidadPublicaCom
	{

        /// <summary>
        /// Set directly by the caller; may be null.
        /// </summary>
        public IIDSubvencionEntidadPublicaCom IDSubvencionEntidadPublica { get; set; }
	}
}
