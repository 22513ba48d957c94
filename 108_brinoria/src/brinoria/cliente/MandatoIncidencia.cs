/*
 * Holds the data of one mandate incident: identifiers for invoice, client, mandate and bank,
 * incident text, an optional due date, a severity level and two free slots for an image and any
 * associated object. Every property passes straight through to its backing field, with no
 * validation and no change notification.
 */
namespace brinoria.cliente
{
    public class MandatoIncidencia
    {
        /// <summary>
        /// String fields start as empty strings, so a new instance returns "" rather than null
        /// unless a caller assigns null explicitly.
        /// </summary>
        private string _cFactura = "";
        public string _Factura {
            get { return _cFactura; }
            set
            {
                _cFactura = value;
            }
        }

        private int _nOrden;
        public int _Orden
        {
            get { return _nOrden; }
            set
            {
                _nOrden = value;
            }
        }

        private int _nPeriodo;
        public int _Periodo
        {
            get { return _nPeriodo; }
            set
            {
                _nPeriodo = value;
            }
        }

        private string _cCliente = "";
        public string _Cliente {
            get { return _cCliente; }
            set
            {
                _cCliente = value;
            }
        }

        private string _cNombreCliente = "";
        public string _NombreCliente
        {
            get { return _cNombreCliente; }
            set
            {
                _cNombreCliente = value;
            }
        }

        private string _cMandato = "";
        public string _Mandato
        {
            get { return _cMandato; }
            set
            {
                _cMandato = value;
            }
        }

        private string _cIncidencia = "";
        public string _Incidencia
        {
            get { return _cIncidencia; }
            set
            {
                _cIncidencia = value;
            }
        }

        /// <summary>
        /// Nullable so an incident can carry no due date; null is the starting value.
        /// </summary>
        private System.DateTime? _dFechaVencim;
        public System.DateTime? _FechaVencim
        {
            get { return _dFechaVencim; }
            set
            {
                _dFechaVencim = value;
            }
        }

        private bool _lExcluir;
        public bool _Excluir
        {
            get { return _lExcluir; }
            set { _lExcluir = value; }
        }

        private int _nBanco;
        public int _Banco
        {
            get
            {
                return _nBanco;
            }
            set
            {
                _nBanco = value;
            }
        }

        /// <summary>
        /// Severity of the incident. Informativa is the first member, so it is the value of a
        /// freshly created instance until _TipoIncidencia is set.
        /// </summary>
        public enum TipoIncidencia
        {
            Informativa,
            Bloqueante
        }

        private TipoIncidencia _etipoIncidencia;
        public TipoIncidencia _TipoIncidencia
        {
            get { 
                return _etipoIncidencia; 
            }
            set
            {
                _etipoIncidencia = value;
            }
        }

        /// <summary>
        /// Holds whatever Image is assigned. Nothing in this class copies or disposes it, so its
        /// lifetime stays with the code that assigned it.
        /// </summary>
        private System.Drawing.Image _oimage;
        public System.Drawing.Image _Image
        {
            get { return _oimage; }
            set
            {
                _oimage = value;
            }
        }

        /// <summary>
        /// Untyped slot for any related object. It is null until set, and readers must cast it back
        /// to the type they expect.
        /// </summary>
        private object _objetoasociado;
        public object _ObjetoAsociado
        {
            get { return _objetoasociado; }
            set
            {
                _objetoasociado = value;
            }
        }

    }
}
