/*
 * Declares the contract for building an accounting entry from an invoice. It covers header and
 * invoice data, totals, the DtoPP discount, retention settings, definitions, run options, and IVA
 * and counterpart lines held in BindingLists. Validation is split into _Before_Warnings and
 * _Before_Errors methods beside _GenerarAsientoFactura, and cobro/pago accounting has the same
 * three-method shape. Problems are carried in the settable _Warning and _Error message and number
 * pairs, and property changes through the PropertyChanged event.
 */
using brinoria.contabilidad;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.ewbase.Clases;

namespace brinoria.interficies
{
    /// <summary>
    /// Extends IDivisaOperable, so any implementation also carries that contract.
    /// </summary>
    public interface IAsientosFacturasGenerador : IDivisaOperable
    {
        // Addons
        Dictionary<string, object> _Addons { get; set; }

        // Cabecera
        DateTime _Fecha_Operacion { get; set; }
        DateTime _Fecha_Asiento { get; set; }
        string _CliPro { get; set; }
        /// <summary>
        /// _Nombre has only a getter, while _CliPro beside it can be set.
        /// </summary>
        string _Nombre { get; }
        string _ContrapartidaAsiento { get; set; }

        // Factura
        DateTime _Fecha_Factura { get; set; }
        string _Factura { get; set; }
        decimal _TotalFacturaTeorico { get; set; }
        decimal _TotalFacturaAsiento { get; set; }
        decimal _TotalBaseIva { get; set; }
        decimal _TotalIva { get; set; }
        decimal _TotalRecEquiv { get; set; }
        decimal _TotalBaseAntesPP { get; set; }
        decimal _TotalContrapartidas { get; set; }

        bool _Recc { get; set; }

        // DtoPP
        decimal _PrcDtoPP { get; set; }
        decimal _TotalDtoPP { get; set; }

        // Retencion
        bool _Retencion { get; set; } // Seleccio de retencio
        bool _RetencionSobreBase { get; set; } // Cuando calculemos la base a retener, seguiran calculos en funcion de la base
        bool _RetencionSobreTotal { get; set; } // Cuando calculemos la base a retener, seguiran calculos en funcion del total
        decimal _TotalBaseCalcRetencion { get; set; } // Base calculada en funcion si es sobre total o base
        string _Retencion_Codigo { get; set; }
        string _Retencion_Cuenta { get; set; }
        decimal _PrcRetencion { get; set; }
        decimal _TotalRetencion { get; set; }

        // Definiciones
        string _Definicion_Debe { get; set; }
        string _Definicion_Haber { get; set; }

        // Global / Parametros
        bool _GenerarPrev { get; set; }
        bool _PresentarAsiento { get; set; }
        bool _PresentarVencimientos { get; set; }
        bool _ContabilizarCobroPago { get; set; }
        string _ContabilizarCobroPago_Banco { get; set; }
        /// <summary>
        /// Nullable, so the cobro/pago can be left without a date.
        /// </summary>
        DateTime? _ContabilizarCobroPago_Fecha { get; set; }

        // Control de resultados
        string _Warning_Message { get; set; }
        int _Warning_Num { get; set; }

        string _Error_Message { get; set; }

        bool _LinkForm { get; set; }
        bool _LinkFormGenerador { get; set; }
        int _Error_Num { get; set; }

        bool _RecEquiv { get; set; }

        string _CifCliProVarios { get; set; }
        string _NombreCliProVarios { get; set; }

        /// <summary>
        /// Both line collections are BindingLists of types nested in AsientosFacturasGenerador.
        /// They raise ListChanged on add and remove, so bound grids follow those edits.
        /// </summary>
        BindingList<AsientosFacturasGenerador.TipoIvaLinea> _TipoIvaLineas { get; set; }
        BindingList<AsientosFacturasGenerador.ContraPartidaLinea> _ContrapartidasLineas { get; set; }

        bool _FormAsiento { get; set; }

        IAsientos _AsientoGenerado { get; set; }

        #region Metodos
        // Informacion
        Dictionary<string, object> _Informacion_SecundariaMante(string tcCuentaSecundaria);
        Dictionary<string, object> _Informacion_PlanesMante(string tcPlan);
        List<string> _Informacion_CuentaPlanes(string tcCuenta);
        List<string> _Informacion_AlmacenPlanes(string tcAlmacen);

        // Validaciones
        bool _GenerarAsientoFactura_Before_Warnings();
        bool _GenerarAsientoFactura_Before_Errors();

        // Generar Asiento
        bool _GenerarAsientoFactura();

        // Contabilizar Cobros/Pagos
        bool _Contabilizar_CobroPago_Before_Warnings();
        bool _Contabilizar_CobroPago_Before_Errors();
        bool _Contabilizar_CobroPago();

        // Globals
        bool _Actualizar_InfoRecc_RegIva();
        bool _ActualizarFacturaEnAlbaranes();

        // Externo
        bool _Show();

        // Internos
        void _DescargarDatos(bool tlDescargarTodo = false);
        void _ContraPartidas_Calcular_Total();
        void _Recalcular_Totales();
        /// <summary>
        /// Returns its two results, an amount and a bool, through out parameters instead of a
        /// return value.
        /// </summary>
        void _ImportePrevisionesGeneradas(out decimal tnImportePrev, out bool tlTodasContabilizadas);

        /// <summary>
        /// Receives a SecundariaLinea list, an amount and a TiposRepartoSecundarias value and
        /// returns void, so any effect falls on the list, its items or the implementation.
        /// tlFormatoVisual defaults to false.
        /// </summary>
        void _Niveles_Repartir_Importe(BindingList<AsientosFacturasGenerador.SecundariaLinea> tlstNiveles, decimal tnImporte, AsientosFacturasGenerador.TiposRepartoSecundarias teTipoReparto, bool tlFormatoVisual = false);

        bool _PermitirDeclararCliProVarios();

        /// <summary>
        /// This overload and the next differ only in the element type of tlstGiros, int or
        /// LineaGiro, and both default it to null. A call that omits the list or passes a bare null
        /// matches both, and the C# compiler rejects it as ambiguous, so pass a typed list or cast
        /// the null.
        /// </summary>
        bool _GenerarPrevisiones(bool tlRecc, List<int> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = null, DateTime? tdFechaOper = null);
        bool _GenerarPrevisiones(bool tlRecc, List<LineaGiro> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = null, DateTime? tdFechaOper = null);
		#endregion

		/// <summary>
		/// The event uses PropertyChangedEventHandler, but the interface does not inherit
		/// INotifyPropertyChanged, so code that checks for that interface will not find it through
		/// this one.
		/// </summary>
		event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Mode and type are read-only and use types nested in AsientosFacturasGenerador.
		/// </summary>
		AsientosFacturasGenerador.ModoGenerador _ModoGenerador { get; }
        AsientosFacturasGenerador.TipoGenerador _TipoGenerador { get; }
        bool _ModoCuadrarFactura { get; set; }
        bool _ModoRepeticionFactura { get; set; }

        /// <summary>
        /// _EntregasCliProPendientes has only a getter, while the two decimal totals after it are
        /// settable.
        /// </summary>
        EntregasFactura _EntregasCliProPendientes { get; }
        decimal _EntregasCliProLiquidadas { get; set; }
        decimal _EntregasAlbaranes { get; set; }

        int _Operacion { get; set; }
    }
}
