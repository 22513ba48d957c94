/*
 * COM-visible annulation entry for an insurance operation, holding one reference to its identifier
 * object; the insurance-operations annulation container gathers these entries.
 */
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [Guid("53D5718D-D19B-4A9A-BC30-D068FCF8F1B4")]
    [ComSourceInterfaces(typeof(IAnulacionOperacionSeguroCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.AnulacionOperacionSeguroCom")]
    public class AnulacionOperacionSeguroCom : IAnulacionOperacionSeguroCom
	{

        /// <summary>
        /// May stay null until a COM client assigns it; nothing here checks it.
        /// </summary>
        public IIDOperacionSeguroCom IDOperacionSeguro { get; set; }

        /// <summary>
        /// Clears only this reference; the referenced identifier is not disposed.
        /// </summary>
        public void Dispose()
        {
            if (IDOperacionSeguro != null)
            {
                IDOperacionSeguro = null;
            }
        }
	}
}
