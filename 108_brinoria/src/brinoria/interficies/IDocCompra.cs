/*
 * Defines purchase documents as three parts: a header, lines and a footer. These are tied together
 * by the generic IDocCompra, whose type parameters are constrained to IDocCompraCab, IDocCompraLin
 * and IDocCompraPie. A concrete document therefore names its own part types and gets typed
 * _Cabecera, _Lineas and _Pie back. Lines also carry the common IDocumentLinea members. The footer
 * holds the VAT table and the totals, which _Calcular_Iva returns through ref accumulators.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.botones.UserControls;
using brinoria.docscompra;
using brinoria.ewbase;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para la cabecera de los documentos de compra.
    /// </summary>
    public interface IDocCompraCab
    {
        DateTime _Fecha { get; set; }

        string _Almacen { get; set; }

        string _Operario { get; set; }

        /// <summary>
        /// _oOperario, _oDivisa and _oProveedor each stand beside a string property of the same
        /// base name, giving the object form next to the code.
        /// </summary>
        Operario _oOperario { get; set; }

        string _FormaPago { get; set; }

        string _Divisa { get; set; }

        Divisa _oDivisa { get; set; }

        /// <summary>
        /// The header declares the same currency members as IDivisaOperableTipoCambio (_Divisa,
        /// _oDivisa, _Cambio, _Fecha, _TipoCambio, _Mensaje_Info_Cambio) without inheriting it. A
        /// class implementing both interfaces satisfies them with the same members.
        /// </summary>
        eTipoCambio _TipoCambio { get; set; }

        string _Mensaje_Info_Cambio { get; set; }

        decimal _Cambio { get; set; }

        bool _Comms { get; set; }

        /// <summary>
        /// The _ImpDivisa/_Importe pair follows the same naming as the line's
        /// _ImporteDivisa/_Importe and the footer's _TotalImporteDivisa/_TotalImporte.
        /// </summary>
        decimal _ImpDivisa { get; set; }

        decimal _Importe { get; set; }

        string _Obra { get; set; }

        string _Observacio { get; set; }

        decimal _Stock_Coef { get; set; }

        string _Proveedor { get; set; }

        Proveedor _oProveedor { get; set; }

        string _Factura { get; set; }

        bool _Traspasado { get; set; }

        bool _Impreso { get; set; }

        /// <summary>
        /// _Guid_Id and _Created are get-only through this interface, while _Modified can be set,
        /// so callers of the interface cannot assign identity or creation time.
        /// </summary>
        string _Guid_Id { get; }

        DateTime _Created { get; }

        DateTime _Modified { get; set; }

        bool _ActualizarCambioFecha { get; set; }

        bool _Load(DataRow tdrCab);

        /// <summary>
        /// Returns nothing, unlike _Save on the line and document interfaces, which return bool.
        /// </summary>
        void _Save();

        bool _DescargarDatos();

        /// <summary>
        /// Typed as object, so the compiler does not check what kind of header is passed.
        /// </summary>
        void _Clonar(object toCabecera);

        bool _Cambiar_Caracteristicas_Proveedor(Proveedor toProveedorNuevo);

        bool _TraspasadoEjercicio { get; }

        string _Referencia { get; set; }
    }

    /// <summary>
    /// Interfaz para las líneas de los documentos de compra.
    /// </summary>
    public interface IDocCompraLin : IDocumentLinea
    {
        Articulo _oArticulo { get; set; }

        string _Cuenta { get; set; }

        string _Definicion { get; set; }

        decimal _Cajas { get; set; }

        decimal _Peso { get; set; }

        decimal _Precio { get; set; }

        decimal _PrecioDivisa { get; set; }

        string _TipoIva { get; set; }

        decimal _Coste { get; set; }

        decimal _Dto1 { get; set; }

        decimal _Dto2 { get; set; }

        /// <summary>
        /// Get-only here; the only line member that takes amounts as arguments is _Importe_Linias.
        /// </summary>
        decimal _Importe { get; }

        decimal _ImporteDivisa { get; }

        int _TipoPrec { get; set; }

        decimal _Dto3 { get; set; }

        decimal _Dto4 { get; set; }

        decimal _Dto5 { get; set; }

        decimal _Dto6 { get; set; }

        string _Asi { get; set; }

        string _Escandal { get; set; }

        bool _UsaSeries { get; set; }

        bool _UsaLotes { get; set; }

        /// <summary>
        /// _Proveedor, _UnidadesConSerie and _Nombre_Cliente are read-only on the line, while
        /// _Cliente can be set.
        /// </summary>
        string _Proveedor { get; }

        int _UnidadesConSerie { get; }

        string _Cliente { get; set; }

        string _Nombre_Cliente { get; }

        bool _ControlBorradoInterno { get; set; }

        decimal _Servidas { get; set; }

        decimal _CajaServ { get; set; }

        bool _Traspasando { get; set; }

        /// <summary>
        /// _Doc, _Doc_Lin, _Doc_Num, _Doc_Unid and _Doc_Caja form one group of related-document
        /// fields on the line.
        /// </summary>
        int _Doc { get; set; }

        int _Doc_Lin { get; set; }

        string _Doc_Num { get; set; }

        decimal _Doc_Unid { get; set; }

        decimal _Doc_Caja { get; set; }

        object _Traspasar_Extensiones { get; set; }

        bool _Save();

        /// <summary>
        /// Calling _Delete() with no arguments uses tlCapsalera = true, tlUltimo = false and
        /// tlForzar = false. _Delete_After() defaults tlPresentarMensaje to true.
        /// </summary>
        bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false);

        bool _Delete_After(bool tlPresentarMensaje = true);

        void _Load(DataRow tdrLinea);

        void _Clonar(object toLinea);

        void _Importe_Linias(decimal tnImporte, decimal tnImporteDivisa);

        /// <summary>
        /// tlRevisarPrecio defaults to true here, while _Recalcular_Precio and _Recalcular_Lineas
        /// default tlModifUnid to false.
        /// </summary>
        void _Recalcular_Importe(bool tlRevisarPrecio = true);

        void _Recalcular_Stock();

        void _Recalcular_Precio(bool tlModifUnid = false);

        void _Recalcular_Lineas(bool tlModifUnid = false);

        void _Calcular_Peso(decimal tnPeso = 0m);

        /// <summary>
        /// tcTipoIva is optional, so a call can pass only the supplier and the company.
        /// </summary>
        void _Tipo_Iva_Linia(string tcProveedor, string tcEmpresa, string tcTipoIva = "");

        void _ComprobacionesCalculoPreciosLinea();

        bool ProvieneDeUnDeposito();
    }

    /// <summary>
    /// Interfaz para el pie de los documentos de compra.
    /// </summary>
    public interface IDocCompraPie
    {
        decimal _DtoPP { get; set; }

        DataTable _Iva { get; set; }

        decimal _TotalDocumento { get; }

        decimal _TotalBase { get; }

        decimal _TotalPP { get; }

        bool _RecEquiv { get; set; }

        decimal _TotalImporte { get; }

        decimal _TotalImporteDivisa { get; }

        IPortes _Portes { get; set; }

        /// <summary>
        /// The retention amount and its document percentage are read-only, while _RetencionPorcen
        /// and _RetencionModo can be set.
        /// </summary>
        decimal _RetencionDoc { get; }

        decimal _RetencionDocPorcen { get; }

        decimal _RetencionPorcen { get; set; }

        Proveedor.TipoRetencion _RetencionModo { get; set; }

        clsRetencionCompras _oRetencion { get; set; }

        void _Load(DataRow tdrPie);

        bool _DescargarDatos();

        void _Clonar(object toPie);

        /// <summary>
        /// Takes five ref decimals, so the caller must pass assignable variables that the
        /// implementation may update. It also returns a DataTable, the same type as _Iva.
        /// </summary>
        DataTable _Calcular_Iva(ref decimal tnTotalSinIva, ref decimal tnTotalConIva, ref decimal tnTotalPronto, ref decimal tnRetencionDoc, ref decimal tnRetencionDocPorcen);

        void _Calcular_Total();
    }

    /// <summary>
    /// Interfaz para los documentos de compra.
    /// </summary>
    public interface IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocumentoTipado
        where _TipoDocCompraCab : IDocCompraCab
        where _TipoDocCompraLin : IDocCompraLin
        where _TipoDocCompraPie : IDocCompraPie
    {
        /// <summary>
        /// The document also implements IDocumentoTipado, so it exposes _TipoDocumento besides
        /// these members.
        /// </summary>
        string _Empresa { get; set; }

        string _Numero { get; set; }

        bool _EnUso { get; set; }

        string _Mensaje_Error { get; set; }

        string _ReportBase { get; set; }

        string _FormImp { get; set; }

        /// <summary>
        /// _Solo_Lectura and _LinkForm are get-only at document level, matching the read-only
        /// _LinkForm on IDocumentLinea.
        /// </summary>
        bool _Solo_Lectura { get; }

        bool _LinkForm { get; }

        _TipoDocCompraCab _Cabecera { get; set; }

        /// <summary>
        /// The lines are a BindingList of the bound line type, which WinForms data binding can
        /// observe for added and removed items.
        /// </summary>
        BindingList<_TipoDocCompraLin> _Lineas { get; set; }

        _TipoDocCompraPie _Pie { get; set; }

        ewBonotera _Navegacion { get; set; }

        /// <summary>
        /// tcEjercicio defaults to "GESTION", the same default that _Existe uses, so both look in
        /// the same place unless told otherwise.
        /// </summary>
        bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "", string tcEjercicio = "GESTION");

        bool _New(string tcEmpresa, string tcNumero = "", string tcProveedor = "");

        bool _Save();

        bool _Delete();

        bool _Es_Valido(bool tlAbandonaDocumento = true);

        bool _Borrar_Capsalera(bool tlDescargarDatos = true);

        /// <summary>
        /// toResultadoDefecte gives the implementation a result to use as the default.
        /// </summary>
        DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte);

        bool _Existe(string tcEmpresa, string tcNumero, string tcProveedor = "", string tcEjercicio = "GESTION");

        bool _TraspasoEntreDocumentosEnUso();

        void _Desbloquear_Documento();

        /// <summary>
        /// Three overloads: a call with no arguments or only an int binds here. Passing an Articulo
        /// binds the second overload, and passing an existing line binds the third. Each defaults
        /// its insert position to -1.
        /// </summary>
        _TipoDocCompraLin _AddLinea(int tnInsertLinea = -1);

        _TipoDocCompraLin _AddLinea(Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0m, decimal tnPrecio = 0m, decimal tnPeso = 0m);

        _TipoDocCompraLin _AddLinea(_TipoDocCompraLin toDocLinea, int tnInserLinea = -1);

        void _Totalizar();

        void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta);

        bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true);

        _TipoDocCompraLin _FindLinea(int tnLinea);

        _TipoDocCompraLin _FindEscandal(string tcEscandal);

        /// <summary>
        /// Both flags default to false.
        /// </summary>
        bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false);

        /// <summary>
        /// Both _Duplicar overloads return the same closed generic interface, so the copy keeps the
        /// caller's header, line and footer types.
        /// </summary>
        IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> _Duplicar(string tcProveedor);

        IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> _Duplicar(string tcProveedor, bool tlAplicarCondicionesProveedor, bool tlAplicarPreciosProveedor);

        bool _DuplicarAsignarProveedor(string tcProveedor);

        /// <summary>
        /// tlSave defaults to false.
        /// </summary>
        void _Refresh(bool tlSave = false);
    }
}
