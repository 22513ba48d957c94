/*
 * Holds a company's lot settings and its per-movement sinmov flags, reached through an
 * ILotesConfigDA resolved in the constructor. _Load picks the company code and decides whether the
 * lot module is active. Only for an executable with the module active does it then replace the
 * settings map, read the lot field width and the movement flags, refresh the global lot definition
 * and update the incident series. The typed properties read and write that map by key. Save writes
 * settings and flags, and on success stores this instance in the global variable wo_lotesconfig.
 */
using System;
using System.Collections.Generic;

namespace brinoria.global
{
    public class LotesConfig
    {
        #region Campos y variables
        /// <summary>
        /// Width of the lot field, returned by GetAnchoCampoLote during _Load; it stays 0 until
        /// then or when _Load returns early.
        /// </summary>
        public int _wn_Lote;
        /// <summary>
        /// Set on every _Load call, before the early returns, so it reflects module activation even
        /// when no settings were loaded.
        /// </summary>
        public bool _ModuloLotes;
        public System.Data.DataTable _SerieContadorIncidencias;

        /// <summary>
        /// Null until _Load runs; the incident-series query and both saves pass it to the
        /// data-access object.
        /// </summary>
        private string _CodigoEmpresa;
        private global.DataAccess.Interfaces.ILotesConfigDA _lotesConfigDA;

        /// <summary>
        /// Column-name to value map for the company's lot settings. It starts empty and is replaced
        /// as a whole in _Load, so until a load supplies a key, the property for that key reads its
        /// default and ignores writes.
        /// </summary>
        private Dictionary<string, object> _lisCamposLOTES = new Dictionary<string, object>();

        //Properties para LTSINMOV
        private bool _bSinMov_Ltalbve;
        private bool _bSinMov_Ltalbco;
        private bool _bSinMov_Ltalbtr;
        private bool _bSinMov_Ltalbre;
        private bool _bSinMov_Ltdepve;
        private bool _bSinMov_Ltdepco;
        private bool _bSinMov_Ltcprod;
        private bool _bSinMov_Ltdprod;
        private bool _bSinMov_Ltdtran;
        private bool _bSinMov_Ltctran;
        private bool _bSinMov_Ltstini;
        private bool _bSinMov_Ltregul;
        private bool _bSinMov_Ltpedve;
        private bool _bSinMov_Ltpedco;
        private bool _bSinMov_Ltticket;

        /// <summary>
        /// Each flag is filled in _Load from the row whose codigo matches, and Save passes the
        /// whole instance, flags included, to SaveSimov.
        /// </summary>
        public bool _SinMov_Ltalbve { get { return _bSinMov_Ltalbve; } set { _bSinMov_Ltalbve = value; } }
        public bool _SinMov_Ltalbco { get { return _bSinMov_Ltalbco; } set { _bSinMov_Ltalbco = value; } }
        public bool _SinMov_Ltalbtr { get { return _bSinMov_Ltalbtr; } set { _bSinMov_Ltalbtr = value; } }
        public bool _SinMov_Ltalbre { get { return _bSinMov_Ltalbre; } set { _bSinMov_Ltalbre = value; } }
        public bool _SinMov_Ltdepve { get { return _bSinMov_Ltdepve; } set { _bSinMov_Ltdepve = value; } }
        public bool _SinMov_Ltdepco { get { return _bSinMov_Ltdepco; } set { _bSinMov_Ltdepco = value; } }
        public bool _SinMov_Ltcprod { get { return _bSinMov_Ltcprod; } set { _bSinMov_Ltcprod = value; } }
        public bool _SinMov_Ltdprod { get { return _bSinMov_Ltdprod; } set { _bSinMov_Ltdprod = value; } }
        public bool _SinMov_Ltdtran { get { return _bSinMov_Ltdtran; } set { _bSinMov_Ltdtran = value; } }
        public bool _SinMov_Ltctran { get { return _bSinMov_Ltctran; } set { _bSinMov_Ltctran = value; } }
        public bool _SinMov_Ltstini { get { return _bSinMov_Ltstini; } set { _bSinMov_Ltstini = value; } }
        public bool _SinMov_Ltregul { get { return _bSinMov_Ltregul; } set { _bSinMov_Ltregul = value; } }
        public bool _SinMov_Ltpedve { get { return _bSinMov_Ltpedve; } set { _bSinMov_Ltpedve = value; } }
        public bool _SinMov_Ltpedco { get { return _bSinMov_Ltpedco; } set { _bSinMov_Ltpedco = value; } }
        public bool _SinMov_Ltticket { get { return _bSinMov_Ltticket; } set { _bSinMov_Ltticket = value; } }

