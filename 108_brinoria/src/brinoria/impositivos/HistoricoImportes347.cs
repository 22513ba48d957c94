/*
 * Lists historical 347 model amounts for the current company over one or more fiscal years. _Valid
 * resolves the years, using every year in the common EJERCICI table when no year filter is given.
 * It checks that each year is known and that MOD347H has rows for it. _DataTable then builds the
 * SQL filters, reads the sales, purchases and properties selection and the sort order, and reads
 * the newest MOD347H id of each year for each selected type. Each type's table is sorted, grouped
 * by identification, NIF, name and country, and appended under a bold header row naming the type.
 * The fields carry state from _Valid to _DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.impositivos
{
    /// <summary>
    /// Clase Historico de importes 347
    /// </summary>
    public class HistoricoImportes347 : Listados
    {
        #region ATRIBUTOS
        /// <summary>
        /// The company is read once when the instance is created, and every MOD347H query filters
        /// on it.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Type codes 1 = sales (tipo 'V'), 2 = purchases ('C') and 3 = properties ('A'), taken
        /// from the checklist indices plus one.
        /// </summary>
        private List<int> lisSeleccionados = new List<int>();

        /// <summary>
        /// SQL fragments that start with " AND" and are appended to the MOD347H query; an empty
        /// string adds no restriction.
        /// </summary>
        private String lcFiltroClientes = String.Empty;
        private String lcFiltroProveedores = String.Empty;
        private String lcFiltroInmuebles = String.Empty;
        private String lcFiltroImportes = String.Empty;

        /// <summary>
        /// True when _Valid found no year filter, which makes _HistoricoImportes347 reload every
        /// year before querying.
        /// </summary>
        private bool lbCargarEjerc;

        private List<string> lstFiltroEjerc = new List<string>();
        /// <summary>
        /// True sorts each block by NIF and false by name; it is set in DatosMostrar.
        /// </summary>
        private bool lOrdenCIF;

        /// <summary>
        /// Constructor
        /// </summary>
        public HistoricoImportes347()
        {
            _Pantalla = "HIS500";
        }
        /// <summary>
        /// Carga los valores por defecto de los controles de filtros y opciones, si estos no han sido seteados
        /// </summary>
        /// <param name="toControlsFiltros">Controles de tipo filtro dentro de la clase de avanzados donde aplicar los valores por defecto</param>
        /// <param name="toControlsOpciones">Controles de tipo opcion dentro de la clase de avanzados donde aplicar los valores por defecto</param>
        public override void _SetDefaultValues(Dictionary<String, Object> toControlsFiltros = null, Dictionary<String, Object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);


            // The items are added checked in this order, so their indices 0, 1 and 2 become type
            // codes 1, 2 and 3 in DatosMostrar.
            if (toControlsOpciones.ContainsKey("ewchklistListaselecc"))
            {
                ewcheckedlistbox lstMetodo = (ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"];
                lstMetodo.Items.Add("Ventas", true);
                lstMetodo.Items.Add("Compras", true);
                lstMetodo.Items.Add("Inmuebles", true);
            }

            if (toControlsFiltros.ContainsKey("txtImporteMinMax"))
            {
                brinoria.txtbox.UserControls.txtImporteMinMax lcDesde_Hasta = (brinoria.txtbox.UserControls.txtImporteMinMax)toControlsFiltros["txtImporteMinMax"];
                // The default amount range runs from 0 to 99999999.
                lcDesde_Hasta._oFiltroDesde.Value = 0M;
                lcDesde_Hasta._oFiltroHasta.Value = 99999999M;
            }
        }
        #endregion

        #region ATRIBUTOS VIRTUALES
        /// <summary>
        /// Nombre del informe que se lanza
        /// </summary>
        public override String _ReportFile
        {
            get
            {
                return "Historico347.report";
            }
        }

        /// <summary>
        /// Obtiene o establece los botones del navegar
        /// </summary>
        public override Dictionary<String, String> _NavigateButtons
        {
            get
            {
                // The getter always returns a new empty dictionary, whatever the setter has stored
                // in the base.
                return new Dictionary<String, String>();
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        #endregion

        #region METODOS VIRTUALES
        /// <summary>
        /// Permite navegar entre las pantallas
        /// </summary>
        /// <param name="tcKeyNavigate">Implementador de la navegación, almacena la clave de la pantalla</param>
        /// <param name="trRow">La fila de datos del elemento a navegar</param>
        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
        }

        /// <summary>
        /// Método para cambiar el nombre en la cabecera de un campo
        /// </summary>
        /// <param name="tldTranslate">tabla de conversión</param>
        public override void _SetColumnCaptions(Dictionary<String, String> tldTranslate = null)
        {
            // Maps result column names to header captions, and the mapping is passed to the base
            // in place of tldTranslate.
            Dictionary<String, String> lbColumn = new Dictionary<string, string>()
            {
                { "nomid_fiscal", "Tipo identificación" },
                { "ejercicio", "Ejercicio" },
                { "cif", "@NIF" },
                { "pais", "Provincia/Pais" },
                { "impmetal", "Metálico" },
                { "ejerMod", "Ejercicio Metálico" },
                { "imp_ivacj", "Importe anual de las operaciones devengadas con RECC" },
                { "recc", "@RECC" },
                { "isp", "@ISP" },
                { "arrent", "Arrendamiento." },
                { "nombre_via", "Nombre vía" },
            };

            base._SetColumnCaptions(lbColumn);
        }
        /// <summary>
        /// Marks columns for the report styling. Flag columns get the Check property, and amount
        /// columns get the Mascara property with the amount mask.
        /// </summary>
        public override void _SetColumnMasks()
        {

            // There is nothing to mark until results exist.
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn item in _Resultados.Columns)
            {
                switch (item.ColumnName.ToString().Trim())
                {
                    case "seguro":
                    case "arrent":
                    case "recc":
                    case "isp":
                        //Este tipo de Colúmnas se les aplicara un check false,true
                        item.ExtendedProperties.Add("Check", true);
                        break;

                    case "trimestre1":
                    case "trimestre2":
                    case "trimestre3":
                    case "trimestre4":

                    case "importe":
                    case "impmetal":

                    case "imp_ivacj":
                        //Se añade las propiedades extendidas, para cumplir con lo que accede el "StyleReport.cs"
                        item.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                }
            }

            base._SetColumnMasks();
        }


        /// <summary>
        /// Columnas a exportar por el botón de excel
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lcColumns = new List<string>();
                lcColumns.Add("nomid_fiscal");
                lcColumns.Add("cif");
                lcColumns.Add("nombre");
                lcColumns.Add("pais");
                // The year column is exported only when more than one year is selected.
                if (_Ejercicios.Length > 1)
                    lcColumns.Add("EJERCICIO");
                lcColumns.Add("trimestre1");
                lcColumns.Add("trimestre2");
                lcColumns.Add("trimestre3");
                lcColumns.Add("trimestre4");
                lcColumns.Add("importe");
                lcColumns.Add("impmetal");
                lcColumns.Add("ejerMod");
                lcColumns.Add("imp_ivacj");
                lcColumns.Add("seguro");
                lcColumns.Add("arrent");
                lcColumns.Add("recc");
                lcColumns.Add("isp");
                lcColumns.Add("referencia");
                lcColumns.Add("nombre_via");
                lcColumns.Add("municipio");
                return lcColumns;
            }
        }

        /// <summary>
        /// Chequeos propios del listado
        /// </summary>
        /// <returns>ok = true / ko = false</returns>
        public override bool _Valid()
        {


            // Reset on each validation, so a year reload from an earlier run is not reused by
            // mistake.
            lbCargarEjerc = false;


            // The selection is checked only when the checklist control is present, and an empty
            // selection fails validation.
            if (diccionarioControlesOpciones.ContainsKey("ewchklistListaselecc"))
            {
                lisSeleccionados = this._Opcion_List<int>("ewchklistListaselecc_list");
                if (lisSeleccionados.Count == 0)
                {
                    _Error_Message = "Debe seleccionar ventas, compras o inmuebles.";
                    return false;
                }
            }

            // None of the four year filter keys is present, so every year from EJERCICI is used.
            // The flag is kept so the data step reloads them as well.
            if (!_Filtros.ContainsKey("EjercicioDesde") && !_Filtros.ContainsKey("EjercicioHasta")
                && !_Filtros.ContainsKey("EjercicioUnico") && !_Filtros.ContainsKey("EjercicioLista"))
            {
                RecargarEjercicios();
                lbCargarEjerc = true;
            }
            else
            {
                _SetEjercicios();
            }
            //Verificamos que exista modelo 347 en ewf_impositivos



            if (_Ejercicios.Length > 0)
            {
                // Every chosen year must appear in the EJERCICI list; the first year that does not
                // stops validation.
                var caPeriodos = PeriodosEjercio();
                foreach (var item in _Ejercicios.ToArray())
                {
                    if (!caPeriodos.Contains(item))
                    {
                        _Error_Message = " Debe indicar un periodo de ejercicios abiertos.";
                        return false;
                    }
                }

                List<string> pStrings = new List<string>();
                foreach (var item in _Ejercicios.ToArray())
                {
                    DataTable pDatatable = new DataTable();
                    // Counts the company's MOD347H rows in each year's database. A year is
                    // reported only when the query succeeds and returns 0; a failed query or a
                    // missing result does not add it.
                    if (DB.SQLExecEjer("SELECT COUNT(*) as reg from " + DB.SQLDatabase("", "MOD347H") + " Where empresa =" +
                        DB.SQLString(_cEmpresa), ref pDatatable, item))
                    {
                        if (pDatatable != null && pDatatable.Rows.Count > 0 && Convert.ToInt32(pDatatable.Rows[0]["reg"]) == 0)
                        {
                            pStrings.Add(item);
                        }
                    }
                }

                // The message uses the singular or plural heading and then adds one " - year" line
                // per missing year. _Valid only returns false through the check below.
                if (pStrings.Count > 0)
                {
                    string pShow = @"No se ha generado el modelo 347 en ";
                    if (pStrings.Count == 1)
                    {
                        pShow += @"el siguiente ejercicio seleccionado:" + Environment.NewLine;
                    }
                    else
                    {
                        pShow += @"los siguientes ejercicios seleccionados:" + Environment.NewLine;
                    }
                    foreach (var item in pStrings.ToArray())
                    {
                        pShow += Environment.NewLine + " - " + item.Trim();
                    }

                    pShow += Environment.NewLine + Environment.NewLine + @" Debe generarlo para poder visualizar el listado.";
                    _Error_Message = pShow;
                }
            }


            // True only when no error message has been set.
            return string.IsNullOrEmpty(_Error_Message) ? true : false;

        }

        /// <summary>
        /// Obtiene la tabla de datos del informe
        /// </summary>
        /// <returns>Devuelve el DataTable que se ha de cargar</returns>
        public override DataTable _DataTable()
        {
            // The order matters: the filter fragments and the type selection must be ready before
            // the query loop reads them.
            FiltrosHistoricoImporte347();
            DatosMostrar();
            return _HistoricoImportes347();
        }
        #endregion

        #region MÉTODOS PRIVADOS
        /// <summary>
        /// Muestra el historico de importes 347
        /// </summary>
        private DataTable _HistoricoImportes347()
        {

            DataTable ldtAgrupado = new DataTable();
            DataTable ldtVentas = new DataTable();
            DataTable ldtCompras = new DataTable();
            DataTable ldtInmuebles = new DataTable();
            // Reloads all years when validation found no year filter, because _SetEjercicios was
            // not called in that case.
            if (lbCargarEjerc)
            {
                RecargarEjercicios();
            }

            foreach (var item in _Ejercicios.ToArray())
            {

                // Only the rows with the highest id for the company in each year are read.
                var ldtmx_id = new DataTable();
                if (DB.SQLExecEjer(" SELECT MAX(id) as id "
                                 + " FROM " + DB.SQLDatabase("", "MOD347H")
                                + " WHERE empresa =" + DB.SQLString(_cEmpresa), ref ldtmx_id, item) && ldtmx_id != null && ldtmx_id.Rows.Count > 0)
                {
                    DataTable ldtTemp = new DataTable();
                    int ldMaxId = Convert.ToInt32(ldtmx_id.Rows[0]["id"]);
                    String lcQuery = String.Empty;
                    // The base query is limited to the company and that id; each type appends its
                    // own tipo and filters to a fresh copy.
                    lcQuery = lcQuery = refrescarQuery(ldMaxId);

                    // Sales use the ClienteX filter keys and the amount range.
                    if (lisSeleccionados.Contains(1))
                    {
                        lcQuery = lcQuery + " AND tipo = 'V'" + lcFiltroClientes + lcFiltroImportes;


                        DB.SQLExecEjer(lcQuery, ref ldtTemp, item); //Ventas

                        // The first year's result gives the schema; later years append rows into
                        // it through ImportRow.
                        if (ldtVentas.Columns.Count == 0)
                        {
                            ldtVentas = ldtTemp.Clone();
                        }

                        foreach (DataRow pDr in ldtTemp.Rows)
                        {
                            // The numeric id_fiscal is shown as the name of its
                            // TipoIdentificacionFiscal member in the nomid_fiscal placeholder
                            // column.
                            pDr["nomid_fiscal"] = Enum.GetName(typeof(TipoIdentificacionFiscal), pDr["id_fiscal"]);
                            ldtVentas.ImportRow(pDr);
                        }
                    }
                    // The temporary table is cleared and the query rebuilt, because the previous
                    // type's tipo condition is already in lcQuery.
                    ldtTemp.Clear();
                    lcQuery = refrescarQuery(ldMaxId);
                    if (lisSeleccionados.Contains(2))
                    {
                        lcQuery = lcQuery + " AND tipo = 'C'" + lcFiltroProveedores + lcFiltroImportes;

                        DB.SQLExecEjer(lcQuery, ref ldtTemp, item);//Compras
                        if (ldtCompras.Columns.Count == 0)
                        {
                            ldtCompras = ldtTemp.Clone();
                        }

                        foreach (DataRow pDr in ldtTemp.Rows)
                        {
                            pDr["nomid_fiscal"] = Enum.GetName(typeof(TipoIdentificacionFiscal), pDr["id_fiscal"]);
                            ldtCompras.ImportRow(pDr);
                        }
                    }

                    ldtTemp.Clear();
                    lcQuery = refrescarQuery(ldMaxId);
                    if (lisSeleccionados.Contains(3))
                    {
                        // Properties use the Cliente1X filter keys built by
                        // GetFiltroClienteInmueble(false, true).
                        lcQuery = lcQuery + " AND tipo = 'A'" + lcFiltroInmuebles + lcFiltroImportes;

                        DB.SQLExecEjer(lcQuery, ref ldtTemp, item); //Inmuebles
                        if (ldtInmuebles.Columns.Count == 0)
                        {
                            ldtInmuebles = ldtTemp.Clone();
                        }

                        foreach (DataRow pDr in ldtTemp.Rows)
                        {
                            pDr["nomid_fiscal"] = Enum.GetName(typeof(TipoIdentificacionFiscal), pDr["id_fiscal"]);
                            ldtInmuebles.ImportRow(pDr);
                        }
                    }

                }
            }

            // The fixed order sales, purchases, properties sets the order of the blocks in the
            // final table.
            var _Datatables = new List<DataTable>();
            _Datatables.Add(ldtVentas);
            _Datatables.Add(ldtCompras);
            _Datatables.Add(ldtInmuebles);

            // The returned table is not used; the result comes back through the ref argument.
            agruparDatos(ref ldtAgrupado, _Datatables, lOrdenCIF);

            return ldtAgrupado;
        }


        /// <summary>
        /// Agrupar los datatables segun lo indicado
        /// </summary>
        /// <param name="ldtResult">DataTable con los datos a mostrar</param>
        /// <param name="ldtTemp">DataTable con los datos a concatenar en ldtResult</param>
        /// <param name="lcTipo">Tipo VENTAS, COMPRAS, INMUEBLES</param>
        private void linqDatatable(ref DataTable ldtResult, DataTable ldtTemp, string lcTipo)
        {

            // An empty or null block leaves the result unchanged. An empty result first takes the
            // block's schema.
            if (ldtTemp != null && ldtTemp.Rows.Count != 0)
            {
                if (ldtResult == null || ldtResult.Rows.Count == 0)
                {
                    ldtResult = ldtTemp.Clone();
                }

                // A header row holds the type name in cif with bold set to true, so the block's
                // rows follow under it.
                DataRow irowns = ldtResult.NewRow();
                irowns["cif"] = lcTipo;
                irowns["bold"] = true;
                ldtResult.Rows.Add(irowns);
                // Union compares DataRow references, so no rows are merged. The new table holds
                // the existing rows, the header and then the block's rows.
                ldtResult = ldtResult.AsEnumerable().Union(ldtTemp.AsEnumerable()).CopyToDataTable();
            }
        }

        /// <summary>
        /// Agrupa los datos del historico
        /// </summary>
        /// <param name="ldtResult">DataTable final</param>
        /// <param name="lstDatatable">Lista con todos los DataTable a mostrar</param>
        /// <param name="lOrdenCIF">true si se ordena por NIF, false si se ordena por nombre</param>
        private DataTable agruparDatos(ref DataTable ldtResult, List<DataTable> lstDatatable, bool lOrdenCIF)
        {
            String lcNombreTipo = String.Empty;
            foreach (var item in lstDatatable)
            {
                if (item != null && item.Rows.Count != 0)
                {
                    // Every row in a block shares one tipo because each query filtered on it, so
                    // the first row names the block. An unknown code keeps the previous name.
                    string pTipo = item.Rows[0]["tipo"].ToString();
                    switch (pTipo)
                    {
                        case "A":
                            lcNombreTipo = "INMUEBLES";
                            break;
                        case "C":
                            lcNombreTipo = "COMPRAS";
                            break;
                        case "V":
                            lcNombreTipo = "VENTAS";
                            break;
                    }
                    // Sorts by tipo, then NIF or name as set by lOrdenCIF, then year, so rows of
                    // the same holder sit together before grouping.
                    item.DefaultView.Sort = " tipo DESC, " + (lOrdenCIF ? "CIF ASC, " : "Nombre ASC, ") + "ejercicio ASC";
                    var _DataTable = item.DefaultView.ToTable();

                    // Groups on nomid_fiscal, cif, nombre and pais. The output carries titulo,
                    // titulo1 to titulo3, their code columns and bold, which are read below.
                    DataTable ldtAgrupado = brinoria.listados.Clases.ExtensionesListados.__Agrupar(_DataTable, new List<string> { "nomid_fiscal", "cif", "nombre", "pais" }, "", new List<string> {}, false, true, 3);

                    ldtAgrupado.Columns.Add("negrita", typeof(bool));

                    // valor is never reassigned, so rows without a titulo get an empty
                    // nomid_fiscal.
                    string valor = String.Empty;
                    foreach (DataRow row in ldtAgrupado.Rows)
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(row["titulo"])))
                            row["nomid_fiscal"] = row["titulo"];
                        else
                            row["nomid_fiscal"] = valor;

                        // The grouping values are copied back into the visible columns, and bold
                        // is copied into negrita for the report.
                        row["cif"] = row["titulo1"];
                        row["nombre"] = row["titulo2"];
                        row["pais"] = row["titulo3"];
                        row["negrita"] = row["bold"];
                        // The cash-year column is blanked when there is no cash amount, whether
                        // that is empty or zero.
                        if (string.IsNullOrEmpty(Convert.ToString(row["impmetal"])) || (Convert.ToDecimal(row["impmetal"]) == 0.0M))
                            row["ejerMod"] = "";

                    }


                    // The grouping helper columns are removed before the block is appended.
                    ldtAgrupado.Columns.Remove("titulo");
                    ldtAgrupado.Columns.Remove("codtitulo");
                    ldtAgrupado.Columns.Remove("titulo1");
                    ldtAgrupado.Columns.Remove("codtitulo1");
                    ldtAgrupado.Columns.Remove("titulo2");
                    ldtAgrupado.Columns.Remove("codtitulo2");
                    ldtAgrupado.Columns.Remove("titulo3");
                    ldtAgrupado.Columns.Remove("codtitulo3");


                    linqDatatable(ref ldtResult, ldtAgrupado, lcNombreTipo);
                }
            }

            return ldtResult;
        }

        /// <summary>
        /// Obtenemos los filtros del listado
        /// </summary>
        private void FiltrosHistoricoImporte347()
        {
            //Filtro de Clientes
            lcFiltroClientes = GetFiltroClienteInmueble(true, false);
            //Filtro de proveedores
            lcFiltroProveedores = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Proveedor, "mod347h", "cif", Listados._Operador_Condicional.And, false);
            //Filtro de inmuebles
            lcFiltroInmuebles = GetFiltroClienteInmueble(false, true);
            //Filtro Importe desde hasta 
            lcFiltroImportes = _Filtro_Decimal(_Filtros, Listados._Tipo_Filtro_Decimal.Importe, "(mod347h", "importe + mod347h.impmetal)", Listados._Operador_Condicional.And);

        }

        /// <summary>
        /// Obtiene el filtro de clientes i inmuebles
        /// </summary>
        /// <param name="cliente">true si es filtro de cliente</param>
        /// <param name="inmueble">true si es filtro de inmueble</param>
        private string GetFiltroClienteInmueble(bool cliente, bool inmueble)
        {
            string result = string.Empty;
            // Only the cliente flag picks the key set: true uses ClienteX keys and false uses
            // Cliente1X keys.
            string uniqueKey = cliente ? "ClienteUnico" : "Cliente1Unico";
            string uniqueList = cliente ? "ClienteLista" : "Cliente1Lista";
            string desdeKey = cliente ? "ClienteDesde" : "Cliente1Desde";
            string hastakey = cliente ? "ClienteHasta" : "Cliente1Hasta";
            string where = " AND mod347h.cif ";

            // The checks run in order: a single value, then a list, then a range, then one open
            // bound. Only the first match is used.
            if (_Filtros.ContainsKey(uniqueKey))
            {
                result += where + "= " + DB.SQLString(_Filtros[uniqueKey].ToString());
            }
            else if (_Filtros.ContainsKey(uniqueList))
            {
                object lstItems = null;

                _Filtros.TryGetValue(uniqueList, out lstItems);

                if (lstItems != null)
                {
                    List<string> codigos;

                    // The list may come as a comma-separated string, split without trimming, or as
                    // a List<string>. For example, "A,B" gives " AND mod347h.cif IN (" followed by
                    // both quoted values and ")".
                    if (lstItems is string)
                    {
                        codigos = new List<string>(lstItems.ToString().Split(','));
                    }
                    else
                    {
                        codigos = (List<string>)lstItems;
                    }

                    List<string> listaCIF = new List<string>();

                    codigos.ForEach(loEle =>
                    {
                        listaCIF.Add(Convert.ToString(loEle));
                    });

                    List<String> pCodigos = listaCIF.ToList();

                    result = where + "IN (";

                    int ln = 0;
                    foreach (string item in pCodigos)
                    {
                        ln++;
                        result += DB.SQLString(item);
                        if (pCodigos.Count == ln)
                        {
                            result += ")";
                        }
                        else
                        {
                            result += ",";
                        }
                    }
                }
            }
            else if (_Filtros.ContainsKey(desdeKey) && _Filtros.ContainsKey(hastakey))
            {
                // With both bounds, two conditions are appended, a >= on the lower bound and a <=
                // on the upper bound.
                result += where + ">= " + DB.SQLString(_Filtros[desdeKey].ToString()) + where + "<= " + DB.SQLString(_Filtros[hastakey].ToString());
            }
            else if (!_Filtros.ContainsKey(desdeKey) && _Filtros.ContainsKey(hastakey))
            {
                result += where + "<= " + DB.SQLString(_Filtros[hastakey].ToString());
            }
            else if (_Filtros.ContainsKey(desdeKey) && !_Filtros.ContainsKey(hastakey))
            {
                result += where + ">= " + DB.SQLString(_Filtros[desdeKey].ToString());
            }
            return result;
        }

        /// <summary>
        /// Comprueba que resultado se va a mostrar
        /// </summary>
        private void DatosMostrar()
        {

            // Checklist indices are zero-based and may come as a comma-separated string or as a
            // List<int>. For example, "0,2" gives codes 1 and 3, which means sales and properties.
            if (_Opciones.ContainsKey("ewchklistListaselecc"))
            {

                if (_Opciones["ewchklistListaseleccindices"].GetType() == typeof(string))
                {
                    var pNum = Convert.ToString(_Opciones["ewchklistListaseleccindices"]).Split(',').ToList();
                    lisSeleccionados.Clear();
                    foreach (var item in pNum)
                    {
                        lisSeleccionados.Add(Convert.ToInt32(item) + 1);
                    }
                }
                else
                {
                    lisSeleccionados.Clear();
                    foreach (var item in (List<int>)_Opciones["ewchklistListaseleccindices"])
                    {
                        lisSeleccionados.Add(Convert.ToInt32(item) + 1);
                    }
                }

            }
            else
            {
                // Without the checklist option, all three types are added.
                lisSeleccionados.Add(1);
                lisSeleccionados.Add(2);
                lisSeleccionados.Add(3);
            }

            // Combo index 0, which is also the default, sorts by NIF; any other value sorts by
            // name.
            lOrdenCIF = _Opcion_Entero("nNIFNombrecombo", 0) == 0 ? true : false;
        }

        /// <summary>
        /// Obtiene el periodo de los ejercicios
        /// </summary>
        private ArrayList PeriodosEjercio()
        {
            // Reads the ANY column of the common EJERCICI table as trimmed strings. It is used
            // both to check the chosen years and as the full year set.
            ArrayList lcLista = new ArrayList();
            DataTable ldtTemp = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), out ldtTemp);

            foreach (DataRow loDr in ldtTemp.Rows)
            {
                lcLista.Add((loDr["ANY"].ToString().Trim()));
            }

            return lcLista;
        }

        /// <summary>
        /// Recargamos los ejercicios a mostrar
        /// </summary>
        private void RecargarEjercicios()
        {
            var lista = PeriodosEjercio();
            var array = new List<string>();
            foreach (string item in lista)
            {
                array.Add(item);
            }
            // Replaces any filtered year selection with every year from EJERCICI.
            _Ejercicios = new string[0];
            _Ejercicios = array.ToArray();
        }

        /// <summary>
        /// Concatena el query
        /// </summary>
        /// <param name="lnId">int con el id maximo</param>
        private String refrescarQuery(int lnId)
        {
            String lcQuery = String.Empty;

            // The column list is fixed. ejercicio is exposed as ejerMod, and nomid_fiscal is an
            // empty placeholder filled in after the query.
            lcQuery = " SELECT empresa, id, linea, cif, nombre, pais, trimestre1, trimestre2, trimestre3, trimestre4, importe, impmetal, seguro, arrent, tipo, referencia, nombre_via, municipio, ejercicio as ejerMod, recc, isp, id_fiscal, imp_ivacj,'' as nomid_fiscal FROM " + DB.SQLDatabase("", "MOD347H")
                + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND id =" + DB.SQLString(lnId);

            return lcQuery;
        }
        #endregion
    }
}
