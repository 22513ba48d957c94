// Written from its callers (frmAsistenteTiposIvas and the TipoIvaAsistente* steps): the data the
// tax type wizard gathers step by step, the checks of its accounts and code, and the creation of
// the tax type in TIPO_IVA when the wizard finishes.
using System;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.@global;

namespace brinoria.articulo.Clases
{
    public class DatosIva
    {
        /// <summary>
        /// Kind of tax the wizard steps work with; IVA, IGIC and IPSI hold the TIPO values of TIPOSIMP.
        /// </summary>
        public enum TipoImpuesto
        {
            NO_SELECCIONADO = -1,
            IVA = 0,
            IGIC = 1,
            IPSI = 2
        }

        /// <summary>
        /// The account boxes of the summary steps, one per account of the tax type.
        /// </summary>
        public enum TipoCuenta
        {
            SOPORTADO,
            REPERCUTIDO,
            RECARGO_SOPORTADO,
            RECARGO_REPERCUTIDO,
            PTE_SOPORTADO,
            PTE_REPERCUTIDO,
            PTE_RECARGO_SOPORTADO,
            PTE_RECARGO_REPERCUTIDO,
            PRORRATA_SOPORTADO,
            PTE_PRORRATA_SOPORTADO
        }

        private static int _nLenCodigo;
        private static int _nLenNombre;

        /// <summary>
        /// Length of the TIPO_IVA code, read once from the table (2 when it cannot be read).
        /// </summary>
        public static int _LenCodigo
        {
            get
            {
                if (_nLenCodigo <= 0)
                    _nLenCodigo = new TipoIVA()._GetMaxLength("CODIGO");
                if (_nLenCodigo <= 0)
                    _nLenCodigo = 2;
                return _nLenCodigo;
            }
        }

        /// <summary>
        /// Length of the TIPO_IVA name, read once from the table (30 when it cannot be read).
        /// </summary>
        public static int _LenNombre
        {
            get
            {
                if (_nLenNombre <= 0)
                    _nLenNombre = new TipoIVA()._GetMaxLength("NOMBRE");
                if (_nLenNombre <= 0)
                    _nLenNombre = 30;
                return _nLenNombre;
            }
        }

        /// <summary>
        /// The predefined rates of TIPOSIMP for the kind, with TITULO for the combo, and a first
        /// row of code 0 for a rate the user enters by hand.
        /// </summary>
        public static DataTable _ObtenerTipos(TipoImpuesto toTipoImpuesto)
        {
            DataTable ldtTipos = new DataTable();
            int lnTipo = toTipoImpuesto == TipoImpuesto.NO_SELECCIONADO ? 0 : (int)toTipoImpuesto;
            DB.SQLExecParams("SELECT CODIGO, DESCRIP AS TITULO, PORC_IMP, PORC_REC, CERO, NOSUJETO, IGIC_IMPLI FROM " + DB.SQLDatabase("COMUNES", "TIPOSIMP") +
                             " WHERE TIPO = @tipo AND ACTIVO = 1 ORDER BY CODIGO", ref ldtTipos,
                             new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@tipo", lnTipo.ToString(), SqlDbType.Int) });

            DataRow ldrPersonalizado = ldtTipos.NewRow();
            ldrPersonalizado["CODIGO"] = 0;
            ldrPersonalizado["TITULO"] = "Personalizado";
            ldrPersonalizado["PORC_IMP"] = 0m;
            ldrPersonalizado["PORC_REC"] = 0m;
            ldrPersonalizado["CERO"] = false;
            ldrPersonalizado["NOSUJETO"] = false;
            ldrPersonalizado["IGIC_IMPLI"] = false;
            ldtTipos.Rows.InsertAt(ldrPersonalizado, 0);

            return ldtTipos;
        }

        // The account prefixes are the ones TipoIVA checks its accounts against.
        private readonly string _cIvaRep3 = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaRep", "477")).Substring(0, 3);
        private readonly string _cIvaSop3 = Convert.ToString(EW_GLOBAL._GetVariable("wc_IvaSop", "472")).Substring(0, 3);
        private readonly string _cIvaRecSop3 = Convert.ToString(EW_GLOBAL._GetVariable("wc_recsop", "472")).Substring(0, 3);
        private readonly string _cIvaRecRep3 = Convert.ToString(EW_GLOBAL._GetVariable("wc_recrep", "477")).Substring(0, 3);
        private readonly string _cIvaPendSop3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_pendedsop", ""));
        private readonly string _cIvaRecPendSop3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_recsopcdev", ""));
        private readonly string _cIvaPendRep3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_pendevrep", ""));
        private readonly string _cIvaRecPendRep3 = _Prefijo3(EW_GLOBAL._GetVariable("wc_recrepcdev", ""));

        private static string _Prefijo3(object toValor)
        {
            string lcValor = Convert.ToString(toValor);
            return lcValor.Length > 3 ? lcValor.Substring(0, 3) : lcValor;
        }

        public string _IvaSop3 { get { return _cIvaSop3; } }
        public string _IvaRep3 { get { return _cIvaRep3; } }
        public string _IvaRecSop3 { get { return _cIvaRecSop3; } }
        public string _IvaRecRep3 { get { return _cIvaRecRep3; } }
        public string _IvaPendSop3 { get { return _cIvaPendSop3; } }
        public string _IvaPendRep3 { get { return _cIvaPendRep3; } }
        public string _IvaRecPendSop3 { get { return _cIvaRecPendSop3; } }
        public string _IvaRecPendRep3 { get { return _cIvaRecPendRep3; } }

        // Cash-basis and pro-rata accounts are asked for only when the company uses them.
        public bool _CriterioCaja { get; } = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        public bool _Prorrata { get; } = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));