        /// <summary>
        /// When no "def" value is stored, this falls back to "partidas" if wl_torbetro is set and to
        /// "lotes" otherwise. Every read also writes the result to the global variable wc_deflote.
        /// </summary>
        public string _Definicion
        {
            get
            {
                // Example: a stored "def" of " Lote " returns "Lote"; a stored blank value with
                // wl_torbetro false returns "lotes".
                String lcRetorna = String.Empty;
                if (_lisCamposLOTES.ContainsKey("def"))
                    lcRetorna = Convert.ToString(_lisCamposLOTES["def"]).Trim();

                if (string.IsNullOrWhiteSpace(lcRetorna))
                {
                    // A null wl_torbetro converts to false and so gives "lotes".
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                        lcRetorna = "partidas";
                    else
                        lcRetorna = "lotes";
                }

                EW_GLOBAL._SetVariable("wc_deflote", lcRetorna);

                return lcRetorna;
            }
            set
            {
                // Writes only when "def" was loaded; the value is trimmed, so it must not be null,
                // and the global variable is updated before the map.
                if (_lisCamposLOTES.ContainsKey("def"))
                {
                    EW_GLOBAL._SetVariable("wc_deflote", value.Trim());
                    _lisCamposLOTES["def"] = value.Trim();
                }
            }
        }

