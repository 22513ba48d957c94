/*
 * Holds the details of a vehicle good: the vehicle type enum and the plate number string. It is
 * stored through DatosTipoBienCom.Vehiculo.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces.Entities;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("662FF643-D0C5-4A14-A906-0040CBE63149")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.TipoBienVehiculoCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(ITipoBienVehiculoCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TipoBienVehiculoCom : ITipoBienVehiculoCom
    {
        #region Public Methods
            /// <summary>
            /// There is no Specified flag here, so TipoVehiculo always has a value; unset, it holds
            /// the enum's zero value.
            /// </summary>
            public TipoVehiculoEnum TipoVehiculo { get; set; }
            public string Matricula { get; set; }
        #endregion
    }
}