        public DatosIva()
        {
            _Codigo = _CodigoPropuesto;
        }

        #region Datos del tipo
        public string _Codigo { get; set; } = "";
        public string _Nombre { get; set; } = "";
        public TipoIVA.TipoImpuesto _Tipo { get; set; } = TipoIVA.TipoImpuesto.IVA;
        public decimal _Porcentaje { get; set; }
        public decimal _Recargo { get; set; }
        public bool _AplicaRecargo { get; set; }
        public bool _Deducible { get; set; } = true;
        public bool _Servicios { get; set; }
        public bool _NoSujeto { get; set; }
        public bool _IGIC0 { get; set; }
        public bool _IVA0 { get; set; }
        public bool _BienesInversion { get; set; }
        public bool _IGICImplicito { get; set; }

        public string _CuentaSoportado { get; set; } = "";
        public string _CuentaRepercutido { get; set; } = "";
        public string _CuentaRecargoSoportado { get; set; } = "";
        public string _CuentaRecargoRepercutido { get; set; } = "";
        public string _CuentaSoportadoPte { get; set; } = "";
        public string _CuentaRepercutidoPte { get; set; } = "";
        public string _CuentaRecargoSoportadoPte { get; set; } = "";
        public string _CuentaRecargoRepercutidoPte { get; set; } = "";
        public string _CuentaSoportadoProrrata { get; set; } = "";
        public string _CuentaSoportadoProrrataPte { get; set; } = "";

        private string _cCodigoTipoImp = "";
        private string _cDescripcionTipoImp = "";