        /// <summary>
        /// Every property from here on follows one pattern: an absent key makes the getter return
        /// 0, false or an empty string and the setter do nothing. A present key is converted with
        /// Convert, so a null entry also reads as 0, false or an empty string. Example: before
        /// _Load, setting _Contador = 5 and reading it back gives 0.
        /// </summary>
        public int _Ord_Campo { get { if (!_lisCamposLOTES.ContainsKey("ord_campo")) return 0; else return Convert.ToInt32(_lisCamposLOTES["ord_campo"]); } set { if (_lisCamposLOTES.ContainsKey("ord_campo")) _lisCamposLOTES["ord_campo"] = value; } }
        public int _Ord_Tipo { get { if (!_lisCamposLOTES.ContainsKey("ord_tipo")) return 0; else return Convert.ToInt32(_lisCamposLOTES["ord_tipo"]); } set { if (_lisCamposLOTES.ContainsKey("ord_tipo")) _lisCamposLOTES["ord_tipo"] = value; } }
        public bool _Ean128 { get { if (!_lisCamposLOTES.ContainsKey("ean128")) return false; else return Convert.ToBoolean(_lisCamposLOTES["ean128"]); } set { if (_lisCamposLOTES.ContainsKey("ean128")) _lisCamposLOTES["ean128"] = value; } }
        public bool _EanAsis { get { if (!_lisCamposLOTES.ContainsKey("eanasis")) return false; else return Convert.ToBoolean(_lisCamposLOTES["eanasis"]); } set { if (_lisCamposLOTES.ContainsKey("eanasis")) _lisCamposLOTES["eanasis"] = value; } }
        public bool _Sin_Caducidad { get { if (!_lisCamposLOTES.ContainsKey("sincad")) return false; else return Convert.ToBoolean(_lisCamposLOTES["sincad"]); } set { if (_lisCamposLOTES.ContainsKey("sincad")) _lisCamposLOTES["sincad"] = value; } }
        public bool _Origen { get { if (!_lisCamposLOTES.ContainsKey("proalm")) return false; else return Convert.ToBoolean(_lisCamposLOTES["proalm"]); } set { if (_lisCamposLOTES.ContainsKey("proalm")) _lisCamposLOTES["proalm"] = value; } }
        public bool _Auto_Tpv { get { if (!_lisCamposLOTES.ContainsKey("auto_tpv")) return false; else return Convert.ToBoolean(_lisCamposLOTES["auto_tpv"]); } set { if (_lisCamposLOTES.ContainsKey("auto_tpv")) _lisCamposLOTES["auto_tpv"] = value; } }
        public bool _Auto_Venta { get { if (!_lisCamposLOTES.ContainsKey("auto_ven")) return false; else return Convert.ToBoolean(_lisCamposLOTES["auto_ven"]); } set { if (_lisCamposLOTES.ContainsKey("auto_ven")) _lisCamposLOTES["auto_ven"] = value; } }
        public bool _Auto_Produccion { get { if (!_lisCamposLOTES.ContainsKey("auto_prod")) return false; else return Convert.ToBoolean(_lisCamposLOTES["auto_prod"]); } set { if (_lisCamposLOTES.ContainsKey("auto_prod")) _lisCamposLOTES["auto_prod"] = value; } }
        public bool _Auto_Traspaso { get { if (!_lisCamposLOTES.ContainsKey("auto_tras")) return false; else return Convert.ToBoolean(_lisCamposLOTES["auto_tras"]); } set { if (_lisCamposLOTES.ContainsKey("auto_tras")) _lisCamposLOTES["auto_tras"] = value; } }
        /// <summary>
        /// _Mostrar_Rendimiento uses key "mermas", while _Mermas on the next line uses "avanmer".
        /// </summary>
        public bool _Mostrar_Rendimiento { get { if (!_lisCamposLOTES.ContainsKey("mermas")) return false; else return Convert.ToBoolean(_lisCamposLOTES["mermas"]); } set { if (_lisCamposLOTES.ContainsKey("mermas")) _lisCamposLOTES["mermas"] = value; } }
        public bool _Mermas { get { if (!_lisCamposLOTES.ContainsKey("avanmer")) return false; else return Convert.ToBoolean(_lisCamposLOTES["avanmer"]); } set { if (_lisCamposLOTES.ContainsKey("avanmer")) _lisCamposLOTES["avanmer"] = value; } }
        public bool _UniPeso { get { if (!_lisCamposLOTES.ContainsKey("unipeso")) return false; else return Convert.ToBoolean(_lisCamposLOTES["unipeso"]); } set { if (_lisCamposLOTES.ContainsKey("unipeso")) _lisCamposLOTES["unipeso"] = value; } }
        public string _Tipo_Reg { get { if (!_lisCamposLOTES.ContainsKey("tipo_reg")) return String.Empty; else return Convert.ToString(_lisCamposLOTES["tipo_reg"]); } set { if (_lisCamposLOTES.ContainsKey("tipo_reg")) _lisCamposLOTES["tipo_reg"] = value; } }
        public bool _Tipo_Alm { get { if (!_lisCamposLOTES.ContainsKey("tipoalm")) return false; else return Convert.ToBoolean(_lisCamposLOTES["tipoalm"]); } set { if (_lisCamposLOTES.ContainsKey("tipoalm")) _lisCamposLOTES["tipoalm"] = value; } }
        public bool _Ven_Inv { get { if (!_lisCamposLOTES.ContainsKey("veninv")) return false; else return Convert.ToBoolean(_lisCamposLOTES["veninv"]); } set { if (_lisCamposLOTES.ContainsKey("veninv")) _lisCamposLOTES["veninv"] = value; } }
        /// <summary>
        /// _Coste and _Coste_Lote both use key "lcoste", so setting either one changes the value
        /// both return.
        /// </summary>
        public bool _Coste { get { if (!_lisCamposLOTES.ContainsKey("lcoste")) return false; else return Convert.ToBoolean(_lisCamposLOTES["lcoste"]); } set { if (_lisCamposLOTES.ContainsKey("lcoste")) _lisCamposLOTES["lcoste"] = value; } }
        /// <summary>
        /// Key "auto" is separate from the auto_tpv, auto_ven, auto_prod, auto_tras and auto_com
        /// keys used by other properties.
        /// </summary>
        public bool _Reasigna { get { if (!_lisCamposLOTES.ContainsKey("auto")) return false; else return Convert.ToBoolean(_lisCamposLOTES["auto"]); } set { if (_lisCamposLOTES.ContainsKey("auto")) _lisCamposLOTES["auto"] = value; } }
        public bool _Ver_Asigna { get { if (!_lisCamposLOTES.ContainsKey("verauto")) return false; else return Convert.ToBoolean(_lisCamposLOTES["verauto"]); } set { if (_lisCamposLOTES.ContainsKey("verauto")) _lisCamposLOTES["verauto"] = value; } }
        public bool _Consumir { get { if (!_lisCamposLOTES.ContainsKey("consumir")) return false; else return Convert.ToBoolean(_lisCamposLOTES["consumir"]); } set { if (_lisCamposLOTES.ContainsKey("consumir")) _lisCamposLOTES["consumir"] = value; } }
        public bool _Crear_Compra { get { if (!_lisCamposLOTES.ContainsKey("auto_com")) return false; else return Convert.ToBoolean(_lisCamposLOTES["auto_com"]); } set { if (_lisCamposLOTES.ContainsKey("auto_com")) _lisCamposLOTES["auto_com"] = value; } }
        public bool _Crear_Produccion { get { if (!_lisCamposLOTES.ContainsKey("crea_prod")) return false; else return Convert.ToBoolean(_lisCamposLOTES["crea_prod"]); } set { if (_lisCamposLOTES.ContainsKey("crea_prod")) _lisCamposLOTES["crea_prod"] = value; } }
        public bool _Crear_Transformacion { get { if (!_lisCamposLOTES.ContainsKey("crea_trans")) return false; else return Convert.ToBoolean(_lisCamposLOTES["crea_trans"]); } set { if (_lisCamposLOTES.ContainsKey("crea_trans")) _lisCamposLOTES["crea_trans"] = value; } }
        public int _Tipo_Construccion { get { if (!_lisCamposLOTES.ContainsKey("tipo_crea")) return 0; else return Convert.ToInt32(_lisCamposLOTES["tipo_crea"]); } set { if (_lisCamposLOTES.ContainsKey("tipo_crea")) _lisCamposLOTES["tipo_crea"] = value; } }
        /// <summary>
        /// _Prefijo_Contador and _Contador come from separate keys, pre_cont and contador; this
        /// class only stores them.
        /// </summary>
        public string _Prefijo_Contador { get { if (!_lisCamposLOTES.ContainsKey("pre_cont")) return String.Empty; else return Convert.ToString(_lisCamposLOTES["pre_cont"]); } set { if (_lisCamposLOTES.ContainsKey("pre_cont")) _lisCamposLOTES["pre_cont"] = value; } }
        public int _Contador { get { if (!_lisCamposLOTES.ContainsKey("contador")) return 0; else return Convert.ToInt32(_lisCamposLOTES["contador"]); } set { if (_lisCamposLOTES.ContainsKey("contador")) _lisCamposLOTES["contador"] = value; } }
        public bool _Impresion_Agrupada { get { if (!_lisCamposLOTES.ContainsKey("imp_agru")) return false; else return Convert.ToBoolean(_lisCamposLOTES["imp_agru"]); } set { if (_lisCamposLOTES.ContainsKey("imp_agru")) _lisCamposLOTES["imp_agru"] = value; } }
        /// <summary>
        /// Backed by key "defecto".
        /// </summary>
        public bool _Tratamiento_Lotes { get { if (!_lisCamposLOTES.ContainsKey("defecto")) return false; else return Convert.ToBoolean(_lisCamposLOTES["defecto"]); } set { if (_lisCamposLOTES.ContainsKey("defecto")) _lisCamposLOTES["defecto"] = value; } }
        public bool _Utilizar_Formulas { get { if (!_lisCamposLOTES.ContainsKey("proform")) return false; else return Convert.ToBoolean(_lisCamposLOTES["proform"]); } set { if (_lisCamposLOTES.ContainsKey("proform")) _lisCamposLOTES["proform"] = value; } }
        public bool _Produccion_Multiple { get { if (!_lisCamposLOTES.ContainsKey("mult_pro")) return false; else return Convert.ToBoolean(_lisCamposLOTES["mult_pro"]); } set { if (_lisCamposLOTES.ContainsKey("mult_pro")) _lisCamposLOTES["mult_pro"] = value; } }
        public bool _Asignacion_Necesarias { get { if (!_lisCamposLOTES.ContainsKey("asigauto")) return false; else return Convert.ToBoolean(_lisCamposLOTES["asigauto"]); } set { if (_lisCamposLOTES.ContainsKey("asigauto")) _lisCamposLOTES["asigauto"] = value; } }
        public bool _Unidades_Previstas { get { if (!_lisCamposLOTES.ContainsKey("uni_previs")) return false; else return Convert.ToBoolean(_lisCamposLOTES["uni_previs"]); } set { if (_lisCamposLOTES.ContainsKey("uni_previs")) _lisCamposLOTES["uni_previs"] = value; } }
        public bool _Captura_Bascula { get { if (!_lisCamposLOTES.ContainsKey("bascula")) return false; else return Convert.ToBoolean(_lisCamposLOTES["bascula"]); } set { if (_lisCamposLOTES.ContainsKey("bascula")) _lisCamposLOTES["bascula"] = value; } }
        public bool _Etiqueta_Pesada { get { if (!_lisCamposLOTES.ContainsKey("etipesada")) return false; else return Convert.ToBoolean(_lisCamposLOTES["etipesada"]); } set { if (_lisCamposLOTES.ContainsKey("etipesada")) _lisCamposLOTES["etipesada"] = value; } }
        public bool _Coste_Lote { get { if (!_lisCamposLOTES.ContainsKey("lcoste")) return false; else return Convert.ToBoolean(_lisCamposLOTES["lcoste"]); } set { if (_lisCamposLOTES.ContainsKey("lcoste")) _lisCamposLOTES["lcoste"] = value; } }
        /// <summary>
        /// Backed by key "escandal".
        /// </summary>
        public bool _Transformacion_Automatica { get { if (!_lisCamposLOTES.ContainsKey("escandal")) return false; else return Convert.ToBoolean(_lisCamposLOTES["escandal"]); } set { if (_lisCamposLOTES.ContainsKey("escandal")) _lisCamposLOTES["escandal"] = value; } }
        public bool _FitoSanitario { get { if (!_lisCamposLOTES.ContainsKey("fito")) return false; else return Convert.ToBoolean(_lisCamposLOTES["fito"]); } set { if (_lisCamposLOTES.ContainsKey("fito")) _lisCamposLOTES["fito"] = value; } }
        #endregion

