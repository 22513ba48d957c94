using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.contabilidad;
using brinoria.formul;

namespace brinoria.interficies
{
    /// <summary>
    /// An accounting entry; _TotalDebe and _TotalHaber are read-only and come from the lines, so an
    /// entry is balanced when they match.
    /// </summary>
    public interface IAsientos : IDivisaOperable
    {

        #region Atributos

        /// <summary>
        /// New entries take eTipoOrigenAsiento.Defecto unless _New is given another origin.
        /// </summary>
        eTipoOrigenAsiento _OrigenAsiento { get; set; }

        string _Empresa { get; set; }

        Int32 _Numero { get; set; }

        string _Tipo { get; set; }

        string _Factura { get; set; }

        string _Proveedor { get; set; }

        int _Arqueo { get; set; }

        string _Referencia { get; set; }

        string _Archivo { get; set; }

        string _Libro { get; set; }

        /// <summary>
        /// _Guid is a string key held apart from _Numero.
        /// </summary>
        string _Guid{ get;set;}

        string _Mensaje_Error { get; set; }

        //Lista de incidencias bloqueantes que impiden guardar el asiento
        BindingList<string> _IncidenciasBloqueantes { get; }

        //Lista de incidencias no bloqueantes que no impiden guardar el asiento
        BindingList<string> _IncidenciasNoBloqueantes { get; }

        /// <summary>
        /// Lista de incidencias bloqueantes de aviso que impiden guardar el asiento.
        /// </summary>
        BindingList<string> _IncidenciasBloqueantesAdvert { get; }

        /// <summary>
        /// Flag that goes with _IncidenciasBloqueantesAdvert.
        /// </summary>
        Boolean _lbIncidenciasBloqueantesAdvert { get; set; }

        bool _EnUso { get; set; }

        /// <summary>
        /// Read-only; it tells the caller the entry must not be changed.
        /// </summary>
        bool _Solo_Lectura { get; }

        FormBase _oForm { get; set; }

        /// <summary>
        /// The lines can be replaced, but _LineasIVA is read-only and tied to this entry.
        /// </summary>
        BindingList<IAsientosLinea> _Lineas { get; set; }

        BindingList<IAsientosDatosIva> _LineasIVA { get; }

        DateTime? _FechaGenerarPrevision { get; set; }

        Decimal _TotalDebe { get; }

        Decimal _TotalHaber { get; }

        /// <summary>
        /// Totals in the entry currency; the ones above are in the company currency.
        /// </summary>
        Decimal _TotalDebeDiv { get; }

        Decimal _TotalHaberDiv { get; }

        Boolean _Recc { get; set; }

        int _Operacion { get; set; }

        ewBonotera _Navegacion { get; set; }

        /// <summary>
        /// Indica el tipo de movimiento.
        /// </summary>
        eTipoMovimientoAsiento _TipoMovimientoAsiento { get; }

        /// <summary>
        /// Clase para indicar los datos del detalle de iva exento del asiento. Si el asiento no es un asiento de factura este valor estará a nothing.
        /// </summary>
        IAsientosDatosIvaExento _DatosIvaExento { get; set; }

        /// <summary>
        /// Datos adicionales de las facturas.
        /// SII.
        /// </summary>
        IDatosAdicionalesFactura _DatosAdicionalesFactura { get; }

        /// <summary>
        /// Referencia catastral si tiene más de una referencia deberíamos crear un nuevo objeto que serían los datos de referencia catastral, en este caso no me parece adecuado disponer esta variable directamente en el objeto.
        /// </summary>
        BindingList<IAsientosDatosReferenciaCatastral> _DatosReferenciaCatastral { get; set; }

        /// <summary>
        /// Referencia de las lineas de IVA exento.
        /// </summary>
        BindingList<IAsientosDatosEOS> _DatosEOS { get; set; }

        /// <summary>
        /// Cif del proveedor.
        /// </summary>
        string _Cif { get; set; }

        /// <summary>
        /// Nombre del proveedor / cliente.
        /// </summary>
        string _Nombre { get; set; }

