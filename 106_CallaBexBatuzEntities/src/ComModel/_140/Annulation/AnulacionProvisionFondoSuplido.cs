/*
 * Wraps one COM-visible item holding a reference to an identifying object that the caller builds
 * separately. A list owner calls Dispose on each such item, which only sets the reference to null.
 */
using System;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    /// <summary>
    /// Fixed COM identity; registered COM clients locate the class through it and its ProgId.
    /// </summary>
    [Guid("BA5FA53F-E8B0-4ECD-85C3-B8ADE66A5F6E")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.AnulacionProvisionFondoSuplido")]
    [ComSourceInterfaces(typeof(IAnulacionProvisionFondoSuplido))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AnulacionProvisionFondoSuplido : IAnulacionProvisionFondoSuplido
    {
         public IIDFondoSuplidoCom IDFondoSuplido { get; set; }

        /// <summary>
        /// Metodo para liberar los recursos
        /// </summary>
        public void Dispose()
        {
            if (this.IDFondoSuplido != null)
                this.IDFondoSuplido = null;
        }
    }
}
