/*
 * Maintains till records (the CAJAS table of the TPV database) on top of ewMante. Each column in
 * _lisCampos is exposed as a typed property, and many setters check that the code exists in a
 * related table. Those lookup setters record a message in _Error_Message when the code is unknown
 * but still store the value; the warehouse setter instead keeps the old value. The branch link is
 * not a record column: _DelegacionERP reads it from DELEG_CAJA, caches it until _Load clears it,
 * and _Save writes it back once the base save succeeds. _Save_Before validates branch, warehouse
 * and ERP customer, and _Delete refuses while related TPV tables still reference the till.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;

namespace brinoria.tpv
{
    /// <summary>
    /// Building with a till code loads that record at once. The parameterless constructor only
    /// configures the table, so the caller must set _Codigo and call _Load itself.
    /// </summary>
    public class CajaVenta : ewMante
    {
        #region Variables

        /// <summary>
        /// Company code, read once from the global wc_empresa in the constructor. Every DELEG_CAJA,
        /// DELEG_ALM and CONFIGERP query here filters on it, so a later change to the global does
        /// not reach an existing instance.
        /// </summary>
        private string _cEmpresa = "";
        /// <summary>
        /// Cache behind _DelegacionERP. A blank value means it has not been read yet, so the next
        /// read queries DELEG_CAJA again.
        /// </summary>
        private string lcDelegacion = "";

        /// <summary>
        /// True only when the company's CONFIGERP option VisibilidadAlmacenes holds "-1". It gates
        /// the branch and warehouse checks in _Save_Before.
        /// </summary>
        public bool _VisibilidadAlmacenes;

        /// <summary>
        /// Optional companion object. When set, _Save refreshes it and _Delete deletes it, each
        /// only after the base operation succeeded; when null both steps are skipped.
        /// </summary>
        public FormasCobroCaja _FormasCobroCaja;

        #endregion

        #region Propiedades

        public string _Cuenta
        {
            // Every property below follows this pattern: when the column is absent from
            // _lisCampos, the getter returns an empty default and the setter does nothing, and
            // otherwise both work on _NewVal.
            get { if (!_lisCampos.ContainsKey("CUENTA")) return String.Empty; return _lisCampos["CUENTA"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("CUENTA"))
                {
                    // An unknown account code only sets _Error_Message; the value is still stored
                    // on the next line, so callers must inspect _Error_Message themselves to
                    // refuse it.
                    if (!_Existen_Registros("GESTION", new List<string>() { "CUENTAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["CUENTA"]._NewVal = value;
                }
            }
        }

        public string _Impresora_Ticket
        {
            get { if (!_lisCampos.ContainsKey("IMPRESORA")) return String.Empty; return _lisCampos["IMPRESORA"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("IMPRESORA"))
                {
                    // Both printer properties validate against the same TPV table IMPRESOR.
                    if (!_Existen_Registros("TPV", new List<string>() { "IMPRESOR" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["IMPRESORA"]._NewVal = value;
                }
            }
        }

        public string _Impresora_Normal
        {
            get { if (!_lisCampos.ContainsKey("IMPRESORA2")) return String.Empty; return _lisCampos["IMPRESORA2"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("IMPRESORA2"))
                {
                    if (!_Existen_Registros("TPV", new List<string>() { "IMPRESOR" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["IMPRESORA2"]._NewVal = value;
                }
            }
        }

        public string _Cobro
        {
            get { if (!_lisCampos.ContainsKey("COBRO")) return String.Empty; return _lisCampos["COBRO"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("COBRO"))
                {
                    // COBRO, PAGO, REPOSICION and RETIRADO are all validated against GESTION
                    // CUENTAS, the same table as CUENTA.
                    if (!_Existen_Registros("GESTION", new List<string>() { "CUENTAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["COBRO"]._NewVal = value;
                }
            }
        }

        public string _Pago
        {
            get { if (!_lisCampos.ContainsKey("PAGO")) return String.Empty; return _lisCampos["PAGO"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("PAGO"))
                {
                    if (!_Existen_Registros("GESTION", new List<string>() { "CUENTAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["PAGO"]._NewVal = value;
                }
            }
        }

        public string _Reposicion
        {
            get { if (!_lisCampos.ContainsKey("REPOSICION")) return String.Empty; return _lisCampos["REPOSICION"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("REPOSICION"))
                {
                    if (!_Existen_Registros("GESTION", new List<string>() { "CUENTAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["REPOSICION"]._NewVal = value;
                }
            }
        }

        public string _Retirado
        {
            get { if (!_lisCampos.ContainsKey("RETIRADO")) return String.Empty; return _lisCampos["RETIRADO"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("RETIRADO"))
                {
                    if (!_Existen_Registros("GESTION", new List<string>() { "CUENTAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["RETIRADO"]._NewVal = value;
                }
            }
        }

        public string _PDisplay
        {
            get
            {
                // The value is trimmed, and a missing column reads as "0".
                string lcValor = (_lisCampos.ContainsKey("PDISPLAY") ? _lisCampos["PDISPLAY"]._NewVal.ToString().Trim() : "0");
                // A stored 2 or 3 is rewritten to "0", both in the returned value and, through the
                // setter, in the field itself, so merely reading this property can change the
                // record. For example, " 3" trims to "3", the field becomes "0" and "0" is
                // returned, while "1" comes back unchanged.
                if (lcValor == "2" || lcValor == "3")
                {
                    _PDisplay = "0";
                    lcValor = "0";
                }
                return lcValor;
            }
            set
            {
                if (_lisCampos.ContainsKey("PDISPLAY"))
                {
                    _lisCampos["PDISPLAY"]._NewVal = value;
                }
            }
        }

        public string _PCaja
        {
            get
            {
                string lcValor = (_lisCampos.ContainsKey("PCAJA") ? _lisCampos["PCAJA"]._NewVal.ToString().Trim() : "0");
                // PCAJA follows the same rule: 2 or 3 is reset to "0" in the field on read.
                if (lcValor == "2" || lcValor == "3")
                {
                    _PCaja = "0";
                    lcValor = "0";
                }
                return lcValor;
            }
            set
            {
                if (_lisCampos.ContainsKey("PCAJA"))
                {
                    _lisCampos["PCAJA"]._NewVal = value;
                }
            }
        }

        public string _NomPDisplay
        {
            get { return (_lisCampos.ContainsKey("NOMPDISP") ? _lisCampos["NOMPDISP"]._NewVal.ToString() : String.Empty); }
            set
            {
                if (_lisCampos.ContainsKey("NOMPDISP"))
                {
                    _lisCampos["NOMPDISP"]._NewVal = value;
                }
            }
        }

        public string _NomPCaja
        {
            get { return (_lisCampos.ContainsKey("NOMPCAJA") ? _lisCampos["NOMPCAJA"]._NewVal.ToString() : String.Empty); }
            set
            {
                if (_lisCampos.ContainsKey("NOMPCAJA"))
                {
                    _lisCampos["NOMPCAJA"]._NewVal = value;
                }
            }
        }

        public string _Almacen
        {
            get { if (!_lisCampos.ContainsKey("ALMACEN")) return String.Empty; return _lisCampos["ALMACEN"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("ALMACEN"))
                {
                    // Unlike the other lookups, an unknown warehouse sets no message and keeps the
                    // previous value. For example, with "01" stored, assigning a code that is not
                    // in GESTION ALMACEN leaves "01" in place.
                    if (!_Existen_Registros("GESTION", new List<string>() { "ALMACEN" }, "CODIGO", value)) value = _lisCampos["ALMACEN"]._NewVal.ToString();
                    _lisCampos["ALMACEN"]._NewVal = value;
                }
            }
        }

        public string _Operario
        {
            get { if (!_lisCampos.ContainsKey("OPERARIO")) return String.Empty; return _lisCampos["OPERARIO"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("OPERARIO"))
                {
                    // Operator codes are checked in COMUNES OPERARIO, while seller codes below use
                    // GESTION VENDEDOR.
                    if (!_Existen_Registros("COMUNES", new List<string>() { "OPERARIO" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["OPERARIO"]._NewVal = value;
                }
            }
        }

        public string _Vendedor
        {
            get { if (!_lisCampos.ContainsKey("VENDEDOR")) return String.Empty; return _lisCampos["VENDEDOR"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("VENDEDOR"))
                {
                    if (!_Existen_Registros("GESTION", new List<string>() { "VENDEDOR" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["VENDEDOR"]._NewVal = value;
                }
            }
        }

        public string _Letra
        {
            get { if (!_lisCampos.ContainsKey("LETRA")) return String.Empty; return _lisCampos["LETRA"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("LETRA"))
                {
                    // LETRA and LETRARECT are both validated against COMUNES LETRAS.
                    if (!_Existen_Registros("COMUNES", new List<string>() { "LETRAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["LETRA"]._NewVal = value;
                }
            }
        }

        public string _LetraRect
        {
            get { if (!_lisCampos.ContainsKey("LETRARECT")) return String.Empty; return _lisCampos["LETRARECT"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("LETRARECT"))
                {
                    if (!_Existen_Registros("COMUNES", new List<string>() { "LETRAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["LETRARECT"]._NewVal = value;
                }
            }
        }

        public string _Cliente
        {
            get { if (!_lisCampos.ContainsKey("CLIENTE")) return String.Empty; return _lisCampos["CLIENTE"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("CLIENTE"))
                {
                    // An unknown customer is still stored. This setter also runs whenever
                    // _ClienteERP or _DelegacionERP fill the customer.
                    if (!_Existen_Registros("GESTION", new List<string>() { "CLIENTES" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["CLIENTE"]._NewVal = value;
                }
            }
        }

        public string _Tarifa
        {
            get { if (!_lisCampos.ContainsKey("TARIFA")) return String.Empty; return _lisCampos["TARIFA"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("TARIFA"))
                {
                    if (!_Existen_Registros("GESTION", new List<string>() { "TARIFAS" }, "CODIGO", value)) _Error_Message = String.Format("El  código {0} no existe ", value);
                    _lisCampos["TARIFA"]._NewVal = value;
                }
            }
        }

        public string _Display_Cambio
        {
            // The display columns that follow are plain text and are stored without any lookup.
            get { if (!_lisCampos.ContainsKey("DIS_CAMBIO")) return String.Empty; return _lisCampos["DIS_CAMBIO"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("DIS_CAMBIO"))
                {
                    _lisCampos["DIS_CAMBIO"]._NewVal = value;
                }
            }
        }

        public string _Display_Entrega
        {
            get { if (!_lisCampos.ContainsKey("DIS_ENTREGA")) return String.Empty; return _lisCampos["DIS_ENTREGA"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("DIS_ENTREGA"))
                {
                    _lisCampos["DIS_ENTREGA"]._NewVal = value;
                }
            }
        }

        public string _Display_Importe
        {
            get { if (!_lisCampos.ContainsKey("DIS_IMPORTE")) return String.Empty; return _lisCampos["DIS_IMPORTE"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("DIS_IMPORTE"))
                {
                    _lisCampos["DIS_IMPORTE"]._NewVal = value;
                }
            }
        }

        public string _Display_NuevoCliente
        {
            get { if (!_lisCampos.ContainsKey("DIS_NUECLI")) return String.Empty; return _lisCampos["DIS_NUECLI"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("DIS_NUECLI"))
                {
                    _lisCampos["DIS_NUECLI"]._NewVal = value;
                }
            }
        }

        public string _Display_Total
        {
            get { if (!_lisCampos.ContainsKey("DIS_TOTAL")) return String.Empty; return _lisCampos["DIS_TOTAL"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("DIS_TOTAL"))
                {
                    _lisCampos["DIS_TOTAL"]._NewVal = value;
                }
            }
        }

        public string _Idioma
        {
            get { if (!_lisCampos.ContainsKey("IDI_FACT")) return String.Empty; return _lisCampos["IDI_FACT"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("IDI_FACT"))
                {
                    if (!_Existen_Registros("GESTION", new List<string>() { "IDIOMA" }, "CODIGO", value)) _Error_Message = String.Format("El código {0} no existe ", value);
                    _lisCampos["IDI_FACT"]._NewVal = value;
                }
            }
        }

        public int _Tipo_Doc
        {
            // A missing TIPO_DOC column reads as 0.
            get { if (!_lisCampos.ContainsKey("TIPO_DOC")) return 0; return Convert.ToInt32(_lisCampos["TIPO_DOC"]._NewVal); }
            set
            {
                if (_lisCampos.ContainsKey("TIPO_DOC"))
                {
                    _lisCampos["TIPO_DOC"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// A plain auto-property that is not kept in _lisCampos, so it is never saved with the
        /// record.
        /// </summary>
        public bool _ActivandoCaja { get; set; }

        public String _DelegacionERP
        {
            get
            {
                // The cache is used until it is blank. _Load blanks it, so each newly loaded till
                // rereads its branch.
                if (String.IsNullOrWhiteSpace(lcDelegacion))
                {
                    // The branch is read from DELEG_CAJA, keyed by company and this till's code.
                    lcDelegacion = Convert.ToString(DB.SQLValor("DELEG_CAJA", new[]
                    {"EMPRESA", "CAJA"} , new object[] {_cEmpresa, _Codigo},
                        "DELEGACION", "TPV"));
                    string lcValor = (_lisCampos.ContainsKey("DELEGERP")
                        ? _lisCampos["DELEGERP"]._NewVal.ToString()
                        : String.Empty);
                    // The DELEGERP column is only a fallback when the link table gives a blank
                    // value. For example, with no DELEG_CAJA row and DELEGERP "D01", "D01" is
                    // returned and cached.
                    if (!String.IsNullOrWhiteSpace(lcValor) && String.IsNullOrWhiteSpace(lcDelegacion))
                        lcDelegacion = lcValor;
                }

                return lcDelegacion;
            }
            set
            {
                // The comparison is trimmed, so "D01 " against "D01" counts as no change and the
                // customer is not reset. The value must not be null, because Trim is called on it.
                if (lcDelegacion.Trim() != value.Trim())
                {
                    // Only the cache changes here. The branch reaches DELEG_CAJA when _Save runs.
                    lcDelegacion = value;
                    // Assigning the warehouse to itself reruns its setter, which keeps the current
                    // value and leaves the field as it is even when it is no longer found in
                    // GESTION ALMACEN.
                    _Almacen = _Almacen;
                    // The new branch's default customer is its CLICONTADO value in the DELEGACION
                    // table. A branch without that row gives an empty code, which then goes
                    // through the customer setters.
                    string codCliente = Convert.ToString(DB.SQLValor("DELEGACION", new[]
                        {"EMPRESA", "CODIGO"}, new object[] {_cEmpresa, value},
                        "CLICONTADO", "TPV"));
                    // When wl_torbetro is set, the default customer is given as an ERP customer code.
                    // The _ClienteERP setter then fills _Cliente from it. Otherwise the branch's
                    // CLICONTADO value goes straight into _Cliente.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) _ClienteERP = codCliente;
                    else
                        _Cliente = codCliente;
                }
            }
        }

        public int _TerritorioERP
        {
            // A missing TERRITERP column reads as 0.
            get { if (!_lisCampos.ContainsKey("TERRITERP")) return 0; return Convert.ToInt32(_lisCampos["TERRITERP"]._NewVal); }
            set
            {
                if (_lisCampos.ContainsKey("TERRITERP"))
                {
                    _lisCampos["TERRITERP"]._NewVal = value;
                }
            }
        }

        public String _ClienteERP
        {
            get { if (!_lisCampos.ContainsKey("CLIENTEERP")) return String.Empty; return _lisCampos["CLIENTEERP"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("CLIENTEERP"))
                {
                    // The check looks in the CLIENTEERP column of GESTION CLIENTES, not in CODIGO.
                    if (!_Existen_Registros("GESTION", new List<string>() { "CLIENTES" }, "CLIENTEERP", value)) _Error_Message = String.Format("El código {0} no existe ", value);
                    _lisCampos["CLIENTEERP"]._NewVal = value;
                    // A blank ERP code leaves _Cliente untouched. Otherwise _Cliente is set to the
                    // codigo of the customer whose clienteerp matches, and that assignment runs
                    // the _Cliente setter's own existence check.
                    if (!string.IsNullOrWhiteSpace(value))
                        _Cliente = Convert.ToString(DB.SQLValor("clientes", "clienteerp", value, "codigo", "GESTION")); 
                }
            }
        }

        public string _Canal
        {
            get { if (!_lisCampos.ContainsKey("CANAL")) return String.Empty; return _lisCampos["CANAL"]._NewVal.ToString(); }
            set
            {
                if (_lisCampos.ContainsKey("CANAL"))
                {
                    _lisCampos["CANAL"]._NewVal = value;
                }
            }
        }
        
        public bool _NewOnPay
        {
            // Unlike the other properties, a missing NEWONPAY column defaults to true.
            get { if (!_lisCampos.ContainsKey("NEWONPAY")) return true; return Convert.ToBoolean(_lisCampos["NEWONPAY"]._NewVal); }
            set
            {
                if (_lisCampos.ContainsKey("NEWONPAY"))
                {
                    _lisCampos["NEWONPAY"]._NewVal = value;
                }
            }
        }

        #endregion

        public CajaVenta()
        {
            // Constructor_Privado sets the key, database, table and form type that the base class
            // works with.
            Constructor_Privado();
        }

        public CajaVenta(String tcCaja)
        {
            // Configuration must come before _Codigo and _Load, so that the load reads the CAJAS
            // table of TPV by CODIGO.
            Constructor_Privado();
            _Codigo = tcCaja;
            _Load();
        }

        private void Constructor_Privado()
        {
            _Clave = "CODIGO";
            _DataBase = "TPV";
            _Tabla = "CAJAS";
            _TituloMantenimiento = "Mantenimiento de cajas de venta";
            _Pregunta_Borrar = "¿Desea eliminar el registro?";
            _FormManteBaseType = typeof(brinoria.tpv.Forms.frmCajas);
            _Pantalla = "CAJAS_TPV";
            // The company code is read here because both the query below and the branch link
            // depend on it.
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // The flag needs the exact trimmed text "-1". For example, " -1 " gives true, while
            // "1" or a missing row gives false.
            _VisibilidadAlmacenes = Convert.ToString(DB.SQLValor("CONFIGERP", new[]{"EMPRESA","OPCION"}, 
                new object[] {_cEmpresa, "VisibilidadAlmacenes"}, "VALOR", "TPV")).Trim() == "-1";
        }

        public override void _Load()
        {
            base._Load();
            // The cache is cleared after the base load so that _DelegacionERP queries for the till
            // just loaded rather than returning the previous one's branch.
            lcDelegacion = "";
        }

        public override bool _Save_Before()
        {
            bool lbSave = true;

            // The branch and warehouse checks run only when both _Torbetro and warehouse visibility
            // are on. Each failure sets lbSave to false but does not stop the method. Later
            // failures overwrite _Error_Message, so only the last message is kept.
            if (_Torbetro && _VisibilidadAlmacenes)
            {
                // A blank branch skips the branch check entirely.
                if (!String.IsNullOrWhiteSpace(_DelegacionERP))
                {
                    // The branch passes when DELEG_ALM has at least one warehouse for it in this
                    // company.
                    if (String.IsNullOrWhiteSpace(DB.SQLValor("DELEG_ALM",
                        new[] {"EMPRESA", "DELEGACION"},
                        new object[] {_cEmpresa, _DelegacionERP}, "ALMACEN", "TPV").ToString()))
                    {
                        _Error_Message = string.Format(
                            "La delegación {0} no tiene ningún almacén asignado." + Environment.NewLine +
                            Environment.NewLine
                            + "Sólo puede indicar delegaciones con al menos un almacén.",
                            _DelegacionERP);
                        // The error is attached to the branch control only when a maintenance form
                        // is open.
                        if (_FormMante != null) _FormMante._SetError_OnControl("_DelegacionERP", _Error_Message);
                        lbSave = false;
                    }
                }

                // The warehouse check runs even when the branch is blank, and then it looks for a
                // DELEG_ALM pair with an empty branch.
                if (!String.IsNullOrWhiteSpace(_Almacen))
                {
                    // The warehouse must be paired with the current branch in DELEG_ALM, not
                    // merely exist.
                    if (String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("DELEG_ALM",
                        new[] {"EMPRESA", "DELEGACION", "ALMACEN"},
                        new object[] {_cEmpresa, _DelegacionERP, _Almacen}, "ALMACEN", "TPV"))))
                    {
                        _Error_Message = string.Format(
                            "El almacén {0} no está asignado a la delegación indicada.",
                            _Almacen);
                        if (_FormMante != null) _FormMante._SetError_OnControl("_Almacen", _Error_Message);
                        lbSave = false;
                    }
                }
            }

            // The ERP customer check depends only on _Torbetro, not on warehouse visibility.
            if (_Torbetro && !String.IsNullOrWhiteSpace(_ClienteERP))
            {
                string lcSQL;
                // The global wc_delegcli is appended after AND as raw text, so when set it must be
                // a complete SQL condition.
                string delegCliente = Convert.ToString(EW_GLOBAL._GetVariable("wc_delegcli"));
                lcSQL = "SELECT clienteerp FROM " + DB.SQLDatabase("GESTION", "CLIENTES") +
                        " WHERE clienteerp = " + DB.SQLString(_ClienteERP);
                if (!string.IsNullOrEmpty(delegCliente))
                    lcSQL += " AND " + delegCliente;

                DataTable dtCurClientesERP = new DataTable();
                DB.SQLExec(lcSQL, ref dtCurClientesERP);

                // A null table or zero rows counts as an unknown customer, and the error is shown
                // on the _Cliente control.
                if (dtCurClientesERP == null || dtCurClientesERP.Rows.Count == 0)
                {
                    _Error_Message = "El código de cliente " + _ClienteERP + " no existe";
                    if (_FormMante != null) _FormMante._SetError_OnControl("_Cliente", _Error_Message);
                    lbSave = false;
                }
            }

            // All checks run before this return, so every failing control gets its error marker in
            // a single pass.
            return lbSave;
        }

        public override bool _Save()
        {
            // The payment forms and the branch link are written only after the base save succeeds.
            bool lbSave = base._Save();
            if (lbSave)
            {
                if (_FormasCobroCaja != null)
                    _FormasCobroCaja._Actualizar_Formas_Cobro_Caja();

                string lcSQL = "";
                string establecimiento = _cEmpresa;
                string caja = _Codigo;

                lcSQL = "Select DELEGACION  From " + DB.SQLDatabase("TPV", "DELEG_CAJA")
                        + " Where EMPRESA = " + DB.SQLString(establecimiento)
                        + " And CAJA = " + DB.SQLString(caja);

                DataTable dtDelegaciones = new DataTable();
                // If the lookup query fails, the branch link is neither inserted nor updated.
                if (DB.SQLExec(lcSQL, ref dtDelegaciones))
                {
                    // Each till keeps one DELEG_CAJA row per company: with zero rows it is
                    // inserted, otherwise its branch is overwritten with the current
                    // _DelegacionERP.
                    if (dtDelegaciones.Rows.Count == 0)
                    {
                        lcSQL = "INSERT INTO " + DB.SQLDatabase("TPV", "DELEG_CAJA") +
                                " (empresa,delegacion,caja) " + "VALUES(" + DB.SQLString(establecimiento) + "," +
                                DB.SQLString(_DelegacionERP) + "," + DB.SQLString(caja) + ") ";
                    }
                    else
                    {
                        lcSQL = "UPDATE " + DB.SQLDatabase("TPV", "DELEG_CAJA") +
                                " SET delegacion = " + DB.SQLString(_DelegacionERP) +
                                " WHERE empresa = " + DB.SQLString(establecimiento) +
                                " AND caja = " + DB.SQLString(caja) + " ";
                    }

                    // The result of this write is not checked, so the method's return value
                    // reflects only base._Save.
                    DB.SQLExec(lcSQL);
                }
            }

            return lbSave;
        }

        public override bool _Delete()
        {
            bool lbReturn = false;

            // These TPV tables are checked for rows whose CAJA column references this till. Any
            // match blocks the delete.
            List<string> lcTablasRelacionadas = new List<string>();
            lcTablasRelacionadas.Add("REPOSI");
            lcTablasRelacionadas.Add("C_ALBVEN");
            lcTablasRelacionadas.Add("COB_PAGO");
            lcTablasRelacionadas.Add("TIKETS");
            lcTablasRelacionadas.Add("VALES");
            lcTablasRelacionadas.Add("ARQUEOS");
            lcTablasRelacionadas.Add("CAJABI");
            lcTablasRelacionadas.Add("COB_TARJ");
            lcTablasRelacionadas.Add("OP_TARJETA");
            lcTablasRelacionadas.Add("OP_EMV");

            if (!_Existen_Registros("TPV", lcTablasRelacionadas, "CAJA"))
            {
                // The CAJAS row is deleted first. The companion payment forms and the DELEG_CAJA
                // link are removed only if that succeeds.
                lbReturn = base._Delete();

                if (lbReturn)
                {
                    if (_FormasCobroCaja != null)
                    {
                        _FormasCobroCaja._Delete();
                    }

                    // By this point the till row is already gone, so false here means the record
                    // was deleted but its branch link remained.
                    lbReturn = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TPV", "DELEG_CAJA") + " WHERE empresa = " +
                                          DB.SQLString(_cEmpresa) + " AND caja = " + DB.SQLString(_Codigo));

                    if (!lbReturn)
                    {
                        _Error_Message = "No ha sido posible eliminar los registros relacionados de la tabla DELEG_CAJA";
                        return false;
                    }
                }
            }
            else
            {
                // Linked records leave lbReturn false, and the message names the till by _Nombre
                // and code.
                _Error_Message = string.Format("Existen registros vinculados {0} ({1})", _Nombre, _Codigo);
            }

            return lbReturn;
        }

        /// <summary>
        /// Static lookup that needs no loaded instance. A blank code falls back to the till in the
        /// global wc_cajatpv.
        /// </summary>
        public static String _GetOperario(String tcCodigoCaja = "")
        {
            string lcValue;
            if (string.IsNullOrWhiteSpace(tcCodigoCaja))
                tcCodigoCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

            // Returns the OPERARIO column of that till in TPV CAJAS, converted to text.
            lcValue = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", tcCodigoCaja, "OPERARIO", "TPV"));

            return lcValue;
        }
    }
}
