using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.usuario;
using System.Diagnostics.CodeAnalysis;
using brinoria.formul.UserControls;


namespace brinoria.formul
{
    /// <summary>
    /// Clase de negocio para la tabla "BROWSERS"
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ConsultasBrowsers : ewMante
    {
        private BrowserColumnsConfig _oBrowserColumnsConfig;

        private string _cBrowserClave = "";

        private string _cTablaConsulta = "";

        private string _cDataBaseConsulta = "";

        private string _cTituloBrowser = "";

        public List<string> _CamposResultado = new List<string>();

        /// <summary>
        /// Construye las referencias para esta clase 
        /// </summary>
        public ConsultasBrowsers()
        {
            _DataBase = "COMUNES";
            _Tabla = "BROWSERS";
            _Clave = "CODIGO";
            _TituloMantenimiento = "Mantenimiento de consultas personalizadas";
            _FormManteBaseType = typeof(brinoria.formul.Forms.frmConsultasBrowsers);
            _Pantalla = "BROWSERS";
            _TituloCabecera = "Consultas de Browsers";
            _TituloMenu = "Consultas de Browsers";
        }

        /// <summary>
        /// Construye las referencias para esta clase con un código concreto
        /// </summary>
        public ConsultasBrowsers(string tcCodigo)
            : this()
        {
            _Codigo = tcCodigo;

        }

        /// <summary>
        /// Objeto que controla las propiedades visibles o no a nivel de columna del propio usuario
        /// </summary>
        public BrowserColumnsConfig _ColumnsConfig
        {
            get
            {
                // The config is built lazily from the MASCARAS value of the current record and
                // then cached. _Load clears the cache so that the next read rebuilds it from the
                // newly loaded record.
                string lcMascaras = this._lisCampos.ContainsKey("MASCARAS") ? this._lisCampos["MASCARAS"]._NewVal.ToString() : "";
                if (this._oBrowserColumnsConfig == null) { this._oBrowserColumnsConfig = new BrowserColumnsConfig(lcMascaras); };
                return this._oBrowserColumnsConfig;

            }
            set
            {
                this._oBrowserColumnsConfig = value;
                // Assigning a config immediately serialises it back into the MASCARAS field, so
                // the field and the object stay in step.
                this._RefreshBrowserColumnsConfig();

            }
        }

        /// <summary>
        /// Refresca las columnas del browser
        /// </summary>
        public void _RefreshBrowserColumnsConfig()
        {
            // Only a MASCARAS field that already exists is written. If the field is missing, the
            // indexer is reached before the ContainsKey check, so the check never guards this
            // write. A null column config stores an empty string.
            this._lisCampos["MASCARAS"]._NewVal = this._lisCampos.ContainsKey("MASCARAS") && this._oBrowserColumnsConfig != null ? this._oBrowserColumnsConfig.ToString() : "";
        }

        #region Propiedades de campos


        /// <summary>
        /// Campo CONSULTA de la tabla
        /// </summary>
        public string _Consulta
        {
            get
            {
                if (this._lisCampos.ContainsKey("CONSULTA"))
                {
                    return this._lisCampos["CONSULTA"]._NewVal.ToString();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("CONSULTA"))
                {
                    this._lisCampos["CONSULTA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Campo TABLA de la tabla
        /// </summary>
        public string _FieldTabla
        {
            get
            {
                if (this._lisCampos.ContainsKey("TABLA"))
                {
                    return this._lisCampos["TABLA"]._NewVal.ToString().ToUpper();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("TABLA"))
                {
                    this._lisCampos["TABLA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Campo CLAVES de la tabla
        /// </summary>
        public string _Claves
        {
            get
            {
                if (this._lisCampos.ContainsKey("CLAVES"))
                {
                    return this._lisCampos["CLAVES"]._NewVal.ToString().ToUpper();
                }

                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("CLAVES"))
                {
                    this._lisCampos["CLAVES"]._NewVal = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Propiedad CBrowserClave de la clase
        /// </summary>
        public string _BrowserClave
        {
            get
            {
                return _cBrowserClave;
            }
            set
            {
                _cBrowserClave = value;
            }
        }

        /// <summary>
        /// Propiedad CTablaConsulta de la clase
        /// </summary>
        public string _TablaConsulta
        {
            get
            {
                return _cTablaConsulta;
            }
            set
            {
                if (value != null)
                {
                    _cTablaConsulta = value.ToUpper();
                }
            }
        }

        /// <summary>
        /// Propiedad CDataBaseConsulta de la clase
        /// </summary>
        public string _DataBaseConsulta
        {
            get
            {
                return _cDataBaseConsulta;
            }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                _cDataBaseConsulta = value.ToUpper();
            }
        }

        /// <summary>
        /// Descripción del Browser
        /// </summary>
        public string _TituloBrowser
        {
            get
            {
                return _cTituloBrowser;
            }
            set
            {
                _cTituloBrowser = value;
            }
        }

        public string _RequiredFieldsForBrowserExtensions { get; set; }



        /// <summary>
        /// Inicialización de la clase
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            // The record's TABLA field is taken from the browser it is created for, upper-cased,
            // so that lookups with Upper(TABLA) in USRBROWSER match it.
            this._FieldTabla = this._TablaConsulta.ToUpper();
        }

        /// <summary>
        /// Método de carga de datos de la clase
        /// </summary>
        public override void _Load()
        {
            base._Load();
            // Drops the cached column config so _ColumnsConfig reparses MASCARAS for the record
            // just loaded.
            this._oBrowserColumnsConfig = null;

        }

        /// <summary>
        /// Método para guardar un registro
        /// </summary>
        /// <returns>Retorna un booleano indicando si la operación se ha efectuado correctamente</returns>
        public override bool _Save()
        {

            // The query is validated only while creating or editing. In any other state the save
            // goes straight to the base class.
            if ((this._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ||
                this._Estado == ewMante._EstadosMantenimiento.EditandoRegistro))
            {

                if (string.IsNullOrWhiteSpace(_Consulta))
                {
                    _Error_Message = "Es obligatorio introducir una consulta.";

                    return false;
                }

                string lcRegexResult = "";
                // The query is upper-cased before it is checked. This copy is passed by ref and
                // may be rewritten by the check, but only the stored _Consulta is saved, never the
                // rewritten copy.
                string lcConsulta = this._Consulta.ToUpper();
                DataTable loResultado = new DataTable();

                // This overload actually runs the query. Without a Top 0 rewrite, validating the
                // query fetches all its rows.
                if (!this._ComprobarConsulta(ref lcConsulta, out lcRegexResult, ref loResultado))
                {
                    this._Error_Message = "La consulta no es correcta. No se puede guardar.";
                    return false;
                }
            }

            //Recalculamos la configuración de columnas
            this._RefreshBrowserColumnsConfig();

            //Guardamos registro
            bool lbResult = base._Save();
            if (lbResult)
            {
                //Si guarda el registro, hay que borrar los posibles filtros permanentes para que no de error eliminar los registros relacionados.
                string lcUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
                // After a successful save, the current user's BROWSEREXTPOS rows for this table
                // and query code are removed. That removes permanent filters that could refer to
                // columns the edited query no longer returns.
                _Vista loBROWSEREXTPOS = new _Vista("COMUNES", "BROWSEREXTPOS", new Dictionary<string, object>
                {
                    {"Tabla", this._TablaConsulta},
                    {"Usuario",lcUsuario },
                    {"Otherconf", this._Codigo}
                });

                if (loBROWSEREXTPOS._Reccount > 0)
                {
                    loBROWSEREXTPOS._Delete();
                    loBROWSEREXTPOS._TableUpdate();
                }
            }

            return lbResult;
        }



        /// <summary>
        /// Método para eliminar un registro
        /// </summary>
        /// <returns>Retorna un booleano indicando si la operación se ha efectuado correctamente</returns>
        public override bool _Delete()
        {

            bool lbResult = false;

            lbResult = base._Delete();

            if (lbResult)
            {
                // The user's default for this table is read before it can change. If the deleted
                // code was that default, the USRBROWSER row is cleared too, so no default points
                // at a missing query.
                string lcCodigoPredeterminadaBrowser = ((object)DB.SQLValor("USRBROWSER", new[] { "USUARIO", "Upper(TABLA)" }
                                                        , new[] { EW_GLOBAL._GetVariable("wc_usuario").ToString(), _FieldTabla.ToUpper() }, "CODIGO", "COMUNES")).ToString();
                if (this._Codigo.Trim() == lcCodigoPredeterminadaBrowser.Trim()) { _Borrar_Predeterminada(); };
            }

            return lbResult;
        }

        /// <summary>
        /// Mostrar el detalle de una consulta
        /// </summary>
        /// <param name="tcCodigoConsulta">Codigo de la consulta</param>
        public override void _Show(string tcCodigoConsulta = "")
        {
            // The code is set first, so base._Show opens the requested query rather than the
            // current one.
            this._Codigo = tcCodigoConsulta;
            base._Show();
        }

        /// <summary>
        /// Método que comprueba que la consulta sea correcta.
        /// </summary>
        /// <param name="tcConsulta">Consulta a comprobar</param>
        /// <param name="tcMensajeError">Mensaje del error en caso de que la Consulta no sea correcta.</param>
        /// <returns>Retorna un booleano indicando si la consulta es correcta o no</returns>
        public bool _ComprobarConsulta(ref string tcConsulta, out string tcMensajeError, bool tbSoloComprobar = true)
        {
            tcMensajeError = "";
            DataTable loTmpResult = new DataTable();

            //Si solo se comprueba, la consulta no devuelve registros.
            if (tbSoloComprobar)
            {
                // Every occurrence of "Select", in any case and including those inside subqueries
                // or other words, becomes "Select Top 0". The query then returns only its columns.
                tcConsulta = Regex.Replace(tcConsulta, @"Select", "Select Top 0", RegexOptions.IgnoreCase);
            }
            bool lbComprobacion = _ComprobarConsulta(ref tcConsulta, out tcMensajeError, ref loTmpResult);

            if (tbSoloComprobar)
            {
                // The rewrite is undone by removing "Top 0 " wherever it appears in the query. The
                // returned text is the normalised query, not the user's original.
                tcConsulta = Regex.Replace(tcConsulta, @"Top 0 ", "", RegexOptions.IgnoreCase);
            }

            return lbComprobacion;
        }

        /// <summary>
        /// Método que comprueba que la consulta sea correcta.
        /// </summary>
        /// <param name="tcConsula">Consulta a comprobar</param>
        /// <param name="tcMensajeError">Mensaje del error en caso de que la Consulta no sea correcta.</param>
        /// <param name="toResultat">DataTable con el resultado de la consulta</param>
        /// <returns>Retorna si la consulta es correcta</returns>
        public bool _ComprobarConsulta(ref string tcConsula, out string tcMensajeError, ref DataTable toResultat)
        {
            bool lbCorrecto = false;
            string lcSQL = "";
            tcMensajeError = "";

            toResultat = new DataTable();

            // Runs of whitespace, including line breaks, collapse to one space. QuitarAsBD relies
            // on single spaces to find the word after a prefix.
            tcConsula = Regex.Replace(tcConsula, @"\s+", " ");
            try
            {
                // Each known alias written as "ALIAS!" is replaced by its mapped value. Before
                // that, the "AS <name>" that follows such a prefix is removed.
                foreach (KeyValuePair<string, string> item in global::brinoria.db.DB._oAliasDB)
                {
                    tcConsula = this.QuitarAsBD(tcConsula, item.Key.Trim());
                    tcConsula = Regex.Replace(tcConsula, item.Key.Trim() + @"!", item.Value.Trim(), RegexOptions.IgnoreCase);
                }

                lcSQL = tcConsula;

                //Si falta el corchete de cierre de alguna variable global, la consulta no es correcta.
                if (!EW_GLOBAL._ReplaceVariables(ref lcSQL)) { tcMensajeError = "Falta el corchete de cierre en alguna variable global."; return false; }

                // Any exception from substitution or execution becomes the error message, and the
                // query is treated as invalid.
                if (DB.SQLExec(lcSQL, ref toResultat, 0) && toResultat != null)
                {
                    lbCorrecto = true;
                }
            }
            catch (Exception ex)
            {
                tcMensajeError = ex.Message;
            }

            // The column list is cleared on every call. It is then rebuilt only when the query ran
            // and has no repeated names.
            _CamposResultado.Clear();

            if (lbCorrecto)
            {
                //Comprueba que no haya campos duplicados
                if (toResultat.Columns.Count>0) { _CamposResultado.Add(string.Empty); };
                foreach (DataColumn loColumn in toResultat.Columns)
                {
                    // Names are compared trimmed and upper-cased. For example, "Nombre" and
                    // "NOMBRE " clash.
                    if (_CamposResultado.Contains(loColumn.ColumnName.Trim().ToUpper()))
                    {
                        tcMensajeError = "Ha incluido el mismo campo o el mismo alias más de una vez en el resultado de la consulta.";
                        lbCorrecto = false;
                        _CamposResultado.Clear();
                        break;
                    }

                    _CamposResultado.Add(loColumn.ColumnName.Trim().ToUpper());
                }
            }

            return lbCorrecto;
        }

        /// <summary>
        /// Método para predeterminar la consulta mostrada en el Browser
        /// </summary>
        public void _Predeterminar()
        {
            string lcUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            string lcQuery = "";
            // Only one default per user and table is kept: any previous row is removed before the
            // insert.
            _Borrar_Predeterminada();

            //Guarda la registro para realizar la carga de la misma en el Browser hasta que la elimine
            lcQuery = "Insert Into " + DB.SQLDatabase("COMUNES", "USRBROWSER") + "(USUARIO, TABLA, CODIGO) Values ("
                                        + DB.SQLString(lcUsuario, 0) + ","
                                        + DB.SQLString(this._FieldTabla.ToUpper(), 0) + ","
                                        + DB.SQLString(this._Codigo, 0) + ")";
            DB.SQLExec(lcQuery);
        }

        /// <summary>
        /// Método que borra las consultas predeterminadas
        /// </summary>
        public void _Borrar_Predeterminada()
        {
            string lcUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            string lcQuery = "Delete From " + DB.SQLDatabase("COMUNES", "USRBROWSER") + " Where USUARIO = " + DB.SQLString(lcUsuario, 0) + " And Upper(TABLA) = " + DB.SQLString(this._FieldTabla.ToUpper(), 0);
            DB.SQLExec(lcQuery);
        }

        /// <summary>
        /// Método que obtiene el resultado de la consulta predeterminada.
        /// </summary>
        /// <returns>Consulta predeterminada.</returns>
        public DataTable _GetDataTablePredeterminado()
        {
            DataTable loTmpResult = new DataTable();
            string lcMensajeError = "";
            string lcCodigo = ((object)DB.SQLValor("USRBROWSER", new[] { "USUARIO", "Upper(TABLA)" }
                                                    , new[] { EW_GLOBAL._GetVariable("wc_usuario").ToString(), this._FieldTabla.ToUpper() }, "CODIGO", "COMUNES")).ToString();
            // Null is returned when the user has no default. An empty table is returned when a
            // default exists but its query is empty or invalid.
            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {
                string lcConsulta = DB.SQLValor("BROWSERS", "CODIGO", lcCodigo, "CONSULTA", "COMUNES").ToString();
                if (!string.IsNullOrWhiteSpace(lcConsulta))
                {
                    this._ComprobarConsulta(ref lcConsulta, out lcMensajeError, ref loTmpResult);
                }
                return loTmpResult;
            }

            return null;
        }

        /// <summary>
        /// Método que obtiene el listado de consultas del Browser en cuestión.
        /// </summary>
        /// <returns>Lista de consultas del Browser.</returns>
        public List<string> _GetConsultasByTabla()
        {
            // The initial list is replaced whenever rows exist. After sorting, the result always
            // starts with one empty entry, for example "", "A", "B".
            List<string> listConsultas = new List<string>() { string.Empty };
            DataTable loTmpConsultas = this._GetDataTableConsultasByTabla();
            if (loTmpConsultas != null && loTmpConsultas.Rows.Count > 0)
            {
                listConsultas = (from DataRow dr in loTmpConsultas.Rows
                                 select dr.Field<string>(1)).ToList();
            }
            listConsultas.Add(string.Empty);
            listConsultas.Sort();
            return listConsultas;
        }

        /// <summary>
        /// Obtiene el listado de consultas del Browser en cuestión.
        /// </summary>
        /// <returns>Tabla resultado con el listado de consultas del Browser.</returns>
        public DataTable _GetDataTableConsultasByTabla()
        {
            DataTable loConsultas = new DataTable();
            string lcUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();

            // The predet bit is 1 only for the query that the current user has set as default for
            // this table.
            DB.SQLExec(@"Select browsers.codigo, browsers.nombre, CAST( case when usrbrowser.codigo is null then 0 else 1 end as bit) as predet From "
                        + DB.SQLDatabase("COMUNES", "BROWSERS") + " browsers " +
                        @"Left Join " + DB.SQLDatabase("COMUNES", "USRBROWSER") + @" usrbrowser On usrbrowser.codigo = browsers.codigo " +
                        @" and usrbrowser.usuario = " + DB.SQLString(lcUsuario, 0) +
                        @" and Upper(usrbrowser.tabla) = " + DB.SQLString(_TablaConsulta.ToUpper(), 0) +
                        @" Where Upper(browsers.tabla) = " + DB.SQLString(this._TablaConsulta.ToUpper(), 0) + "Order by browsers.codigo", ref loConsultas);
            return loConsultas;
        }

        /// <summary>
        /// Mostrar el codigo de la consulta predeterminada
        /// </summary>
        /// <returns>Codigo de la consulta predeterminada</returns>
        public string _GetConsultaPredeterminadaCodigo()
        {
            return ((object)DB.SQLValor("USRBROWSER"
                                                        , new[] { "USUARIO", "Upper(TABLA)" }
                                                        , new[] { EW_GLOBAL._GetVariable("wc_usuario").ToString(), this._TablaConsulta.ToUpper() }
                                                        , "CODIGO", "COMUNES")).ToString();
        }

        /// <summary>
        /// Mostrar el nombre de la consulta predeterminada
        /// </summary>
        /// <returns>Nombre de la consulta predeterminada</returns>
        public string _GetConsultaPredeterminada()
        {
            string lcCodigo = ((object)DB.SQLValor("USRBROWSER"
                                                    , new[] { "USUARIO", "Upper(TABLA)" }
                                                    , new[] { EW_GLOBAL._GetVariable("wc_usuario").ToString(), this._TablaConsulta.ToUpper() }
                                                    , "CODIGO", "COMUNES")).ToString();
            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {
                return DB.SQLValor("BROWSERS", "CODIGO", lcCodigo, "NOMBRE", "COMUNES").ToString();
            }

            return "";
        }

        /// <summary>
        /// Mostrar la consulta por el codigo y opcionalmente comprobar si esta es correcta.
        /// </summary>
        /// <param name="tcCodigoConsulta"></param>
        /// <param name="soloComprobar"></param>
        /// <returns></returns>
        public string _GetConsultaByCodigo(string tcCodigoConsulta, bool soloComprobar = false)
        {
            string lcMensajeError = "";
            string lcConsulta = "";
            bool lbConsultaOk = false;

            string lcCodigo = tcCodigoConsulta;
            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {
                this._Codigo = lcCodigo;
                lcConsulta = this._Consulta;
                if (!string.IsNullOrWhiteSpace(lcConsulta))
                {
                    // Line breaks become spaces before the check, so the query fits on one line.
                    lcConsulta = lcConsulta.Trim().Replace("\r", " ").Replace("\n", " ");
                    // With soloComprobar false, the check runs the full query and returns its
                    // rows.
                    lbConsultaOk = this._ComprobarConsulta(ref lcConsulta, out lcMensajeError, soloComprobar);
                }
            }

            if (lbConsultaOk)
            {
                // An empty string stands for any failure: a blank code, an empty query or an
                // invalid query.
                return lcConsulta;
            }

            return "";
        }

        /// <summary>
        /// Mostrar la consulta por el nombre y opcionalmente comprobar si esta es correcta.
        /// </summary>
        /// <param name="tcNombreConsulta"></param>
        /// <param name="soloComprobar"></param>
        /// <returns></returns>
        public string _GetConsultaByName(string tcNombreConsulta, bool soloComprobar = false)
        {
            string lcMensajeError = "";
            string lcConsulta = "";
            bool lbConsultaOk = false;

            // The code is found by name. If the same name appears under several codes, whichever
            // record the lookup returns is used.
            string lcCodigo = DB.SQLValor("BROWSERS", "NOMBRE", tcNombreConsulta, "CODIGO", "COMUNES").ToString();
            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {
                this._Codigo = lcCodigo;
                lcConsulta = this._Consulta;
                if (!string.IsNullOrWhiteSpace(lcConsulta))
                {
                    lcConsulta = lcConsulta.Trim().Replace("\r", " ").Replace("\n", " ");
                    lbConsultaOk = this._ComprobarConsulta(ref lcConsulta, out lcMensajeError, soloComprobar);
                }
            }

            if (lbConsultaOk)
            {
                return lcConsulta;
            }

            return "";
        }

        /// <summary>
        /// Método que comprueba si la consulta tiene filtros permanentes para el usuario conectado
        /// </summary>
        /// <returns>Retorna un booleano indicando que la consulta tiene o no filtros </returns>
        public bool _HayFiltrosPermanentes()
        {
            bool lbFiltrosPermanentes = false;
            string lcUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();

            _Vista loBROWSEREXTPOS = new _Vista("COMUNES", "BROWSEREXTPOS", new Dictionary<string, object>
                {
                    {"Tabla", this._TablaConsulta},
                    {"Usuario",lcUsuario },
                    {"Otherconf", this._Codigo}
                });

            if (loBROWSEREXTPOS._Reccount > 0)
            {
                string lcColumns = loBROWSEREXTPOS._Value("Columns").ToString();
                // When BROWSEREXTPOS has a row but its Columns value is blank, the result is
                // false.
                if (string.IsNullOrWhiteSpace(lcColumns)) { return false; };

                // Columns holds the XML serialisation of the grid's column list. Any column marked
                // FiltroPermanente is enough to return true.
                XmlSerializer serializer = new XmlSerializer(typeof(List<BrowserUserControl.BrowserColumnsProperties>));
                using (System.IO.TextReader reader = new System.IO.StringReader(lcColumns))
                {
                    List<BrowserUserControl.BrowserColumnsProperties> result = new List<BrowserUserControl.BrowserColumnsProperties>();
                    result = (List<BrowserUserControl.BrowserColumnsProperties>)serializer.Deserialize(reader);
                    foreach (BrowserUserControl.BrowserColumnsProperties item in result)
                    {
                        if (item.FiltroPermanente)
                        {
                            lbFiltrosPermanentes = true;
                            break;
                        }
                    }
                };

                return lbFiltrosPermanentes;

            }
            return lbFiltrosPermanentes;
        }

        /// <summary>
        /// Método que quita los as que pudiera contener la consulta del usuario en la tabla de comunes
        /// </summary>
        /// <param name="tcConsula">Consulta que se modificara</param>
        /// <param name="basedatos">Base de datos</param>
        /// <returns>Nueva consulta sin el AS de la tabla de comunes</returns>
        private string QuitarAsBD(string tcConsula, string basedatos)
        {
            basedatos = basedatos.ToUpper();

            int lnPos = 0;

            while (true)
            {
                // The search starts at lnPos + 1, so the check on "AS" begins one character past
                // the start of the text. After a removal, the next search continues from the
                // position just past the last match.
                lnPos = tcConsula.ToUpper().IndexOf(basedatos + "!", lnPos + 1);
                if (lnPos <= -1) { break; }
                int lnPos2 = tcConsula.ToUpper().IndexOf(" ", lnPos);
                if (lnPos2 > -1)
                {
                    int lnPos3 = tcConsula.ToUpper().IndexOf(" ", lnPos2 + 1);
                    if (lnPos3 > -1)
                    {
                        // Only the exact word "as" between the first and second space after the
                        // prefix is removed. The space before the following word is kept.
                        if (tcConsula.Substring(lnPos2 + 1, lnPos3 - lnPos2 - 1).ToLower() == "as")
                        {
                            tcConsula = tcConsula.Substring(0, lnPos2) + tcConsula.Substring(lnPos3);
                        }
                    }
                }
            }
            return tcConsula;
        }

    }
}
