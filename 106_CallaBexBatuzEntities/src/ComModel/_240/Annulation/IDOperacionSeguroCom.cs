/*
 * COM-visible identifier for an insurance operation to annul. It pairs the declared document
 * reference with an operation key, and the insurance annulation entry points to one of these
 * objects.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    /// <summary>
    /// Registration identity for COM; the ProgId string is what late-bound clients pass to create
    /// it.
    /// </summary>
    [Guid("51FD94EF-6510-4551-8422-4EE79A404E5D")]
    [ComSourceInterfaces(typeof(IIDOperacionSeguroCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.IDOperacionSeguroCom")]
    public class IDOperacionSeguroCom : IIDOperacionSeguroCom
    {


        /// <summary>
        /// Declared document reference; it is the only member Dispose resets.
        /// </summary>
        public IDocumentoTypeCom Declarado { get; set; }

        /// <summary>
        /// Enum value with no default set here, so it starts as the enum's zero value until
        /// assigned.
        /// </summary>
        public ClaveOperacionSeguroEnum ClaveOperacion { get; set; }

		/// <summary>
		/// Leaves ClaveOperacion unchanged and does not dispose the document object.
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
