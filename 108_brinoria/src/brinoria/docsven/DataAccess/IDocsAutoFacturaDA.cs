using brinoria.interficies;
using System;
using System.Data;

namespace brinoria.docsven.DataAccess
{
    /// <summary>
    /// Interfaz de la capa de acceso a datos del objeto de datos DocsAutoFacturaDA.
    /// </summary>
    public interface IDocsAutoFacturaDA : IBaseDA
    {
        /// <summary>
        /// Renames a purchase invoice number from tcOldNumfra to tcNewNumfra for one company and
        /// supplier.
        /// </summary>
        bool _CambiarNumeroFacturaCompra(string tcEmpresa, string tcProveedor, string tcOldNumfra, string tcNewNumfra);

        /// <summary>
        /// LOAD :: GetAutoFacturaPorNumeroAutofactura
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcFactura"></param>
        /// <returns></returns>
        DataTable _GetAutoFacturaPorNumeroAutofactura(string tcEmpresa, string tcFactura);

        /// <summary>
        /// Looks up a self-billed invoice by its GUID instead of by company and invoice number.
        /// </summary>
        DataTable _GetAutoFacturaPorGuidAutofactura(string tcGuidAutoFactura);

        /// <summary>
        /// LOAD :: ControlExistenciaRegContadorAutofra
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcSerieAutoFactura"></param>
        void _ControlExistenciaRegContadorAutofra(string tcEmpresa, string tcSerieAutoFactura);

        /// <summary>
        /// LOAD :: GetDatosFacturaCompraOrigen
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcProveedor"></param>
        /// <param name="tcFacturaCompra"></param>
        /// <returns></returns>
        DataTable _GetDatosFacturaCompraOrigen(string tcEmpresa, string tcProveedor, string tcFacturaCompra);

        /// <summary>
        /// SAVE :: CrearActualizarRegistroAutoFactura
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcFacturaVentaAutoFactura"></param>
        /// <param name="tcUsuario"></param>
        /// <param name="tdFechaOper"></param>
        /// <param name="tcCliente"></param>
        /// <param name="tcIdFcFactu"></param>
        /// <param name="tcDetalleJson"></param>
        /// <param name="tcPortesJson"></param>
        /// <param name="tcDatosAdicionalesJson"></param>
        /// <param name="tcSiiframod"></param>
        /// <param name="tcSiinumder"></param>
        /// <param name="tnOperacion"></param>
        /// <param name="toDocCompraFactura"></param>
        /// <param name="tnInsertUpdate"></param>
        /// <param name="tcGuid_Id"></param>
        /// <returns></returns>
        bool _CrearActualizarRegistroAutoFactura(string tcEmpresa, string tcFacturaVentaAutoFactura, string tcUsuario, DateTime tdFechaOper, string tcCliente, string tcIdFcFactu, string tcDetalleJson, string tcPortesJson, string tcDatosAdicionalesJson, string tcSiiframod, string tcSiinumder, int tnOperacion, docscompra.ewDocCompraFACTURA toDocCompraFactura, out int tnInsertUpdate, out string tcGuid_Id);

        /// <summary>
        /// DELETE :: BorrarRegistroAutoFactura
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcProveedor"></param>
        /// <param name="tcNumeroAutoFactura"></param>
        /// <returns></returns>
        bool _BorrarRegistroAutoFactura(string tcEmpresa, string tcProveedor, string tcNumeroAutoFactura);

        /// <summary>
        /// LOAD :: ewDocCompraAUTOFACTURLEVEN :: Load
        /// </summary>
        /// <param name="tcArticulo"></param>
        /// <returns></returns>
        string _ObtenerFamiliaArticulo(string tcArticulo);

        /// <summary>
        /// ewDocCompraAUTOFACTURLEVEN :: FacturaCompraTieneAutoFacturaGenerada
        /// ewDocCompraAUTOFACTURACION :: GetArrayFacturasSeleccionadasAFacturar
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcProveedor"></param>
        /// <param name="tcNumeroAutoFactura"></param>
        /// <returns></returns>
        bool _FacturaCompraTieneAutoFacturaGenerada(string tcEmpresa, string tcProveedor, string tcNumeroAutoFactura);

        /// <summary>
        /// LOAD :: ewDocCompraAUTOFACTVENLECO
        /// </summary>
        /// <returns></returns>
        DataTable _SeriesDocumentoAutofactura();

        /// <summary>
        /// LOAD :: ewDocCompraAUTOFACTURLEVEN
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcProveedor"></param>
        /// <param name="tcNumfra"></param>
        /// <returns></returns>
        DataTable _GetRecargoFacturaCompra(string tcEmpresa, string tcProveedor, string tcNumfra);

        /// <summary>
        /// LOAD :: ewDocCompraAUTOFACTURLEVEN
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcProveedor"></param>
        /// <param name="tcNumfra"></param>
        /// <returns></returns>
        DataTable _GetRetencionFacturaCompra(string tcEmpresa, string tcProveedor, string tcNumfra);
    }
}
