/*
 * Extends the series maintenance with per-series certified-invoicing options stored in the
 * fcletras table of the FACTUCERT database and keyed by Letra. _eBeforeAfter tells _Load, _New,
 * _Save and _Delete whether they run before or after the host's own step. The add-on table is read
 * or written only in the After pass. _Save's compatibility checks and _Delete's usage checks can
 * refuse the operation before the base step runs. rowexist, set by _Load, decides whether _Save
 * updates or inserts. A first insert also creates zeroed counter rows in fc_cont_br for each year
 * that lacks the series and each company. Helper queries check the series against the add-on
 * configuration and customer defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.ComponentModel.DataAnnotations;

using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul.Clases;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Mantes
{
    public class ManteExtLetrasFactuCert : _ExtensionMante
    {
        /// <summary>
        /// mantePrincipal and formMante are set only by the constructor that takes a FormMante; the
        /// other constructors leave them null.
        /// </summary>
        private ewMante mantePrincipal = null;
        private brinoria.formul.Forms.FormMante formMante = null;

        //usercontrol que pinta los campos que se mostrarán en la tab      
        public gardenix.factucert.Visual.UserControls.FactuCertLetras usercontrolTabManteBase = null;
        //Valor de campo NO_CERT de las series al crear
        public bool _No_Cert_Default = false;

        //propiedades de los campos que se muestran en la tab sumplementaria
        #region p_properties
        private string _privateLetra = string.Empty;
        /// <summary>
        /// Each FieldName attribute maps the property to an fcletras column. _Letra is the key
        /// value that every add-on query here filters or inserts by.
        /// </summary>
        [FieldName("Letra")]
        [DisplayName("LETRA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Letra
        {
            get
            {
                return _privateLetra;
            }
            set
            {
                _privateLetra = value;
            }
        }

        private bool _privateNo_Cert;
        /// <summary>
        /// One of three mutually exclusive options that _Save checks together with _FacturaEx and
        /// _NumeroDER.
        /// </summary>
        [FieldName("No_Cert")]
        [DisplayName("Serie para facturas no certificables")]
        public bool _No_Cert
        {
            get { return _privateNo_Cert; }
            set { _privateNo_Cert = value; }
        }

        /// <summary>
        /// _Save refuses _CertificadaTercerosNoEnviada together with this flag, _No_Cert or
        /// _NumeroDER.
        /// </summary>
        [FieldName("TERCEROS")]
        [DisplayName(" Certificada por terceros enviada")]
        public bool _CertificadaEnviadaTerceros { get; set; }

        [FieldName("TER_NO_ENV")]
        [DisplayName(" Certificada por terceros no enviada ")]
        public bool _CertificadaTercerosNoEnviada { get; set; }

        private string _privateMotivo = string.Empty;
        [FieldName("Motivo")]
        [DisplayName("MOTIVO")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Motivo
        {
            get
            {
                return _privateMotivo;
            }
            set
            {
                _privateMotivo = value;
            }
        }

        private bool _lFacturaEx = false;
        [FieldName("Facturaex")]
        [DisplayName("Usar nº factura expedición como número de factura certificada")]
        public bool _FacturaEx
        {
            get { return _lFacturaEx; }
            set { _lFacturaEx = value; }
        }

        private bool _lNumeroDER = false;
        [FieldName("Numder")]
        [DisplayName("Usar Número DER como número de factura certificada")]
        public bool _NumeroDER
        {
            get { return _lNumeroDER; }
            set { _lNumeroDER = value; }
        }

        #endregion p_properties

        /// <summary>
        /// The _Mante assigned here is what _Save casts to the series maintenance type to read the
        /// REBU flag.
        /// </summary>
        public ManteExtLetrasFactuCert(brinoria.interficies.IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
        }
        #region Métodos        

        /// <summary>
        /// Table, database and key name used by the base class and by the queries that use
        /// GetWhereClause.
        /// </summary>
        public ManteExtLetrasFactuCert() : base()
        {
            this._Tabla = "fcletras";
            this._DataBase = "FACTUCERT";
            this._Clave = "Letra";
        }

        public ManteExtLetrasFactuCert(brinoria.formul.Forms.FormMante toForm) : this()
        {
            this.formMante = toForm;
            this.mantePrincipal = toForm._ewMante;
        }


        public override bool _Load()
        {
            // The base load runs first; nothing below runs if it fails.
            bool lbRet = base._Load();

            if (lbRet)
            {
                if (_eBeforeAfter == TipoExecute.After)
                {
                    // These values are reset before the query so that a series with no fcletras
                    // row shows every option off and an empty reason, not the values of the
                    // previously shown series.
                    _No_Cert = false;
                    _FacturaEx = false;
                    _NumeroDER = false;
                    _Motivo = string.Empty;
                    _CertificadaEnviadaTerceros = false;
                    _CertificadaTercerosNoEnviada = false;

                    string sWhere = GetWhereClause();
                    // The column list must match the reads below. The filter comes from
                    // GetWhereClause.
                    string query = " Select Letra, No_Cert, Motivo, Facturaex, Numder, ter_no_env, terceros From " + DB.SQLDatabase(_DataBase, _Tabla) + " " + sWhere;

                    if (!string.IsNullOrWhiteSpace(query))
                    {
                        DataTable dtbRes = new DataTable();
                        lbRet = DB.SQLExec(query, ref dtbRes);

                        // Only the first row is read. A failed query or an empty result sets
                        // rowexist to false, and a failed query also makes _Load return false.
                        if (lbRet && dtbRes.Rows.Count > 0)
                        {
                            _Letra = Convert.ToString(dtbRes.Rows[0]["Letra"]);
                            // Convert.ToBoolean raises on a DBNull value, so these columns are
                            // expected to be filled in every row.
                            _No_Cert = Convert.ToBoolean(dtbRes.Rows[0]["No_Cert"]);
                            _Motivo = Convert.ToString(dtbRes.Rows[0]["Motivo"]);
                            _FacturaEx = Convert.ToBoolean(dtbRes.Rows[0]["Facturaex"]);
                            _NumeroDER = Convert.ToBoolean(dtbRes.Rows[0]["Numder"]);
                            _CertificadaEnviadaTerceros = Convert.ToBoolean(dtbRes.Rows[0]["terceros"]);
                            _CertificadaTercerosNoEnviada = Convert.ToBoolean(dtbRes.Rows[0]["ter_no_env"]);

                            rowexist = true;
                        }
                        else
                        {
                            rowexist = false;
                        }
                    }

                    // Binding comes after the fields are assigned so that the control shows the
                    // loaded values.
                    if (this.usercontrolTabManteBase != null)
                    {
                        this.usercontrolTabManteBase._Binding();
                    }
                }
            }

            return lbRet;
        }


        public override string GetWhereClause()
        {
            return base.GetWhereClause();
        }
        public override bool _New(string tcCodigo = "")
        {
            bool lbRet = base._New(tcCodigo);

            if (lbRet)
            {
                if (_eBeforeAfter == TipoExecute.After)
                {
                    // A new series starts with the configured default for No_Cert and every other
                    // option off. The control is then rebound and unlocked for editing.
                    _No_Cert = _No_Cert_Default;
                    _FacturaEx = false;
                    _NumeroDER = false;
                    _Motivo = string.Empty;
                    _CertificadaEnviadaTerceros = false;
                    _CertificadaTercerosNoEnviada = false;

                    if (this.usercontrolTabManteBase != null)
                    {
                        this.usercontrolTabManteBase._Binding();
                        this.usercontrolTabManteBase._BloquearControles(false);
                    }
                }
            }

            return lbRet;
        }

        public override bool _Save()
        {
            // modulo adds "/ tickets " to the message text when the TPV module is active.
            string modulo = EW_GLOBAL._ModuloActivo("TPV") ? "/ tickets " : "";
            // m counts the enabled numbering options. For example, No_Cert and Facturaex both on
            // give m = 2 and the save is refused; a single option, or none, passes.
            int m = 0;
            m += _No_Cert ? 1 : 0;
            m += _FacturaEx ? 1 : 0;
            m += _NumeroDER ? 1 : 0;
            if (m > 1)
            {
                _Error_Message = "Add-on de Facturación Certificada" + Environment.NewLine +
                Environment.NewLine + "No está permitido activar más de una de las siguientes opciones al mismo tiempo: " +
                Environment.NewLine + Environment.NewLine +
                "1. Serie para documentos no certificables/certificados por otro software." + Environment.NewLine +
                "2. Usar nº factura expedición como número de factura certificada." + Environment.NewLine +
                "3. Usar Número DER como número de factura certificada.";
                return false;
            }

            // Third-party-not-sent can be combined only with Facturaex. With No_Cert also on, for
            // example, the sum is 1 and the save is refused.
            if (_CertificadaTercerosNoEnviada && (((_CertificadaEnviadaTerceros ? 1 : 0) + (_No_Cert ? 1 : 0) + (_NumeroDER ? 1 : 0)) > 0))
            {
                _Error_Message = "Add-on de Facturación Certificada" + Environment.NewLine + Environment.NewLine +
                                 "La opción Certificada por terceros no enviada es incompatible con las siguientes opciones: " + Environment.NewLine +
                                 Environment.NewLine + "1. Certificada por terceros enviada." +
                                 Environment.NewLine + "2. Serie para facturas " + modulo + "no certificables." +
                                 Environment.NewLine + "3. Usar Número DER como número de factura certificada." +
                                 Environment.NewLine + Environment.NewLine + "Modifique la configuración de la serie de documento.";
                return false;
            }

            // Assumes the main maintenance is a brinoria.docsven.Letras; a series marked for REBU
            // margin adjustment must be non-certifiable.
            if (((brinoria.docsven.Letras)this._Mante)._Opera_AJ && !_No_Cert) 
            {
                _Error_Message = "Con la opción 'Serie para operaciones Ajuste margen bruto REBU' marcada, la serie debe ser no certificable obligatoriamente. " + Environment.NewLine + Environment.NewLine +
                "En apartado Add-ons del mantenimiento de series marcar 'Serie para facturas/tickets no certificables'.";
                return false;
            }

            // The checks above run whatever _eBeforeAfter is, before base._Save, so a refused
            // series reaches neither the base save nor the add-on table.
            bool lbRet = base._Save();

            if (lbRet)
            {
                if (_eBeforeAfter == TipoExecute.After)
                {
                    string query = "";
                    string sWhere = GetWhereClause();

                    //Variable global de series certificadas/No certificadas por terceros si se guarda algún cambio se recargará 
                    //la variable para que se recupere la de nuevo en el próximo acceso al Add-on.  
                    FACTUCERT._SeriesCertificadasTercerosEnviada = null;
                    FACTUCERT._SeriesCertificadasTercerosNoEnviada = null;

                    // rowexist comes from the last _Load. The UPDATE rewrites all seven columns,
                    // including Letra, and the INSERT writes the same columns in the same order,
                    // with every value formatted by DB.SQLString.
                    if (rowexist)
                    {
                        query = " Update " + DB.SQLDatabase(_DataBase, _Tabla) + " Set Letra = " + DB.SQLString(_Letra) +
                                ", No_Cert = " + DB.SQLString(_No_Cert) +
                                ", Motivo = " + DB.SQLString(_Motivo) + ", Facturaex = " + DB.SQLString(_FacturaEx) + ", Numder = " + DB.SQLString(_NumeroDER) +
                                ", Ter_no_env=" + DB.SQLString(_CertificadaTercerosNoEnviada) + ", TERCEROS=" + DB.SQLString(_CertificadaEnviadaTerceros) +
                                " " + sWhere;
                    }
                    else
                    {
                        query = " Insert Into " + DB.SQLDatabase(_DataBase, _Tabla) +
                                " (Letra, No_Cert, Motivo, Facturaex, Numder, ter_no_env, terceros)" +
                                " Values (" + DB.SQLString(_Letra) + ", " + DB.SQLString(_No_Cert) + ", " +
                                DB.SQLString(_Motivo) + ", " + DB.SQLString(_FacturaEx) + ", " + DB.SQLString(_NumeroDER)
                                + "," + DB.SQLString(_CertificadaTercerosNoEnviada) + "," + DB.SQLString(_CertificadaEnviadaTerceros) + ")";
                    }

                    if (!string.IsNullOrWhiteSpace(query))
                    {
                        // lbRet now reflects the write, and counter rows are created only after a
                        // successful insert.
                        lbRet = DB.SQLExec(query);
                    }

                    if (lbRet && !rowexist)
                    {
                        // Ejercicios holds every year from the first to the last in EJERCICI, in
                        // steps of one. For example, first year Y and last year Y+2 give Y, Y+1
                        // and Y+2, including a year missing from the table in between.
                        string[] Ejercicios = null;
                        DataTable dt_ex = new DataTable();
                        DataTable dtb = new DataTable();
                        DataTable dtb_seriesmulej = new DataTable();
                        List<string> Lista_Ej_Exist = new List<string>();

                        query = " Select * From " + DB.SQLDatabase("COMUNES", "EJERCICI") + " Order By [any] Asc ";
                        DB.SQLExec(query, ref dt_ex);
                        if (dt_ex != null && dt_ex.Rows.Count > 0)
                        {
                            // The year values pass through Convert.ToInt16 before being used as
                            // int.
                            int primerEjercicio = Convert.ToInt16(dt_ex.Rows[0]["any"]);
                            int ultimoEjercicio = Convert.ToInt16(dt_ex.Rows[dt_ex.Rows.Count - 1]["any"]);
                            Ejercicios = new string[ultimoEjercicio - primerEjercicio + 1];

                            int j = 0;
                            for (int i = primerEjercicio; i <= ultimoEjercicio; i++)
                            {
                                Ejercicios.SetValue(i.ToString().Trim(), j);
                                j++;
                            }
                        }

                        //Comprobar si existen las series por Ejercicio y añadir datos en tabla.
                        query = "SELECT serie FROM [multiples_ejercicios].dbo.series WHERE serie = " + DB.SQLString(_Letra) + " ";
                        // The query runs for one year at a time through SQLExecEjer. A year is
                        // kept only when the query succeeds and returns no row for this letter.
                        foreach (string ejercicio in Ejercicios)
                        {
                            lbRet = DB.SQLExecEjer
                            (
                                query,
                                ref dtb_seriesmulej,
                                new List<string> { ejercicio }.ToArray()
                            );

                            if (lbRet && dtb_seriesmulej != null && dtb_seriesmulej.Rows.Count == 0)
                            {
                                Lista_Ej_Exist.Add(ejercicio);
                            }
                        }

                        //Añadir los datos para los ejercicios recogidos en el bucle de series existentes.
                        query = "SELECT codigo FROM " + DB.SQLDatabase("EMPRESA");
                        // The company codes read here are combined with every kept year.
                        DB.SQLExec(query, ref dtb);

                        // For each kept year and each company, two rows are inserted: tipodoc 6
                        // and 7, with counter, sistema and territorio set to 0. For example, 2
                        // years and 3 companies give 12 inserts.
                        for (int i = 0; i < Lista_Ej_Exist.Count; i++)
                        {
                            foreach (DataRow row in dtb.Rows)
                            {
                                for (int j = 6; j <= 7; j++)
                                {
                                    query = "INSERT INTO " + DB.SQLDatabase(_DataBase, "fc_cont_br") + "(ejercicio, empresa, serie, tipodoc, contador, sistema, territorio) VALUES ('" + Lista_Ej_Exist[i] + "', '" + row["codigo"] + "', " + DB.SQLString(_Letra) + ", " + j + ", 0, 0, 0)";

                                    if (Lista_Ej_Exist.Count > 0)
                                    {
                                        lbRet = DB.SQLExec(query);
                                    }
                                    // A failed insert copies DB.Error_Message but the loops go on,
                                    // so lbRet ends up holding the result of the last insert.
                                    if (!lbRet)
                                    {
                                        base._Error_Message = DB.Error_Message;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return lbRet;
        }

        public override bool _Delete()
        {
            bool lbRet = true;
            // In the Before pass, deletion is refused if any company of the group has certified
            // invoices in this series, or if the series is the default non-certifiable series in
            // the add-on configuration.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                // The group code is Substring(4, 4) of the trimmed common-database name, so the
                // name needs at least eight characters. The using block disposes the group object.
                using (GrupoEmpresa _grupoEmpresa = new GrupoEmpresa(DB.DbComunes.Trim().Substring(4, 4)))
                {
                    foreach (DataRow dr in _grupoEmpresa._dtEmpresasGrupo.Rows)
                    {
                        if (FACTUCERT._GetFacturasCertificadasPorSerie(_Letra, dr["codigo"].ToString()) > 0)
                        {
                            string modulo = EW_GLOBAL._ModuloActivo("TPV") ? " / tickets" : "";
                            _Error_Message = "Serie usada en facturas" + modulo + ".";
                            return false;
                        }
                    }
                }
                if (this._LetraNoCertEnConfig())
                {
                    _Error_Message = "Serie configurada como serie no certificable por defecto en alguna de las empresas del grupo.";
                    return false;
                }
            }

            // The base delete runs in both passes, but the add-on rows are removed only in the
            // After pass.
            lbRet = base._Delete();

            if (lbRet)
            {
                if (_eBeforeAfter == TipoExecute.After)
                {

                    string query = "";
                    string sWhere = GetWhereClause();

                    if (lbRet)
                    {
                        query = "Delete From " + DB.SQLDatabase(_DataBase, _Tabla) + " " + sWhere;
                    }

                    if (!string.IsNullOrWhiteSpace(query))
                    {
                        lbRet = DB.SQLExec(query);
                    }

                    if (lbRet)
                    {
                        // This removes the counter rows of the series for every year and company.
                        // Its result is not checked, so lbRet reflects the fcletras delete.
                        query = "DELETE FROM " + DB.SQLDatabase(_DataBase, "fc_cont_br") + " where serie = " + DB.SQLString(_Letra);
                        DB.SQLExec(query);
                    }

                }
            }
            return lbRet;
        }

        /// <summary>
        /// The read-only state is forwarded to the tab control when one is attached.
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (this.usercontrolTabManteBase != null)
            {
                this.usercontrolTabManteBase._BloquearControles(tlReadOnly);
            }
        }

        /// <summary>
        /// Comprobar si la serie está en config para algún empresa, por si se quiere eliminar. 
        /// </summary>
        public bool _LetraNoCertEnConfig(string whereempresas = "")
        {

            bool lbRet = false;
            // whereempresas adds an extra condition and gets " and " in front unless it already
            // starts with "and", ignoring case and leading spaces. For example, "empresa = '01'"
            // becomes " and empresa = '01'". An empty value checks every configuration row.
            if (!string.IsNullOrWhiteSpace(whereempresas) && !whereempresas.Trim().ToLower().StartsWith("and"))
            {
                whereempresas = " and " + whereempresas;
            }

            string query = " Select letra_nc From " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "cfg_addon") +
                           " Where letra_nc = " + DB.SQLString(_Letra) + " " + whereempresas;
            DataTable dtb = new DataTable();
            // The result is true only when the query succeeds and finds a row, so a failed query
            // reads as "not configured".
            if (DB.SQLExec(query, ref dtb) && dtb != null && dtb.Rows.Count > 0)
            {
                lbRet = true;
            }

            return lbRet;
        }

        /// <summary>
        /// Comprobar si la serie está en Clientes, por si se quiere cambiar el check de serie No_Cert o serie rectificativa. 
        /// </summary>
        public bool _ExisteSerieClientes(bool tlChecked, ref string tcMsg)
        {
            // tlChecked chooses the defaults to check. true checks LETDEFVEN and LETDEFRECT in
            // GESTION clientes; false checks LETDEFVENC and LETDEFRENC in FACTUCERT fcclientes.
            // When the series is used both ways, the default-series message wins over the
            // rectifying-series one. The method returns true when a message was set.
            int lnDefecto = 0;
            int lnRectifica = 0;
            tcMsg = string.Empty;

            this.ExisteSerie(tlChecked, ref lnDefecto, ref lnRectifica);
            if (tlChecked == true)
            {
                if (lnDefecto > 0)
                {
                    tcMsg = "La serie está asignada como serie por defecto para documentos de venta de algún cliente, si quiere modificar la configuración de la serie deberá asignar otra serie diferente en el cliente.";
                }
                else if (lnRectifica > 0)
                {
                    tcMsg = "La serie está asignada como serie rectificativa por defecto para documentos de venta de algún cliente, si quiere modificar la configuración de la serie deberá asignar otra serie diferente en el cliente.";
                }
            }
            else
            {
                if (lnDefecto > 0)
                {
                    tcMsg = "La serie está asignada como serie por defecto no certificable para documentos de venta de algún cliente, si quiere modificar la configuración de la serie deberá asignar otra serie diferente en el cliente.";
                }
                else if (lnRectifica > 0)
                {
                    tcMsg = "La serie está asignada como serie rectificativa por defecto no certificable para documentos de venta de algún cliente, si quiere modificar la configuración de la serie deberá asignar otra serie diferente en el cliente.";
                }
            }
            return !string.IsNullOrWhiteSpace(tcMsg);
        }

        private void ExisteSerie(bool tlChecked, ref int lnDefecto, ref int lnRectifica)
        {
            // Both counts are zeroed first, so a failed query reports no use of the series.
            lnDefecto = 0;
            lnRectifica = 0;

            string query = string.Empty;
            if (tlChecked == true)
            {
                // Two count subqueries are unioned and then summed into a single row. For example,
                // 3 customers with this default letter and 1 with it as rectifying letter give
                // defecto 3 and rectifica 1.
                query = @" 
                            select sum(defecto) as defecto, sum(rect) as rectifica from
                            (
                                select count(*) as defecto, 0 as rect from " + DB.SQLDatabase("GESTION", "clientes") + " where LETDEFVEN = " + DB.SQLString(this._Letra) + @"
                                union all
                                select 0 as defecto, count(*) as rect from " + DB.SQLDatabase("GESTION", "clientes") + " where LETDEFRECT = " + DB.SQLString(this._Letra) + @"
                            ) as tabla";
            }
            else
            {
                query = @" 
                            select sum(defecto) as defecto, sum(rect) as rectifica from
                            (
                                select count(*) as defecto, 0 as rect from " + DB.SQLDatabase("FACTUCERT", "fcclientes") + " where LETDEFVENC = " + DB.SQLString(this._Letra) + @"
                                union all
                                select 0 as defecto, count(*) as rect from " + DB.SQLDatabase("FACTUCERT", "fcclientes") + " where LETDEFRENC = " + DB.SQLString(this._Letra) + @"
                            ) as tabla";
            }


            DataTable dtb = new DataTable();
            if (DB.SQLExec(query, ref dtb) && dtb != null && dtb.Rows.Count > 0)
            {
                lnDefecto = Convert.ToInt32(dtb.Rows[0]["defecto"]);
                lnRectifica = Convert.ToInt32(dtb.Rows[0]["rectifica"]);
            }

            // The result table is released through the shared helper once the counts have been
            // read.
            FUNCTIONS._DisposeDatatable(dtb);
        }

        #endregion Métodos
    }
}
