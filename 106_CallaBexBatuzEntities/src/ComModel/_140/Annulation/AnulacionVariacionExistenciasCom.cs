/*
 * Wraps one COM-visible item holding a reference to an identifying object. Its Dispose, called by
 * the owning list class, only clears that reference and leaves the referenced object itself
 * untouched.
 */
using System;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the members only through the implemented
    /// interface.
    /// </summary>
    [Guid("9ACDBBFB-49E8-42C6-BFC8-BF76B430D939")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.AnulacionVariacionExistenciasCom")]
    [ComSourceInterfaces(typeof(IAnulacionVariacionExistenciasCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AnulacionVariacionExistenciasCom : IAnulacionVariacionExistenciasCom
    {
         public IIDVariacionExistenciasCom IDVariacionExistencias { get; set; }

        /// <summary>
         /// Metodo para liberar los recursos
         /// </summary>
         public void Dispose()
         {
             if (this.IDVariacionExistencias != null)
                 this.IDVariacionExistencias = null;
         }
    }
}
