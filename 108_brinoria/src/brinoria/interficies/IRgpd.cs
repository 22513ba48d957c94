/*
 * Defines the Rgpd operation contracts. One provider declares entities and sensitive fields. A
 * second takes an ISolicitudComunicado and returns an IRespuestaComunicado. A third ensures
 * folders exist and uploads or shows files described by IRgpdFileInfo. The remaining interfaces
 * carry the data these calls receive.
 */
namespace brinoria.interficies
{
    public interface IRgpdOperationsProvider
    {
       /// <summary>
       /// Takes the originating module and the entity data and returns an IMante. The system-record
       /// flag defaults to true, so a caller that omits it marks the record as a system record.
       /// </summary>
       IMante            _DeclararEntidad(IModulo             toModuloOrigen,
                                          IRgpdEntidadNueva   toDatosEntidad,
                                          bool                tlMarcarComoRegistroDeSistema = true);

       /// <summary>
       /// Returns a bool, and the same system-record flag also defaults to true here.
       /// </summary>
       bool              _DeclararCampoSensible(IRgpdCampoSensible toCampoSensible,
                                                bool tlMarcarComoRegistroDeSistema = true);
    }

    public interface IRgpdComunicadosOperationProvider
    {
        IRespuestaComunicado _RgpdEnviarComunicado(ISolicitudComunicado toSolicitud);
    }

    public interface IRgpdGestdocOperationProvider
    {
        /// <summary>
        /// The name and folder id are both passed by ref, so an implementation can write back the
        /// values it settles on; tnParentId defaults to 0.
        /// </summary>
        void RgpdGarantizarDirectorio(ref string   tnNombre, ref int    tnIdCarperta,
                                      int          tnParentId = 0);

        int  RgpdUploadFile(object sender, IRgpdFileInfo toInfoFichero);

        void RgpdShowFile(object sender, IRgpdFileInfo toInfoFichero);
    }

    public interface IRgpdEntidadNueva
    {
        // Nombre de la entidad, requerido
        string _Nombre { get; set; }
        // Nombre del form. Requerido
        string _Formulario { get; set; }
        // Nombre del control. Opcional
        string _Control { get; set; }
        // Nombre de la pantalla. Opcional
        string _Pantalla { get; set; }
    }

    public interface IRgpdCampoSensible
    {
        string _CodigoEntidad { get; set; }
        string _BaseDeDatos { get; set; }
        string _Tabla { get; set; }
        string _Campo { get; set; }
        string _Nombre { get; set; }
        string _CodigoTratamiento { get; set; }
        string _CodigoCategoria { get; set; }
        bool   _Portable { get; set; }
        string _CampoInstancia { get; set; }
    }

    /// <summary>
    /// Pairs a path with file and folder ids; both the upload and the show calls receive this
    /// object.
    /// </summary>
    public interface IRgpdFileInfo
    {
        string _Ruta            { get; set; }
        int    _IdFichero       { get; set; }
        int    _IdCarpeta       { get; set; }
        string _NombreIndentificativo { get; set; }
    }
}
