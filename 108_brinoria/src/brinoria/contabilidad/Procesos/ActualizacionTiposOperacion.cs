/*
 * Lists accounting entry lines filtered by date, entry number and operation type, and lets the
 * user give the checked entries a new operation type and save it. _DataTable queries the lines,
 * and only the first line of each entry gets an entry number and an operation label, so the other
 * lines act as detail rows that the grid handlers keep unchecked. A new code is first staged by
 * UpdateSelecteds into n_opera_new and operacion_new of the checked rows. The Actualizar button
 * then loads each checked entry, sets the code, validates and saves it, and writes either the new
 * label or a warning into both the grid's bound table and _ResultadoOriginal. Code 1 ('Sin tipo de
 * operación') is stored and filtered as 0, while 0 in n_opera_new means that no new code has been
 * staged.
 */
using brinoria.empresa;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.contabilidad.Form;
using brinoria.contabilidad.Procesos;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad.Procesos
{
    /// <summary>
    /// Row state lives in two tables that are kept in step by hand: _ResultadoOriginal, whose
    /// CheckSelec and n_opera_new columns drive the update, and the DataTable bound to
    /// gridViewList1, which is matched to it by numasi.
    /// </summary>
    public class ActualizacionTiposOperacion : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Code-to-label table from GetListOpTipAsi. Every operation code read from a row or passed
        /// to UpdateSelecteds must be one of its keys (0 to 35 and 39 to 42), or the dictionary
        /// indexer throws.
        /// </summary>
        private Dictionary<int, string> tipos;
        /// <summary>
        /// Progress form created by progressBarInicializar. It stays null until the first
        /// Actualizar run, and notificarEstadoProceso uses it without a null check.
        /// </summary>
        private brinoria.formul.Forms.frmProgreso _oFrmProgreso;
        string lcEmpresa = string.Empty;

        /// <summary>
        /// Option-panel controls that _SetDefaultValues picks up and hides; _RefreshScreen later
        /// sets their margins.
        /// </summary>
        private ewcheckbox loCheckCerrados;
        private ewcheckbox loCheckCertificados;
        private ewcheckbox loCheckEnviados;
        private ewlabel loLabelExcluir;

        /// <summary>
        /// SII setting of the company, read by ConfiguracionChecks.
        /// </summary>
        bool lbSIIActivado;

        /// <summary>
        /// Reasons an entry cannot be changed; values 1 to 4 line up with the keys of dcMensajes.
        /// </summary>
        private enum FiltrarAsientos
        {
            NoAplica = 0,
            Cerrados = 1,
            Enviados = 2,
            Certificados = 3,
            SoloLectura = 4
        }

        private bool _lMarcarDesmarcarDetalle = true;

        /// <summary>
        /// Message texts keyed 1 to 4, one per blocking reason in FiltrarAsientos order: closed
        /// month, sent to the tax agency, certified document, read-only.
        /// </summary>
        private Dictionary<int, string> dcMensajes = new Dictionary<int, string>();

        public ActualizacionTiposOperacion()
        {
            _Pantalla = "ACTTIPOOP";

            // Filled first so that _DataTable and ActualizarRegistros can turn codes into labels.
            tipos = GetListOpTipAsi();

            // The company is read once at construction. It is the one used to read the company
            // settings.
            lcEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            dcMensajes.Add(1, "El asiento pertenece a un mes cerrado, no podrá cambiar el tipo de operación.");
            dcMensajes.Add(2, "El asiento está enviado a la AEAT, no podrá cambiar el tipo de operación.");
            dcMensajes.Add(3, "El asiento pertenece a un documento certificado o enviado a la agencia tributaria, no podrá cambiar el tipo de operación.");
            dcMensajes.Add(4, "El asiento es de sólo lectura, no podrá cambiar el tipo de operación.");

            // Must run after lcEmpresa is set, because it reads the SII flag for that company.
            ConfiguracionChecks();
        }

        public override brinoria.formul.Forms.FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                base._FormListadoResultados = value;
                // The Shown handler is attached on every assignment of a non-null form. That
                // handler wires the grid events and locks the checkboxes of detail lines.
                if (_FormListadoResultados != null)
                    _FormListadoResultados.Shown += new EventHandler(_FormListadoResultados_Shown);
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on each read; _Navigate matches these keys.
                return new Dictionary<string, string>()
                {
                    {"Asiento"                                            , "Ver asiento"},
                    {"Cuenta"                                             , "Ver cuenta"}
                };
            }
            set { base._NavigateButtons = value; }
        }

        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"Asignar"   , "Asignar nueva operación"},
                    {"Actualizar", "Actualizar operación en asientos"}
                };
            }
            set { base._NavigateButtons = value; }
        }

        /// <summary>
        /// Does nothing for a null row or an unknown key.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                case "Cuenta":
                    {                                        
                        string lcCuenta = System.Convert.ToString(trRow["cuenta"]);
                        if (!String.IsNullOrWhiteSpace(lcCuenta))
                        {                            
                            _Navegar(Pantalla.Cuentas, new List<string> { lcCuenta });
                        }

                        break;
                    }
                // Uses the raw numero and empresa columns rather than numasi, so any line,
                // including a detail line with an empty numasi, can open its entry.
                case "Asiento":
                    {
                        string lcAsiento  = System.Convert.ToString(trRow["numero"]).TrimEnd();
                        string lcEmpresa2 = System.Convert.ToString(trRow["empresa"]).TrimEnd();
                        if (!String.IsNullOrWhiteSpace(lcEmpresa2) && !String.IsNullOrWhiteSpace(lcAsiento))
                        {                            
                            _Navegar(Pantalla.Asientos, new List<string> { lcEmpresa2, lcAsiento });
                        }
                        break;
                    }
                default:
                    {

                        break;
                    }
            }
        }

        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            switch (tcKeyNavigate)
            {
                case "Asignar":
                    // Nothing to assign when no row is checked.
                    if (trRowList.Length == 0)
                        break;
                    // Clears earlier warnings on the checked rows of _ResultadoOriginal before a
                    // new code is staged.
                    foreach (DataRow loRow in _ResultadoOriginal.Rows)
                    {
                        if (loRow["CheckSelec"] != System.DBNull.Value && System.Convert.ToBoolean(loRow["CheckSelec"]))
                            loRow["aviso"] = "";
                    }
                    // Mostrar pantalla nueva para elegir tipo de operación
                    // Guardar tipo de operción para todos los asientos
                    frmModTipoOprAsi tiposOpAsiento = new frmModTipoOprAsi();
                    // The dialog gets its own copy of the code table, a reference back to this
                    // object and the count of checked rows for its label. ShowDialog is modal, so
                    // this handler waits until the dialog closes.
                    tiposOpAsiento.tiposOper = GetListOpTipAsi();
                    tiposOpAsiento.actTipOpe = this;
                    int numreg = trRowList.Length;
                    tiposOpAsiento.SetNumLabel(numreg.ToString());
                    tiposOpAsiento.ShowDialog();
                    break;
                case "Actualizar":
                    if (trRowList.Length == 0)
                        break;                    

                    // Before asking for confirmation, checks that at least one checked row has a
                    // staged code; n_opera_new stays 0 until UpdateSelecteds writes one.
                    bool existe = false;
                    foreach (DataRow loRow in _ResultadoOriginal.Rows)
                    {
                        if (loRow["CheckSelec"] != System.DBNull.Value && System.Convert.ToBoolean(loRow["CheckSelec"]) && loRow["n_opera_new"].ToString() != "0")
                        {
                            existe = true;
                            break;
                        }
                    }

                    if(!existe)
                    {
                        FUNCTIONS._MessageBox("No existe nueva operación para cambiar en los registros seleccionados.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                        break;
                    }
                    if (FUNCTIONS._MessageBox("Dependiendo del número de registros seleccionados este proceso de cambios puede tardar." + Environment.NewLine +
                                              @"¿Desea cambiar el tipo de operación de los registros seleccionados?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The grid's bound table is updated alongside _ResultadoOriginal, so the
                        // visible rows show the outcome without a reload.
                        gridViewList gridResult = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");

                        Cursor.Current = Cursors.WaitCursor;

                        //generar la barra de progreso
                        this.progressBarInicializar("Actualizando operación en asientos", 100);

                        int porcentaje = 0;
                        int cont = 0;
                        int registros = _ResultadoOriginal.Rows.Count;

                        // Walks every row, checked or not, so the progress form advances once per
                        // row of the table.
                        foreach (DataRow loRow in _ResultadoOriginal.Rows)
                        {
                            if (loRow["CheckSelec"] != DBNull.Value && System.Convert.ToBoolean(loRow["CheckSelec"]))
                            {
                                // Finds the row with the same entry number in the grid's table.
                                // Only first lines carry a numasi, so a checked row maps to the
                                // first line of its entry.
                                var aMatchGridResult = ((DataTable)gridResult.DataSource).Select("numasi = " + DB.SQLString(loRow.Field<string>("numasi"), 0));

                                // A checked row with no match in the grid table is skipped without
                                // a message.
                                if (aMatchGridResult.Count() > 0)
                                {
                                    string codOperacion = loRow["n_opera_new"].ToString();

                                    // Cambiar tipo solo si se ha seleccionado
                                    if (codOperacion != "0")
                                    {
                                        int num_asi = System.Convert.ToInt32(loRow["numasi"].ToString());
                                        DateTime fecha = System.Convert.ToDateTime(loRow["fecha"].ToString());
                                        progressBarCambiarCaption("Actualizando operación en asiento " + num_asi.ToString());

                                        // The entry is loaded from the row's own company, not
                                        // lcEmpresa, so a consolidated listing updates each entry
                                        // within its own company.
                                        Asientos asiento = new Asientos();
                                        asiento._Load(System.Convert.ToString(loRow["empresa"]).TrimEnd(), num_asi);
                                        // The code is set before the checks so that the
                                        // validations and the save see the new value. Code 1 is
                                        // written as 1 here, while ActualizarRegistros records it
                                        // as 0 in n_opera.
                                        asiento._Operacion = System.Convert.ToInt32(codOperacion);

                                        // Read-only entries get a warning and are neither
                                        // validated nor saved.
                                        if(asiento._Solo_Lectura)
                                        {
                                            SetMessageToRow(aMatchGridResult[0], loRow, "El asiento es de sólo lectura, no podrá cambiar el tipo de operación.");
                                        }
                                        else if (!_Valid(aMatchGridResult[0], loRow, asiento))
                                        {
                                            // _Valid returns true when blocking incidences exist,
                                            // so this branch is the one with none. A failed save
                                            // reports its warning only when there is exactly one;
                                            // otherwise the row is left without a message.
                                            if (asiento._Save())
                                                ActualizarRegistros(aMatchGridResult[0], loRow, codOperacion);
                                            else if(asiento._IncidenciasBloqueantesAdvert.Count == 1)
                                            {
                                                SetMessageToRow(aMatchGridResult[0], loRow, asiento._IncidenciasBloqueantesAdvert[0]);
                                            }
                                        }
                                        else
                                        {
                                            // _Valid has already written every incidence into the
                                            // row, each one over the last. This line leaves the
                                            // first incidence as the final message.
                                            SetMessageToRow(aMatchGridResult[0], loRow, asiento._IncidenciasBloqueantes[0]);
                                        }                                        
                                    }
                                }
                            }

                            // Counted for every row, so the progress steps match the number of
                            // rows.
                            cont++;
                            porcentaje = (registros * cont) / registros;
                            notificarEstadoProceso(ref porcentaje);
                        }
                        
                        // Closing fills the bar first; see progressBarCerrar.
                        this.progressBarCerrar();

                        Cursor.Current = Cursors.Default;

                        // Both refreshes make the grid repaint the aviso and operacion values that
                        // were changed through its table.
                        gridResult.Refresh();
                        gridResult.RefreshEdit();

                        _FormListadoResultados._SetAnalisisNegocio();
                    }
                    break;
            }

            // The base handler runs for every key after the switch, Asignar and Actualizar
            // included.
            base._NavigateChecks(tcKeyNavigate, trRowList);

        }

        public override string _ReportFile
        {
            get { return "TipoOperacionAsientos.report"; }
        }

        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            return base._PrintPersonalize(tdtDataTableListado);
        }

        #region Análisis Resultados
        /// <summary>
        /// Rows whose aviso is not null are drawn in red on white. That is why _DataTable and
        /// ActualizarRegistros set aviso to DBNull, while SetMessageToRow writes text.
        /// </summary>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                return new Dictionary<string, Dictionary<string, object>>()
                {
                    {"[aviso] is not null"                               , new Dictionary<string, object>()
                                     {{"backcolor", Color.White},
                                      {"forecolor", Color.Red}}}
                };
            }
            set { base.AnalisisResultados = value; }
        }
        #endregion

        #region Ajustar columnas resultado
        /// <summary>
        /// Fixed widths for the visible result columns. They are passed to the base in place of any
        /// table given as the argument.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> aColumnas = new Dictionary<string, int>();
            aColumnas.Add("aviso", 50);
            aColumnas.Add("numasi", 150);
            aColumnas.Add("fecha", 150);
            aColumnas.Add("cuenta", 150);
            aColumnas.Add("definicion", 300);
            aColumnas.Add("nombre", 300);
            aColumnas.Add("operacion", 300);
            aColumnas.Add("operacion_new", 300);
            base._SetColumnWidth(aColumnas);
        }

        /// <summary>
        /// These captions replace whatever is passed in. The keys match the columns named in
        /// _SetColumnWidth and _ReportColumns.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> aColumnas = new Dictionary<string, string>();
            aColumnas = new Dictionary<string, string>
            {
                {"aviso", "Aviso"},
                {"numasi", "Asiento"},
                {"fecha", "Fecha"},
                {"cuenta", "Cuenta" },
                {"definicion", "Definición cuenta"},
                {"nombre", "Concepto"},
                {"operacion", "Operación asiento"},
                {"operacion_new", "Nueva operación" }
            };

            base._SetColumnCaptions(aColumnas);
        }
        #endregion

        #region defecto y refresco de pantalla
        /// <summary>
        /// Same eight columns, in the same order, as the widths and captions.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string>() {
                    { "aviso" },
                    { "numasi" },
                    { "fecha" },
                    { "cuenta" },
                    { "definicion" },
                    { "nombre" },
                    { "operacion" },
                    { "operacion_new" }
                };
            }
        }

        /// <summary>
        /// The options dictionary is read without a null check, so callers must pass it despite its
        /// default of null. Each control found is kept in a field and hidden.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {

            //Ocultamos los controles que no nos interesan
            if(toControlsOpciones.ContainsKey("ewlabelExcluirasient"))
            {
                loLabelExcluir = (ewlabel)toControlsOpciones["ewlabelExcluirasient"];
                loLabelExcluir.Hide();
            }
            if (toControlsOpciones.ContainsKey("chMesescerrados"))
            {
                loCheckCerrados = (ewcheckbox)toControlsOpciones["chMesescerrados"];
                loCheckCerrados.Hide();
            }
            if (toControlsOpciones.ContainsKey("chEnviadosalaAEATSII"))
            {
                loCheckEnviados = (ewcheckbox)toControlsOpciones["chEnviadosalaAEATSII"];
                loCheckEnviados.Hide();
            }
            if (toControlsOpciones.ContainsKey("chDocumentoscertific"))
            {
                loCheckCertificados = (ewcheckbox)toControlsOpciones["chDocumentoscertific"];
                loCheckCertificados.Hide();
            }
        }


        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Relies on _SetDefaultValues having stored the checkboxes first: a key being present
            // is taken to mean that the matching field is set.
            base._RefreshScreen(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("chMesescerrados"))
            {
                loCheckCerrados.Margin = new Padding(20, 5, 0, 1);
            }
            if (toControlsOpciones.ContainsKey("chEnviadosalaAEATSII"))
            {
                loCheckEnviados.Margin = new Padding(20, 5, 0, 1);
            }
            if (toControlsOpciones.ContainsKey("chDocumentoscertific"))
            {
                loCheckCertificados.Margin = new Padding(20, 5, 0, 1);
            }
        }
        #endregion

        #region datos
        /// <summary>
        /// Builds the listing rows from the entry lines of the consolidated companies, filtered by
        /// date, entry number and operation type.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {
            string lcWhere = string.Empty;
            string lcWhere2 = string.Empty;
            string lcWhere3 = string.Empty;
            string lcSqlOrder = "order by ";


            // Sort choice: 1 sorts by date first, 2 by operation code first, and any other value
            // by entry number only. Every order ends with number and line, so the lines of each
            // entry stay in line order.
            int lnNAsientoFechaOper = _Opcion_Entero("nNasientoFechaOper");
            switch (lnNAsientoFechaOper)
            {
                case 1:
                    lcSqlOrder += "a.fecha, ";
                    break;
                case 2:
                    lcSqlOrder += "a.operacion, ";
                    break;
                default:
                    break;
            }

            lcSqlOrder += "a.numero, a.linea";

            System.Data.DataTable dt = new System.Data.DataTable();
            lcWhere += _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha");
            lcWhere2 += _Filtro_String(_Filtros, _Tipo_Filtro_String.Asiento, "a", "numero");
            // Quotes are stripped so that the operation filter can be compared and rewritten as
            // plain numbers below.
            lcWhere3 += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoOperacionAsientos, "a", "operacion").Replace("'", "");


            // This exact text means no operation type was selected. An empty table with the result
            // columns is returned instead of running the query.
            if (lcWhere3 == " And a.operacion = ")
            {
                //Siempre tiene que tener algo seleccionado, si no tiene elementos seleccionados
                //no hacemos la consulta porque no serviría para nada
                AddColummsDt(ref dt);
                return dt; 
            }
            //si selecciona el NO APLICA, saldran solo los que tengan operacion 0
            if (lcWhere3 == " And a.operacion = 1")
                lcWhere3 = lcWhere3.Replace("1","0");

            // Code 1 ('Sin tipo de operación') is stored as 0, so it is rewritten wherever it sits
            // in a list: first, last or in the middle. For example, a fragment (1,9) becomes
            // (0,9), and (9,1) becomes (9,0).
            if (lcWhere3.Contains("(1,"))
                lcWhere3 = lcWhere3.Replace("(1,", "(0,");

            if (lcWhere3.Contains(",1)"))
                lcWhere3 = lcWhere3.Replace(",1)", ",0)");

            if (lcWhere3.Contains(",1,"))
                lcWhere3 = lcWhere3.Replace(",1,", ",0,");

            // Per-line query. aviso, numasi, operacion and operacion_new start blank and
            // n_opera_new starts at 0; they are filled below or by UpdateSelecteds. n_opera holds
            // the stored code.
            DB.SQLExec(" SELECT '' as aviso, a.numero, '' as numasi, a.factura as factura, a.fecha, a.cuenta, "
                + " a.empresa, RTRIM(b.nombre) as definicion, RTRIM(a.definicion) as nombre, a.linea, "
                + " a.operacion as n_opera, SPACE(50) as operacion, SPACE(50) as operacion_new, 0 as n_opera_new"
                + " FROM " + DB.SQLDatabase("GESTION", "asientos") + " a "
                + " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " b ON a.cuenta=b.codigo "
                + " WHERE " + EW_GLOBAL._Consolida("a.empresa", false, false)
                + lcWhere + lcWhere2 + lcWhere3 + lcSqlOrder, ref dt);

            // Marks the first line of each entry: numasi and the operation label are set only when
            // numero differs from the previous row's. Later lines of the same entry keep an empty
            // numasi and are treated as detail lines. For rows of entries 7, 7, 8, only the first
            // 7 row and the 8 row get a number.
            int numero = 0;
            foreach (DataRow row in dt.Rows)
            {
                // Setting aviso to DBNull keeps every row out of the red highlight rule until a
                // message is written.
                row["aviso"] = DBNull.Value;
                if (System.Convert.ToInt32(row["numero"].ToString()) != numero)
                {
                    numero = System.Convert.ToInt32(row["numero"].ToString());
                    row["numasi"] = numero.ToString();
                    // Codes 1 and 0 both show an empty label, because 0 maps to an empty text in
                    // the code table.
                    row["operacion"] = System.Convert.ToInt32(row["n_opera"]) == 1 ? "" : tipos[System.Convert.ToInt32(row["n_opera"])];
                }

            }

            return dt;
        }
        #endregion

        #region Funciones precargar datos

        /// <summary>
        /// Keys are the operation codes 0 to 35 and 39 to 42. Key 0 has an empty label and stands
        /// for no code; key 1 is 'Sin tipo de operación'.
        /// </summary>
        private Dictionary<int, string> myList()
        {
            Dictionary<int, string> opAs = new Dictionary<int, string>()
            {
                {0,  ""},
                {27, "Adquisición CEE exenta"},
                {16, "Aduana liquidación complementaria"},
                {2,  "Arrendamiento locales de negocio"},
                {4,  "Cobro por cuenta de terceros"},
                {8,  "Compensaciones agrícolas"},
                {29, "Documento de ingreso art. 25 Ley 19 / 1994"},
                {17, "Emitida nacional / RDDA"},
                {14, "Entidades aseguradoras -Indemnizaciones"},
                {5,  "Entidades aseguradoras -Primas de seguros"},
                {19, "Entregas no habituales de oro de inversión"},
                {22, "Exclusión de RECM"},
                {25, "Factura de abono régimen de viajeros"},
                {15, "Factura emitida/ recibida - REBU"},
                {23, "Factura importación sin DUA (Canarias)"},
                {6,  "Factura recibida -REAV"},
                {30, "Factura resumen tickets"},
                {31, "Factura simplificada"},
                {28, "Fra.Emitida en sustitución fra. Simplificada sin ident."},
                {13, "Fra.Recibida no sujeta - Reglas localización"},
                {10, "IVA pdte. devengo certificaciones obra AAPP"},
                {24, "Importaciones exentas por el art. 25 ley 19 / 94"},
                {18, "Justificante contable -REBU"},
                {12, "Modificación Factura Régimen Viajeros"},
                {11, "Modificación factura inicial / Certificaciones obra AAPP"},
                {7,  "Operaciones IPSI/ IGIC"},
                {35, "Operaciones IVA destino"},
                {32, "Operaciones en Régimen de la Unión -OSS"},
                {33, "Operaciones en Régimen exterior -OSS"},
                {20, "Operaciones exentas en zona especial canaria / ZEC"},
                {21, "Operaciones interiores exentas por aplicación del art. 25"},
                {26, "Operación tracto sucesivo"},
                {9,  "Registro DUA"},
                {1,  "Sin tipo de operación"},
                {3,  "Subvenciones Adm. públicas"},
                {34, "Venta a distancia de bienes importados -IOSS"},
                {39, "Operacion sujeta II.EE gestionado por la CAC"},
                {40, "Operaciones sujetas a IVA (Canarias)"},
                {41, "Operaciones sujetas a IPSI (Canarias)"},
                {42, "Factura importación sin DUA" }
            };
            return opAs;
        }
        #endregion

        #region Eventos

        void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
           // Runs once the results form is shown. Detail rows, those with no numasi, get a
           // read-only checkbox. Grid rows are addressed by the same index as the rows of the
           // bound table, so both must be in the same order.
           gridViewList _DataGrid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

           if (_DataGrid != null)
           {
                int rows=0;

                foreach (DataRow _Row in ((DataTable)_DataGrid.DataSource).Rows)
                {
                     if (String.IsNullOrEmpty(_Row["numasi"].ToString()))
                     {
                        _DataGrid.Rows[rows].Cells["CheckSelec"].ReadOnly = true;
                     }
                    rows++;
                }

                // These handlers keep detail lines unchecked however the check changes: by a
                // click, by a value change or by select-all.
                _DataGrid.CellValueChanged += new DataGridViewCellEventHandler(logrid_CellValueChanged);
                _DataGrid.CurrentCellDirtyStateChanged += new EventHandler(logrid_CurrentCellDirtyStateChanged);
                _DataGrid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(logrid_ColumnHeaderMouseClick);
                _DataGrid._Event_ToggleSeleccionCheck += new ewgrid._ToggleSeleccionCheck(logrid__Event_ToggleSeleccionCheck);
                _DataGrid.CellMouseClick += new DataGridViewCellMouseEventHandler(logrid__Evento_CheckSel_CellMouseClick);
                _DataGrid.DataError += new DataGridViewDataErrorEventHandler(logrid_DataError);

            }
            _DataGrid.ReadOnlyChanged += new EventHandler(logrid_ReadOnlyChanged);
            _DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _DataGrid.ReadOnly = true;
        }

        void logrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on any header, not only the CheckSelec header, runs the toggle handler to
            // uncheck detail lines again.
            gridViewList _DataGrid = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");

            int lnCampo = _DataGrid.Columns["CheckSelec"].Index;

            logrid__Event_ToggleSeleccionCheck(false);
        }

        /// <summary>
        /// After a select-all or clear-all, detail lines are unchecked again in both the grid and
        /// the source table, each table walked on its own.
        /// </summary>
        void logrid__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            gridViewList _DataGrid = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");
            int lnCampo = _DataGrid.Columns["CheckSelec"].Index;

            for (int i = 0; i < _DataGrid.Rows.Count; i++)
            {               
                if (string.IsNullOrWhiteSpace(Convert.ToString(_DataGrid.Rows[i].Cells["numasi"].Value)))
                {
                    _DataGrid.Rows[i].Cells["CheckSelec"].Value = false;
                }
            }
            DesmarcarLineasSinAsiento();

            _lMarcarDesmarcarDetalle = !_lMarcarDesmarcarDetalle;
        }

        void logrid__Evento_CheckSel_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have a row index of -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            gridViewList Grid = (gridViewList)sender;

            // Reacts only to clicks on the CheckSelec cell of a row bound to data.
            if (Grid.Columns[e.ColumnIndex] == Grid.Columns["CheckSelec"] && (DataRowView)(Grid.Rows[e.RowIndex].DataBoundItem) != null)
            {
                string a_numasi = Convert.ToString(Grid.Rows[e.RowIndex].Cells["numasi"].Value);
                if (Grid.CurrentCell != null && string.IsNullOrWhiteSpace(a_numasi))
                {
                    //si pasa por aqui, la fila no tiene asiento, por lo que no dejaremos marcar el check
                    if (_ResultadoOriginal.Columns.Contains("CheckSelec"))
                    {
                        // The source table is reset first and then the grid cell, so both agree
                        // that the detail line is unchecked.
                        DesmarcarLineasSinAsiento();
                        Grid.Rows[e.RowIndex].Cells["CheckSelec"].Value = false;
                    }
                }
            }
        }

        void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            gridViewList grid = (gridViewList)sender;
            if (grid.IsCurrentCellDirty)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Same guard as the mouse click handler, applied to value changes.
        /// logrid_CurrentCellDirtyStateChanged makes these fire as soon as a checkbox is clicked.
        /// </summary>
        void logrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            gridViewList Grid = (gridViewList)sender;

            if (Grid.Columns[e.ColumnIndex] == Grid.Columns["CheckSelec"] && (DataRowView)(Grid.Rows[e.RowIndex].DataBoundItem) != null)
            {
                string a_numasi = Convert.ToString(Grid.Rows[e.RowIndex].Cells["numasi"].Value);
                if (Grid.CurrentCell != null && string.IsNullOrWhiteSpace(a_numasi))
                {
                    //si pasa por aqui, la fila no tiene asiento, por lo que no dejaremos marcar el check
                    if (_ResultadoOriginal.Columns.Contains("CheckSelec"))
                    {
                        DesmarcarLineasSinAsiento();
                        Grid.Rows[e.RowIndex].Cells["CheckSelec"].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Commits a pending checkbox edit at once. Without this, DataGridView raises
        /// CellValueChanged for a checkbox only when the cell loses focus.
        /// </summary>
        void logrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            gridViewList grid = (gridViewList)sender;
            if (grid.IsCurrentCellDirty)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// While a handler is attached, DataGridView does not show its default error dialog for bad
        /// cell values.
        /// </summary>
        void logrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Unchecks, in _ResultadoOriginal, every row whose numasi is empty, which means every line
        /// after the first in a run of one entry number.
        /// </summary>
        void DesmarcarLineasSinAsiento()
        {
            foreach (DataRow lrRow in _ResultadoOriginal.Rows)
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(lrRow["numasi"])))
                    lrRow["CheckSelec"] = false;
            }
        }

        void logrid_ReadOnlyChanged(object sender, EventArgs e)
        {
        }

        void logrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        
        void logrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
        }

        void logrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }


        #endregion

        #region Funciones listado

        private void ConfiguracionChecks()
        {
            // Reads the SII flag from the settings table for the company stored at construction.
            lbSIIActivado = System.Convert.ToBoolean(DB.SQLValor("MODCONFI", "EMPRESA", lcEmpresa, "SII"));

            dynamic doAddon = null;

            // When the certification add-on exists, its activation flag is read from the current
            // company's add-ons.
            if (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT") != null) //si existe el addon de certificacion
            {
                var oEmpresa = EW_GLOBAL._Empresa;
                doAddon = oEmpresa._Addons["FACTUCERT"];
                bool llActivo = doAddon._Activar;
            }
        }

        /// <summary>
        /// Runs the line validations on the loaded entry and returns true when it has at least one
        /// blocking incidence, so true means the entry must not be saved. Each incidence is written
        /// into the rows in turn, so the last one is what remains.
        /// </summary>
        private bool _Valid(DataRow rowGrid, DataRow rowDt, Asientos loAsiento)
        {
            bool resultado = false;
            loAsiento._ValidacionesLineasAsiento();
            resultado = loAsiento._IncidenciasBloqueantes.Count != 0;
            if(resultado)
            {
                foreach(string str in loAsiento._IncidenciasBloqueantes)
                {
                    SetMessageToRow(rowGrid, rowDt, str);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Writes a warning into aviso of both rows and clears the staged label. n_opera_new is
        /// left unchanged, so the code stays staged for a later run.
        /// </summary>
        private void SetMessageToRow(DataRow rowGrid, DataRow rowDt, string tcMensaje = "")
        {
            rowGrid["aviso"] = tcMensaje;
            rowGrid["operacion_new"] = "";
            rowDt["aviso"] = tcMensaje;
            rowDt["operacion_new"] = "";
        }

        /// <summary>
        /// After a successful save, shows the new label in both rows and clears aviso and the
        /// staged label. In the source row, code 1 is kept as n_opera 0 to match the query filter,
        /// and n_opera_new goes back to 0 so a second Actualizar skips the row. For example, code
        /// "9" gives operacion 'Registro DUA' and n_opera "9"; code "1" gives an empty label and
        /// n_opera "0".
        /// </summary>
        private void ActualizarRegistros(DataRow rowGrid, DataRow rowDt, string codOperacion)
        {
            rowGrid["aviso"] = DBNull.Value;
            rowGrid["operacion"] = codOperacion == "1" ? "" : tipos[System.Convert.ToInt32(codOperacion)];
            rowGrid["operacion_new"] = "";

            rowDt["aviso"] = DBNull.Value;
            rowDt["n_opera"] = codOperacion == "1" ? "0" : codOperacion;
            rowDt["operacion"] = codOperacion == "1" ? "" : tipos[System.Convert.ToInt32(codOperacion)];
            rowDt["operacion_new"] = "";
            rowDt["n_opera_new"] = 0;
        }

        private bool EsMesCerrado(DateTime ldFecha)
        {            
            return FUNCTIONS._Comprovar_Mes_Cerrado(ldFecha);
        }

        /// <summary>
        /// An entry counts as sent when its SII state, read with the argument false, is above 0.
        /// </summary>
        private bool AsientoEnviado(Asientos loAsiento)
        {
            return loAsiento._EstadoSII(false) > 0;
        }

        private bool EsDocumentoCertificado(Asientos loAsiento)
        {
            var esCertificado = false;

            return esCertificado;
        }

        private void progressBarCerrar()
        {
            // Fills the bar before closing and waits half a second so the full bar can be seen.
            // Does nothing if the form was never created.
            if (this._oFrmProgreso != null)
            {
                ewprogressbar ProgressBar1 = this._oFrmProgreso._ewprogressbar;
                if (ProgressBar1.Value != ProgressBar1.Maximum)
                {
                    //me aseguro una barra al 100% al cerrar
                    ProgressBar1.Value = ProgressBar1.Maximum;
                }
                ProgressBar1.Refresh();
                System.Threading.Thread.Sleep(500);
                this._oFrmProgreso.Close();
            }
        }

        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            // A new progress form is created on each call, replacing any earlier one.
            this._oFrmProgreso = new brinoria.formul.Forms.frmProgreso();
            this._oFrmProgreso._ValorMaximo = tnValorMaximo;
            this._oFrmProgreso._CaptionProgreso = tcCaption;
            this._oFrmProgreso._Show();
            this._oFrmProgreso.BringToFront();
        }

        private void progressBarCambiarCaption(string tcCaption)
        {
            if (this._oFrmProgreso != null)
            {
                this._oFrmProgreso._CaptionProgreso = tcCaption;
            }
        }
        /// <summary>
        /// The form must already exist, because it is used without a null check.
        /// </summary>
        private void notificarEstadoProceso(ref int tnTantoPorCiento)
        {
            this._oFrmProgreso._PerformStep();
        }

        /// <summary>
        /// Gives the empty result of _DataTable a set of text columns so the listing can still
        /// build its grid.
        /// </summary>
        private void AddColummsDt(ref DataTable dt)
        {
            dt.Columns.Add("aviso");
            dt.Columns.Add("num_asi");
            dt.Columns.Add("fecha");
            dt.Columns.Add("cuenta");
            dt.Columns.Add("definicón");
            dt.Columns.Add("nombre");
            dt.Columns.Add("operacion");
            dt.Columns.Add("operacion_new");
        }

        #endregion

        #region Listado

        /// <summary>
        /// Checks whether a grid row's entry is locked and returns a text of codes: ' 0,' for a
        /// closed month, ' 1,' for a certified document and ' 2,' for an entry sent to SII. When
        /// none applies, the result is empty; a closed month on a sent entry gives ' 0, 2,'. The
        /// entry is loaded from lcEmpresa, and the row needs numasi, fecha and factura cells with
        /// values.
        /// </summary>
        public string Valid3(DataGridViewRow row)
        {
            string resultado = "";

            int num_asi = Convert.ToInt32(row.Cells["numasi"].Value.ToString());
            DateTime fecha = Convert.ToDateTime(row.Cells["fecha"].Value.ToString());
            string factura = row.Cells["factura"].Value.ToString();
            Asientos asiento = new Asientos();
            asiento._Load(lcEmpresa, num_asi);

            var esMesCerrado = EsMesCerrado(fecha);
            var esDocumentoCertificado = EsDocumentoCertificado(asiento);
            var esAsientoEnviado = AsientoEnviado(asiento);

            if(esMesCerrado || esDocumentoCertificado || esAsientoEnviado)
            {
                resultado = ((esMesCerrado) ? " 0," : "") +
            ((esDocumentoCertificado) ? " 1," : "") +
            ((esAsientoEnviado) ? " 2," : "0");
            }

            return resultado;
        }

        public bool UpdateSelecteds(int tipo)
        {
            // 0 stands for no code chosen, so it becomes 1 ('Sin tipo de operación'). This keeps
            // n_opera_new non-zero, which is what Actualizar looks for: tipo 0 stages 1 with the
            // label 'Sin tipo de operación'.
            tipo = tipo == 0 ? 1 : tipo;
            string oper = tipos[Convert.ToInt32(tipo)];
            
            gridViewList gridResult = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");

            // Staging only: the code and label go into the checked rows of _ResultadoOriginal, and
            // nothing is saved until Actualizar runs.
            foreach (DataRow loRow in _ResultadoOriginal.Rows)
            {
                if (loRow["CheckSelec"] != DBNull.Value && System.Convert.ToBoolean(loRow["CheckSelec"]))
                {
                    loRow["n_opera_new"] = tipo;
                    loRow["operacion_new"] = oper;
                }
            }

            // The grid only gets the label, chosen by its own checkbox cells; Actualizar takes the
            // code from _ResultadoOriginal.
            for (int i = 0; i < gridResult.Rows.Count; i++)
            {
                if (gridResult.Rows[i].Cells["CheckSelec"].Value != null &&
                    !String.IsNullOrEmpty(gridResult.Rows[i].Cells["CheckSelec"].Value.ToString()) &&
                    Convert.ToBoolean(gridResult.Rows[i].Cells["CheckSelec"].Value) == true)
                {
                    gridResult.Rows[i].Cells["operacion_new"].Value = oper;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Returns a new dictionary on every call, so each caller gets its own copy.
        /// </summary>
        public Dictionary<int, string> GetListOpTipAsi()
        {
            return myList();
        }
        #endregion
    }
}
