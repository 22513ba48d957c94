/*
 * Builds the client listing. _DataTable turns the screen options and _Filtros into one SQL query
 * over clientes, runs it, and reshapes the rows before the report sees them. The other overrides
 * choose the report file, its columns, captions, widths and date masks from the same
 * lMostrardatosbancar option, so data and layout must be read under one option value. With that
 * option on, each bank account of a client becomes its own row, and repeated client details are
 * blanked so the client shows once. One _oCamposAdicionales instance serves the query step, the
 * column list, the captions and the options button, and _PrintPersonalize trims its columns for
 * printed output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using brinoria.reports;
using brinoria.interficies;
using System.Linq;
using brinoria.@global;
using brinoria.formul;
using brinoria.db;
using brinoria.objetos;
using brinoria.listados.Clases;
using DB = brinoria.db.DB;

namespace brinoria.listados.Listados {
    public class Clientes : ListadosClientes {

        /// <summary>
        /// Holds the chosen additional client fields. The same instance is passed through in
        /// _DataTable, gives the column codes in _ReportColumns and the captions in
        /// _SetColumnCaptions, and is handed to the options button in _SetDefaultValues, so all
        /// four work on one set of fields.
        /// </summary>
        private CamposAdicionalesDeClientesParaListados _oCamposAdicionales = new CamposAdicionalesDeClientesParaListados();
        /// <summary>
        /// Number of additional fields a printed report keeps; it matches the five
        /// TituloCampoAdi_a001 to a005 placeholders registered in _SetColumnCaptions.
        /// </summary>
        private const int MAXCAMPOSADICIONALES = 5;

        /// <summary>
        /// Bank data may be shown when the user has full access to the CLIENTES screen or holds the
        /// special option checked through _Opcesp; _SetDefaultValues hides the bank checkbox
        /// otherwise.
        /// </summary>
        private bool _PuedeVerDatosBancarios() {
            brinoria.usuario.Usuario olUsuario = brinoria.usuario.Usuario._This;
            if (olUsuario._Acceso("CLIENTES", true) == _TiposAccesosPantalla.Completo || olUsuario._Opcesp("0069")) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Offers one communication type for this listing, built on the codigo column of the
        /// result.
        /// </summary>
        protected override List<IListadoComunicado> _GetComunicadosByListado() {
            return new List<IListadoComunicado>() { new Clases.ComunicadoClientes("codigo") };
        }

        /// <summary>
        /// The query starts with the SELECT and its joins, ending in WHERE 1=1 so that every later
        /// condition can simply begin with AND.
        /// </summary>
        public override DataTable _DataTable() {
            var ldtDataTable = new System.Data.DataTable();
            string lsSQLDatosBancarios = string.Empty;
            string lsSQLFiltros = string.Empty;
            string lsFiltroActividad = string.Empty;
            bool llMostrarDatosBancarios = false;
            string lsFiltroFecha = string.Empty;
            string lsIBAN;
            string lsCodigoAnt = "|@#~";
            int lnAltasBajas = 0;
            string lsFiltroFechaAux = string.Empty;
            int nTipoOrdenaciónDatosBancarios = 0;
            string lsSQLOrden = string.Empty;
            // Option 0 lists every client with no date filter. Option 1 keeps only active clients
            // (no fecha_baj) and applies the date range to f_alta, and option 2 keeps only dropped
            // clients and applies it to fecha_baj. Any other value acts as 0.
            lnAltasBajas = _Opcion_Entero("nTodosAltasBajasco", 0);
            switch (lnAltasBajas) {
                case 1: lsFiltroFechaAux = " AND cl.fecha_baj IS NULL "; lsFiltroFecha = "f_alta"; break;
                case 2: lsFiltroFechaAux = " AND cl.fecha_baj IS NOT NULL "; lsFiltroFecha = "fecha_baj"; break;
                case 0: default: lsFiltroFechaAux = string.Empty; break;
            }
            //Comprobamos cual es el tipo de Ordenación de los Datos Bancarios
            nTipoOrdenaciónDatosBancarios = _Opcion_Entero("nCodigoNombrePobla", 0);
            // Values 0 to 3 order by code, name, town or tax id.
            switch (nTipoOrdenaciónDatosBancarios) {
                case 0: lsSQLOrden += " ORDER BY cl.codigo "; break;
                case 1: lsSQLOrden += " ORDER BY cl.nombre "; break;
                case 2: lsSQLOrden += " ORDER BY cl.poblacion "; break;
                case 3: lsSQLOrden += " ORDER BY cl.cif "; break;
            }
            llMostrarDatosBancarios = _Opcion_Logico("lMostrardatosbancar", false);
            if (llMostrarDatosBancarios) {
                // Within each client, this puts the account flagged orden ahead of the client's
                // other accounts. The blanking loop below keeps full client data on the first row
                // it meets.
                lsSQLOrden += ", b_orden DESC";
            }
            
            // A single-day filter is rewritten as a range from and to the same day, so the date
            // filter below sees it as FechaDesde and FechaHasta.
            if ( _Filtros.ContainsKey("FechaUnico")) {
                _Filtros.Add("FechaDesde",_Filtros["FechaUnico"]);
                _Filtros.Add("FechaHasta", _Filtros["FechaUnico"]);
                _Filtros.Remove("FechaUnico");
            }
            string lsFechaHasta=string.Empty;
            if (_Filtros.ContainsKey("FechaHasta")) {
                lsFechaHasta = Convert.ToString(_Filtros["FechaHasta"]);
                // Appends the end of the day so that a range up to day D also takes records
                // stamped later that day: D becomes "D 23:59:59". The value saved in lsFechaHasta
                // is put back right after the date filter is built, so _Filtros keeps what was
                // entered.
                _Filtros["FechaHasta"] = _Filtros["FechaHasta"] + " 23:59:59";
            }

            // Skipped when option 0 left no date column, so in that case the date range is
            // ignored.
            if (!string.IsNullOrWhiteSpace(lsFiltroFecha)) {
                lsSQLFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "cl", lsFiltroFecha, _Operador_Condicional.And);
            }
            if (_Filtros.ContainsKey("FechaHasta")) {
                _Filtros["FechaHasta"] = lsFechaHasta;
            }
            

            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cl", "codigo", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoPostal, "cl", "codpost", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "cl", "ruta", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "cl", "vendedor", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Agencia, "cl", "agencia", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoFacturacion, "cl", "tipofac", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_Cliente_Delegacion("cl");
            // The activity filter is kept apart because it refers to alias ac, which exists only
            // in the subqueries built below, not in the main FROM.
            lsFiltroActividad += _Filtro_String(_Filtros, _Tipo_Filtro_String.Actividad, "ac", "actividad", _Operador_Condicional.And, false);


            // Without bank data, the query gives a row per client with its default (predet) phone
            // and the name of its payment method. With bank data, the banc_cli join gives one row
            // per account, and direccion then holds the bank's address, not the client's.
            if (!llMostrarDatosBancarios) {
                lsSQLDatosBancarios = "SELECT " + _Codigo_Cliente("cl", "codigo") + " as codigo, cl.nombre, cl.nombre2,  cl.direccion, " +
                                  "cl.codpost, cl.codpost AS codpos, cl.poblacion, cl.provincia, cl.cif,  " +
                                  "coalesce(tl.telefono, '') as telefono, cl.email, cl.f_alta, cl.fecha_baj,cl.fpag, coalesce(f.nombre,'') as nomfpag, cl.tipofac " +
                                  " FROM " + DB.SQLDatabase("clientes") + " as cl " +
                                  " LEFT JOIN " + DB.SQLDatabase("contlf_cli") + " AS tl ON cl.codigo = tl.cliente AND tl.predet = " + DB.SQLString(true) +
                                  " LEFT JOIN " + DB.SQLDatabase("fpag") + " f on cl.fpag = f.codigo " +
                                  " WHERE 1=1 ";
            } else {
                // Clients without an account still come out once, with empty bank fields, a
                // cuentaiban of 40 spaces and b_orden false.
                lsSQLDatosBancarios = "SELECT " + _Codigo_Cliente("cl", "codigo") + " as codigo, cl.nombre, cl.nombre2,  cl.codpost, cl.codpost AS codpos, cl.poblacion, cl.provincia, cl.cif, cl.email,  " +
                                      "coalesce(b.banco,'') as banco,  " +
                                      "coalesce(b.direccion,'') as direccion,  " +
                                      "coalesce(b.iban,'') as iban,  " +
                                      "coalesce(b.cuentaiban,space(40)) AS cuentaiban,  " +
                                      "coalesce(b.orden, cast(0 as bit)) AS b_orden,  " +
                                      "coalesce(tl.telefono, '') as telefono , coalesce(cl.tipofac, '') as tipofac " +
                                      " FROM " + DB.SQLDatabase("clientes") + " as cl " +
                                      " LEFT JOIN " + DB.SQLDatabase("banc_cli") + " AS b ON cl.codigo = b.cliente " +
                                      " LEFT JOIN " + DB.SQLDatabase("contlf_cli") + " AS tl ON cl.codigo = tl.cliente AND tl.predet = " + DB.SQLString(true) +
                                      " WHERE 1=1 ";
            }

            //Este filtro se realiza ya que el usuario ha filtrado por actividad vacía,
            //si no se añade este filtro no se devuelven clientes, aún teniendo activado el parámetro
            //de incluir aquellos clientes sin actividades asignadas
            if (lsFiltroActividad.Trim() == "And ac.actividad = ''")
                lsSQLDatosBancarios += " AND cl.codigo NOT IN (" +
                                            " SELECT ac.cliente as codigo " +
                                                " FROM " + DB.SQLDatabase("acti_cli") + " AS ac " +
                                             " WHERE 1=1 " +
                                            " ) ";
            else if (!string.IsNullOrEmpty(lsFiltroActividad))
                lsSQLDatosBancarios += " AND cl.codigo IN (" +
                                            " SELECT ac.cliente as codigo " +
                                                " FROM " + DB.SQLDatabase("acti_cli") + " AS ac " +
                                             " WHERE 1=1 " + lsFiltroActividad + " ) ";

            // The filters and the altas/bajas condition extend the WHERE, so they must be appended
            // before the ORDER BY, which has to come last.
            lsSQLDatosBancarios += lsSQLFiltros;
            lsSQLDatosBancarios += lsFiltroFechaAux;
            lsSQLDatosBancarios += lsSQLOrden;
            DB.SQLExec(lsSQLDatosBancarios, ref ldtDataTable);


            // lsCodigoAnt starts with a fixed sentinel string, so the first row is kept unless its
            // code equals that string.
            if (llMostrarDatosBancarios) {
                foreach (DataRow ldrDataRow in ldtDataTable.Rows) {
                    lsIBAN = Convert.ToString(ldrDataRow["cuentaiban"]);
                    // Padding to 40 keeps every Substring below in range, even for short or empty
                    // values. The result is seven groups of four characters and one of two, 30 in
                    // all, joined by spaces, and anything past position 30 is dropped. For
                    // example, a 24-character account fills six groups, and the last two show only
                    // spaces.
                    lsIBAN = lsIBAN.PadRight(40);
                    lsIBAN = lsIBAN.Substring(0, 4) + " " +
                                      lsIBAN.Substring(4, 4) + " " +
                                      lsIBAN.Substring(8, 4) + " " +
                                      lsIBAN.Substring(12, 4) + " " +
                                      lsIBAN.Substring(16, 4) + " " +
                                      lsIBAN.Substring(20, 4) + " " +
                                      lsIBAN.Substring(24, 4) + " " +
                                      lsIBAN.Substring(28, 2);
                    ldrDataRow["cuentaiban"] = lsIBAN;
                    // A row is blanked when its code equals the last kept code and its account is
                    // not flagged b_orden. Because codigo itself is blanked, lsCodigoAnt is not
                    // updated, so every later unflagged account of the same client is blanked too.
                    // direccion is not cleared because in this query it holds the bank's address.
                    if (lsCodigoAnt == Convert.ToString(ldrDataRow["codigo"]) && !Convert.ToBoolean(ldrDataRow["b_orden"]))
                    {
                        //Dejamos los campos en blanco
                        ldrDataRow["codigo"] = string.Empty;
                        ldrDataRow["nombre"] = string.Empty;
                        ldrDataRow["nombre2"] = string.Empty;
                        ldrDataRow["telefono"] = string.Empty;
                        ldrDataRow["email"] = string.Empty;
                        ldrDataRow["codpost"] = string.Empty;
                        ldrDataRow["codpos"] = string.Empty;
                        ldrDataRow["poblacion"] = string.Empty;
                        ldrDataRow["provincia"] = string.Empty;
                        ldrDataRow["cif"] = string.Empty;
                    } else {
                        // A flagged row of the same client also lands here and keeps its full
                        // data.
                        lsCodigoAnt = Convert.ToString(ldrDataRow["codigo"]); // Guardamos el codigo anterior para analizar el siguiente registro
                    }
                }
            }

            // Runs after the blanking loop, and the table it returns replaces the local one from
            // here on.
            ldtDataTable = _oCamposAdicionales.IncorporarInformacionDeCamposAdicionales(ldtDataTable);

            //Almacenamos _RefDtGoogleMaps en el listado de Clientes con el dtClientes
            _RefDtGoogleMaps = ldtDataTable;

            return ldtDataTable;
        }


        /// <summary>
        /// AccionRealizar defaults to 0 when the table lacks that extended property. Only actions
        /// other than the four export types (xlsx, xls, delimited, xml) get the column changes;
        /// exports reach the base call with every column.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado) {
            int lnAccionRealizar = tdtDataTableListado.ExtendedProperties.ContainsKey("AccionRealizar") ? (int)tdtDataTableListado.ExtendedProperties["AccionRealizar"] : 0;

            if (lnAccionRealizar != Convert.ToInt16(Report.ReportAction.xlsx)
                && lnAccionRealizar != Convert.ToInt16(Report.ReportAction.xls)
                && lnAccionRealizar != Convert.ToInt16(Report.ReportAction.delimited)
                && lnAccionRealizar != Convert.ToInt16(Report.ReportAction.xml)
                ) {
                // Picks columns named "a" plus three characters that carry both personalizada and
                // Visible, are not personalizada and are visible. The query is lazy, so Count and
                // Select below enumerate the columns again, both before anything is removed.
                var loDatacolumnsCamposParsonalizados = tdtDataTableListado.Columns.Cast<DataColumn>()
                    .Where(loCol => loCol.ColumnName.StartsWith("a")
                        && loCol.ColumnName.Length == 4
                        && loCol.ExtendedProperties.Count > 0
                        && loCol.ExtendedProperties.ContainsKey("personalizada")
                        && loCol.ExtendedProperties.ContainsKey("Visible")
                        && !Convert.ToBoolean(loCol.ExtendedProperties["personalizada"])
                        && Convert.ToBoolean(loCol.ExtendedProperties["Visible"])
                        ); //a001 -> a999

                // Columns marked personalizada are flagged NoBuild. A column without that property
                // reads null, which Convert.ToBoolean turns into false, so it is skipped.
                foreach (DataColumn ldtDataColumn in tdtDataTableListado.Columns.Cast<DataColumn>().Where(loCol => Convert.ToBoolean(loCol.ExtendedProperties["personalizada"]))) {
                    if (!(ldtDataColumn.ExtendedProperties.ContainsKey("NoBuild")))
                        ldtDataColumn.ExtendedProperties.Add("NoBuild", true);
                    else
                        ldtDataColumn.ExtendedProperties["NoBuild"] = true;
                }

                // The name of the fifth matching column is taken, then the second-to-last column
                // is removed repeatedly until that name sits there, so the final column survives.
                // For example, with a001 to a007 followed by one last column, a007 and a006 are
                // removed and the loop stops at a005.
                if (loDatacolumnsCamposParsonalizados.Count() > MAXCAMPOSADICIONALES) {

                    FUNCTIONS._MessageBox("Hay más de cinco campos adicionales en el resultado del listado. El report de este listado sólo muestra los cinco primeros campos adicionales.","Clientes", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    var lsColumnName = loDatacolumnsCamposParsonalizados.Select(f => f.ColumnName).ToList()[MAXCAMPOSADICIONALES - 1];
                    while (true) {
                        var lnColumnIndex = tdtDataTableListado.Columns.Count - 2;
                        if (tdtDataTableListado.Columns[lnColumnIndex].ColumnName == lsColumnName)
                            break;

                        tdtDataTableListado.Columns.Remove(tdtDataTableListado.Columns[lnColumnIndex].ColumnName);
                    }

                }
            }

            // Called after the trimming, so the base method receives the reduced table.
            return base._PrintPersonalize(tdtDataTableListado);
        }


        /// <summary>
        /// Se sobrecarga las columnas del Report para que se imprima la información adicional del cliente almacenada en la base de datos.
        /// </summary>
        public override List<string> _ReportColumns {
            // Rebuilt on each read: _dicDefEntidades is replaced with links from codigo to the
            // CLIENTES table and from codpost to CODPOS.
            get {
                _dicDefEntidades = new Dictionary<string, IDefEntidad> {
                    {"codigo",new Clases.DefEntidad{ _DB="GESTION", _Tabla="CLIENTES" , _Campo="CODIGO", _Relacion="" , _Empresa=false }},
                    {"codpost",new Clases.DefEntidad{ _DB="GESTION", _Tabla="CODPOS" , _Campo="CODIGO" }}
                };


                // This checks the same option as _DataTable and _ReportFile, so the column list
                // matches the query that was run and the report chosen.
                if (!_Opcion_Logico("lMostrardatosbancar", false)) {
                    //Opciones incluidas a nivel de formulario y del listado
                    var lsColumnsListado = new List<string>() { "codigo", "nombre", "nombre2", "direccion", "codpost", "poblacion", "provincia", "cif", "telefono", "email", "f_alta", "fecha_baj", "nomfpag" };

                    // Additional field codes follow the fixed columns, in the order
                    // GetCodigosColumnas yields them.
                    foreach (string lsCodigoColumnaListado in _oCamposAdicionales.GetCodigosColumnas()) {
                        lsColumnsListado.Add(lsCodigoColumnaListado);
                    }

                    return lsColumnsListado;
                } else {
                    //Si mostramos los datos bancarios
                    var lsColumnsListado = new List<string>() { "codigo", "nombre", "nombre2", "codpost", "poblacion", "provincia", "cif", "banco", "direccion", "iban", "cuentaiban", "telefono", "email" };

                    foreach (string lsCodigoColumnaListado in _oCamposAdicionales.GetCodigosColumnas()) {
                        lsColumnsListado.Add(lsCodigoColumnaListado);
                    }

                    return lsColumnsListado;
                }
            }
        }

        /// <summary>
        /// Sobrecarga del estilo a aplicar en la impresión
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
            var ldcColumnsCaptions = new Dictionary<string, string>() { {"codigo","Cliente"},
                                                                        {"nombre","Nombre"},
                                                                        {"nombre2","Razón Comercial"},
                                                                        {"cif","C.I.F."},
                                                                        {"direccion","Dirección"},
                                                                        {"codpost","C. Postal"},
                                                                        {"poblacion","Población"},
                                                                        {"provincia","Provincia"},
                                                                        {"telefono","Teléfono"},
                                                                        {"email","Email"},
                                                                        {"f_alta","Fecha de Alta"},
                                                                        {"fecha_baj","Fecha de Baja"},
                                                                        {"nomfpag","Forma de Pago"},
                                                                        {"iban","IBAN"},
                                                                        {"cuentaiban","Cuenta"}
            };
            // Five empty title entries are registered first, one per slot up to
            // MAXCAMPOSADICIONALES, so every slot has a title even when fewer fields are chosen.
            // The loop below then adds the described titles for the chosen fields.
            _AddFilterReport("TituloCampoAdi_a001", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a002", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a003", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a004", "", FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("TituloCampoAdi_a005", "", FilterReportBase.TypeFilter.Especial);


            foreach (brinoria.listados.Clases.CamposAdicionalesParaListados.FiltroCampoAdicional loFiltro in _oCamposAdicionales.GetFiltros()) {
                string lsCodigoCampo = loFiltro.ObtenerCodigoParaColumna();
                string lsDescripcionCampo = loFiltro.ObtenerDescripcionParaColumna();
                // An additional field code must differ from the fixed keys above, since
                // Dictionary.Add throws on a repeated key.
                ldcColumnsCaptions.Add(lsCodigoCampo, lsDescripcionCampo);
                _AddFilterReport("TituloCampoAdi_" + lsCodigoCampo, lsDescripcionCampo, FilterReportBase.TypeFilter.Especial);
            }

            base._SetColumnCaptions(ldcColumnsCaptions);
        }



        /// <summary>
        /// Sobre carga del ancho de las columnas
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null) {
            // The incoming dictionary is not used; only nombre and iban get widths here.
            var ldcColumnsWidth = new Dictionary<string, int>() { { "nombre", 200 }, { "iban", 50 } };

            base._SetColumnWidth(ldcColumnsWidth);
        }

        /// <summary>
        /// Sobre carga las mascaras de las columnas
        /// </summary>
        public override void _SetColumnMasks() {
            // Without results there is nothing to mask, and the base method is not called either.
            if (_Resultados == null) {
                return;
            }
            //Fechas sin hora
            foreach (DataColumn ldcColumn in _Resultados.Columns) {
                string lsColumnName = ldcColumn.ColumnName.ToString().Trim();
                if (lsColumnName == "f_alta" || lsColumnName == "fecha_baj") {
                    // ExtendedProperties.Add expects Mascara to be absent on the column; it throws
                    // if the key is already there.
                    ldcColumn.ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
                }
            }
            base._SetColumnMasks();
        }

        /// <summary>
        /// Sobrecarga de controles incluidos a nivel de formulario para incluirle configuración personalizada 
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {
            // Both dictionaries are used without a null check, so callers must pass them despite
            // the null defaults. When the global wl_inf_adi is off, the additional-fields button
            // is hidden; otherwise it gets this listing's _oCamposAdicionales as its _Negocio.
            if (toControlsOpciones.ContainsKey("btOpcionesDefectoCamposAdic")) {
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_inf_adi"))) {
                    ((ewbutton)toControlsOpciones["btOpcionesDefectoCamposAdic"]).Visible = false;
                } else {
                    ((brinoria.botones.Clases.btOpcionesDefectoCamposAdic)toControlsOpciones["btOpcionesDefectoCamposAdic"])._Negocio = _oCamposAdicionales;
                }
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta")) {
                txtFechaDesdeHasta lctxtFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                // When the working year in wc_any is the current year, the range ends today; for
                // other years the control keeps its own value.
                if (Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))
                    == DateTime.Today.Year.ToString()) {
                    lctxtFecha._Hasta = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
                }
                
                // This step sits inside the date-control check, so the bank checkbox is hidden and
                // unchecked for users without bank access only when txtFechaDesdeHasta is among
                // the filters.
                if (!_PuedeVerDatosBancarios() && toControlsOpciones.ContainsKey("chMostrardatosbancar")) {
                    var ochMostrarBancarios = ((ewcheckbox)toControlsOpciones["chMostrardatosbancar"]);
                    ochMostrarBancarios.Visible = false;
                    ochMostrarBancarios.Checked = false;
                }
            }
        }
        /// <summary>
        /// Sobre carga el tipo de report
        /// </summary>
        public override string _ReportFile {
            // Uses the same option as _DataTable and _ReportColumns: opc1 for the plain layout,
            // opc2 for the bank layout.
            get {
                if (!_Opcion_Logico("lMostrardatosbancar", false)) {
                    return "list_cliente.opc1.report";
                } else {
                    return "list_cliente.opc2.report";
                }
            }
        }
    }
}