        /// <summary>
        /// TIPOSIMP code of the chosen rate; a listed rate brings its percentage, surcharge and
        /// flags, code 0 leaves them for the user.
        /// </summary>
        public string _CodigoTipoImp
        {
            get { return _cCodigoTipoImp; }
            set
            {
                _cCodigoTipoImp = value ?? "";
                _cDescripcionTipoImp = "";
                if (_IsPersonalizado || string.IsNullOrWhiteSpace(_cCodigoTipoImp))
                    return;

                DataTable ldtTipo = new DataTable();
                DB.SQLExecParams("SELECT DESCRIP, PORC_IMP, PORC_REC, CERO, NOSUJETO, IGIC_IMPLI FROM " + DB.SQLDatabase("COMUNES", "TIPOSIMP") + " WHERE CODIGO = @codigo",
                                 ref ldtTipo, new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@codigo", Convert.ToInt32(_cCodigoTipoImp).ToString(), SqlDbType.Int) });
                if (ldtTipo.Rows.Count == 0)
                    return;

                DataRow ldrTipo = ldtTipo.Rows[0];
                _cDescripcionTipoImp = Convert.ToString(ldrTipo["DESCRIP"]).Trim();
                _Porcentaje = Convert.ToDecimal(ldrTipo["PORC_IMP"]);
                _Recargo = Convert.ToDecimal(ldrTipo["PORC_REC"]);
                _NoSujeto = Convert.ToBoolean(ldrTipo["NOSUJETO"]);
                _IGICImplicito = Convert.ToBoolean(ldrTipo["IGIC_IMPLI"]);
                if (_Tipo == TipoIVA.TipoImpuesto.IGIC)
                    _IGIC0 = Convert.ToBoolean(ldrTipo["CERO"]);
                else
                    _IVA0 = Convert.ToBoolean(ldrTipo["CERO"]);
            }
        }

        /// <summary>
        /// Code 0 is the rate entered by hand.
        /// </summary>
        public bool _IsPersonalizado
        {
            get { return _cCodigoTipoImp == "0"; }
        }

        public string _DescripcionTipoImp
        {
            get { return _IsPersonalizado ? "Personalizado" : _cDescripcionTipoImp; }
        }
        #endregion

        public string _ErroMessage { get; private set; } = "";

        public BackgroundWorker _BackgroundWorker { get; set; }

        /// <summary>
        /// The tax type created by _Finalizar.
        /// </summary>
        public TipoIVA _TipoIva { get; private set; }

        /// <summary>
        /// First free numeric code of TIPO_IVA, padded to the code length.
        /// </summary>
        public string _CodigoPropuesto
        {
            get
            {
                DataTable ldtCodigos = new DataTable();
                DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA"), ref ldtCodigos);
                var loCodigos = new System.Collections.Generic.HashSet<string>();
                foreach (DataRow ldrCodigo in ldtCodigos.Rows)
                    loCodigos.Add(Convert.ToString(ldrCodigo["CODIGO"]).Trim().ToUpper());

                int lnMaximo = (int)Math.Pow(10, _LenCodigo);
                for (int i = 1; i < lnMaximo; i++)
                {
                    string lcCodigo = i.ToString().PadLeft(_LenCodigo, '0');
                    if (!loCodigos.Contains(lcCodigo))
                        return lcCodigo;
                }
                return "";
            }
        }

        /// <summary>
        /// True when the code is free in TIPO_IVA.
        /// </summary>
        public bool _ValidaCodigo(string tcCodigo)
        {
            if (string.IsNullOrWhiteSpace(tcCodigo))
                return false;

            DataTable ldtCodigo = new DataTable();
            DB.SQLExecParams("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE CODIGO = @codigo",
                             ref ldtCodigo, new System.Collections.Generic.List<DB.QueryParams> { new DB.QueryParams("@codigo", tcCodigo.Trim(), SqlDbType.VarChar) });
            return ldtCodigo.Rows.Count == 0;
        }

        /// <summary>
        /// Name proposed from the kind and the rates, e.g. "IVA 21% R.E. 5,2%".
        /// </summary>
        public void _RefreshNombre()
        {
            string lcNombre = string.Format("{0} {1:0.##}%", _Tipo, _Porcentaje);
            if (_AplicaRecargo && _Recargo > 0)
                lcNombre += string.Format(" R.E. {0:0.##}%", _Recargo);
            if (_NoSujeto)
                lcNombre += " no sujeto";
            _Nombre = lcNombre.Length > _LenNombre ? lcNombre.Substring(0, _LenNombre) : lcNombre;
        }

        /// <summary>
        /// Checks one account the way the tax type maintenance checks it; on failure the reason is
        /// left in _ErroMessage.
        /// </summary>
        public bool _ComprobarIva(string tcCuenta, TipoCuenta toTipoCuenta)
        {
            _ErroMessage = "";
            if (string.IsNullOrWhiteSpace(tcCuenta))
                return true;

            TipoIVA loTipoIva = new TipoIVA();
            loTipoIva._New();
            loTipoIva._Tipo = _Tipo;
            loTipoIva._Error_Message = "";
            _AsignarCuenta(loTipoIva, tcCuenta, toTipoCuenta);

            if (!string.IsNullOrEmpty(loTipoIva._Error_Message))
            {
                _ErroMessage = loTipoIva._Error_Message;
                return false;
            }

            // The supported-side accounts are the ones the maintenance checks for Expenses.
            bool llSoportado = toTipoCuenta == TipoCuenta.SOPORTADO || toTipoCuenta == TipoCuenta.RECARGO_SOPORTADO || toTipoCuenta == TipoCuenta.PTE_SOPORTADO || toTipoCuenta == TipoCuenta.PTE_RECARGO_SOPORTADO;
            if (llSoportado && !loTipoIva._Comprobar_Cta_Expenses(tcCuenta, out string lcMensaje))
            {
                _ErroMessage = lcMensaje;
                return false;
            }

            return true;
        }

        private static void _AsignarCuenta(TipoIVA toTipoIva, string tcCuenta, TipoCuenta toTipoCuenta)
        {
            switch (toTipoCuenta)
            {
                case TipoCuenta.SOPORTADO: toTipoIva._Cta_IVA_Sop = tcCuenta; break;
                case TipoCuenta.REPERCUTIDO: toTipoIva._Cta_IVA_Rep = tcCuenta; break;
                case TipoCuenta.RECARGO_SOPORTADO: toTipoIva._Cta_REC_Sop = tcCuenta; break;
                case TipoCuenta.RECARGO_REPERCUTIDO: toTipoIva._Cta_REC_Rep = tcCuenta; break;
                case TipoCuenta.PTE_SOPORTADO: toTipoIva._Pendedsop = tcCuenta; break;
                case TipoCuenta.PTE_REPERCUTIDO: toTipoIva._Pendevrep = tcCuenta; break;
                case TipoCuenta.PTE_RECARGO_SOPORTADO: toTipoIva._Recsopcdev = tcCuenta; break;
                case TipoCuenta.PTE_RECARGO_REPERCUTIDO: toTipoIva._Recrepcdev = tcCuenta; break;
                case TipoCuenta.PRORRATA_SOPORTADO: toTipoIva._Cta_IVA_Sop_Nodeduc = tcCuenta; break;
                case TipoCuenta.PTE_PRORRATA_SOPORTADO: toTipoIva._Pendedsop_Nodeduc = tcCuenta; break;
            }
        }

        /// <summary>
        /// The finish page shows the step's message in its label and box, and each general message
        /// on a line of its own above it.
        /// </summary>
        private void _Progreso(int tnPorcentaje, string tcMensaje, string tcMensajeGeneral = "")
        {
            if (_BackgroundWorker != null && _BackgroundWorker.WorkerReportsProgress)
                _BackgroundWorker.ReportProgress(tnPorcentaje, new brinoria.formul.Classes.InfoProgresBar(tnPorcentaje, 100, tcMensaje, tcMensajeGeneral));
        }

        /// <summary>
        /// Creates the tax type with the gathered data and its accounts; false when it could not be
        /// saved.
        /// </summary>
        public bool _Finalizar()
        {
            _ErroMessage = "";
            _Progreso(10, string.Format("Creando el tipo de {0} {1}.", _Tipo, _Codigo));

            TipoIVA loTipoIva = new TipoIVA();
            loTipoIva._New(_Codigo);
            // _New only prepares the fields; the code is the record's key, which _Save requires.
            loTipoIva._Codigo = _Codigo;
            loTipoIva._Nombre = _Nombre;
            loTipoIva._Tipo = _Tipo;
            loTipoIva._IVA = _Porcentaje;
            loTipoIva._Recargo = _AplicaRecargo ? _Recargo : 0m;
            loTipoIva._IVA_Deducible = _Deducible;
            loTipoIva._IVA_Servicios = _Servicios;
            loTipoIva._IVA_Exento = _NoSujeto;
            loTipoIva._IGIC_Sujeto0 = _Tipo == TipoIVA.TipoImpuesto.IGIC ? _IGIC0 : _IVA0;
            loTipoIva._IVA_BienesInversion = _BienesInversion;
            loTipoIva._IGICImplicito = _IGICImplicito;
            if (!_IsPersonalizado && !string.IsNullOrWhiteSpace(_CodigoTipoImp))
                loTipoIva._Tipo_Imp = Convert.ToInt32(_CodigoTipoImp);
            _Progreso(40, "Asignando las cuentas.");

            _AsignarCuenta(loTipoIva, _CuentaSoportado, TipoCuenta.SOPORTADO);
            _AsignarCuenta(loTipoIva, _CuentaRepercutido, TipoCuenta.REPERCUTIDO);
            if (_AplicaRecargo && _Recargo > 0)
            {
                _AsignarCuenta(loTipoIva, _CuentaRecargoSoportado, TipoCuenta.RECARGO_SOPORTADO);
                _AsignarCuenta(loTipoIva, _CuentaRecargoRepercutido, TipoCuenta.RECARGO_REPERCUTIDO);
            }
            if (_CriterioCaja)
            {
                _AsignarCuenta(loTipoIva, _CuentaSoportadoPte, TipoCuenta.PTE_SOPORTADO);
                _AsignarCuenta(loTipoIva, _CuentaRepercutidoPte, TipoCuenta.PTE_REPERCUTIDO);
                _AsignarCuenta(loTipoIva, _CuentaRecargoSoportadoPte, TipoCuenta.PTE_RECARGO_SOPORTADO);
                _AsignarCuenta(loTipoIva, _CuentaRecargoRepercutidoPte, TipoCuenta.PTE_RECARGO_REPERCUTIDO);
            }
            if (_Prorrata)
            {
                _AsignarCuenta(loTipoIva, _CuentaSoportadoProrrata, TipoCuenta.PRORRATA_SOPORTADO);
                _AsignarCuenta(loTipoIva, _CuentaSoportadoProrrataPte, TipoCuenta.PTE_PRORRATA_SOPORTADO);
            }
            _Progreso(70, string.Format("Guardando el tipo de {0}.", _Tipo));

            bool llGrabado = loTipoIva._Save();
            if (!llGrabado)
            {
                _ErroMessage = loTipoIva._Error_Message;
                _Progreso(100, _ErroMessage, string.Format("No se ha podido crear el tipo de {0} {1}.", _Tipo, _Codigo));
            }
            else
            {
                _TipoIva = loTipoIva;
                _Progreso(100, string.Format("Tipo de {0} {1} creado.", _Tipo, _Codigo));
            }

            return llGrabado;
        }
    }
}