        #region Constructores
        public LotesConfig()
        {
            // This one data-access object serves every load, save and incident-series call of the
            // instance.
            _lotesConfigDA = DependencyInjection.DependencyInjector.Instance.Retrieve<global.DataAccess.Interfaces.ILotesConfigDA>();
        }
        #endregion Constructores

        public void _Load()
        {
            // An empty company code makes _Load fall back to the global variable wc_empresa.
            _Load("");
        }

        public void _Load(string tcEmpresa)
        {
            string lcSql = string.Empty;

            // A non-blank argument takes precedence over wc_empresa, and the chosen code is kept
            // for later saves and queries.
            if (!string.IsNullOrWhiteSpace(tcEmpresa))
                _CodigoEmpresa = tcEmpresa;
            else
                _CodigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // With wl_TORBETRO set, the module counts as active only when the ERP setting "Partidas"
            // equals "-1". Otherwise the module-activation check for "LOTES" decides.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TORBETRO")))
                _ModuloLotes = (Convert.ToString(EW_GLOBAL._GetConfigERP("Partidas")) == "-1"); //Sólo activo si quiere
            else
                _ModuloLotes = EW_GLOBAL._ModuloActivo("LOTES"); //Sólo activo si quiere

            // Both early returns leave the map and the movement flags as they were, which on a
            // fresh instance means empty and false.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            if (!_ModuloLotes)
                return;

            // The whole map is replaced, so any key missing from this result becomes absent and
            // its property falls back to its default.
            _lisCamposLOTES = _lotesConfigDA.GetConfigEmpresaLotes(_CodigoEmpresa);
    
            _wn_Lote = _lotesConfigDA.GetAnchoCampoLote();

            // The flags are not reset first, so a code missing from this table keeps its previous
            // value.
            System.Data.DataTable ltSinMov = _lotesConfigDA.GetSinMov();
            string lcCodigoMov = string.Empty;
            foreach (System.Data.DataRow row in ltSinMov.Rows)
            {
                // Rows whose codigo has no case below are ignored.
                lcCodigoMov = row["codigo"].ToString();

                // Codes are matched as exact two-character strings: "13" sets _SinMov_Ltticket,
                // "20" and "21" set _SinMov_Ltpedve and _SinMov_Ltpedco, and a value such as "1"
                // matches nothing.
                switch (lcCodigoMov)
                {
                    case "01":
                        // Each case converts the sinmov column with Convert.ToBoolean, so a
                        // numeric 0 gives false and any other number gives true.
                        _SinMov_Ltalbve = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "02":
                        _SinMov_Ltalbco = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "03":
                        _SinMov_Ltalbtr = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "04":
                        _SinMov_Ltalbre = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "05":
                        _SinMov_Ltdepve = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "06":
                        _SinMov_Ltdepco = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "07":
                        _SinMov_Ltcprod = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "08":
                        _SinMov_Ltdprod = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "09":
                        _SinMov_Ltdtran = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "10":
                        _SinMov_Ltctran = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "11":
                        _SinMov_Ltstini = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "12":
                        _SinMov_Ltregul = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "13":
                        _SinMov_Ltticket = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "20":
                        _SinMov_Ltpedve = Convert.ToBoolean(row["sinmov"]);
                        break;
                    case "21":
                        _SinMov_Ltpedco = Convert.ToBoolean(row["sinmov"]);
                        break;
                    default:
                        break;
                }
            }

            //Hay que cargarlo para que se ponga en su sitio en las transformaciones si no el lote de origen vuelve a ser el definido por defecto.
            string lcDef = _Definicion;

            //Hay que calcular las series de lote que comenzarán por las series de lote por defecto que hay en numeraci, pero
            //hay que asegurarse que la serie de incidencias no sea igual a alguna serie de lote.
            _Actualizar_Series_Incidencias();
            
        }