        /// <summary>
        /// Indica si el asiento es un asiento de conversión. Nos lo indica la funcionalidad de otros controles.
        /// </summary>
        Boolean _Conversion { get; set; }

        /// <summary>
        /// Movement type kept as an int, apart from the enum in _TipoMovimientoAsiento.
        /// </summary>
        int _Tipo_mov { get; set; }

        /// <summary>
        /// Indica si el asiento ha sido conciliado, de forma que no se pueda modificar
        /// </summary>
        Boolean _Conciliado { get; }

        /// <summary>
        /// SII data, held apart from _DatosAdicionalesFactura.
        /// </summary>
        IAsientosSII _DatosSII { get; set; }

        /// <summary>
        /// Indica si la factura ha sido exportada a ISV.
        /// </summary>
        Boolean _ISV { get; set; }

        /// <summary>
        /// Fecha de exportación a ISV.
        /// </summary>
        DateTime? _ExportarISV { get; }

        #region Transitario

        /// <summary>
        /// Read-only transit data; _EsTransitarioDUA marks the DUA case.
        /// </summary>
        string _CuentaTransitario
        {
            get;
        }

        string _FacturaTransitario
        {
            get;
        }

        bool _EsTransitarioDUA
        {
            get;
        }

        int _AsientoTransitario
        {
            get;
        }
        #endregion

        /// <summary>
        /// A settable flag that marks an automatic proposal.
        /// </summary>
        bool _PropuestaAutomatica
        {
            get; set;
        }

        /// <summary>
        /// Indica si el asiento es de gastos
        /// </summary>
        bool _Expenses { get; }

        #region ReportId y facturas
        /// <summary>
        /// Propiedad ReportId de los Asientos
        /// </summary>
        string _ReportId { get; }

        /// <summary>
        /// Facturas del asiento.
        /// </summary>
        List<IAsientosBaseDatosIva> _Facturas { get; }

        #endregion

        #endregion

        #region Métodos

        /// <summary>
        /// Función que indica al método compartido que se tiene que generar un nuevo asiento.
        /// </summary>
        Boolean _New(eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto);

        /// <summary>
        /// Función que indica al método compartido que se tiene que generar un nuevo asiento.
        /// </summary>
        Boolean _New(string tcEmpresa, eTipoOrigenAsiento teOrigenAsiento = eTipoOrigenAsiento.Defecto);

        /// <summary>
        /// Loads by key string, or by company and number.
        /// </summary>
        bool _Load();
        bool _Load(string tcAsi);
        bool _Load(string tcEmpresa, Int32 tnNumero);
        bool _Save();
        /// <summary>
        /// The parameterless form; the overload below lets the caller turn the validations off.
        /// </summary>
        bool _Delete();
        /// <summary>
        /// 19/12/2012. Devuelve VERDADERO si ha borrado el Asiento.
        /// </summary>
        /// <param name="tlActivarValidaciones">Es pasado para permitir Eliminar Asientos NO Config</param>
        /// <returns>VERDADERO si ha borrado el asiento.</returns>
        Boolean _Delete(Boolean tlActivarValidaciones);

        /// <summary>
        /// Elimina el asiento indicado.
        /// </summary>
        /// <param name="tcAsi">Asiento a eliminar</param>
        /// <returns>VERDADERO si ha borrado el asiento.</returns>
        bool _Delete(string tcAsi);

        /// <summary>
        /// _Show_Asiento_Vacio shows a blank entry rather than this one.
        /// </summary>
        void _Show();

        void _Show_Asiento_Vacio();

        bool _Print();

        /// <summary>
        /// true locks the document and false unlocks it.
        /// </summary>
        void _Bloquear_Documento(bool tlBloqueo);


        /// <summary>
        /// Funcion que compara el documento origen del documento antes de editar que estará guardado en el objeto con el actul de la
        /// pantalla, si son distintos muestra un mensaje confirmando si se quiere guardar.
        /// </summary>
        /// <param name="tlAbandonaDocumento">Indica si se está abandonando el documento.</param>
        /// <returns> VERDADERO si los datos se han grabado o FALSO si se ha producido un error.</returns>
        bool _Es_Valido(Boolean tlAbandonaDocumento = false);

