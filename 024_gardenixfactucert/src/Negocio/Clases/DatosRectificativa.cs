/*
 * Carries the rectification data of a ticket. For a single original ticket this is its number,
 * year, type, dates and base, VAT and surcharge amounts. For multi-ticket rectifications there is
 * also a nested VariosTicketsOrigen collection of original tickets, kept in table D_TICKERECT of
 * database FACTUCERT. _Load fills the scalar fields from a data row and, when the WL_VARIASFACREC
 * global flag is set, also loads that collection, which is created lazily from the ticket number
 * and series. Within the collection, each FacturaOrigen line normalizes its ticket number and
 * exposes a key used for duplicate checks.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.botones;
using brinoria.functions;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using brinoria.contabilidad;
using brinoria.@global;
using Newtonsoft.Json.Linq;
using brinoria.interficies;
using brinoria.ewbase;
using gardenix.factucert.Visual.UserControls;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using CallaBex.Verifactu.Interfaces;
using CallaBex.Verifactu;
using static gardenix.factucert.Negocio.Clases.DatosRectificativa.VariosTicketsOrigen;
using CallaBex.Batuz.Interfaces;
using CallaBex.TicketBAI.Interfaces;

namespace gardenix.factucert.Negocio.Clases
{
    public class DatosRectificativa
    {        
        private DateTime? _dFechaRecti;
        public DateTime? _FechaRecti
        {
            get { return _dFechaRecti; }
            set { _dFechaRecti = value; }
        }
    
        private DateTime? _dFechaOperRecti;
        public DateTime? _FechaOperRecti
        {
            get { return _dFechaOperRecti; }
            set { _dFechaOperRecti = value; }
        }
    
        private decimal _nBaseRecti;
        public decimal _BaseRecti
        {
            get { return _nBaseRecti; }
            set { _nBaseRecti = value; }
        }

        private decimal _nIVARecti;
        public decimal _IVARecti
        {
            get { return _nIVARecti; }
            set { _nIVARecti = value; }
        }

        private decimal _nRecargoRecti;
        public decimal _RecargoRecti
        {
            get { return _nRecargoRecti; }
            set { _nRecargoRecti = value; }
        }

        /// <summary>
        /// Stored as the integer in column tborican; _Load maps 1 to Una and 2 to Varios.
        /// </summary>
        public enum TipoRectificacion
        {
            [Description("Un ticket")]
            Una = 1,
            [Description("Varios tickets")]
            Varios = 2
        }

        private VariosTicketsOrigen _oVariasFacturasOrigen;
        /// <summary>
        /// Read from the global variable once, when the instance is built. When true, _Load also
        /// loads the collection of original tickets.
        /// </summary>
        private bool _lVariasFacRec = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_VARIASFACREC"));
        private string _cTicketRecti = "";
        private string _cEjercicioRecti = "";
        private string _cTipoRecti = "";

        public string _Numero { get; set; }
        public string _Ejercicio { get; set; }
        public string _Serie { get; set; }
        public string _Empresa { get; set; }
        public TipoRectificacion _TipoRectificacion { get; set; }

        public string _TicketRecti { get { return _cTicketRecti; } set { _cTicketRecti = value; } }
        public string _EjercicioRecti { get { return _cEjercicioRecti; } set { _cEjercicioRecti = value; } }
        public string _TipoRecti { get { return _cTipoRecti; } set { _cTipoRecti = value; } }
        /// <summary>
        /// Created on first read with the current _Numero and _Serie as its ticket and series keys,
        /// and loaded at once. Later changes to those properties do not reach an existing
        /// collection; only _ChangeNumTicket updates its ticket.
        /// </summary>
        public VariosTicketsOrigen _VariasFacturasOrigen
        {
            get
            {
                if (_oVariasFacturasOrigen == null)
                {
                    _oVariasFacturasOrigen = new VariosTicketsOrigen(_Numero, _Serie);
                    _oVariasFacturasOrigen._Load();
                }
                return _oVariasFacturasOrigen;
            }
        }


        public DatosRectificativa()
        {
        }

        protected internal bool _Load(DataRow toDatos)
        {
            _Numero = Convert.ToString(toDatos["numero"]);
            _Ejercicio = Convert.ToString(toDatos["ejercicio"]);
            _Serie = Convert.ToString(toDatos["letra"]);
            _Empresa = Convert.ToString(toDatos["empresa"]);

            // Enum.IsDefined keeps only a stored value that names a member: 2 becomes Varios,
            // while an integer such as 5 falls back to Una.
            _TipoRectificacion = Enum.IsDefined(typeof(TipoRectificacion), toDatos["tborican"]) ? (TipoRectificacion)toDatos["tborican"] : TipoRectificacion.Una;
            _cTicketRecti = Convert.ToString(toDatos["tborifra"]);
            _cEjercicioRecti = Convert.ToString(toDatos["tborieje"]);
            _nBaseRecti = Convert.ToDecimal(toDatos["tboribas"]);
            _nIVARecti = Convert.ToDecimal(toDatos["tboriiva"]);
            _nRecargoRecti = Convert.ToDecimal(toDatos["tborirec"]);
            _cTipoRecti = Convert.ToString(toDatos["tboritip"]);
            // Each date is set only when the stored value's runtime type is DateTime. For DBNull
            // or any other value the field keeps what it held before.
            if (toDatos["tborifec"].GetType().ToString().Trim().ToLower() == "system.datetime")
            {
                _dFechaRecti = Convert.ToDateTime(toDatos["tborifec"]);
            }
            if (toDatos["tborifop"].GetType().ToString().Trim().ToLower() == "system.datetime")
            {
                _dFechaOperRecti = Convert.ToDateTime(toDatos["tborifop"]);
            }

            // Reading the property creates and loads the collection when none exists; the call
            // then loads it again with the keys it already holds.
            if (_lVariasFacRec)
            {
                _VariasFacturasOrigen._Load();
            }

            return true;
        }

        /// <summary>
        /// Resets only the single-ticket fields. _Numero, _Ejercicio, _Serie, _Empresa,
        /// _TipoRectificacion and the collection of original tickets are left as they are.
        /// </summary>
        protected internal void _DescargarDatos()
        {
            _cTicketRecti = "";
            _cEjercicioRecti = "";
            _dFechaRecti = null;
            _dFechaOperRecti = null;
            _nBaseRecti = 0;
            _nIVARecti = 0;
            _nRecargoRecti = 0;
            _cTipoRecti = "";
        }

        /// <summary>
        /// Does nothing until the collection has been created. Otherwise, setting its _Ticket
        /// rewrites the filter keys through SetKeys, and every existing line receives the new
        /// number.
        /// </summary>
        public void _ChangeNumTicket(string tcNumero)
        {
            if (_oVariasFacturasOrigen != null)
            {
                _oVariasFacturasOrigen._Ticket = tcNumero;
                _oVariasFacturasOrigen._Items.ToList().ForEach(f => { f._Ticket = tcNumero; });
            }
        }

        public void _Clonar(DatosRectificativa toDatosRectificativa)
        {
            if (toDatosRectificativa == null) return;

            _cTicketRecti = toDatosRectificativa._TicketRecti;
            _cEjercicioRecti = toDatosRectificativa._EjercicioRecti;
            _dFechaRecti = toDatosRectificativa._FechaRecti;
            _dFechaOperRecti = toDatosRectificativa._FechaOperRecti;
            _nBaseRecti = toDatosRectificativa._BaseRecti;
            _nIVARecti = toDatosRectificativa._IVARecti;
            _nRecargoRecti = toDatosRectificativa._RecargoRecti;
            _cTipoRecti = toDatosRectificativa._TipoRecti;

            _TipoRectificacion = toDatosRectificativa._TipoRectificacion;
            // Reading the source's property creates and loads its collection if needed. The
            // reference check skips cloning when both sides already hold the same object.
            // Otherwise a new collection from the parameterless constructor takes the source's
            // ticket and series, loads, and calls base._Clonar. _Numero, _Ejercicio, _Serie and
            // _Empresa are not copied.
            if (toDatosRectificativa._VariasFacturasOrigen != null && toDatosRectificativa._VariasFacturasOrigen != _oVariasFacturasOrigen)
            {
                _oVariasFacturasOrigen = new VariosTicketsOrigen();
                _oVariasFacturasOrigen._Clonar(toDatosRectificativa._VariasFacturasOrigen);
            }
        }

        /// <summary>
        /// Editable grid collection of the original tickets being rectified, one FacturaOrigen per
        /// line. It is filtered by company, ticket and series through the Clave keys.
        /// </summary>
        public class VariosTicketsOrigen : ewManteTRel<FacturaOrigen, Clave>
        {
            public event _Error_Validar_Facturas_Handler _Error_Validar_Comisiones;
            public delegate void _Error_Validar_Facturas_Handler(string tcErrorMessage);

            /// <summary>
            /// Company key, taken from the wc_empresa global variable when the collection is built
            /// and written by every SetKeys call.
            /// </summary>
            private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            private string _cLetra;
            public string _Letra
            {
                get
                {
                    return _cLetra;
                }
                // A changed value refreshes the keys before the field is updated, passing the new
                // series together with the current ticket.
                set
                {
                    if (_cLetra != value)
                    {
                        SetKeys(_cTicket, value);
                    }
                    _cLetra = value;
                }
            }

            private string _cTicket;
            public string _Ticket
            {
                get
                {
                    return _cTicket;
                }
                // Same pattern as _Letra: the new ticket and the current series go to SetKeys
                // before the field changes.
                set
                {
                    if (_cTicket != value)
                    {
                        SetKeys(value, _cLetra);
                    }
                    _cTicket = value;
                }
            }

            private btBrowMultiTickets _oBrow;
            /// <summary>
            /// Built once on first read, with multiple selection on. It is shared by the series and
            /// ticket columns and by _ExistInDB.
            /// </summary>
            public btBrowMultiTickets _GetBrowser
            {
                get
                {
                    if (_oBrow == null)
                    {
                        _oBrow = new btBrowMultiTickets();
                        _oBrow._Seleccion_Multiple = true;
                    }
                    return _oBrow;
                }
            }

            /// <summary>
            /// Company, ticket and series are filter keys, and _Linia is marked as the line field.
            /// The ticket key starts as the integer 0, and SetKeys later stores a string there.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Ticket { get; set; }
                public ClaveTRel _Letra { get; set; }
                public ClaveTRel _Linia { get; set; }
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Empresa._Valor = "";
                    _Ticket = new ClaveTRel();
                    _Ticket._EsFiltro = true;
                    _Ticket._Valor = 0;
                    _Letra = new ClaveTRel();
                    _Letra._EsFiltro = true;
                    _Letra._Valor = "";
                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                    _Linia._Valor = 0;
                }
            }
            public class FacturaOrigen : ILinTRel
            {

                public string _Empresa { get; set; }
                public string _Ticket { get; set; }
                public int _Linia { get; set; }
                public string _Letra { get; set; }
                public string _LetraRect { get; set; }
                private string _cTicketRect;
                /// <summary>
                /// A non-empty value not ending in T or TB (checked case-insensitively) gets a T
                /// appended. The text is then left-padded with spaces to 8 characters: "123"
                /// becomes "123T" and then "    123T", while "45TB" only gains padding. Null or
                /// empty is stored unchanged.
                /// </summary>
                public string _TicketRect
                {
                    get { return _cTicketRect; }
                    set {
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (!value.ToUpper().EndsWith("T") && !value.ToUpper().EndsWith("TB"))
                            {
                                value += "T";
                            }
                            value = value.PadLeft(8, ' ');
                        }
                        _cTicketRect = value; 
                    }
                }
                public int _EjerRect { get; set; }

                public DateTime? _Fecha { get; set; }
                public decimal _BaseIva { get; set; }
                public decimal _Iva { get; set; }
                public decimal _Recargo { get; set; }
                public int _Ejercicio { get; set; }

                private VariosTicketsOrigen loParent;
                /// <summary>
                /// Both years start from the wc_any global variable.
                /// </summary>
                public FacturaOrigen()
                {
                    _Ejercicio = _EjerRect = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
                }

                private ewMascara _oMascara = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.DIAGLOB);
                public object _Parent
                {
                    // The setter casts, so any object that is not a VariosTicketsOrigen throws an
                    // InvalidCastException.
                    set { loParent = (VariosTicketsOrigen)value; }
                    get { return loParent; }
                }

                /// <summary>
                /// A line counts as complete when it has a rectified ticket number and a rectified
                /// year above zero.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrEmpty(_TicketRect) && _EjerRect > 0;
                }

                /// <summary>
                /// Concatenates year, series and padded ticket: year 7, series A and ticket "
                /// 123T" give "7A    123T". _Exist compares lines by this text.
                /// </summary>
                internal string _GetClave()
                {
                    return _EjerRect + _LetraRect + _TicketRect;
                }
            }

            public VariosTicketsOrigen()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Stores ticket and series directly in the fields and sets the keys once, without
            /// going through the property setters.
            /// </summary>
            public VariosTicketsOrigen(string tcTicket, string tcLetra)
            {
                CrearEstructura();
                _cTicket = tcTicket;
                _cLetra = tcLetra;
                SetKeys(tcTicket, tcLetra);
            }

            /// <summary>
            /// Writes company, ticket and series into the filter values of _Claves.
            /// </summary>
            private void SetKeys(string tcTicket, string tcLetra)
            {
                _Claves._Empresa._Valor = _cEmpresa;
                _Claves._Ticket._Valor = tcTicket;
                _Claves._Letra._Valor = tcLetra;
            }

            /// <summary>
            /// Only a VariosTicketsOrigen source is cloned; any other type leaves this instance
            /// untouched. Ticket and series are set first and the rows loaded before base._Clonar
            /// runs.
            /// </summary>
            public override void _Clonar(IManteTRel manteTRelOrigen)
            {
                if (manteTRelOrigen is VariosTicketsOrigen)
                {
                    VariosTicketsOrigen lcOrigen = manteTRelOrigen as VariosTicketsOrigen;

                    this._Ticket = lcOrigen._Ticket;
                    this._Letra = lcOrigen._Letra;

                    this._Load(true);
                    base._Clonar(manteTRelOrigen);
                }
            }

            /// <summary>
            /// Subscribes to _Error_Validar_Valor, points the collection at FACTUCERT.D_TICKERECT,
            /// and registers one grid field per FacturaOrigen property with its column name. The
            /// four key properties are hidden and not editable, and _Ejercicio is hidden but
            /// editable. The rectified year, series, ticket, date and amounts are visible and
            /// editable.
            /// </summary>
            private void CrearEstructura()
            {
                _Error_Validar_Valor += new _Error_Validar_Valor_Handler(Evento_ErrorAlValidarValor);

                _DataBase = "FACTUCERT";
                _Tabla = "D_TICKERECT";
                _Condicion = "";
                _Titulo_Browser = "Buscar tickets a rectificar";

                _AddCampoTRel("_Empresa", "EMPRESA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Ticket", "TICKET", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null);
                _AddCampoTRel("_Linia", "LINEA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.TextoFormateado, null, 0, null);
                _AddCampoTRel("_Letra", "LETRA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.TextoFormateado, null, 0, null);
                _AddCampoTRel("_Ejercicio", "EJERCICIO", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Ejercicio", gridColumnsTypes.Texto, null, 4, null);
                _AddCampoTRel("_EjerRect", "EJER_RECT", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Ejercicio", gridColumnsTypes.Texto, null, 4, null);

                ewCampoTRel loCampoLetra = _AddCampoTRel("_LetraRect", "LETRA_RECT", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Serie", gridColumnsTypes.Texto, null, 0, null);
                loCampoLetra._Browser = _GetBrowser;
                loCampoLetra._AnchoColumna = 3;

                // The ticket column is checked against TICKET_RECT in D_TICKERECT and carries its
                // own duplicate and not-found messages. It fills the remaining width and shares
                // the browser with the series column.
                ewCampoTRel loCampoTicket = _AddCampoTRel("_TicketRect", "TICKET_RECT", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Ticket", gridColumnsTypes.Texto, null, 0, null);
                loCampoTicket._Validar_Dato_BaseDatos = "FACTUCERT";
                loCampoTicket._Validar_Dato_Tabla = "D_TICKERECT";
                loCampoTicket._Validar_Dato_Clave = "TICKET_RECT";
                loCampoTicket._Validar_Dato_Campos = "";
                loCampoTicket._Validar_Asignar_Cargando = true;
                loCampoTicket._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                loCampoTicket._Error_Duplicados = "Este ticket ya está asignado.";
                loCampoTicket._Error_Validar_Dato = "El ticket indicado no existe.";
                loCampoTicket._Browser = _GetBrowser;
                loCampoTicket._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;

                _AddCampoTRel("_Fecha", "FECHA", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 5, null);
                _AddCampoTRel("_BaseIva", "BASE_IVA", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Base IVA", gridColumnsTypes.TextoFormateado, new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total), 4, null);
                _AddCampoTRel("_Iva", "IVA", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cuota IVA", gridColumnsTypes.TextoFormateado, new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total), 4, null);
                _AddCampoTRel("_Recargo", "RECARGO", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Recargo IVA", gridColumnsTypes.TextoFormateado, new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total), 4, null);
            }

            /// <summary>
            /// Forwards the message and then refreshes, but only when something subscribes to
            /// _Error_Validar_Comisiones; with no subscriber nothing happens.
            /// </summary>
            private void Evento_ErrorAlValidarValor(string tcErrorMessage)
            {
                if (_Error_Validar_Comisiones != null)
                {
                    _Error_Validar_Comisiones(tcErrorMessage);
                    _Refresh("");
                }
            }

            /// <summary>
            /// True when another line has the same _GetClave text. Passing the line being edited
            /// excludes it by reference, so it never matches itself.
            /// </summary>
            internal bool _Exist(string tcKey, FacturaOrigen toFactura = null)
            {
                return _Items.Any(f => f._GetClave() == tcKey && (toFactura == null || f != toFactura));
            }

            /// <summary>
            /// Looks only in the browser's _DatatablePersonalizado rows, matching numero, ejercicio
            /// and serie, and returns the first match or null.
            /// </summary>
            public DataRow _ExistInDB(string tcLetra, string tcFactura, int tnEjercicio)
            {
                return _GetBrowser._DatatablePersonalizado.AsEnumerable().Where(f => Convert.ToString(f["numero"]) == tcFactura && Convert.ToInt32(f["ejercicio"]) == tnEjercicio && Convert.ToString(f["serie"]) == tcLetra).FirstOrDefault();
            }
        }

    }
}