        private void _Actualizar_Series_Incidencias()
        {
            // Reads "inciden" through the indexer, so the loaded map must contain that key, or a
            // KeyNotFoundException is thrown; _Load only gets here after filling the map.
            if (!Convert.ToBoolean(_lisCamposLOTES["inciden"]))
            {
                //Están desactivas las incidencias, por lo que no hay nada que hacer.
                return;
            }

            // Runs only when incidents are enabled, and always for the company chosen by the last
            // _Load.
            _lotesConfigDA.ActualizarSeriesIncidencias(_CodigoEmpresa);
        }

        #region Operaciones suministradas por el consumidor
        /// <summary>
        /// Returns true only when both the settings and the movement flags are saved.
        /// </summary>
        public bool Save()
        {
            bool lbRetorna = true;

            // The non-short-circuit & still runs SaveSinmov after SaveConfigura fails. Example:
            // false from SaveConfigura and true from SaveSinmov give false, and both saves are
            // attempted.
            lbRetorna = SaveConfigura() & lbRetorna;
            lbRetorna = SaveSinmov() & lbRetorna;

            // On a failed save, this method leaves the wo_lotesconfig global unchanged.
            if (lbRetorna)
                EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", this);

            return lbRetorna;
        }

        public System.Data.DataTable _GetSeriesContadorIncidencias()
        {
            // Uses the company code from the last _Load; before any load it is null.
            return _lotesConfigDA.GetSeriesContadorIncidencias(_CodigoEmpresa);
        }
        #endregion Operaciones suministradas por el consumidor

        #region métodos privados
        private bool SaveSinmov()
        {
            // The whole instance is handed over, so the data-access layer sees the current
            // property values.
            return _lotesConfigDA.SaveSimov(this);
        }

        private bool SaveConfigura()
        {
            return _lotesConfigDA.SaveConfigura(this, _CodigoEmpresa);
        }
        #endregion
    }
}