        /// <summary>
        /// tbNoValidarDocumento skips validation before leaving; tlSalirDocumento marks a full exit
        /// from the document.
        /// </summary>
        Boolean _Abandonar_Documento(Boolean tbNoValidarDocumento = false, Boolean tlSalirDocumento = false);
        Boolean _Documento_Vacio();

        void _DescargarDatos();

        /// <summary>
        /// With no argument a new blank line is added; the overload adds the line given.
        /// </summary>
        IAsientosLinea _AddLinea();

        IAsientosLinea _AddLinea(IAsientosLinea toAsientoLinea);

        /// <summary>
        /// Función para comprobar si un asiento existe.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tnNumero"></param>
        /// <param name="tcEjercicio"></param>
        /// <returns>Retonamos si existe o no el asiento.</returns>
        Boolean _Existe(string tcEmpresa, int tnNumero, string tcEjercicio = "GESTION");

        /// <summary>
        /// Función para indicar si un asiento está descuadrado.
        /// </summary>
        Boolean _Asiento_Descuadrado();

        /// <summary>
        /// Función para importar el contenido del asiento en sí mismo. Importar los datos directamente.
        /// </summary>
        /// <param name="toAsiento"></param>
        void _Clonar(IAsientos toAsiento);

        /// <summary>
        /// Función para importar el contenido del las líneas en sí mismo.
        /// </summary>
        /// <returns>Retornamos la colección de líneas copiada.</returns>
        BindingList<IAsientosLinea> _ClonarLineas(IAsientos toAsiento);

        /// <summary>
        /// Método que devuelve la cuenta del cliente
        /// </summary>
        /// <returns>Cuenta del cliente si no existe cuenta devuelve null</returns>
        string _Cuenta_Cliente(int tnLinea = 0);

        /// <summary>
        /// Método que devuelve la cuenta del proveedor
        /// </summary>
        /// <returns>Cuenta del proveedor si no existe cuenta devuelve null</returns>
        string _Cuenta_Proveedor(int tnLinea = 0);

        /// <summary>
        /// Función para obtener el número de asiento en función de si es un AST o SA, etc.
        /// </summary>
        /// <returns>0 si todo ha ido bien, -1 si no existe el asiento, -2 si existe más de un asiento.</returns>
        int _ObtenerNumeroAsiento();

        /// <summary>
        /// Shows the forecasts linked to this entry.
        /// </summary>
        void _MostrarPrevisiones();

        /// <summary>
        /// Función que nos indica si una factura es rectificativa de documentos anteriores en la misma empresa.
        /// </summary>
        /// <param name="tdFecha">Función que nos indica si una factura es rectificativa de documentos en la misma empresa.</param>
        /// <returns>True o False.</returns>
        Boolean _EsFacturaRectificativa(ref DateTime? tdFecha);

        /// <summary>
        /// Función que nos indica el tipo de libro en función del tipo de desgloce del asiento.
        /// </summary>
        eTipoLibroSII _TipoLibroSII();
        
        /// <summary>
        /// Each of these returns true when the mark was stored.
        /// </summary>
        bool _MarcarAsientoLiquidacion();

        bool _MarcarTipoMovimientoAsiento(eTipoMovimientoAsiento tipoMovimientoAsiento);

        bool _DesmarcarAsientoExportadoISV();

        bool _DesmarcarAsientoEnviadoSII();

        bool _ActualizarDocumentoAsociado(string tcDocumento);


