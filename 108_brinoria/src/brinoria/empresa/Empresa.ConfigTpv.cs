/*
 * Holds a company's point-of-sale configuration as a class nested in Empresa. It combines field
 * values loaded per company from three TPV tables with PayTef terminal settings read from a
 * config.ini file in the startup path. Construction calls _Load, which clears the three field
 * dictionaries, fills them for the company code, then reads config.ini and the global operation
 * flag. Most public properties then read and write the _NewVal of one keyed field. _Save writes
 * the three lists back in order, then the related global flag and OPCEMP row, then the config.ini
 * entries; two query methods read series counters and the highest card operation number directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.functions;
using brinoria.@global;
using System.Web;
using System.Windows.Forms;
using brinoria.empresa.Forms;

using System.Diagnostics.CodeAnalysis;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa
    {

        #region CONFIGURACION DE LA TPV
        public partial class ConfigTPV : ewManteExtended
        {
            /// <summary>
            /// Fields of the CONFTPV list for the current company, looked up by keys such as
            /// CANTIDAD or PL_SERVER. It is filled by _CrearCargarCampos in _Load and written back
            /// by _SaveLista in _Save, and it backs most of the properties below.
            /// </summary>
            private Dictionary<string, ewCampo> _lisCamposConfTpv = new Dictionary<string, ewCampo>();
            /// <summary>
            /// Fields of the CONFTICK list; only the counter properties (_ContadorArqueo,
            /// _ContadorTickets, _ContadorFRATickets, _ContadorPedInt) read from it.
            /// </summary>
            private Dictionary<string, ewCampo> _lisCamposConfTicket = new Dictionary<string, ewCampo>();
            /// <summary>
            /// Fields of the CONFVAL list; only _ValesCaducidad and _ValesMensajeDefecto use it,
            /// while the other Vales properties read CONFTPV.
            /// </summary>
            private Dictionary<string, ewCampo> _lisCamposConfVal = new Dictionary<string, ewCampo>();

            #region OPCION PARADAS

            /// <summary>
            /// Like most properties here, the getter returns a default (false, 0 or an empty
            /// string) when the key was not loaded, for example when the company code was empty.
            /// The setter then does nothing, so the assigned value is silently dropped. A change
            /// reaches the database only when _Save runs.
            /// </summary>
            public bool _PararEnCantidad
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("CANTIDAD"))
                        return false;
                    return Convert.ToBoolean(_lisCamposConfTpv["CANTIDAD"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("CANTIDAD"))
                        _lisCamposConfTpv["CANTIDAD"]._NewVal = value;
                }
            }

            public bool _PararEnPrecio
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("PRECIO"))
                        return false;
                    return Convert.ToBoolean(_lisCamposConfTpv["PRECIO"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("PRECIO"))
                        _lisCamposConfTpv["PRECIO"]._NewVal = value;
                }
            }

            public bool _PararEnDescuento
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("PARADTOS"))
                        return false;
                    return Convert.ToBoolean(_lisCamposConfTpv["PARADTOS"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("PARADTOS"))
                        _lisCamposConfTpv["PARADTOS"]._NewVal = value;
                }
            }

            public bool _CobroPorDefecto
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("COB0ENT"))
                        return false;
                    return Convert.ToBoolean(_lisCamposConfTpv["COB0ENT"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("COB0ENT"))
                        _lisCamposConfTpv["COB0ENT"]._NewVal = value;
                }
            }

            /// <summary>
            /// Stored in the CONFTPV list rather than CONFVAL, so it is written by the first
            /// _SaveLista call in _Save, not the third.
            /// </summary>
            public bool _ValesPermitirDevolucionEnEfectivo
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("DEV_EFECT"))
                        return false;
                    return Convert.ToBoolean(_lisCamposConfTpv["DEV_EFECT"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("DEV_EFECT"))
                        _lisCamposConfTpv["DEV_EFECT"]._NewVal = value;
                }
            }

            /// <summary>
            /// Comes from CONFVAL; 0 when that list holds no CADUCIDAD field.
            /// </summary>
            public int _ValesCaducidad
            {
                get
                {
                    if (!_lisCamposConfVal.ContainsKey("CADUCIDAD"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfVal["CADUCIDAD"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfVal.ContainsKey("CADUCIDAD"))
                        _lisCamposConfVal["CADUCIDAD"]._NewVal = value;
                }
            }

            public string _ValesMensajeDefecto
            {
                get
                {
                    if (!_lisCamposConfVal.ContainsKey("MENSAJE"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfVal["MENSAJE"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfVal.ContainsKey("MENSAJE"))
                        _lisCamposConfVal["MENSAJE"]._NewVal = value;
                }
            }

            /// <summary>
            /// Read from CONFTPV, unlike _ValesMensajeDefecto just above, which reads CONFVAL.
            /// </summary>
            public string _ValesCodigo
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("VALE"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["VALE"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("VALE"))
                        _lisCamposConfTpv["VALE"]._NewVal = value;
                }
            }

            public int _AbriCajon
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("ABRIR_CAJA"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTpv["ABRIR_CAJA"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("ABRIR_CAJA"))
                        _lisCamposConfTpv["ABRIR_CAJA"]._NewVal = value;
                }
            }

            public bool _AvisoArticuloNoExiste
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("AVISO"))
                        return false;
                    return Convert.ToBoolean(_lisCamposConfTpv["AVISO"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("AVISO"))
                        _lisCamposConfTpv["AVISO"]._NewVal = value;
                }
            }

            /// <summary>
            /// Nothing in this class increments these counters; a changed value persists only when
            /// _Save writes the CONFTICK list, and 0 is returned when the key is absent.
            /// </summary>
            public int _ContadorArqueo
            {
                get
                {
                    if (!_lisCamposConfTicket.ContainsKey("ARQUEO"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTicket["ARQUEO"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTicket.ContainsKey("ARQUEO"))
                        _lisCamposConfTicket["ARQUEO"]._NewVal = value;
                }
            }

            public int _ContadorTickets
            {
                get
                {
                    if (!_lisCamposConfTicket.ContainsKey("TICKETS"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTicket["TICKETS"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTicket.ContainsKey("TICKETS"))
                        _lisCamposConfTicket["TICKETS"]._NewVal = value;
                }
            }

            public int _ContadorFRATickets
            {
                get
                {
                    if (!_lisCamposConfTicket.ContainsKey("FACTICK"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTicket["FACTICK"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTicket.ContainsKey("FACTICK"))
                        _lisCamposConfTicket["FACTICK"]._NewVal = value;
                }
            }

            public int _ContadorPedInt
            {
                get
                {
                    if (!_lisCamposConfTicket.ContainsKey("PEDINT"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTicket["PEDINT"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTicket.ContainsKey("PEDINT"))
                        _lisCamposConfTicket["PEDINT"]._NewVal = value;
                }
            }
            #endregion

            #region OPCIONES DEL DISPLAY

            /// <summary>
            /// The display texts are returned as stored, without trimming; an absent key gives an
            /// empty string.
            /// </summary>
            public string _DisplayNuevoCliente
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("DIS_NUECLI"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["DIS_NUECLI"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("DIS_NUECLI"))
                        _lisCamposConfTpv["DIS_NUECLI"]._NewVal = value;
                }
            }

            public string _DisplayTotal
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("DIS_TOTAL"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["DIS_TOTAL"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("DIS_TOTAL"))
                        _lisCamposConfTpv["DIS_TOTAL"]._NewVal = value;
                }
            }

            public string _DisplayCambio
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("DIS_CAMBIO"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["DIS_CAMBIO"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("DIS_CAMBIO"))
                        _lisCamposConfTpv["DIS_CAMBIO"]._NewVal = value;
                }
            }

            public string _DisplayEntrega
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("DIS_ENTREGA"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["DIS_ENTREGA"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("DIS_ENTREGA"))
                        _lisCamposConfTpv["DIS_ENTREGA"]._NewVal = value;
                }
            }

            public string _DisplayImporte
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("DIS_IMPORTE"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["DIS_IMPORTE"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("DIS_IMPORTE"))
                        _lisCamposConfTpv["DIS_IMPORTE"]._NewVal = value;
                }
            }
            #endregion

            #region Configuracion PayTef

            /// <summary>
            /// PayTef settings come from three sources: CONFTPV fields like this one, config.ini
            /// values held in private fields, and the local host's network address.
            /// </summary>
            public int _PayTefInterface
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("INT_PAY"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTpv["INT_PAY"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("INT_PAY"))
                        _lisCamposConfTpv["INT_PAY"]._NewVal = value;
                }
            }

            /// <summary>
            /// Not stored anywhere. Each read resolves the host name through DNS and returns the
            /// first IPv4 address in the list, skipping IPv6 entries, or an empty string if there
            /// is none. A resolution failure surfaces as an exception from Dns.GetHostEntry.
            /// </summary>
            public string _PayTefLocalEquipo
            {
                get
                {
                    string lcIp = "";

                    foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
                    {
                        if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            lcIp = ip.ToString();
                            break;
                        }
                    }
                    return lcIp;
                }
            }

            /// <summary>
            /// Backed by a field set from the config.ini [PL_PORT] entry in _ObtenerDatosPaytef,
            /// not by the CONFTPV dictionary. This is a different value from the PL_PORT database
            /// field behind _PayTefServPuerto, and only _SavePayTef writes it back.
            /// </summary>
            public int _PayTefLocalPuerto
            {
                get { return _nPayTefLocalPuerto; }
                set { _nPayTefLocalPuerto = value; }
            }

            /// <summary>
            /// Set from [LECTOR]. When config.ini exists but the entry is blank it becomes "0", not
            /// an empty string.
            /// </summary>
            private string _nPayTefLocalLector = "";
            public string _PayTefLocalLector
            {
                get { return _nPayTefLocalLector; }
                set { _nPayTefLocalLector = value; }
            }

            /// <summary>
            /// Set from the trimmed [TCOD] entry of config.ini and written back there by
            /// _SavePayTef.
            /// </summary>
            private string _cPayTefLocalTCOD = "";
            public string _PayTefLocalTCOD
            {
                get { return _cPayTefLocalTCOD; }
                set { _cPayTefLocalTCOD = value; }
            }

            /// <summary>
            /// Override from [PAYTEF_SERV_IP]. When it holds anything other than whitespace, it
            /// takes precedence over the PL_SERVER database field.
            /// </summary>
            private string _cPayTefServEquipo_ConfigIni = "";
            public string _PayTefServEquipo
            {
                // Example: with a host name in the ini override and another in PL_SERVER, the
                // override is returned as is. With a blank override, PL_SERVER is returned
                // trimmed, or an empty string if that key was not loaded.
                get
                {
                    if (!string.IsNullOrWhiteSpace(_cPayTefServEquipo_ConfigIni))
                    { return _cPayTefServEquipo_ConfigIni; }
                    if (!_lisCamposConfTpv.ContainsKey("PL_SERVER"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["PL_SERVER"]._NewVal).Trim();
                }
                // Writes only the override and never touches PL_SERVER. Assigning an empty or
                // blank string makes the getter fall back to the database value again.
                set
                {
                    _cPayTefServEquipo_ConfigIni = value;
                }
            }

            /// <summary>
            /// Override from [PAYTEF_SERV_PORT], kept as text; it beats the CONFTPV PL_PORT field
            /// the same way the server override does.
            /// </summary>
            private string _cPayTefPortEquipo_ConfigIni = "";
            public string _PayTefServPuerto
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(_cPayTefPortEquipo_ConfigIni))
                    { return _cPayTefPortEquipo_ConfigIni; }

                    if (!_lisCamposConfTpv.ContainsKey("PL_PORT"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["PL_PORT"]._NewVal).Trim();
                }
                set
                {
                    _cPayTefPortEquipo_ConfigIni = value;
                }
            }

            public int _PayTefServTiempoEspera
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("PL_TEMPS"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTpv["PL_TEMPS"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("PL_TEMPS"))
                        _lisCamposConfTpv["PL_TEMPS"]._NewVal = value;
                }
            }

            public int _PayTefLectorTipo
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("LT_TIPO"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTpv["LT_TIPO"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("LT_TIPO"))
                        _lisCamposConfTpv["LT_TIPO"]._NewVal = value;
                }
            }

            public string _PayTefLectorSeparador
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("LT_CARDEL"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["LT_CARDEL"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("LT_CARDEL"))
                        _lisCamposConfTpv["LT_CARDEL"]._NewVal = value;
                }
            }

            public int _PayTefLectorPuerto
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("LT_PORT"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTpv["LT_PORT"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("LT_PORT"))
                        _lisCamposConfTpv["LT_PORT"]._NewVal = value;
                }
            }

            public int _PayTefLectorTiempo
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("LT_TEMPS"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTpv["LT_TEMPS"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("LT_TEMPS"))
                        _lisCamposConfTpv["LT_TEMPS"]._NewVal = value;
                }
            }

            public int _PayTefContador
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("CONT_OPER"))
                        return 0;
                    return Convert.ToInt32(_lisCamposConfTpv["CONT_OPER"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("CONT_OPER"))
                        _lisCamposConfTpv["CONT_OPER"]._NewVal = value;
                }
            }
            #endregion

            /// <summary>
            /// An absent LISIVAINC key reads as false.
            /// </summary>
            public bool _ListadosConIvaIncluido
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("LISIVAINC"))
                        return false;
                    return Convert.ToBoolean(_lisCamposConfTpv["LISIVAINC"]._NewVal);
                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("LISIVAINC"))
                        _lisCamposConfTpv["LISIVAINC"]._NewVal = value;
                }
            }

            /// <summary>
            /// Not a table field. _Load reads it from the global variable wl_opertpv, and
            /// _SaveRelacionados writes it back to that variable and to OPCEMP.
            /// </summary>
            public bool _OperTpv
            {
                get { return _lOperTpv; }
                set { _lOperTpv = value; }
            }

            public string _SerieFactura
            {
                get
                {
                    if (!_lisCamposConfTpv.ContainsKey("SERIEFACT"))
                        return string.Empty;
                    return Convert.ToString(_lisCamposConfTpv["SERIEFACT"]._NewVal);


                }
                set
                {
                    if (_lisCamposConfTpv.ContainsKey("SERIEFACT"))
                        _lisCamposConfTpv["SERIEFACT"]._NewVal = value;
                }
            }

            /// <summary>
            /// Returns one row per series code from the COMUNES LETRAS table, ordered by code. Each
            /// row holds the text "CODE - NAME" as NOMBRE (code A, name Main gives "A - Main") and
            /// the bare CODIGO. It also holds the company's SERIES counter for TIPODOC 6 as
            /// CONTADOR and for TIPODOC 8 as FACTURAS. A series with no matching SERIES row gets
            /// NULL from the subquery, so that column holds DBNull rather than 0.
            /// </summary>
            public DataTable _GetSeriesContador()
            {
                DataTable ldt = new DataTable();
                string lcQuery = "";
                // {0} is the company code after _EscaparSql, placed inside quotes; {1} and {2} are
                // the table names resolved by DB.SQLDatabase.
                lcQuery = string.Format(
                    "SELECT  CODIGO + ' - ' + NOMBRE as NOMBRE," +
                    "( SELECT CONTADOR FROM {2} WHERE EMPRESA ='{0}' AND SERIE= l.CODIGO  AND TIPODOC = 6 ) AS CONTADOR, " +
                    "( SELECT CONTADOR FROM {2} WHERE EMPRESA ='{0}' AND SERIE = l.CODIGO AND TIPODOC = 8 ) AS FACTURAS, "
                    + " CODIGO  FROM {1} AS l ORDER BY CODIGO ",
                    _EscaparSql(_CodigoEmpresa),
                    DB.SQLDatabase("COMUNES", "LETRAS"),
                    DB.SQLDatabase("GESTION", "SERIES")
                    );
                DB.SQLExec(lcQuery, ref ldt);
                return ldt;
            }

            /// <summary>
            /// ISNULL(MAX(numoper), 0) makes an empty OP_TARJETA table still yield one row with 0,
            /// so the else branch applies only when no row comes back at all. The query has no
            /// company filter, so it spans the whole table.
            /// </summary>
            public int _MaximOperacio()
            {
                DataTable ldt = new DataTable();
                string lcQuery = "";
                lcQuery = string.Format("SELECT ISNULL(MAX(numoper), 0) AS MAXIM FROM {0} ", DB.SQLDatabase("TPV", "OP_TARJETA"));
                DB.SQLExec(lcQuery, ref ldt);
                if (ldt.Rows.Count > 0)
                    return Convert.ToInt32(ldt.Rows[0][0]);
                else
                    return 0;
            }


            /// <summary>
            /// Loads immediately: building the object reads the database, config.ini and the global
            /// flag. _CodigoEmpresa is assigned first because _Load uses it.
            /// </summary>
            public ConfigTPV(string tcCodigoEmpresa, IEmpresaDA dataAccess)
                : base(dataAccess)
            {
                _CodigoEmpresa = tcCodigoEmpresa;
                _Load();
            }

            /// <summary>
            /// Overload that supplies a new EmpresaDA as the data access.
            /// </summary>
            public ConfigTPV(string tcCodigoEmpresa)
                : this(tcCodigoEmpresa, new EmpresaDA())
            {
            }

            public override void _Load()
            {
                // Clearing first keeps a reload from carrying fields of a previous company. With
                // an empty code the dictionaries stay empty, and the PayTef fields and _lOperTpv
                // keep their earlier values.
                _DescargarDatos();
                if (!string.IsNullOrEmpty(_CodigoEmpresa))
                {
                    _CrearCargarCampos("TPV", "CONFTPV", _CodigoEmpresa, ref _lisCamposConfTpv);
                    _CrearCargarCampos("TPV", "CONFTICK", _CodigoEmpresa, ref _lisCamposConfTicket);
                    _CrearCargarCampos("TPV", "CONFVAL", _CodigoEmpresa, ref _lisCamposConfVal);

                    // Runs after the field lists are loaded. Its non-blank config.ini server and
                    // port overrides then win, through the getters, over the PL_SERVER and PL_PORT
                    // fields just read.
                    _ObtenerDatosPaytef();
                    _lOperTpv = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_opertpv"));
                }
            }

            public override bool _Save()
            {
                bool lbRes = true;
                // The && chain short-circuits: once a step returns false, later lists and
                // _SaveRelacionados are skipped and false is returned. For example, if CONFTICK
                // fails, CONFVAL is not written.
                lbRes = lbRes && _SaveLista("TPV", "CONFTPV", _CodigoEmpresa, ref _lisCamposConfTpv);
                lbRes = lbRes && _SaveLista("TPV", "CONFTICK", _CodigoEmpresa, ref _lisCamposConfTicket);
                lbRes = lbRes && _SaveLista("TPV", "CONFVAL", _CodigoEmpresa, ref _lisCamposConfVal);

                lbRes = lbRes && _SaveRelacionados();
                // Runs even when an earlier step failed, and its outcome does not change the
                // returned value.
                _SavePayTef();
                return lbRes;
            }

            [ExcludeFromCodeCoverage]
            private bool _SaveRelacionados()
            {
                // The global variable is set before the UPDATE, so it changes even if the database
                // write fails. string.Format renders the bool as True or False, so ESTADO receives
                // the text 'True' or 'False'.
                EW_GLOBAL._SetVariable("wl_opertpv", _lOperTpv);
                return DB.SQLExec(string.Format("UPDATE {0} SET ESTADO = '{1}' WHERE TIPO_OPC = '{2}' AND EMPRESA = '{3}' ",
                    DB.SQLDatabase("COMUNES", "OPCEMP"), _lOperTpv, "32010", _EscaparSql(_CodigoEmpresa)));
            }

            /// <summary>
            /// Doubles each single quote so the value can sit inside a quoted SQL literal, for
            /// example a'b becomes a''b. Null passes through, and string.Format renders it as an
            /// empty string.
            /// </summary>
            private static string _EscaparSql(string tcValor)
            {
                if (tcValor == null)
                    return null;
                return tcValor.Replace("'", "''");
            }

            private void _SavePayTef()
            {
                string lcFichero;
                lcFichero = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));

                // Writes only when config.ini already exists in the startup path or the global
                // wl_ProgramFiles flag is true. Otherwise the local PayTef values set on this
                // object stay in memory only.
                if(File.Exists(Path.Combine(lcFichero, "config.ini")) ||
                   Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ProgramFiles")))
                {
                    FUNCTIONS._GuardarConfigIni("[LECTOR]", Convert.ToString(_PayTefLocalLector), lcFichero, "config.ini");
                    FUNCTIONS._GuardarConfigIni("[TCOD]", Convert.ToString(_PayTefLocalTCOD), lcFichero, "config.ini");
                    FUNCTIONS._GuardarConfigIni("[PL_PORT]", Convert.ToString(_PayTefLocalPuerto), lcFichero, "config.ini");

                    // Because the getter falls back to PL_SERVER, a blank override causes the
                    // database value to be written to config.ini. That trimmed value then becomes
                    // the override, so later reads return it even if PL_SERVER changes.
                    if (!string.IsNullOrWhiteSpace(_PayTefServEquipo))
                    {
                        FUNCTIONS._GuardarConfigIni("[PAYTEF_SERV_IP]", Convert.ToString(_PayTefServEquipo), lcFichero, "config.ini");
                        _cPayTefServEquipo_ConfigIni = _PayTefServEquipo.Trim();
                    }
                    // A blank port or the text "0" is not written, so a zero never replaces an
                    // existing [PAYTEF_SERV_PORT] entry.
                    if (!string.IsNullOrWhiteSpace(_PayTefServPuerto) && _PayTefServPuerto.Trim() != "0")
                    {
                        FUNCTIONS._GuardarConfigIni("[PAYTEF_SERV_PORT]", Convert.ToString(_PayTefServPuerto), lcFichero, "config.ini");
                        _cPayTefPortEquipo_ConfigIni = _PayTefServPuerto.Trim();
                    }
                }
            }
            /// <summary>
            /// Empties the three field dictionaries; _Load calls it before refilling them.
            /// </summary>
            protected override void _DescargarDatos()
            {
                _lisCamposConfTpv.Clear();
                _lisCamposConfTicket.Clear();
                _lisCamposConfVal.Clear();
            }

            /// <summary>
            /// Reads the local terminal and server settings from config.ini. When the file is
            /// missing the defaults are port 0, an empty reader and TCOD, and no server or port
            /// override.
            /// </summary>
            private void _ObtenerDatosPaytef()
            {
                string lcFicheroIni;
                string lnPort = "0";
                string _lector = "";
                string _tcod = "";
                string _ipServidor = "";
                string _portServidor = "";
                // The ini folder comes from the global wc_pathinicio, the same path _SavePayTef
                // writes to.
                lcFicheroIni = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));

                if (File.Exists(Path.Combine(lcFicheroIni, "config.ini")))
                {
                    lnPort = FUNCTIONS.LeerConfigIni("[PL_PORT]", lcFicheroIni, "config.ini");
                    // A blank [PL_PORT] entry becomes "0" so the later parse yields 0.
                    if (string.IsNullOrEmpty(lnPort.Trim()))
                    {
                        lnPort = "0";
                    }

                    _lector = FUNCTIONS.LeerConfigIni("[LECTOR]", lcFicheroIni, "config.ini");
                    if (string.IsNullOrEmpty(_lector.Trim()))
                    {
                        _lector = "0";
                    }

                    _tcod = FUNCTIONS.LeerConfigIni("[TCOD]", lcFicheroIni, "config.ini");
                    // TCOD, server and port are only trimmed; unlike the port and reader, a blank
                    // value stays empty.
                    _tcod = _tcod.Trim();

                    _ipServidor = FUNCTIONS.LeerConfigIni("[PAYTEF_SERV_IP]", lcFicheroIni, "config.ini");
                    _ipServidor = _ipServidor.Trim();

                    _portServidor = FUNCTIONS.LeerConfigIni("[PAYTEF_SERV_PORT]", lcFicheroIni, "config.ini");
                    _portServidor = _portServidor.Trim();
                }
                _nPayTefLocalPuerto = 0;
                // TryParse writes 0 itself when the text is not an integer, so "12a" leaves the
                // port at 0. Leading and trailing spaces are accepted, so " 12" gives 12.
                int.TryParse(lnPort, out _nPayTefLocalPuerto);
                _nPayTefLocalLector = _lector;
                _cPayTefLocalTCOD = _tcod;
                // Assigned whether or not the file exists. A missing file resets both overrides to
                // empty, so the getters fall back to the database fields.
                _cPayTefServEquipo_ConfigIni = _ipServidor;
                _cPayTefPortEquipo_ConfigIni = _portServidor;
            }

            /// <summary>
            /// Returns the time part of tcHora in the current culture's short time format, or an
            /// empty string for blank input. For example, "14:05" in a culture with a 24-hour short
            /// pattern returns "14:05". Text that cannot be parsed is logged and also yields an
            /// empty string.
            /// </summary>
            private string CheckHora(string tcHora)
            {
                string lduHora = string.Empty;

                if (string.IsNullOrWhiteSpace(tcHora))
                    return lduHora;

                try
                {
                    lduHora = Convert.ToDateTime(tcHora).ToShortTimeString();
                }
                catch (Exception ex)
                {
                    lduHora = string.Empty;
                    // Only the message is passed on, wrapped in a new Exception, so the logged
                    // exception carries no stack trace from the failed conversion.
                    DB.Registrar_Error(new Exception(ex.Message));
                }
                return lduHora;
            }
        }
        #endregion
    }
}
