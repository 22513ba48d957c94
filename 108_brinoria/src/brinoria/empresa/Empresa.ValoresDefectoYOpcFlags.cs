/*
 * Loads a company's configuration groups when a company code is set, applies TPV defaults for new
 * or edited companies, advances the article counter and seeds the company's option flags.
 * _Load_Codigo_Config fills each field dictionary through _CrearCargarCampos, builds a ConfigTPV
 * and then calls _ValoresPorDefecto, which writes into that ConfigTPV. ValoresPorDefectoTPV either
 * copies TPV settings from the global company or applies fixed values. _CreateDefaultOpcFlags
 * inserts a missing OPCEMP row for each OPCFLAG entry, then overwrites selected flags with the
 * state they have for the WC_EMPRESA company.
 */
namespace brinoria.empresa
{
    using System;
    using System.Data;
    using System.Linq;
    using Microsoft.VisualBasic.CompilerServices;
    using brinoria.interficies;
    using brinoria.ewbase;
    using brinoria.@global;
    using brinoria.db;
    using brinoria.functions;
    using brinoria.ewbase.Clases;
    using brinoria.ewbase.DataAccess.Clases;
    using System.Diagnostics.CodeAnalysis;

    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        // Methods

        public virtual void _Load_Codigo_Config()
        {
            // These objects are cleared before the code check, so a blank code leaves them null
            // rather than keeping the previous company's objects.
            this._ConfigTPV = null;
            this._oOpcionesGenerales = null;
            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                this._lIsLoad = true;
                // Each call fills the dictionary passed by ref with the fields of one table row
                // keyed by the company code.
                this._CrearCargarCampos("GESTION", "CODIGOS", this._Codigo, ref this._lisCamposCODIGOS);
                this._ConfigTPV = new ConfigTPV(_Codigo, this._dataAccess as IEmpresaDA);
                this._CrearCargarCampos("GESTION", "CONTADOR", this._Codigo, ref this._lisCamposCONTADORES);
                this._CrearCargarCampos("GESTION", "FACTUCNF", this._Codigo, ref this._lisCamposFACTUCNF);
                this._CrearCargarCampos("GESTION", "FLAGS", this._Codigo, ref this._lisCamposFLAGS);
                this._CrearCargarCampos("GESTION", "CFGFACT", this._Codigo, ref this._lisCamposCFGFACT);
                // The lookup is guarded because indexing a missing key would throw; when present,
                // the e-mail value is stored back as trimmed text.
                if (this._lisCamposCFGFACT.ContainsKey("EF_EMAILCO"))
                {
                    this._lisCamposCFGFACT["EF_EMAILCO"]._NewVal = this._lisCamposCFGFACT["EF_EMAILCO"]._NewVal.ToString().Trim();
                }
                this._CrearCargarCampos("GESTION", "MODCONFI", this._Codigo, ref this._lisCamposMODCONFI);
                this._CrearCargarCampos("GESTION", "MODCCAN", this._Codigo, ref this._lisCamposMODCANARIAS);
                // SOCIAL365 holds several rows per company told apart by TIPO, so three loads with
                // TIPO 1, 2 and 4 fill three separate dictionaries.
                this._CrearCargarCampos("COMUNES", "SOCIAL365", new string[]
                {
                "[EMPRESA]",
                "[TIPO]"
                }, new string[]
                {
                this._Codigo,
                "1"
                }, ref this._lisCamposSOCIALFACEBOOK);
                this._CrearCargarCampos("COMUNES", "SOCIAL365", new string[]
                {
                "[EMPRESA]",
                "[TIPO]"
                }, new string[]
                {
                this._Codigo,
                "2"
                }, ref this._lisCamposSOCIALTWITTER);
                this._CrearCargarCampos("COMUNES", "SOCIAL365", new string[]
                {
                "[EMPRESA]",
                "[TIPO]"
                }, new string[]
                {
                this._Codigo,
                "4"
                }, ref this._lisCamposSOCIAL365);
                this._CrearCargarCampos("COMUNES", "OTROSCFG", this._Codigo, ref _lisCamposOTROSCFG);
                this._CrearCargarCampos("GESTION", "CONTACNF", this._Codigo, ref _lisCamposCONTACNF);
                this._CrearCargarCampos("COMUNES", "CFGBABEL", this._Codigo, ref _lisCamposCFGBABEL);
                // Unlike the other groups, COMPRCNF is loaded without the company code.
                this._CrearCargarCampos("COMUNES", "COMPRCNF", "", ref _lisCamposCOMPRCNF);
                // Drops any model type objects held from an earlier load.
                this._oTiposModelo303 = null;
                this._oTiposModelo347 = null;
                this._oTiposModelo349 = null;
                this._oTiposModelo417 = null;
                this._oTiposModelo111 = null;
                this._oTiposModelo115 = null;
                // Defaults must run last because they write into the _ConfigTPV created above.
                this._InicializarValoresValidacionContadores();
                this._ValoresPorDefecto();
            }
        }

        private void _ValoresPorDefecto()
        {
            // For a new company, stock points at the company itself and TPV defaults are applied.
            // tlDefEmpresa is true only when a global company exists, differs from this one and
            // has a non-blank TPV value in CONFTPV; in that case its TPV settings are copied.
            if ((_Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                _EmpStock = this._Codigo;
                _ConfigTPV._PararEnCantidad = true;
                _ConfigTPV._PararEnPrecio = true;
                _Tipo_Fjuridica = 0;
                bool tlDefEmpresa = EW_GLOBAL._Empresa != null && EW_GLOBAL._Empresa._Codigo != this._Codigo && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CONFTPV", "EMPRESA", EW_GLOBAL._Empresa._Codigo, "EMPRESA", "TPV")));
                ValoresPorDefectoTPV(tlDefEmpresa, EW_GLOBAL._Empresa);
            }
            else
            {
                // When editing, defaults are applied only if this company has no TPV value in
                // CONFTPV. No source company is passed, so the fixed values are used.
                if ((_Estado == ewMante._EstadosMantenimiento.EditandoRegistro) && string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CONFTPV", "EMPRESA", this._Codigo, "EMPRESA", "TPV"))))
                {
                    ValoresPorDefectoTPV(false);
                }
            }
        }

        private void ValoresPorDefectoTPV(bool tlDefEmpresa, Empresa toEmpresa = null, string tcSerieFactura = "")
        {
            // Forcing false when there is no source company keeps every line below from
            // dereferencing a null toEmpresa.
            tlDefEmpresa = (toEmpresa is null) ? false : tlDefEmpresa;
            _ConfigTPV._VentaEnCredito = tlDefEmpresa ? toEmpresa._ConfigTPV._VentaEnCredito : true;
            _ConfigTPV._AbrirCajaEnCobrosPagos = tlDefEmpresa ? toEmpresa._ConfigTPV._AbrirCajaEnCobrosPagos : true;
            _ConfigTPV._AbrirCajaEnImpresion = tlDefEmpresa ? toEmpresa._ConfigTPV._AbrirCajaEnImpresion : true;
            _ConfigTPV._DesglosarFamiliasEnArqueos = tlDefEmpresa ? toEmpresa._ConfigTPV._DesglosarFamiliasEnArqueos : true;
            _ConfigTPV._PresentarFichaClientesVarios = tlDefEmpresa ? toEmpresa._ConfigTPV._PresentarFichaClientesVarios : true;
            _ConfigTPV._PresentarColumnaDescuento = tlDefEmpresa ? toEmpresa._ConfigTPV._PresentarColumnaDescuento : true;
            _ConfigTPV._DefinicionTraspasoTicketAlb = tlDefEmpresa ? toEmpresa._ConfigTPV._DefinicionTraspasoTicketAlb : "TRASPASO HACIA ALBARÁN";
            _ConfigTPV._HoraInicial = tlDefEmpresa ? toEmpresa._ConfigTPV._HoraInicial : "09:00";
            _ConfigTPV._HoraFinal = tlDefEmpresa ? toEmpresa._ConfigTPV._HoraFinal : "20:00";
            _ConfigTPV._ValesPermitirDevolucionEnEfectivo = tlDefEmpresa ? toEmpresa._ConfigTPV._ValesPermitirDevolucionEnEfectivo : true;
            _ConfigTPV._ValesCodigo = tlDefEmpresa ? toEmpresa._ConfigTPV._ValesCodigo : "03";
            _ConfigTPV._ValesCaducidad = tlDefEmpresa ? toEmpresa._ConfigTPV._ValesCaducidad : 0;
            _ConfigTPV._AbriCajon = tlDefEmpresa ? toEmpresa._ConfigTPV._AbriCajon : 1;
            _ConfigTPV._NumCopiasTickets = tlDefEmpresa ? toEmpresa._ConfigTPV._NumCopiasTickets : 1;
            _ConfigTPV._ImprimirFormaCobroTickets = tlDefEmpresa ? toEmpresa._ConfigTPV._ImprimirFormaCobroTickets : true;
            _ConfigTPV._ImprimirAgruparLineasMismoArticuloTickets = tlDefEmpresa ? toEmpresa._ConfigTPV._ImprimirAgruparLineasMismoArticuloTickets : true;
            _ConfigTPV._IVAEnTickets = tlDefEmpresa ? toEmpresa._ConfigTPV._IVAEnTickets : 1;
            _ConfigTPV._NumImpresionEntregasCta = tlDefEmpresa ? toEmpresa._ConfigTPV._NumImpresionEntregasCta : 1;
            _ConfigTPV._NumImpresionVales = tlDefEmpresa ? toEmpresa._ConfigTPV._NumImpresionVales : 1;
            _ConfigTPV._NumImpresionCobrosVarios = tlDefEmpresa ? toEmpresa._ConfigTPV._NumImpresionCobrosVarios : 1;
            _ConfigTPV._ListadosConIvaIncluido = tlDefEmpresa ? toEmpresa._ConfigTPV._ListadosConIvaIncluido : true;
            // Without a source company the series comes from tcSerieFactura, which both callers
            // leave at its default.
            _ConfigTPV._SerieFactura = tlDefEmpresa ? toEmpresa._ConfigTPV._SerieFactura : tcSerieFactura;
        }


        public bool _ActualizaContadorArticulo(int tnContador)
        {
            bool _ActualizaContadorArticulo = false;
            // The counter only moves forward. For example, with a current value of 120, passing
            // 125 sets it to 125 and saves CONTADOR. Passing 100 saves nothing and returns false.
            if (_ContadorArticulo < tnContador)
            {
                this._ContadorArticulo = tnContador;
                // The return value is whatever _SaveLista reports for the CONTADOR group.
                _ActualizaContadorArticulo = _SaveLista("GESTION", "CONTADOR", this._Codigo, ref this._lisCamposCONTADORES, false);
            }
            return _ActualizaContadorArticulo;
        }


        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            this._Tipo = TipoEmpresa.Normal.ToString();
            // The period bounds come from the global variables wd_periodoini and wd_periodofin.
            // Convert.ToDateTime throws on text it can't parse.
            this._PeriodoIni = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
            this._PeriodoFin = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
        }

        [ExcludeFromCodeCoverage()]
        private void _CreateDefaultOpcFlags()
        {
            string strSQL;
            string strCODIGO;
            string strINSERT;
            DataTable rstOpcFlags = new DataTable();
            // This must run before the loop so that a variable it adds counts as active by
            // default.
            CheckOpcFlags();



            strSQL = (string.Format("SELECT * FROM {0} ", DB.SQLDatabase("COMUNES", "OPCFLAG")));
            DB.SQLExec(strSQL, ref rstOpcFlags);

            // Each flag row is seeded with state 1 when its trimmed VARIABLE is in
            // _oDefaultActiveOpcFlags or its DEFAULT column is true, and 0 otherwise.
            for (int i = 0, loopTo = (rstOpcFlags.Rows.Count - 1); i <= loopTo; i++)
            {
                strCODIGO = Convert.ToString(rstOpcFlags.Rows[i]["CODIGO"]).Replace("'", "''");
                if (_oDefaultActiveOpcFlags.Contains(Convert.ToString(rstOpcFlags.Rows[i]["VARIABLE"]).Trim()) || Convert.ToBoolean(rstOpcFlags.Rows[i]["DEFAULT"]))
                {
                    strINSERT = "1";
                }
                else
                {
                    strINSERT = "0";
                }

                // IF NOT EXISTS keeps the existing state of flags the company already has, so
                // repeated runs add only missing rows. The company code is cut to its first four
                // characters and single quotes are doubled. For example, "0012X" is stored as
                // "0012".
                strSQL = (string.Format(@"IF NOT EXISTS ( SELECT 1 FROM  {0} WHERE EMPRESA = '{1}' AND TIPO_OPC = '{2}' )
                           INSERT INTO {3} (EMPRESA, TIPO_OPC, ESTADO) VALUES ('{4}', '{5}', {6} ) ", new object[]{DB.SQLDatabase("COMUNES", "OPCEMP"), 
                Microsoft.VisualBasic.Strings.Left(StringType.FromObject(this._Codigo), 4).Replace("'", "''"), 
                strCODIGO, 
                DB.SQLDatabase("COMUNES", "OPCEMP"), 
                Microsoft.VisualBasic.Strings.Left(StringType.FromObject(this._Codigo), 4).Replace("'", "''"), 
                strCODIGO, 
                strINSERT}));
                DB.SQLExec(strSQL);
            }

            // After seeding, each of these flags takes the state it has for the WC_EMPRESA
            // company, overriding the value seeded above.
            activarOpcflagSegunValorEmpresaActual("9004");

            activarOpcflagSegunValorEmpresaActual("50030");

            activarOpcflagSegunValorEmpresaActual("10022");
            activarOpcflagSegunValorEmpresaActual("9100");
            activarOpcflagSegunValorEmpresaActual("9110");
            activarOpcflagSegunValorEmpresaActual("9008");
            activarOpcflagSegunValorEmpresaActual("30062");
            activarOpcflagSegunValorEmpresaActual("30006");
            activarOpcflagSegunValorEmpresaActual("30201");
            activarOpcflagSegunValorEmpresaActual("10006");
            activarOpcflagSegunValorEmpresaActual("10009");

        }

        private void CheckOpcFlags()
        {
            string strVARIABLE = "WL_DIRMAIL";
            // In the Azure environment WL_DIRMAIL becomes active by default. The Contains check
            // stops repeated calls from adding it twice.
            if (FuncsPlaya._EsAzureEntorno() && !_oDefaultActiveOpcFlags.Contains(strVARIABLE))
            {
                _oDefaultActiveOpcFlags.Add(strVARIABLE);
            }
        }

        /// <summary>
        /// Metodo que activa un opcflag de la empresa actual, estableciendo su Valor general basado en como se halle parametrizado dicho flag para la empresa actual
        /// </summary>
        /// <param name="tcCodigoOpcflag">Código del Opcflag</param>
        private void activarOpcflagSegunValorEmpresaActual(string tcCodigoOpcflag)
        {
            // The subquery reads ESTADO for the same flag in the WC_EMPRESA company. Under SQL
            // rules, if that company has no row, the subquery yields NULL and ESTADO is set to
            // NULL. A null _Codigo is treated as empty text.
            string strSQL = String.Format("UPDATE {0} SET ESTADO = (SELECT ESTADO FROM {0} WHERE EMPRESA = '{1}' AND TIPO_OPC = '{2}') WHERE TIPO_OPC = '{2}' AND EMPRESA = '{3}' ", 
                DB.SQLDatabase("COMUNES", "OPCEMP"), 
                Convert.ToString(EW_GLOBAL._GetVariable("WC_EMPRESA")).Replace("'", "''"), 
                tcCodigoOpcflag.Trim().Replace("'", "''"), 
                (this._Codigo ?? "").Replace("'", "''"));
            DB.SQLExec(strSQL);
        }
    }

}