        ///<summary>
        ///Función que devuelve la fecha de una factura o de la propia factura/pedido/albarán
        ///</summary>
        ///<param name="tcFactura">Factura de la que necesitas la fecha</param>
        ///<param name="tlFechaOperacion">VERDADERO si se quiere la fecha de operación</param>
        ///<param name="tnLinea">Línea del asiento</param>
        DateTime _FechaFactura(Boolean tlFechaOperacion = false, int tnLinea = 0);
        /// <summary>
        /// The parameterless-invoice form works on the entry's own invoice; this one names the
        /// invoice; tnLinea picks the line.
        /// </summary>
        DateTime _FechaFactura(string tcFactura, Boolean tlFechaOperacion = false, int tnLinea = 0);
        
        #region Métodos Clonar Decabridos
        /// <summary>
        /// Función que nos devuelve una copia de la colección de la referencia catastral.
        /// </summary>
        /// <param name="toReferenciaCatastral"></param>
        BindingList<IAsientosDatosReferenciaCatastral> _ClonarReferenciaCatastral(BindingList<IAsientosDatosReferenciaCatastral> toReferenciaCatastral);

        /// <summary>
        /// Función que nos devuelve una copia de la colección de los datos EOS.
        /// </summary>
        /// <param name="toEOS"></param>
        BindingList<IAsientosDatosEOS> _ClonarEOS(BindingList<IAsientosDatosEOS> toEOS);

        /// <summary>
        /// Devuelve la función de _DatosEOS filtrada por el tipo de cuenta tcTipoCuenta
        /// </summary>
        /// <param name="teTipoCuenta"></param>
        BindingList<IAsientosDatosEOS> _LineasEOS(eTipoCuenta teTipoCuenta);
        #endregion

        /// <summary>
        /// Función que calcula el total del asiento, asignándolo a las variables nImporteDebeHaberBase y nImporteDebeHaber, y comprueba que el asiento esté cuadrado.
        /// </summary>
        /// <returns>Cuadre del asiento</returns>
        bool _CuadrarAsientosDivisa();

        #region Métodos Incorporados de _Previsiones

        /// <summary>
        /// Función para generar las Previsiones a partir de los Asientos. 
        /// Si existe le elimina
        /// Incluye las dos opciones--
        /// </summary>
        bool _GenerarPrevisiones();

        /// <summary>
        /// Función para generar las Previsiones a partir de los Asientos. 
        /// Si existe no le elimina.
        /// </summary>
        /// <param name="tcFactura"></param>
        /// <param name="tcCuenta"></param>
        /// <param name="teTipoAsiento"></param>
        bool _GenerarPrevisiones(string tcFactura, string tcCuenta, eTipoAsiento teTipoAsiento);
        #endregion
        #region Totales de Asientos con Parámetros
        /// <summary>
        /// Devuelve el importe total. Debe – Haber
        /// </summary>
        /// <param name="tcFactura">Número de la factura para hallar el total</param>
        /// <param name="tcCuenta">Cuneta para hallar el total si es en Clientes 4300* Si es en Proveedores 4000*</param>
        /// <param name="tlDivisa">FALSO = Hallamos el total en moneda del asiento // VERDADERO = Hallamos el a través de la divisa del cliente.</param>
        /// <returns>Retornamos el importe Debe - Haber</returns>
        decimal _ImporteTotalPrevisiones(string tcFactura, string tcCuenta, bool tlDivisa = false);

        /// <summary>
        /// Devuelve la base y cuota de la factura.
        /// </summary>
        /// <param name="nBaseImpo">Retorno de la base imponible</param>
        /// <param name="nCuotaIva">Retorno de la cuota del Iva</param>
        /// <param name="tcFactura">Factura obligatoria</param>
        /// <param name="tcCuenta">Cuenta obligatoria</param>
        /// <param name="tlDivisa">FALSO para moneda empresa, VERDADERO para moneda asiento</param>
        void _ImporteBaseCuotaIvaPrevisiones(ref decimal nBaseImpo, ref decimal nCuotaIva, string tcFactura, string tcCuenta,
                                             bool tlDivisa = false);
        #endregion

        /// <summary>
        /// Refresca los datos del asiento.
        /// </summary>
        /// <param name="tlSave">Indica si se guarda el asiento</param>
        void _Refresh(bool tlSave = false);

        #endregion
    }
}




#pragma warning restore 1591
