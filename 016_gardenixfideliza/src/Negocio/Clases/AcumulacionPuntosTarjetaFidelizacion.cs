/*
 * Holds the state of one loyalty-card points operation, either accumulating points or cancelling
 * them, and opens the form that works on it. The constructor looks up the loyalty add-on through
 * the shared AddonsController and records an error message if the add-on or its _FidelizaWS is
 * missing. The caller then fills the public properties (card numbers, customer, points, point
 * values, amount, document) and sets _TipoProceso, which keeps the display wording in step. Last,
 * _Show creates frmAcumulacionPuntosTarjetaFidelizacion with this instance, so the form reads and
 * writes the same state, and opens it modal or modeless.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using brinoria.db;
using CallaBex.S50.Addons;
using gardenix.fideliza.Visual.Forms;
using brinoria.formul;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class AcumulacionPuntosTarjetaFidelizacion
    {
        /// <summary>
        /// Assigned only by the constructor, and only when the add-on is found; otherwise it stays
        /// null.
        /// </summary>
        public gardenix.fideliza.fideliza _ofideliza;
        public FormBase _FormAssociat;
        private object _oDocumento;
        private decimal _nValor_Punto;
        private decimal _nValor_Punto_Liq;
        private decimal _nPuntos;
        private decimal _nFactorPtos;
        private decimal _nPuntosAcumulados;
        private decimal _nImporte;
        public Dictionary<string, object> _dicCab_AV;
        public DataTable _dtPuntos;

        /// <summary>
        /// The constructor sets this instead of throwing, so a caller must check it after
        /// construction before relying on _ofideliza.
        /// </summary>
        public string _Error_Message = "";
        /// <summary>
        /// Read by _Show: true calls _ShowDialog, false calls the non-blocking _Show.
        /// </summary>
        public bool _ShowFormModal = true;
        /// <summary>
        /// Wording for the process and its verb, changed only by the _TipoProceso setter together
        /// with _eTipoProceso.
        /// </summary>
        string _cTipoProceso = "acumulación";
        string _cTipoAccion = "acumular";
        _TiposProceso _eTipoProceso = _TiposProceso.Cancelacion;
        string _cTarjeta = "";
        string _cTarjetaPrincipal = "";
        string _cTarjetaFidelizacion = "";
        string _cTarjetaCliente = "";
        string _cNombreCliente = "";
        string _cAniversario = "";
        string _cEjercicio = "";
        
        /// <summary>
        /// Looks the add-on up by FIDELIZA._NombreAddOn and casts it to the fideliza type.
        /// </summary>
        public AcumulacionPuntosTarjetaFidelizacion()
        {
            IAddonsManager _om = AddonsController.Instance.AddonsManager;
            object _oAddIn = _om.GetAddon(FIDELIZA._NombreAddOn);
            if(_oAddIn != null)
            {
                _ofideliza = (gardenix.fideliza.fideliza)_oAddIn;
                // An add-on without a web-service object gives the same message as a missing
                // add-on, but _ofideliza is still kept in that case.
                if(_ofideliza._FidelizaWS == null)
                {
                    _Error_Message = "Revise los datos de la configuración del módulo.";
                    return;
                }    
            }
            else
            {
                _Error_Message = "Revise los datos de la configuración del módulo.";
                return;
            }          
        }

        /// <summary>
        /// Declared dynamic, so member access on the document is resolved at run time, not checked
        /// at compile time.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        public _TiposProceso _TipoProceso
        {
            get
            {
                return _eTipoProceso;
            }
            // Only Cancelacion selects the cancellation wording; every other value selects
            // accumulation. For example, setting Cancelacion gives "cancelación" and "cancelar".
            set
            {
                _eTipoProceso = value;
                if(_eTipoProceso == _TiposProceso.Cancelacion)
                {
                    _cTipoProceso = "cancelación";
                    _cTipoAccion = "cancelar";
                }
                else
                {
                    _cTipoProceso = "acumulación";
                    _cTipoAccion = "acumular";
                }
            }
        }

        /// <summary>
        /// This and the following properties just store and return values, with no checks on range
        /// or format.
        /// </summary>
        public decimal _Valor_Punto
        {
            get
            {
                return _nValor_Punto;
            }
            set
            {
                _nValor_Punto = value;
            }
        }

        public decimal _Valor_Punto_Liq
        {
            get
            {
                return _nValor_Punto_Liq;
            }
            set
            {
                _nValor_Punto_Liq = value;
            }
        }

        public string _Tarjeta
        {
            get
            {
                return _cTarjeta;
            }
            set
            {
                _cTarjeta = value;
            }
        }

        public string _TarjetaPrincipal
        {
            get
            {
                return _cTarjetaPrincipal;
            }
            set
            {
                _cTarjetaPrincipal = value;
            }
        }

        public string _TarjetaFidelizacion
        {
            get
            {
                return _cTarjetaFidelizacion;
            }
            set
            {
                _cTarjetaFidelizacion = value;
            }
        }

        public string _TarjetaCliente
        {
            get
            {
                return _cTarjetaCliente;
            }
            set
            {
                _cTarjetaCliente = value;
            }
        }

        public string _NombreCliente
        {
            get
            {
                return _cNombreCliente;
            }
            set
            {
                _cNombreCliente = value;
            }
        }

        public decimal _Puntos
        {
            get
            {
                return _nPuntos;
            }
            set
            {
                _nPuntos = value;
            }
        }

        public decimal _FactorPtos
        {
            get
            {
                return _nFactorPtos;
            }
            set
            {
                _nFactorPtos = value;
            }
        }

        public decimal _PuntosAcumulados
        {
            get
            {
                return _nPuntosAcumulados;
            }
            set
            {
                _nPuntosAcumulados = value;
            }
        }

        public decimal _Importe
        {
            get
            {
                return _nImporte;
            }
            set
            {
                _nImporte = value;
            }
        }

        public string _Aniversario
        {
            get
            {
                return _cAniversario;
            }
            set
            {
                _cAniversario = value;
            }
        }

        public string _Ejercicio
        {
            get
            {
                return _cEjercicio;
            }
            set
            {
                _cEjercicio = value;
            }
        }

        public void _Show()
        {
            // Passing this lets the form share this instance's state, so values the form changes
            // show up here after a modal dialog closes.
            _FormAssociat = new frmAcumulacionPuntosTarjetaFidelizacion(this);
            if(_FormAssociat == null) { return; }

            if(_ShowFormModal)
            {
                _FormAssociat._ShowDialog();
            }
            else
            {
                _FormAssociat._Show();
            }
        }        
    }
}
