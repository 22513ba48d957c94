/*
 * Declares the synchronisation data layer. Reads return SincroCompanyDTO or SincroContactDTO
 * records, or obveVanFRA lists, per codigoEmpresa. Writes stamp a fechaSincro on records, and a
 * sinclog store keeps entries that are later addressed by a guidRegistro string. Further calls
 * read and update single rows through the SN_PreviClDTO, SN_CobrosDTO and SN_CfacvenDTO types.
 */
using brinoria.docsven;
using brinoria.interficies;
using CallaBex.S50.SageNetwork.Negocio;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public interface ISageNetworkSincroDA: IBaseDA
    {
        /// <summary>
        /// Omitting sincroAutomatica passes SincroAutomatica.Desactivada, whose value is 0. Each
        /// later read that declares this argument uses the same default.
        /// </summary>
        SincroCompanyDTO GetEmpresa(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);

        IEnumerable<SincroCompanyDTO> GetEmpresas();

        SincroCompanyDTO GetCliente(string codigoEmpresa, string codigoCliente);

        IEnumerable<SincroCompanyDTO> GetClientes(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);

        SincroCompanyDTO GetProveedor(string codigoEmpresa, string codigoProveedor);

        IEnumerable<SincroCompanyDTO> GetProveedores(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);

        IEnumerable<SincroContactDTO> GetContactosProveedor(string codigoEmpresa, string codigoProveedor);

        IEnumerable<SincroContactDTO> GetContactosProveedores(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);

        IEnumerable<SincroContactDTO> GetContactosCliente(string codigoEmpresa, string codigoCliente);

        IEnumerable<SincroContactDTO> GetContactosClientes(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);
        List<obveVanFRA> GetFacturasEmitidas(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);
        List<obveVanFRA> GetFacturasDeleted(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);
        List<obveVanFRA> GetFacturasUpdated(string codigoEmpresa, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada);
        /// <summary>
        /// In this single-record overload, sincroLogId defaults to an empty string. The next two
        /// overloads take sequences of company or contact DTOs and accept neither sincroAutomatica
        /// nor a log id.
        /// </summary>
        void ActualizarSincroDate(string codigoEmpresa, SincroCompanyDTO registro, DateTime fechaSincro, SincroAutomatica sincroAutomatica = SincroAutomatica.Desactivada, string sincroLogId="");
        void ActualizarSincroDate(string codigoEmpresa, IEnumerable<SincroCompanyDTO> registros, DateTime fechaSincro);

        void ActualizarSincroDate(string codigoEmpresa, IEnumerable<SincroContactDTO> registros, DateTime fechaSincro);

        /// <summary>
        /// These two take plain string identifiers instead of DTOs, one set for SNPrevis and one
        /// for SNCobros, each stamped with the same fechaSincro.
        /// </summary>
        void ActualizarSincroDateSNPrevis(string codigoEmpresa, IEnumerable<string> registros, DateTime fechaSincro);

        void ActualizarSincroDateSNCobros(string codigoEmpresa, IEnumerable<string> registros, DateTime fechaSincro);

        /// <summary>
        /// tlstFicherosAdjuntar defaults to null. tnTipoSageConnect is passed as an int.
        /// </summary>
        Boolean CrearRegistrosSincroFicherosAdjuntos(int tnTipoSageConnect, brinoria.docsven.eTipoDocumento tipoDocumento, string tcEmpresa, string tcErpKey, List<Negocio.SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null);

        Boolean GestionarRegistrosSincroDocumento(brinoria.docsven.eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey, Boolean tlEsAnulacion, object toDocumento, string tcCompErpKey, decimal tnCambio = 1, List<Negocio.SageNetworkFicheroAdjuntar> tlstFicherosAdjuntar = null);

        /// <summary>
        /// Both dictionaries come from the caller, so the same instances can be passed to several
        /// calls in a row. listaDatosPrevis carries the SincroPreviClDTO rows to handle.
        /// </summary>
        Boolean GestionarRegistrosSincroPrevisiones(brinoria.docsven.eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey, Boolean tlEsAnulacion, object toDocumento, string tcCompErpKey, List<SincroPreviClDTO> listaDatosPrevis, Dictionary<string, string> cacheGUIDsCobros, Dictionary<string, int> cacheEntryNumsCobros);

        /// <summary>
        /// tlValorDeleted carries the Boolean that the call should store, so one method covers both
        /// values.
        /// </summary>
        Boolean SetRegistrosSincroBorrados(brinoria.docsven.eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey, Boolean tlValorDeleted);

        Boolean DeleteRegistrosSincroFicherosAdjuntos(brinoria.docsven.eTipoDocumento tipoDocumento, string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey);

        /// <summary>
        /// One overload builds the entry from company DTOs and a JSON guid string, the other from a
        /// description and an idlist string. Both return a string.
        /// </summary>
        string CrearRegistroSinclog(TipoSincronizacion tipo, string codigoEmpresa, IEnumerable<SincroCompanyDTO> registros, string jsonGuids);
        string CrearRegistroSinclog(TipoSincronizacion tipo, string codigoEmpresa, string descripcion, string idlist);


        /// <summary>
        /// These calls address an existing sinclog entry by guidRegistro.
        /// </summary>
        void ActualizarRegistroSinclog(string guidRegistro, string attachmentId, string synctaskId);

        void ActualizarEstadoRegistroSinclog(string guidRegistro, int estado, string responseJson);

        /// <summary>
        /// InsertarHashEnSinclog and LeerHashDeSinclog form a write/read pair on the same
        /// guidRegistro.
        /// </summary>
        void InsertarHashEnSinclog(string guidRegistro, string hash);

        string LeerHashDeSinclog(string guidRegistro);


        /// <summary>
        /// The second overload adds a jsonResponse string to the estado update.
        /// </summary>
        void ActualizarGuidsAsociadosRegistroSinclog(string guidRegistro, int estado);
        void ActualizarGuidsAsociadosRegistroSinclog(string guidRegistro, int estado, string jsonResponse);



        /// <summary>
        /// Each single-row read here is keyed by empresa, ejercicio, factura, orden and impagado,
        /// and the matching update takes the DTO back.
        /// </summary>
        SN_PreviClDTO ObtenerRegistroSnPreviCl(string empresa, int ejercicio, string factura, int orden, int impagado);
        void UpdateSnPlevicl(SN_PreviClDTO registro);
        SN_CobrosDTO ObtenerRegistroSnCobros(string empresa, int ejercicio, string factura, int orden, int impagado);
        void UpdateSnCobros(SN_CobrosDTO registro);


        /// <summary>
        /// Unlike the other update calls, UpdateSnCfacven needs ejercicio passed again alongside
        /// the DTO.
        /// </summary>
        SN_CfacvenDTO ObtenerRegistroSnCfacven(string empresa, string factura, int ejercicio);
        void UpdateSnCfacven(SN_CfacvenDTO registro, int ejercicio);



        System.Data.DataTable ObtenerPrevisiones(string empresa, int ejercicio, string factura, string cliente);

        System.Data.DataTable GetCobrosModificadosCuyaFacturaNo(string codigoEmpresa);

        System.Data.DataTable GetPrevisionesModificadasCuyaFacturaNo(string codigoEmpresa);

        /// <summary>
        /// Takes the TablaIds type nested in SageNetworkSincroMethodManager, which is the same list
        /// type that _ObtenerListaIdsParaSincLog returns on the document business contract.
        /// </summary>
        void GarantizarEstadoActualizableEnBorrados(List<SageNetworkSincroMethodManager.TablaIds> listaGuids);

        String ObtenerRegistroSinclog(String codigoEmpresa);
    }}
