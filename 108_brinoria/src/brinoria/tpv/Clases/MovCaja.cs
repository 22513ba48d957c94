/*
 * Models one till movement: a header (company, document number, fiscal year, till, operator, date,
 * type) plus a list of MovCajaLinea, one per payment form, stored in the TIKETS table. _Load reads
 * the stored rows for the current header keys, using filters chosen by _Tipo. It then adds a
 * zero-amount line for every payment form not already present, so every form can be offered.
 * Callers clear or fill amounts with _CobrosReset and _CobrosAsignar, where _Importe is the amount
 * due and _Entrega is the sum handed over across lines. _Save writes each line and, when money was
 * delivered, settles or unparks the linked sales document held in the dynamically typed
 * _Documento. Most operations notify registered _ExtensionMovCaja extensions before and after
 * their work, logging extension exceptions without stopping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using Microsoft.VisualBasic;

namespace brinoria.tpv.Clases
{
    #region MovCaja

    /// <summary>
    /// Derives from ewMante, which supplies the _Addons dictionary and _Addons_Messagebox used by
    /// the hook methods at the end of the class.
    /// </summary>
    public class MovCaja : ewbase.ewMante
    {
        #region Variables

        #region Enum 

        // Valores previstos por si borran un valor y se quedan nulos, 
        // que se autogresen sólo esos.
        // Lo ponemos un poco lejos para que no puedan ser el mismo id 
        // por casualidad.
        public enum TipoCobro
        {
            /// <summary>
            /// These numbers are persisted: _Load filters on Convert.ToInt32(_Tipo) and the save
            /// string writes it into the tipo column, so renumbering a member would stop existing
            /// rows from matching.
            /// </summary>
            CobrosCaja = 1
            , EntregasAlbaranes = 2
            , CobrosVarios = 3
            , CobrosPrevision = 4
            , PagosVarios = 5
            , PagosPrevision = 6
            , EntregasPedidos = 10,
            // Written from their callers in 024 (Visual/Forms/frmEntregaFactuCert.cs)
            Entrega,
            /// <summary>
            /// With no explicit values, Entrega, Total and Transformar continue from
            /// EntregasPedidos = 10 and become 11, 12 and 13.
            /// </summary>
            Total,
            Transformar
        }

        #endregion
        
        // Control para llamar al control de cobro con Paytef.
        // Interfaz con las funciones que llamaremos sobre el dispositivo centralizado con los datos de pago
        public IDatafono _oDataFono;

        /// <summary>
        /// Set by _Load when any loaded line's _Divisa differs from the global wc_moneda value;
        /// only the global value is trimmed and upper-cased before the comparison.
        /// </summary>
        public Boolean _MultiDivisa;
        
        /// <summary>
        /// True when _Load found more than one stored row. It switches _CobrosAsignar from filling
        /// one payment form to redistributing amounts across every line that already holds an
        /// entrega.
        /// </summary>
        public Boolean _Multiple;

        /// <summary>
        /// Passed to the document's _Cobrar_Tiquet by _Save; nothing else in this class reads it.
        /// </summary>
        public Boolean _Vale;

        /// <summary>
        /// Set to true by _Load when stored rows exist; _CobrosReset then carries the last
        /// non-blank asi over to every line.
        /// </summary>
        public Boolean _Cobrado; 
        
        /// <summary>
        /// Backing field of _Asi_Listado. When non-blank, _Load adds a Tikets.asi filter for
        /// several movement types.
        /// </summary>
        private string lcAsi_Listado = "";

        #region Propiedades públicas
        
        /// <summary>
        /// Both bridge accounts are reloaded from CAJAS whenever _Caja is assigned, so a value set
        /// through _CuentaPuenteCobro or _CuentaPuentePago lasts only until the next till
        /// assignment, including the one inside _Load.
        /// </summary>
        private string _cCuentaPuenteCobro = string.Empty;
        private string _cCuentaPuentePago = string.Empty;
        
        /// <summary>
        /// _Load replaces this list with a new BindingList instead of refilling it, so a binding or
        /// variable that holds the previous instance keeps the old lines.
        /// </summary>
        public BindingList<MovCajaLinea> _lisDetalleMov = new BindingList<MovCajaLinea>();
        /// <summary>
        /// _Load reads movement rows and the first query's f_cobros join from this database; its
        /// second query names TPV explicitly for F_COBROS and CAJ_FCOB.
        /// </summary>
        public string _Database = "TPV";
        public string _Tabla = "TIKETS";
        private TipoCobro _nTipo;
        /// <summary>
        /// Built once per instance as global user, machine name and Windows user joined by '#',
        /// with the first two upper-cased. For example, "ab", "pc1" and "Ab" give "AB#PC1#Ab".
        /// _Load overwrites it with the stored row's usuario.
        /// </summary>
        private string _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
        private string _cEmpresa = "";
        private string _cNumero = "";        
        private string _cEjercicio = "";
        private string _cCaja = "";
        private int _nArqueo = 0;
        private string _cOperario = "";
        /// <summary>
        /// Both default to construction time and are overwritten by _Load from the first stored
        /// row. _Fecha also selects the exchange rate in _CobrosAsignar and is written as the fecha
        /// column in the save string.
        /// </summary>
        private DateTime _dFecha = DateTime.Now;
        private DateTime _dHora = DateTime.Now;
        private string _cLetra = "";
        private string _cFactura = "";
        /// <summary>
        /// Starts as the global wc_moneda value; assigning _Documento replaces it with the document
        /// header's currency.
        /// </summary>
        private string _cDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Only a scratch value: the _Entrega getter recomputes it from the lines on every read.
        /// </summary>
        private decimal _nEntrega = 0;
        /// <summary>
        /// Stored as object and used through dynamic, so _Cabecera, _Pie, _TotalEntregas, _Save and
        /// _Cobrar_Tiquet are resolved at run time. A document lacking one of them raises a runtime
        /// binder exception when that member is first used, not at compile time.
        /// </summary>
        private object _oDocumento = null;
        private decimal _nImporte = 0;
        private string _cConcepto = "";
        /// <summary>
        /// Read once at construction. Convert.ToBoolean turns a null setting into false, and in
        /// that case no card terminal object is created.
        /// </summary>
        private bool _lPayLink = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paylink"));
        private bool _lExportadoMurano = false;
        private bool _bImprimirTicketEntrega = false;
        /// <summary>
        /// Kept in step with _Operario, whose setter writes the code into this object. Replacing
        /// _oOperario afterwards drops that code unless the new object already carries it.
        /// </summary>
        private Operario _oOper = new Operario();
        #endregion

        #endregion

        //Remitir estas propiedades públicas a las propiedades de la clase MovCaja
        #region _ImprimirTicketEntrega
        // Propiedad para acceder a la propiedad _ImprimirTicketEntrega
        public bool _ImprimirTicketEntrega
        {
            get { return _bImprimirTicketEntrega; }
            set { _bImprimirTicketEntrega = value; }
        }
        #endregion
        #region _Usuario
        // Propiedad para acceder a la propiedad _cUsuario
        public string _Usuario
        {
            get { return _cUsuario; }
            set { _cUsuario = value; }
        }
        #endregion
        #region _Empresa
        // Propiedad para acceder a la propiedad _cEmpresa
        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }
        #endregion
        #region _Numero
        // Propiedad para acceder a la propiedad _cNumero
        public string _Numero
        {
            get { return _cNumero; }
            set { _cNumero = value; }
        }
        #endregion
        #region _Ejercicio
        // Propiedad para acceder a la propiedad _cEjercicio
        public string _Ejercicio
        {
            get { return _cEjercicio; }
            set { _cEjercicio = value; }
        }
        #endregion
        #region _Divisa
        // Propiedad para acceder a la propiedad _cDivisa
        public string _Divisa
        {
            get { return _cDivisa; }
            set { _cDivisa = value; }
        }
        #endregion
        #region _Caja
        // Propiedad para acceder a la propiedad _cCaja
        public string _Caja
        {
            get { return _cCaja; }
            set
            {
                _cCaja = value;
                // Each assignment runs two single-value lookups on CAJAS by CODIGO in TPV, one for
                // the COBRO column and one for the PAGO column, overwriting both bridge accounts.
                _cCuentaPuenteCobro = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", value, "COBRO", "TPV"));
                _cCuentaPuentePago = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", value, "PAGO", "TPV"));
            }
        }
        #endregion
        #region _Tipo
        // Propiedad para acceder a la propiedad _nTipo
        public TipoCobro _Tipo
        {
            get { return _nTipo; }
            set { _nTipo = value; }
        }
        #endregion
        #region _Operario
        // Propiedad para acceder a la propiedad _cOperario
        public string _Operario
        {
            get { return _cOperario; }
            // The code is written into _oOperario before the field, so _oOperario must be non-null
            // whenever this setter runs.
            set { _oOperario._Codigo = value; _cOperario = value; }
        }
        #endregion
        #region _oOperario
        // Propiedad para acceder a la propiedad _oOper
        public Operario _oOperario
        {
            get { return _oOper; }
            set { _oOper = value; }
        }
        #endregion
        #region _Fecha
        // Propiedad para acceder a la propiedad _dFecha
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }
        #endregion
        #region _Hora
        // Propiedad para acceder a la propiedad _dHora
        public DateTime _Hora
        {
            get { return _dHora; }
            set { _dHora = value; }
        }
        #endregion
        #region _Letra
        // Propiedad para acceder a la propiedad _cLetra
        public string _Letra
        {
            get { return _cLetra; }
            set { _cLetra = value; }
        }
        #endregion
        #region _Arqueo
        // Propiedad para acceder a la propiedad _nArqueo
        public int _Arqueo
        {
            get { return _nArqueo; }
            set { _nArqueo = value; }
        }
        #endregion
        #region _Factura
        // Propiedad para acceder a la propiedad _cFactura
        public string _Factura
        {
            get { return _cFactura; }
            set { _cFactura = value; }
        }
        #endregion
        #region _Concepto
        // Propiedad para acceder a la propiedad _cConcepto
        public string _Concepto
        {
            get { return _cConcepto; }
            set { _cConcepto = value; }
        }
        #endregion
        #region _ExportadoMurano
        /// <summary>
        /// Set by _Load: true when the first stored row's exportar column is not NULL, otherwise
        /// false.
        /// </summary>
        public bool _ExportadoMurano
        {
            get { return _lExportadoMurano; }
            set { _lExportadoMurano = value; }
        }
        #endregion

        /// <summary>
        /// DefaultValue only informs designers and serializers; the empty starting value comes from
        /// the field initializer.
        /// </summary>
        [DefaultValue("")]
        public string _Asi_Listado
        {
            get { return lcAsi_Listado; }
            set { lcAsi_Listado = value; }
        }

        // Referente a la entrega
        public decimal _Entrega
        {
            get
            {
                // Recomputes the total on every read, whatever was last assigned. For example,
                // lines holding 20 and 30 give 50.
                _nEntrega = 0;
                foreach (MovCajaLinea FilaLinea in this._lisDetalleMov)
                {
                    _nEntrega += FilaLinea._Entrega;
                }


                return _nEntrega;

            }
            set
            {
                // Only the first cash line receives the assigned amount; other lines keep theirs.
                // With a card line at 20 and a cash line, assigning 50 makes the getter return 70.
                // With no cash line, no line changes and the next read returns the lines' own
                // total.
                Boolean bEntrega = false;


                _nEntrega = value;

                // cuando le asignamos la entrega le metemos la entrega en el efectivo.
                // sino no cuadrara
                foreach (MovCajaLinea FilaLinea in this._lisDetalleMov)
                {
                    // bEntrega turns true after the first cash line, so later cash lines are
                    // skipped.
                    if (FilaLinea._Foma_Cob_Efectivo & bEntrega == false)
                    {
                        FilaLinea._Entrega = _nEntrega;
                        bEntrega = true;
                    }
                }


            }
        }

        public decimal _Pendiente
        {
            get
            {
                // Amount still owed, floored at zero. With _Importe 50 and _Entrega 30 the result
                // is 20; with _Entrega 60 the raw value is -10, which is returned as 0.
                decimal returnValue = (_Entrega - _Importe) * -1;
                return (returnValue < 0) ? decimal.Zero : returnValue;
            }
        }

        public string _CuentaPuenteCobro
        {
            get { return _cCuentaPuenteCobro; }
            set { _cCuentaPuenteCobro = value; }
        }

        public string _CuentaPuentePago
        {
            get { return _cCuentaPuentePago; }
            set { _cCuentaPuentePago = value; }
        }
        /// <summary>
        /// Documento
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                // _Tipo must be set before the document, because the identity fields and _Importe
                // are copied only for CobrosCaja and EntregasPedidos. Assigning the document to a
                // movement of another type sets only currency and operator.
                _oDocumento = value;
                dynamic loDocumento = _oDocumento;
                _Divisa = (string)loDocumento._Cabecera._Divisa;

                // A blank operator on the document leaves the current _Operario and _oOperario
                // code untouched.
                if (!string.IsNullOrWhiteSpace(loDocumento._Cabecera._Operario)) _Operario = (string)loDocumento._Cabecera._Operario;

                // A document with a blank _Empresa contributes only currency and operator, even
                // for the two types handled here.
                if ((_Tipo == TipoCobro.CobrosCaja || _Tipo == TipoCobro.EntregasPedidos) && !string.IsNullOrWhiteSpace(loDocumento._Empresa))
                {
                    _Empresa = (string)loDocumento._Empresa;
                    _Numero = (string)loDocumento._Numero;
                    _Letra = (string)loDocumento._Letra;
                    // The number followed by ten spaces, so "123" becomes "123" plus ten blanks.
                    // The default filter in _Load compares this whole value to Tikets.numero,
                    // while its LEFT(numero,10) test uses _Numero.
                    _Factura = (string)(loDocumento._Numero + "          ");
                    // Amount due is the document total minus what is already delivered; a total of
                    // 100 with 40 in deliveries gives 60. The getter returns the document just
                    // stored, so both reads use the same object.
                    _Importe = (decimal)(loDocumento._Pie._TotalDocumento - ((dynamic)_Documento)._TotalEntregas());
                }
            }

        }

        public decimal _Importe
        {
            get { return _nImporte; }
            set
            {
                _nImporte = value;
            }
        }

        public bool _Tactil { get; set; }

        #region Constructor

        /// <summary>
        /// A card terminal is attached only when the paylink setting was true at construction.
        /// Otherwise _oDataFono stays null and _DatosOperacionTarjeta does nothing.
        /// </summary>
        public MovCaja()
        {
            if (_lPayLink)
            {
                // Creamos la instancia del control de datafono a usar.
                _oDataFono = new DatafonoPayTef();
            }
        }

        #endregion

        #region Funciones

        /// <summary>
        /// Procesa la cadena de xml devuelta por el ejecutable salida compuesta por cuenta y num_pago
        /// que son actualizados en las lineas. Forma la cadena devuelta por la función de guardar
        /// </summary>
        /// <param name="tcCadenaRetorno"></param>
        /// <returns>True si el proceso es OK.</returns>
        private bool Procesar_Retorno_PayTef(string tcCadenaRetorno)
        {
            // Parses a comma-separated list of code:number pairs, such as "A:7,B:9", and stamps
            // each number on that form's card lines. Processing stops at the first bad element and
            // returns false.
            bool lRetorno = true;
            string[] laTmpCobros;
            string CodFormaCobro = "";
            string NumCobro = "";

            // An empty input yields one empty element, which fails the colon check, so the method
            // returns false.
            string[] laCobros = tcCadenaRetorno.Split(',');

            for (int i = 0; i < laCobros.Length; i++)
            {
                laTmpCobros = laCobros[i].Split(':');
                if (laTmpCobros.Length > 1)
                {
                    // Only the first two colon-separated parts are used, so "A:7:x" behaves like
                    // "A:7".
                    CodFormaCobro = laTmpCobros[0];
                    NumCobro = laTmpCobros[1];

                    // Actualizamos en las lineas (si numcobro = -1, no actualizamos)
                    if (NumCobro != "-1")
                    {
                        // Every card line with this form code and a nonzero entrega gets the
                        // number. Convert.ToDecimal throws on non-numeric text, and the exception
                        // is not caught here.
                        foreach (MovCajaLinea linea in _lisDetalleMov)
                        {
                            if (linea._Forma_Cob == CodFormaCobro && linea._Foma_Cob_Tarjeta == true && linea._Entrega != 0)
                            {
                                linea._Numcobro = Convert.ToDecimal(NumCobro);
                            }
                        }
                    }
                    else
                    {
                        // A -1 ends processing with false; numbers already applied from earlier
                        // pairs stay on the lines.
                        lRetorno = false;
                        break;
                    }
                }
                else
                {
                    lRetorno = false;
                    break;
                }
            }
            return lRetorno;
        }

        /// <summary>
        /// Devuelve una cadena de las líneas del documento con el formato para guardar.
        /// </summary>
        /// <returns>String.</returns>
        private string Obtener_Cadena_ListaMovCajaLinea()
        {
            // Builds the whole movement as one string. It starts with a V or D state letter,
            // followed by the '#'-separated column names and "@@". Each line's columns follow,
            // joined by "#%", with "#$%" between lines.
            string lcRetorno = "";
            string lcSeparadorLineas = "@@";
            string lcSeparadorColumnas = "#%";
            string lcSeparadorFinalCadena = "#$%";
            string lcEstadoLinea = "";

            decimal lnTotalLineas = 0;

            // Dato del estado para guardar las líneas.
            if (_oDocumento != null)
                lcEstadoLinea = ((((dynamic)_oDocumento)._Pie._TotalDocumento > 0) ? "V" : "D");
            else
            {
                // Without a document, the state comes from card entregas alone: a total of -10
                // gives "D", while 0 or more gives "V". A document total of exactly 0 gives "D"
                // instead.
                foreach (MovCajaLinea movCajaLinea in _lisDetalleMov)
                {
                    lnTotalLineas += ((movCajaLinea._Foma_Cob_Tarjeta) ? movCajaLinea._Entrega : (0.0M));
                }
                lcEstadoLinea = ((lnTotalLineas >= 0) ? "V" : "D");
            }

            // Propiedades por las que se quiere acceder.
            lcRetorno = lcEstadoLinea + "empresa#numero#ejercicio#caja#cuenta#forma_cob#importe#" +
                        "cotizacion#entrega#cambio#moneda#tipo#linea#operario#fecha#asi#" +
                        "concepto#arqueo#letra#efectivo#tarjeta#desc_cob#usuario#numcobro#cuentaerp";

            lcRetorno += lcSeparadorLineas;
            foreach (MovCajaLinea MovCajaLinea in _lisDetalleMov)
            {
                // Column order must match the name list above. Numbers are written with ToString()
                // in the current culture, the two form flags as 1 or 0, and the date as a
                // four-digit year plus zero-padded month and day, so month 3, day 7 ends in
                // "0307".
                lcRetorno = lcRetorno.ToString().Trim() +
                    this._Empresa + lcSeparadorColumnas +
                    this._Numero + lcSeparadorColumnas +
                    this._Ejercicio + lcSeparadorColumnas +
                    this._Caja + lcSeparadorColumnas +
                    MovCajaLinea._Cuenta + lcSeparadorColumnas +
                    MovCajaLinea._Forma_Cob + lcSeparadorColumnas +
                    MovCajaLinea._Importe.ToString().Trim() + lcSeparadorColumnas +
                    MovCajaLinea._Cotizacion.ToString().Trim() + lcSeparadorColumnas +
                    MovCajaLinea._Entrega.ToString().Trim() + lcSeparadorColumnas +
                    MovCajaLinea._Cambio.ToString().Trim() + lcSeparadorColumnas +
                    MovCajaLinea._Divisa.ToString().Trim() + lcSeparadorColumnas +
                    Convert.ToInt32(this._Tipo).ToString().Trim() + lcSeparadorColumnas +
                    MovCajaLinea._Linea.ToString().Trim() + lcSeparadorColumnas +
                    this._Operario.ToString().Trim() + lcSeparadorColumnas +
                    this._Fecha.Year.ToString() + this._Fecha.Month.ToString().PadLeft(2, '0') + this._Fecha.Day.ToString().PadLeft(2, '0') + lcSeparadorColumnas +
                    MovCajaLinea._Asi + lcSeparadorColumnas +
                    this._Concepto + lcSeparadorColumnas +
                    this._Arqueo.ToString() + lcSeparadorColumnas +
                    this._Letra + lcSeparadorColumnas +
                    ((MovCajaLinea._Foma_Cob_Efectivo) ? "1" : "0") + lcSeparadorColumnas +
                    ((MovCajaLinea._Foma_Cob_Tarjeta) ? "1" : "0") + lcSeparadorColumnas +
                    MovCajaLinea._Forma_Cob_Nombre + lcSeparadorColumnas +
                    this._Usuario + lcSeparadorColumnas +
                    MovCajaLinea._Numcobro.ToString().Trim() + lcSeparadorColumnas +
                    MovCajaLinea._CuentaERP;
                // Appended after every line; the Substring that follows removes the last
                // occurrence.
                lcRetorno += lcSeparadorFinalCadena;
            }
            // Quitamos el separador de fin de cadena de la última línea.
            lcRetorno = lcRetorno.Substring(0, lcRetorno.Length - lcSeparadorFinalCadena.Length);

            return lcRetorno;
        }

        #endregion

        #region Procesos Mantenimiento

        /// <summary>
        /// Carga todos los registros en la coleccion de documentos.
        /// </summary>
        /// <returns>True o False en función de si la operación ha sido realizada con éxito o no.</returns>
        public virtual bool _Load()
        {
            // Extensions see the movement before the ejercicio default is applied and before any
            // query runs.
            _Addons_Load(TipoExecute.Before);

            var laTmpCobros = string.Empty;
            var lcWhere = string.Empty;
            var llRetorno = false;

            DataTable DT = new DataTable();
            DataTable dtf_cobros = new DataTable();

            // Si el ejercicio no lo tenemos rellenado tendremos que buscar el año actual.
            if (string.IsNullOrWhiteSpace(_Ejercicio))
            {
                // A blank fiscal year falls back to the global wc_any value, and this default
                // stays in the property after loading.
                _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            // Each TIKETS row is joined to its payment form to pick up the efectivo and tarjeta
            // flags. desc_cob and mascara are blank placeholder columns of fixed width.
            laTmpCobros = @"SELECT Tikets.empresa, Tikets.numero, Tikets.ejercicio, Tikets.caja, 
                    Tikets.cuenta, Tikets.forma_cob, Tikets.importe, Tikets.cotizacion, 
                    Tikets.entrega, Tikets.cambio, Tikets.cambio_e, Tikets.moneda, Tikets.tipo, 
                    Tikets.linea, Tikets.operario, Tikets.fecha, Tikets.asi, Tikets.concepto, 
                    Tikets.arqueo, Tikets.letra, F_cobros.efectivo, F_cobros.tarjeta, 
                    SPACE(50) AS desc_cob, SPACE(20) AS mascara, Tikets.usuario, 
                    Tikets.numcobro, Tikets.devolucion, Tikets.Hora, Tikets.CuentaERP, Tikets.Exportar FROM " + DB.SQLDatabase(_Database, _Tabla) +
                    @" Tikets, " + DB.SQLDatabase(_Database, "f_cobros") +
                    @" F_cobros WHERE F_cobros.codigo = Tikets.forma_cob ";

            // The WHERE clause is chosen by type: varios types filter by asi, previsión types by
            // company, year and type, and entregas and the default by document number and letra.
            switch (_Tipo)
            {
                case TipoCobro.CobrosVarios:
                case TipoCobro.PagosVarios:
                    // With a blank listing asi, rows are matched on an empty empresa and an empty
                    // asi, with no ejercicio or tipo condition.
                    if (string.IsNullOrWhiteSpace(_Asi_Listado))
                    {
                        lcWhere = "AND Tikets.empresa = " + DB.SQLString("", 0, ' ', false) + @" AND Tikets.asi    = " + DB.SQLString(_Asi_Listado, 0, ' ', false) + @" ";
                    }
                    else
                    {
                        lcWhere = @"AND Tikets.empresa = " + DB.SQLString(_Empresa, 0, ' ', false) + @"
                                            AND Tikets.ejercicio       = " + DB.SQLString(_Ejercicio, 0, ' ', false) + @"
                                            AND Tikets.tipo            = " + DB.SQLString(Convert.ToInt32(_Tipo), 0, ' ', false) + @" ";

                        if (!string.IsNullOrWhiteSpace(_Asi_Listado))
                        {
                            lcWhere += @"AND Tikets.asi             = " + DB.SQLString(_Asi_Listado, 0, ' ', false) + @" ";
                        }
                    }

                    break;
                // Previsión collections match the full numero column against _Factura rather than
                // the first ten characters.
                case TipoCobro.CobrosPrevision:
                    lcWhere = @"AND Tikets.empresa        = " + DB.SQLString(_Empresa, 0, ' ', false) + @"
                                        AND Tikets.ejercicio       = " + DB.SQLString(_Ejercicio, 0, ' ', false) + @"
                                        AND Tikets.tipo            = " + DB.SQLString(Convert.ToInt32(_Tipo), 0, ' ', false) + @"
                                        AND Tikets.numero          = " + DB.SQLString(_Factura, 0, ' ', false) + @" ";
                    break;
                // Previsión payments have no numero condition, so every row of that company, year
                // and type matches unless an asi is given.
                case TipoCobro.PagosPrevision:
                    lcWhere = @"AND Tikets.empresa        = " + DB.SQLString(_Empresa, 0, ' ', false) + @"
                                        AND Tikets.ejercicio       = " + DB.SQLString(_Ejercicio, 0, ' ', false) + @"
                                        AND Tikets.tipo            = " + DB.SQLString(Convert.ToInt32(_Tipo), 0, ' ', false);

                    if (!string.IsNullOrWhiteSpace(_Asi_Listado))
                    {
                        lcWhere += @"AND Tikets.asi             = " + DB.SQLString(_Asi_Listado, 0, ' ', false) + @" ";
                    }
                    break;
                // Deliveries match the first ten characters of numero against _Numero, so any
                // suffix after position ten is ignored.
                case TipoCobro.EntregasAlbaranes:
                case TipoCobro.EntregasPedidos:
                    lcWhere = @"AND Tikets.empresa        = " + DB.SQLString(_Empresa, 0, ' ', false) + @"
                                        AND LEFT(Tikets.numero,10) = " + DB.SQLString(_Numero, 0, ' ', false) + @"
                                        AND Tikets.ejercicio       = " + DB.SQLString(_Ejercicio, 0, ' ', false) + @"
                                        AND Tikets.letra           = " + DB.SQLString(_Letra, 0, ' ', false) + @"
                                        AND Tikets.tipo            = " + DB.SQLString(Convert.ToInt32(_Tipo), 0, ' ', false) + @" ";

                    if (!string.IsNullOrWhiteSpace(_Asi_Listado))
                    {
                        lcWhere += @"AND Tikets.asi             = " + DB.SQLString(_Asi_Listado, 0, ' ', false) + @" ";
                    }

                    break;
                // Used by CobrosCaja and the types without their own branch. It requires both the
                // ten-character prefix to equal _Numero and the full numero to equal _Factura,
                // which _Documento builds as the number plus ten spaces.
                default:
                    lcWhere = @"AND Tikets.empresa        = " + DB.SQLString(_Empresa, 0, ' ', false) + @"
                                        AND LEFT(Tikets.numero,10) = " + DB.SQLString(_Numero, 0, ' ', false) + @"
                                        AND Tikets.ejercicio       = " + DB.SQLString(_Ejercicio, 0, ' ', false) + @"
                                        AND Tikets.letra           = " + DB.SQLString(_Letra, 0, ' ', false) + @"
                                        AND Tikets.tipo            = " + DB.SQLString(Convert.ToInt32(_Tipo), 0, ' ', false) + @"
                                        AND Tikets.numero          = " + DB.SQLString(_Factura, 0, ' ', false) + @" ";
                    break;
            }

            laTmpCobros += lcWhere;

            // On failure neither the header fields nor the line list are touched, and false is
            // returned.
            llRetorno = DB.SQLExec(laTmpCobros, ref DT);
            if (llRetorno)
            {
                List<MovCajaLinea> lista = new List<MovCajaLinea>();
                if (DT.Rows.Count > 0)
                {
                    // Header values come from the first row only; rows are assumed to share them.
                    _Usuario = Convert.ToString(DT.Rows[0]["usuario"]);
                    _Caja = Convert.ToString(DT.Rows[0]["caja"]);
                    _Fecha = Convert.ToDateTime(DT.Rows[0]["fecha"]);
                    _Hora = Convert.ToDateTime(DT.Rows[0]["hora"]);
                    _Arqueo = Convert.ToInt32(DT.Rows[0]["arqueo"]);
                    _Concepto = Convert.ToString(DT.Rows[0]["concepto"]);
                    _Operario = Convert.ToString(DT.Rows[0]["operario"]);
                    // More than one stored row means several payment forms were used, which
                    // changes how _CobrosAsignar works.
                    _Multiple = DT.Rows.Count > 1;
                    _Cobrado = true;
                    _ExportadoMurano = false;
                    if (DT.Rows[0]["exportar"] != DBNull.Value)
                    {
                        _ExportadoMurano = true;
                    }

                    foreach (DataRow Row in DT.Rows)
                    {
                        // Each stored row becomes a line built from this instance and the row.
                        MovCajaLinea Item = new MovCajaLinea(this, Row);

                        lista.Add(Item);

                        _MultiDivisa = _MultiDivisa || Convert.ToString(Item._Divisa) !=
                            Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim().ToUpper();
                    }
                }
                // Lists every payment form with its account: CAJ_FCOB's account for this till and
                // company when one exists, otherwise F_COBROS's own. Amounts are zero and the rate
                // is 1, ready to become empty lines.
                laTmpCobros = @" SELECT a.codigo, a.moneda, space(50) as concepto," + DB.SQLNvl("b.cuenta", "a.cuenta") +
                    @" as cuenta, a.codigo as forma_cob,  0.00 as importe, 1.00 as cotizacion, 0.00 as entrega, 0.00 as cambio, a.efectivo,  
                        space(50) as asi, null as hora, 0 as linea, a.tarjeta, 0 as numcobro, space(15) as cuentaerp " +
                        " FROM " + DB.SQLDatabase("TPV", "F_COBROS") + @" a 
                        LEFT JOIN " + DB.SQLDatabase("TPV", "CAJ_FCOB") + " b ON a.codigo = b.forma_cob AND b.caja = " +
                        DB.SQLString(_Caja, 0, ' ', false) + " AND b.empresa = " + DB.SQLString(_Empresa, 0, ' ', false) + " ";

                llRetorno = DB.SQLExec(laTmpCobros, ref dtf_cobros);
                if (llRetorno)
                {
                    // Collects the upper-cased codes of forms that already have stored rows,
                    // joining on the trimmed code.
                    var subselect = dtf_cobros.AsEnumerable().Join(
                                        DT.AsEnumerable(),
                                        f_cobros => f_cobros.Field<string>("codigo").Trim(),
                                        tikets => tikets.Field<string>("forma_cob").Trim(),
                                        (f_cobros, tikets) => tikets.Field<string>("forma_cob").Trim().ToUpper()).ToList();

                    // Adds a line for every form not yet used. With forms A, B and C and a stored
                    // row for B, the list ends as B's stored line followed by empty lines for A
                    // and C. With no stored rows, all forms are added.
                    foreach (var row in dtf_cobros.AsEnumerable().Where(f_cobros => !subselect.Contains(f_cobros.Field<string>("codigo").Trim().ToUpper())))
                    {
                        MovCajaLinea Item = new MovCajaLinea(this, row);
                        lista.Add(Item);
                    }

                    // The list is replaced only when both queries succeed; if the second one
                    // fails, the previous lines stay and false is returned.
                    _lisDetalleMov = new BindingList<MovCajaLinea>(lista.ToList<MovCajaLinea>());
                }
            }

            // Extensions see the new list only after it has been installed.
            _Addons_Load(TipoExecute.After);
            return llRetorno;
        }

        /// <summary>
        /// Asigna a cada modo de pago la parte del documento que le corresponde.
        /// </summary>
        public void _CobrosAsignar(string tcCodigoFormaCobro, decimal tnImporte, bool tlCambio = true)
        {
            // Extensions run before any line changes and cannot change the arguments used below.
            _Addons_CobrosAsignar(TipoExecute.Before, tcCodigoFormaCobro, tnImporte, tlCambio);

            var lcTmpMonedaFC = string.Empty;
            var lnTmpTotal = _Multiple ? _lisDetalleMov.Sum(p => p._Entrega) : 0;

            foreach (MovCajaLinea MovCajaLinea in _lisDetalleMov)
            {
                // In multiple mode tcCodigoFormaCobro does not choose a line. Every line that
                // already holds an entrega is recalculated, and tnImporte is not used.
                if (_Multiple)
                {
                    if (MovCajaLinea._Entrega != 0)
                    {
                        // The currency of the form passed in is applied to every recalculated
                        // line, not the currency of each line's own form.
                        lcTmpMonedaFC = Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", tcCodigoFormaCobro, "MONEDA", "TPV"));
                        MovCajaLinea._Cambio = 0;
                        MovCajaLinea._Importe = 0;
                        // Uses the whole movement's entrega. When it is zero, or tlCambio is
                        // false, the line keeps zero change and zero importe.
                        if (MovCajaLinea._MovCaja._Entrega != 0 & tlCambio)
                        {
                            // All overpayment is placed on cash and voucher lines. With 45 due,
                            // cash 30 and card 20 give 50 delivered, so the cash line gets change
                            // 5.
                            if (_EsEfectivo(MovCajaLinea._Forma_Cob) || _EsVale(MovCajaLinea._Forma_Cob))
                                MovCajaLinea._Cambio = (MovCajaLinea._MovCaja._Entrega - MovCajaLinea._MovCaja._Importe);

                            // Importe no puede superar el total de cada línea.
                            if (MovCajaLinea._MovCaja._Importe != 0)
                            {
                                // Continuing the example, cash gets importe 30 - 5 = 25 and card
                                // 20 - 0 = 20, which together cover the 45 due.
                                MovCajaLinea._Importe = MovCajaLinea._Entrega - MovCajaLinea._Cambio;
                                // A line's importe may not have the opposite sign to the amount
                                // due; such a value is set to zero.
                                if (MovCajaLinea._MovCaja._Importe >= 0 && MovCajaLinea._Importe < 0)
                                    MovCajaLinea._Importe = 0.0M;
                                if (MovCajaLinea._MovCaja._Importe <= 0 && MovCajaLinea._Importe > 0)
                                    MovCajaLinea._Importe = 0.0M;
                            }
                        }
                        MovCajaLinea._Divisa = lcTmpMonedaFC;
                        // The rate comes from Divisa._Ultima_Cotizacion for the form's currency at
                        // _Fecha.
                        MovCajaLinea._Cotizacion = Divisa._Ultima_Cotizacion(lcTmpMonedaFC, _Fecha);
                    }
                }
                else
                {
                    // Single mode writes only to lines whose form code matches exactly; an unknown
                    // code changes nothing.
                    if (MovCajaLinea._Forma_Cob == tcCodigoFormaCobro)
                    {
                        lcTmpMonedaFC = Convert.ToString(DB.SQLValor("F_COBROS", "CODIGO", tcCodigoFormaCobro, "MONEDA", "TPV"));
                        // The entered amount starts as both the entrega and the importe of the
                        // line.
                        MovCajaLinea._Entrega = tnImporte;
                        MovCajaLinea._Cambio = 0;
                        MovCajaLinea._Importe = tnImporte;
                        if (MovCajaLinea._MovCaja._Importe != 0 & tlCambio)
                        {
                            // With 45 due and 50 entered, change becomes 5 and importe is capped
                            // at 45. If 40 is entered, change becomes -5 and importe is still 45.
                            // This applies whatever the form, card included.
                            MovCajaLinea._Cambio = MovCajaLinea._Entrega - MovCajaLinea._MovCaja._Importe;
                            // Importe no puede superar el total de cada línea.
                            MovCajaLinea._Importe = MovCajaLinea._MovCaja._Importe;
                        }
                        MovCajaLinea._Divisa = lcTmpMonedaFC;
                        MovCajaLinea._Cotizacion = Divisa._Ultima_Cotizacion(lcTmpMonedaFC, _Fecha);
                    }
                }
            }
            _Addons_CobrosAsignar(TipoExecute.After, tcCodigoFormaCobro, tnImporte, tlCambio);
        }

        /// <summary>
        /// Resetea el objeto de colección de líneas del cobro. Elimina errores por modificación
        /// del cobro durante su edición.
        /// </summary>
        public void _CobrosReset()
        {
            // Holds the asi to keep; it stays empty unless the movement was loaded from stored
            // rows.
            var lcTmpAsi = string.Empty;

            _Addons_CobrosReset(TipoExecute.Before);

            // When several lines carry an asi, the last one in list order wins.
            if (_Cobrado)
                foreach (MovCajaLinea MovCajaLinea in _lisDetalleMov)
                    if (!string.IsNullOrWhiteSpace(MovCajaLinea._Asi))
                        lcTmpAsi = MovCajaLinea._Asi;

            // Clears entrega, currency and rate on every line but leaves _Cambio and _Importe as
            // they were.
            foreach (MovCajaLinea MovCajaLinea in _lisDetalleMov)
            {
                MovCajaLinea._Entrega = 0;
                MovCajaLinea._Divisa = "";
                MovCajaLinea._Cotizacion = 1;
                MovCajaLinea._Asi = lcTmpAsi;
            }
            _Addons_CobrosReset(TipoExecute.After);
        }

        /// <summary>
        /// Guarda toda la coleccion de documentos en la tabla.
        /// </summary>
        /// <returns>True o False en función de si la operación ha sido realizada con éxito o no.</returns>
        public virtual bool _Save()
        {
            // Extensions run before any line is written.
            _Addons_Save(TipoExecute.Before);

            bool llRetorno = true;
            foreach (MovCajaLinea item in _lisDetalleMov)
            {
                // The line is saved before the && is evaluated, so every line is attempted even
                // after a failure, and the result is false if any line failed.
                llRetorno = item._Save() && llRetorno;
            }

            dynamic loDocumento = _Documento;
            // The document's export mark is rewritten only when all lines saved, the mark is set,
            // and something was delivered without exceeding the amount due.
            if (llRetorno && loDocumento != null && loDocumento._Cabecera._Exportar != null && _Entrega != 0 && _Entrega <= _Importe)
            {
                // Assigns a fixed DateTime to the header's _Exportar and saves the document
                // straight away.
                loDocumento._Cabecera._Exportar = new DateTime(1899, 1, 1);
                loDocumento._Save();
            }

            // Nothing happens to the document when no money was delivered or a line failed to
            // save.
            if (llRetorno && _Entrega != 0)
            {
                // For till collections the document itself is settled, with _Vale telling it
                // whether a voucher was involved.
                if (_Tipo == TipoCobro.CobrosCaja)
                    loDocumento._Cobrar_Tiquet(_Vale);
                else if (_Tipo == TipoCobro.EntregasAlbaranes)
                {
                    // Delivery against an albarán always unparks the document first, which clears
                    // its parked amount and saves it.
                    _Desaparcar();

                    // Only documents with _Tipo_Doc 1 go on to the settlement check; others stay
                    // unparked but unsettled.
                    if (loDocumento._Cabecera._Tipo_Doc == 1)
                    {
                        loDocumento._Entregas = null;

                        // Settles the ticket only when total deliveries equal the document total
                        // exactly, for example 100 against 100.
                        if (loDocumento._Pie._TotalDocumento == loDocumento._TotalEntregas())
                            loDocumento._Cobrar_Tiquet(_Vale);
                    }
                }
            }

            _Addons_Save(TipoExecute.After);
            return llRetorno;
        }

        /// <summary>
        /// Actualiza toda la coleccion de documentos en la tabla.
        /// </summary>
        /// <returns>True o False en función de si la operación ha sido realizada con éxito o no.</returns>
        public bool _Refresh()
        {
            // Volvemos a leer los datos de la tabla.
            _Load();
            // The result of _Load is not passed on; this method returns true even when the queries
            // fail.
            return true;
        }

        /// <summary>
        /// Borra toda la coleccion de documentos en la tabla.
        /// </summary>
        /// <returns>True o False en función de si la operación ha sido realizada con éxito o no.</returns>
        public bool _Delete()
        {
            // Every line is attempted, and the result is false if any delete failed.
            bool llRetorno = true;

            _Addons_Delete(TipoExecute.Before);

            foreach (MovCajaLinea item in _lisDetalleMov)
            {
                llRetorno = item._Delete() && llRetorno;
            }
            // The list is emptied even when some lines failed to delete, so those rows stay in the
            // table with no line left in memory.
            _lisDetalleMov.Clear();

            _Addons_Delete(TipoExecute.After);
            return llRetorno;
        }

        #endregion       
        
        /// <summary>
        /// Marks the document parked and records its current total as the parked amount, then
        /// saves. Requires _Documento to be set.
        /// </summary>
        public void _Aparcar()
        {
            _Addons_Aparcar(TipoExecute.Before);

            ((dynamic)_Documento)._Cabecera._Aparcado = true;

            ((dynamic)_Documento)._Cabecera._ImpAparcad = ((dynamic)_Documento)._Pie._TotalDocumento;
            ((dynamic)_Documento)._Save();
            _Addons_Aparcar(TipoExecute.After);
        }

        /// <summary>
        /// Clears the parked flag and parked amount, then saves. _Save calls this for albarán
        /// deliveries.
        /// </summary>
        public void _Desaparcar()
        {
            _Addons_DesAparcar(TipoExecute.Before);

            ((dynamic)_Documento)._Cabecera._Aparcado = false;

            ((dynamic)_Documento)._Cabecera._ImpAparcad = 0;
            ((dynamic)_Documento)._Save();
            
            _Addons_DesAparcar(TipoExecute.After);
        }

        /// <summary>
        /// Devuelve true si la forma de cobro es efectivo.
        /// </summary>
        /// <returns>Booleano.</returns>
        public bool _EsEfectivo(string tcCodigoFormaCobro)
        {
            // Extension hooks are only notified; their return values are ignored and do not change
            // the answer.
            _Addons_EsEfectivo(TipoExecute.Before, tcCodigoFormaCobro);

            // The last line with this code decides the result; a code with no line gives false.
            bool llRetorno = false;
            foreach (MovCajaLinea MovCajaLinea in _lisDetalleMov)
                if (MovCajaLinea._Forma_Cob == tcCodigoFormaCobro)
                    llRetorno = MovCajaLinea._Foma_Cob_Efectivo;

            _Addons_EsEfectivo(TipoExecute.After, tcCodigoFormaCobro);
            return llRetorno;
        }

        /// <summary>
        /// Devuelve true si la forma de cobro es vales.
        /// </summary>
        /// <returns>Booleano.</returns>
        public bool _EsVale(string tcCodigoFormaCobro)
        {
            _Addons_EsVale(TipoExecute.Before, tcCodigoFormaCobro);

            // Decided only by the global wc_vales code; the lines are not consulted.
            bool llRetorno = tcCodigoFormaCobro == Convert.ToString(EW_GLOBAL._GetVariable("wc_vales"));

            _Addons_EsVale(TipoExecute.After, tcCodigoFormaCobro);
            return llRetorno;
        }

        /// <summary>
        /// Si el tipo de cobro validos para operar con Paytef
        /// </summary>
        public bool _Admite_Cobro_PayTef()
        {
            _Addons_Admite_Cobro_Paytef(TipoExecute.Before);

            // True for the five collection types; false for PagosVarios, PagosPrevision and the
            // implicit members Entrega, Total and Transformar.
            bool lRetorno =  (_Tipo == TipoCobro.CobrosCaja ||
                    _Tipo == TipoCobro.EntregasAlbaranes ||
                     _Tipo == TipoCobro.CobrosVarios ||
                      _Tipo == TipoCobro.CobrosPrevision ||
                       _Tipo == TipoCobro.EntregasPedidos);

            _Addons_Admite_Cobro_Paytef(TipoExecute.After);

            return lRetorno;
        }

        /// <summary>
        /// Called once per line to collect card-terminal data into the three accumulators passed by
        /// reference. A line adds data only when it is a card line, already has a terminal number,
        /// and the movement type admits the terminal.
        /// </summary>
        protected void _DatosOperacionTarjeta(MovCajaLinea mvlItem, ref string tcFormasCobro, ref string tcImporteCobro, ref string tcDevolucion)
        {
            DataTable da = new DataTable();

            string lcTipoXml = "";
            string lcDevolucionXml = "";
            string lcImporteXml = "";

            // The devolución accumulator is filled only while empty and is cleared by the next
            // call, for any line. The first qualifying card line sets it, and a later call empties
            // it again.
            if (_oDataFono != null)
            {
                // Solo Tendremos que obtener de Paytef los datos que hemos obtenido al hacer el cobro, Asi que
                // tendremos que comprobar que el tipo de cobro Se han realizado operaciones con paytef            
                //          tenemos algún cobro con tarjeta con algún valor.
                if (_Admite_Cobro_PayTef() && mvlItem._Numcobro != 0 && mvlItem._Foma_Cob_Tarjeta)
                {
                    // The terminal returns type, amount and refund fragments for this line, which
                    // are appended to what earlier calls gathered.
                    _oDataFono._ObtenerDatosCobro(mvlItem, ref lcTipoXml, ref lcImporteXml, ref lcDevolucionXml);
                }

                // Concatenamos las formas de Cobro
                tcFormasCobro = tcFormasCobro + lcTipoXml;
                // Concatenamos los Importes
                tcImporteCobro = tcImporteCobro + lcImporteXml;
                // Si no hemos tenido varios cobros con tarjeta, almacenamos la forma de Cobro con Tarjeta
                tcDevolucion = string.IsNullOrEmpty(tcDevolucion) ? lcDevolucionXml : string.Empty;
            }
        }

        public Boolean _Procesar_Cobro_PayTef()
        {
            return true;
        }

        /// <summary>
        /// Devuelve true si la forma de cobro indicada es de tarjeta o, sin forma de cobro,
        /// si hay alguna línea de tarjeta con entrega.
        /// </summary>
        /// <returns>Booleano.</returns>
        public bool _EsTarjeta(string tcCodigoFormaCobro = "")
        {
            // With a code, the last line with that code decides the result. Without one, the
            // result is true as soon as any card line holds a nonzero entrega.
            bool llRetorno = false;

            _Addons_EsTarjeta(TipoExecute.Before, tcCodigoFormaCobro);

            foreach (MovCajaLinea MovCajaLinea in _lisDetalleMov)
            {
                // A blank code, including the default empty string, selects the "any card line
                // with money" test.
                if (!string.IsNullOrWhiteSpace(tcCodigoFormaCobro))
                {
                    if (MovCajaLinea._Forma_Cob == tcCodigoFormaCobro)
                    {
                        llRetorno = MovCajaLinea._Foma_Cob_Tarjeta;
                    }
                }
                else if (MovCajaLinea._Foma_Cob_Tarjeta == true && MovCajaLinea._Entrega != 0)
                {
                    // Stops at the first match because the answer cannot change after that.
                    llRetorno = true;
                    break;
                }
            }
            _Addons_EsTarjeta(TipoExecute.After, tcCodigoFormaCobro);
            return llRetorno;
        }

        /// <summary>
        /// Devuelve true si hay algún cobro con tarjeta efectuado.
        /// </summary>
        /// <returns>Booleano.</returns>
        public bool _Hay_Cobro_Tarjeta_PayTef_Efectuado()
        {
            // Shows whether the card terminal already returned a number for any card line,
            // whatever its entrega.
            bool llRetorno = false;

            _Addons_Hay_Cobro_Tarjeta_PayTef_Efectuado(TipoExecute.Before);

            foreach (MovCajaLinea MovCajaLinea in _lisDetalleMov)
            {
                if (MovCajaLinea._Foma_Cob_Tarjeta == true && MovCajaLinea._Numcobro != 0.0M)
                {
                    llRetorno = true;
                    break;
                }
            }

            _Addons_Hay_Cobro_Tarjeta_PayTef_Efectuado(TipoExecute.After);
            return llRetorno;
        }

        /// <summary>
        /// Virtual llamado desde _Care_Show  al imprimir tiquet
        /// </summary>
        public virtual void _Print() { }

        /// <summary>
        /// Virtual llamado desde _Care_Show al hacer cobros y visualizar tiquet
        /// </summary>
        public virtual bool _Show() { return true; }

        public bool Control_Tiene_Propiedad(object tctrlControl, string tcPropiedad)
        {
            // Re-resolves the control's runtime type from its assembly-qualified name and looks
            // for any public member with this name, so methods, fields and events count as well as
            // properties. A null control throws.
            return Type.GetType(tctrlControl.GetType().AssemblyQualifiedName).GetMember(tcPropiedad).Length != 0;
        }

        /// <summary>
        /// Devuelve una cadena con el concepto del cobro
        /// </summary>
        /// <remarks>Sirve para actualizar el concepto en la clase del llamador (MANPEDIT)</remarks>
        public virtual string _Devolver_Concepto() { return ""; }

        #region _Addons_

        /// <summary>
        /// Every hook below follows the same pattern. It walks all registered extensions, skips
        /// those that are not _ExtensionMovCaja, sets the before/after phase, and calls the
        /// matching method. An exception is logged and shown with the extension key, then the loop
        /// moves on. The result is always true.
        /// </summary>
        protected internal bool _Addons_Aparcar(TipoExecute teBeforeAfter)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        // The phase is stored on the extension object rather than passed as an
                        // argument, so it must be set just before each call.
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._Aparcar();
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged first and then shown to the user; the remaining extensions
                    // still run.
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "Aparcar", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Extensions are told about unparking before and after the document's parked flag and
        /// parked amount are cleared and saved.
        /// </summary>
        protected internal bool _Addons_DesAparcar(TipoExecute teBeforeAfter)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._Desaparcar();
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "DesAparcar", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Same pattern, calling each extension's _Print hook with the phase set just before.
        /// </summary>
        protected internal bool _Addons_Print(TipoExecute teBeforeAfter)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._Print();
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "Print", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// The payment-form code is forwarded so extensions can see which form is being classified.
        /// </summary>
        protected internal bool _Addons_EsEfectivo(TipoExecute teBeforeAfter, string tcCodigoFormaCobro)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._EsEfectivo(tcCodigoFormaCobro);
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "EsEfectivo", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Receives the code as passed to _EsTarjeta, which may be blank when any card line is
        /// being checked.
        /// </summary>
        protected internal bool _Addons_EsTarjeta(TipoExecute teBeforeAfter, string tcCodigoFormaCobro)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._EsTarjeta(tcCodigoFormaCobro);
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "EsTarjeta", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Forwards the code being compared with the wc_vales setting.
        /// </summary>
        protected internal bool _Addons_EsVale(TipoExecute teBeforeAfter, string tcCodigoFormaCobro)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._EsVale(tcCodigoFormaCobro);
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "EsVale", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Extensions are notified but cannot change which types admit the terminal.
        /// </summary>
        protected internal bool _Addons_Admite_Cobro_Paytef(TipoExecute teBeforeAfter)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._Admite_Cobro_PayTef();
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "AdmiteCobroPayTef", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Notifies extensions around the search for a card line that already has a terminal
        /// number.
        /// </summary>
        protected internal bool _Addons_Hay_Cobro_Tarjeta_PayTef_Efectuado(TipoExecute teBeforeAfter)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._Hay_Cobro_Tarjeta_PayTef_Efectuado();
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "HayCobroTarjetaPayTefEfectuado", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Receives the same form code, amount and change flag as _CobrosAsignar, both before and
        /// after the lines are recalculated.
        /// </summary>
        protected internal bool _Addons_CobrosAsignar(TipoExecute teBeforeAfter, string tcCodigoFormaCobro, decimal tnImporte, bool tlCambio)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._CobrosAsignar(tcCodigoFormaCobro, tnImporte, tlCambio);
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "CobrosAsignar", e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Wraps the reset of line amounts; the label shown to the user on an error is the same one
        /// the assignment hook uses.
        /// </summary>
        protected internal bool _Addons_CobrosReset(TipoExecute teBeforeAfter)
        {
            foreach (KeyValuePair<string, object> item in _Addons)
            {
                try
                {
                    if (item.Value is _ExtensionMovCaja)
                    {
                        _ExtensionMovCaja _oObjeto = (_ExtensionMovCaja)item.Value;
                        _oObjeto._eBeforeAfter = teBeforeAfter;
                        _oObjeto._CobrosReset();
                    }
                }
                catch (Exception e)
                {
                    DB.Registrar_Error(e);
                    _Addons_Messagebox(item.Key, "CobrosAsignar", e.Message);
                }
            }
            return true;
        }

        #endregion
    }
    #endregion
}
