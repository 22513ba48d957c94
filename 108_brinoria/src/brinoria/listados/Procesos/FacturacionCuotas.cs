/*
 * Holds the shared state of a partial fee-billing class built on FacturacionBase: the date range,
 * the company and year read from global variables when an instance is created, the _lisAlbaranes
 * and _lisPrevisiones lists, a string-keyed map to Cuotas, and the form controls. The data access
 * object is either built by default or supplied by the caller. Two overridden properties turn
 * report options into print and send settings.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;

using brinoria.objetos;
using brinoria.@global;
using brinoria.listados.DataAccess;
using brinoria.docventatpv;

#endregion

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Clase que realiza la Facturacion Cuotas
    /// </summary>
    public partial class FacturacionCuotas : FacturacionBase
    {
        #region Atributos y Propiedades

        #region Atributos y Propiedades Comunes

        private DataTable _dtErrores;
        private DateTime? _dFechaDesde;
        private DateTime? _dFechaHasta;
        private String _cYear;

        /// <summary>
        /// Field initializers run on every new instance before the constructor body, so these
        /// values are copied from the globals when the object is created and do not follow later
        /// changes.
        /// </summary>
        private String _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        private DateTime _dFechaDocumento = DateTime.Today;
        private DateTime _dFechaOperacion = DateTime.Today;
        /// <summary>
        /// Reads the same global as _cEjercicioActivo below, once converted to an integer and once
        /// kept as text.
        /// </summary>
        private int _nAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));

        private Boolean _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        private String _cEjercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
        private String _cEjercicioPredeterminado = String.Empty;
        private readonly string _OpcionAlbFacConcepto = "chUnsoloalbaranfactu";

        private String _ConceptoDocumento;
        private String _ConceptoDocumentoAcumulado;
        private Int32 _TipoRemesa;
        private Boolean _lCargandoValoresListado;

        private int _OperacionTSucesivo = 26;
        public List<obveVanTPV> _lisAlbaranes = new List<obveVanTPV>();
        public List<brinoria.cliente.PrevisionCobro> _lisPrevisiones = new List<brinoria.cliente.PrevisionCobro>();

        private Dictionary<string, Cuotas> _dicAlbCuo = new Dictionary<string, Cuotas>();

        // Controles de Albaranes
        private ewcheckbox lochAlbaran;
        // Controles de Facturacion
        private ewcheckbox lochFactura;
        protected bool _UsarFechaOperacionNoTSucesivo = true;

        // Controles de Contabilizacion de Facturacion
        private ewcheckbox lochContabilizarFactura;
        private ewcheckbox lochAsiCon;
        //Controles de Remesa
        private ewcheckbox lochRemesa;
        private ewlabel lewlblBanco;
        private brinoria.txtbox.UserControls.txtCuentaBanco lotxtCuentaBanco;
        private brinoria.txtbox.UserControls.txtSerie loTxtSerie;

        private IFacturacionCuotasDA _facturacionCuotasDA;

        #endregion

        public ValoresFacturacionCuotas _ValorDefecto;

        #endregion

        #region Constructores

        public FacturacionCuotas()
        {
            // The parameterless constructor always creates the concrete FacturacionCuotasDA.
            _facturacionCuotasDA = new FacturacionCuotasDA();
        }

        public FacturacionCuotas(IFacturacionCuotasDA faturacionCuotasDA)
        {
            // Stores whatever implementation the caller passes in place of the default.
            _facturacionCuotasDA = faturacionCuotasDA;
        }

        #endregion

        #region Overrides de la clase Listado


        protected override bool _ImprimirFacturas
        {
            get
            {
                // Reads the boolean option lImprimir, passing false as the default argument.
                return _Opcion_Logico("lImprimir", false);
            }
        }

        protected override int _EnviarFacturasSageNetwork
        {
            get
            {
                // Reads the integer option nAutomaticoInmedia, passing 0 as the default argument.
                return _Opcion_Entero("nAutomaticoInmedia", 0);
            }
        }

        #endregion

    }
}
