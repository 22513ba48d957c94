/*
 * Read-only configuration for a scheduled task: id and code, type and connection ints, send and
 * receive hours as strings, and branch data.
 */
#region USING

#endregion USING

namespace gardenix.offline.Negocio.Interficies
{
    public interface ITareaProgramadaOffline_DatosConfiguracion
    {
        int _IdConf { get; }
        string _Codigo { get; }
        int _Tipo { get; }
        int _Conexion { get; }
        string _HoraEnvio { get; }
        string _HoraRecepcion { get; }
        bool _EsSucursal { get; }
        string _CodigoSucursal { get; }
    }
}
