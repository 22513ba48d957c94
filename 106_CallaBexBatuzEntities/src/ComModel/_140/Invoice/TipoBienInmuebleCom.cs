/*
 * Holds the details of a real-estate good: an address object, a cadastral reference with a flag
 * marking that none exists, and the land and building values as strings. An instance is stored
 * through DatosTipoBienCom.Inmueble.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
    using System;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("368A2FF1-7B64-4C02-9059-6D913B0BF290")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.TipoBienInmuebleCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ITipoBienInmuebleCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TipoBienInmuebleCom : ITipoBienInmuebleCom
    {
        #region Public Methods
            public IDireccionCom Direccion { get; set; }
            public SiNoEnum MarcaReferenciaCatastralInexistente { get; set; }
            /// <summary>
            /// The flag records whether MarcaReferenciaCatastralInexistente was given, since the
            /// enum always holds some value.
            /// </summary>
            public bool MarcaReferenciaCatastralInexistenteSpecified { get; set; }
            public string ReferenciaCatastral { get; set; }
            public string ImporteValorSuelo { get; set; }
            public string ImporteValorConstruccion { get; set; }

            /// <summary>
            /// Drops only the address reference.
            /// </summary>
            public void Dispose()
            {
                if (this.Direccion != null)
                    this.Direccion = null;
            }
        #endregion
    }
}
