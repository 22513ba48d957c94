/*
 * Wraps one COM-visible item whose single property points to an identifying object created
 * separately and assigned by the caller. Dispose sets that property to null so the item no longer
 * holds the object, and calls nothing on it.
 */
using System;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("E53A671E-18DA-4A92-A464-E8AE3F12E7D1")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.AnulacionTransmisionInmuebleCom")]
    [ComSourceInterfaces(typeof(IAnulacionTransmisionInmuebleCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class AnulacionTransmisionInmuebleCom : IAnulacionTransmisionInmuebleCom
    {
        public IIDTransmisionInmuebleCom IDTransmisionInmueble { get; set; }

        /// <summary>
        /// Metodo para liberar los recursos
        /// </summary>
        public void Dispose()
        {
            if (this.IDTransmisionInmueble != null)
                this.IDTransmisionInmueble = null;
        }
    }
}
