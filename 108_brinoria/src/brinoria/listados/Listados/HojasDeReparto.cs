/*
 * Produces the delivery-sheet listing per sales rep from three sources: delivery notes not yet
 * invoiced, invoiced delivery notes and deposit notes. _Valid copies the document-type checkboxes
 * and the grouped/detailed choice into fields. _DataTable then runs one query for each chosen type
 * with shared filters, merges the results, sorts them by rep and type, and reshapes them through
 * AgrupacionDesglose. The same mode field picks the report file and the column list. _Navigate
 * opens the document behind a selected row, reading tipo/documento on header rows and
 * tipo2/documento2 on the article rows that detailed mode adds.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado de hojas de reparto
    /// </summary>
    public class HojasDeReparto : Clases.Listados
    {
        public HojasDeReparto()
        {
            _Pantalla = "VEN_REP";
        }

        #region Métodos particulares
        /// <summary>
        /// Document-type switches set by _Valid. Each one enables its own query in _DataTable.
        /// </summary>
        private bool _bAlbaranes;
        private bool _bDepositos;
        private bool _bFacturas;
        /// <summary>
        /// 0 selects the grouped listing and 1 the detailed one; any other value leaves the sorted
        /// rows as they are and uses the opc2 report. The field keeps its earlier value, 0 at
        /// first, when the option key is absent.
        /// </summary>
        private int _nAgrupadoDesglosado;
        /// <summary>
        /// Read from the global wl_depositos variable once, when the listing object is built. When
        /// it is false, _SetDefaultValues hides and clears the deposits checkbox.
        /// </summary>
        bool _lDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));

        /// <summary>
        /// Copies the options into the fields that _DataTable, _ReportColumns and _ReportFile read,
        /// so those reflect the current options only after this method has run. A flag is true only
        /// when its key exists and converts to true. When all three flags are false, the method
        /// sets the message and returns false.
        /// </summary>
        public override bool _Valid()
        {
            if (_Opciones.ContainsKey("lAlbaranes") && Convert.ToBoolean(_Opciones["lAlbaranes"]))
                _bAlbaranes = true;
            else
                _bAlbaranes = false;
            if (_Opciones.ContainsKey("lFacturas") && Convert.ToBoolean(_Opciones["lFacturas"]))
                _bFacturas = true;
            else
                _bFacturas = false;
            if (_Opciones.ContainsKey("lDepositos") && Convert.ToBoolean(_Opciones["lDepositos"]))
                _bDepositos = true;
            else
                _bDepositos = false;
            // The key is read exactly as spelled here; a different spelling would leave the mode
            // at its earlier value.
            if (_Opciones.ContainsKey("nAgrupadoDesglosad"))
                _nAgrupadoDesglosado = Convert.ToInt32(_Opciones["nAgrupadoDesglosad"]);
            if (!_bAlbaranes && !_bFacturas && !_bDepositos)
            {
                _Error_Message = "Debe seleccionar al menos una opción de Documentos (Albaranes, Facturas o Depósitos)";
                return false;
            }
            return true;
        }
        #endregion

        #region Consultas de datos
        /// <summary>
        /// Each selected type fills its own table through its own query and ORDER BY. A type that
        /// is not selected leaves an empty DataTable, never null.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtDatosAlbaranesVenta = new DataTable();
            DataTable ldtDatosFacturasVenta = new DataTable();
            DataTable ldtDatosDepositos = new DataTable();
            DataTable ldtDatos = new DataTable();

            // These filters are shared by all three queries, so each query must keep the aliases c
            // for header, d for line and a for article. Every fragment is appended after the
            // query's WHERE conditions as an AND term.
            string sqlBaseC = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
            sqlBaseC += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And);
            sqlBaseC += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And);
            sqlBaseC += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And);
            sqlBaseC += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And);
            sqlBaseC += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And);
            sqlBaseC += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And);
            sqlBaseC += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And);

            // Currency filter on the header's divisa column. It goes after the shared filters and
            // before ORDER BY in every query.
            string _sqlConversionDivisa = _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            if (_bAlbaranes)
            {
                // Delivery-note lines whose header has an empty factura column. documento is the
                // letter followed by the number, which _Navigate splits again. There is one row
                // per line, with the header fields repeated on each.
                var sqlA = @"SELECT c.vendedor, COALESCE(v.nombre,'') as nom_ven, c.letra + c.numero AS documento, d.linia, c.fecha, c.cliente, cli.nombre AS nom_cli, " + Divisa._ObtenerSqlDivisa("m", "divisa") + @",  c.totaldoc as importe, c.totaldiv as divisa_importe, 'Albarán' as tipo, d.articulo,  CASE WHEN d.articulo = '' THEN 'CONCEPTOS VARIOS' ELSE d.definicion END AS nom_art, d.cajas, d.unidades, a.unicaja, a.ubicacion " +
                           " FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " AS d " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " AS c ON c.empresa = d.empresa AND c.letra = d.letra AND c.numero = d.numero " +
                           "LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + " AS v ON c.vendedor = v.codigo " +
                           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " AS cli ON c.cliente = cli.codigo " +
                           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " AS a ON d.articulo = a.codigo " +
                            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS m ON c.divisa = m.codigo " +
                           " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + " AND c.factura = '' ";

                // Keeps the lines of each document together, in line order, in the query result.
                var sqlOrderBy = " ORDER BY c.vendedor, c.letra, c.numero, d.linia ";

                DB.SQLExec(sqlA + sqlBaseC + _sqlConversionDivisa + sqlOrderBy, ref ldtDatosAlbaranesVenta);
            }


            if (_bFacturas)
            {


                // Same delivery-note tables, but only headers with a factura value, and documento
                // is that value. Lines from several delivery-note headers that share one factura
                // value therefore get the same documento.
                var sqlF = @"SELECT c.vendedor, COALESCE(v.nombre,'') as nom_ven, c.factura AS documento, d.linia, c.fecha, c.cliente, cli.nombre AS nom_cli, " + Divisa._ObtenerSqlDivisa("m", "divisa") + @",  c.totaldoc as importe, c.totaldiv as divisa_importe, 'Factura' as tipo, d.articulo,  CASE WHEN d.articulo = '' THEN 'CONCEPTOS VARIOS' ELSE d.definicion END AS nom_art, d.cajas, d.unidades, a.unicaja, a.ubicacion " +
                           " FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " AS d " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " AS c ON c.empresa = d.empresa AND c.letra = d.letra AND c.numero = d.numero " +
                           "LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + " AS v ON c.vendedor = v.codigo " +
                           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " AS cli ON c.cliente = cli.codigo " +
                           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " AS a ON d.articulo = a.codigo " +
                            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS m ON c.divisa = m.codigo " +
                           " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + " AND c.factura <> '' ";


                // Ordered by invoice and line, so an invoice's lines from different delivery notes
                // come together.
                var sqlOrderBy = " ORDER BY c.vendedor, c.factura, d.linia ";
                DB.SQLExec(sqlF + sqlBaseC + _sqlConversionDivisa + sqlOrderBy, ref ldtDatosFacturasVenta);


            }

            if (_bDepositos)
            {
                // Deposit-note tables, limited to headers with traspasado = 0. The column list
                // matches the other two queries so that the three tables merge into one schema.
                var sqlD = @"SELECT c.vendedor, COALESCE(v.nombre,'') as nom_ven, c.letra + c.numero AS documento, d.linia, c.fecha, c.cliente, cli.nombre AS nom_cli, " + Divisa._ObtenerSqlDivisa("m", "divisa") + @",  c.totaldoc as importe, c.totaldiv as divisa_importe, 'Depósito' as tipo, d.articulo,  CASE WHEN d.articulo = '' THEN 'CONCEPTOS VARIOS' ELSE d.definicion END AS nom_art, d.cajas, d.unidades, a.unicaja, a.ubicacion " +
                           " FROM " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " AS d " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " AS c ON c.empresa = d.empresa AND c.letra = d.letra AND c.numero = d.numero " +
                           "LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + " AS v ON c.vendedor = v.codigo " +
                           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " AS cli ON c.cliente = cli.codigo " +
                           " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " AS a ON d.articulo = a.codigo " +
                            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS m ON c.divisa = m.codigo " +
                           " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false) + " AND c.traspasado = 0 ";


                // Same ordering as the delivery-note query: rep, letter, number and then line.
                var sqlOrderBy = " ORDER BY c.vendedor, c.letra, c.numero, d.linia ";

                DB.SQLExec(sqlD + sqlBaseC + _sqlConversionDivisa + sqlOrderBy, ref ldtDatosDepositos);
            }


            // Merge builds the columns of ldtDatos from the first table that brings them. An empty
            // table from an unselected type adds no rows.
            if (ldtDatosAlbaranesVenta != null)
                ldtDatos.Merge(ldtDatosAlbaranesVenta);
            if (ldtDatosFacturasVenta != null)
                ldtDatos.Merge(ldtDatosFacturasVenta);
            if (ldtDatosDepositos != null)
                ldtDatos.Merge(ldtDatosDepositos);

            // Ordenar por vendedor y tipo de documento
            var dataView = ldtDatos.DefaultView;
            // Within one rep the types fall in the string order Albarán, Depósito, Factura, so all
            // of a rep's delivery notes come before the deposits and invoices.
            dataView.Sort = "vendedor, tipo";
            ldtDatos = dataView.ToTable();
            // Reshaping happens after sorting, because both modes group by vendedor over rows
            // already ordered by rep.
            ldtDatos = AgrupacionDesglose(ldtDatos);
            return ldtDatos;
        }

        /// <summary>
        /// Aplica el orden de los datos en función del campo seleccionado Albaranes/Articulos
        /// </summary>
        private DataTable AgrupacionDesglose(DataTable ldtDatos)
        {
            // Mode 0 collapses the rows to one per document, and mode 1 interleaves document rows
            // with article rows. Any other value returns the sorted table unchanged.
            switch (_nAgrupadoDesglosado)
            {
                case 0:
                    ldtDatos = ListadoAgrupado(ldtDatos);
                    break;
                case 1:
                    ldtDatos = ListadoDesglosado(ldtDatos);
                    break;
                default:
                    break;
            }
            return ldtDatos;
        }

        /// <summary>
        /// Ordena por vendedor
        /// </summary>
        private DataTable ListadoAgrupado(DataTable ldtDatos)
        {
            // Projecting only the header columns makes all lines of one document identical.
            // Distinct keeps one of them because anonymous types compare by value, so a delivery
            // note with three lines becomes one row. The rows are then grouped by vendedor, with
            // nom_ven as the group caption.
            ldtDatos = ldtDatos.AsEnumerable().Select(row => new
            {
                vendedor = row.Field<string>("vendedor"),
                nom_ven = row.Field<string>("nom_ven"),
                documento = row.Field<string>("documento"),
                fecha = row.Field<DateTime>("fecha"),
                cliente = row.Field<string>("cliente"),
                nom_cli = row.Field<string>("nom_cli"),
                divisa = row.Field<string>("divisa"),
                importe = row.Field<decimal>("importe"),
                divisa_importe = row.Field<decimal>("divisa_importe"),
                tipo = row.Field<string>("tipo")
            }).Distinct().__CopyToDataTable().__Agrupar(new List<string>() { "vendedor" }, new List<string>() { "nom_ven" }, new List<string>(), false, "documento");
            // The empty documento2 and tipo2 columns give this mode the same column set that
            // _Navigate reads. Here the data rows keep tipo, so navigation uses that column.
            ldtDatos.Columns.Add("documento2", typeof(string));
            ldtDatos.Columns.Add("tipo2", typeof(string));
            return ldtDatos;
        }

        /// <summary>
        /// Ordena por vendedor - albarán
        /// </summary>
        private DataTable ListadoDesglosado(DataTable ldtDatos)
        {
            // Groups the line-level rows by vendedor. Rows with a non-blank bold value come from
            // the grouping and are not data lines. The loop below compares each data row only with
            // the previous document key, so the lines of one document must arrive next to each
            // other.
            DataTable ldtDatosTemporall = ldtDatos.__Agrupar(new List<string>() { "vendedor" }, new List<string>() { "nom_ven" }, new List<string>(), false, "documento");
            // Clone copies the grouped table's columns without its rows.
            DataTable ldtDatosTemporal1 = ldtDatosTemporall.Clone();
            int lnCont = 0;
            // Key of the document whose header row was written last: documento plus tipo, trimmed.
            // An invoice and a delivery note with the same number therefore count as different
            // documents.
            var cadena = "";

            ldtDatosTemporal1.Columns.Add("documento2", typeof(string));
            ldtDatosTemporal1.Columns.Add("tipo2", typeof(string));

            foreach (DataRow lrRow1 in ldtDatosTemporall.Rows)
            {
                // A grouping row copies only documento, bold and codtitulo (when that column
                // exists). Its tipo and tipo2 stay empty, so _Navigate matches no case for it.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(lrRow1["bold"])))
                {
                    var lrRowtemporalTotales = ldtDatosTemporal1.NewRow();
                    lrRowtemporalTotales["documento"] = lrRow1["documento"];
                    lrRowtemporalTotales["bold"] = lrRow1["bold"];
                    if (ldtDatosTemporal1.Columns.Contains("codtitulo"))
                    {
                        lrRowtemporalTotales["codtitulo"] = lrRow1["codtitulo"];
                    }
                    ldtDatosTemporal1.Rows.Add(lrRowtemporalTotales);
                    lnCont++;
                    continue;

                } else if (string.IsNullOrWhiteSpace(cadena) || (cadena != (Convert.ToString(lrRow1["documento"]) + Convert.ToString(lrRow1["tipo"])).Trim()))
                {
                    var lrRowtemporal = ldtDatosTemporal1.NewRow();
                    lrRowtemporal["documento"] = lrRow1["documento"];
                    lrRowtemporal["fecha"] = lrRow1["fecha"];
                    lrRowtemporal["cliente"] = lrRow1["cliente"];
                    lrRowtemporal["nom_cli"] = lrRow1["nom_cli"];
                    lrRowtemporal["divisa"] = lrRow1["divisa"];
                    lrRowtemporal["importe"] = lrRow1["importe"];
                    lrRowtemporal["divisa_importe"] = lrRow1["divisa_importe"];
                    lrRowtemporal["tipo"] = lrRow1["tipo"];
                    lrRowtemporal["tipo2"] = lrRow1["tipo"];
                    ldtDatosTemporal1.Rows.Add(lrRowtemporal);
                    lnCont++;
                    // The key is updated after the header row, so the next line of the same
                    // document goes to the else branch.
                    cadena = (Convert.ToString(lrRow1["documento"]) + Convert.ToString(lrRow1["tipo"])).Trim();
                    lrRowtemporal = ldtDatosTemporal1.NewRow();
                    lrRowtemporal["articulo"] = lrRow1["articulo"];
                    lrRowtemporal["nom_art"] = lrRow1["nom_art"];
                    lrRowtemporal["cajas"] = lrRow1["cajas"];
                    lrRowtemporal["unidades"] = lrRow1["unidades"];
                    lrRowtemporal["unicaja"] = lrRow1["unicaja"];
                    lrRowtemporal["ubicacion"] = lrRow1["ubicacion"];
                    lrRowtemporal["documento2"] = lrRow1["documento"];
                    lrRowtemporal["tipo2"] = lrRow1["tipo"];
                    ldtDatosTemporal1.Rows.Add(lrRowtemporal);
                    lnCont++;
                    continue;
                }
                else {
                    var lrRowtemporal = ldtDatosTemporal1.NewRow();
                    lrRowtemporal["articulo"] = lrRow1["articulo"];
                    lrRowtemporal["nom_art"] = lrRow1["nom_art"];
                    lrRowtemporal["cajas"] = lrRow1["cajas"];
                    lrRowtemporal["unidades"] = lrRow1["unidades"];
                    lrRowtemporal["unicaja"] = lrRow1["unicaja"];
                    lrRowtemporal["ubicacion"] = lrRow1["ubicacion"];
                    lrRowtemporal["documento2"] = lrRow1["documento"];
                    lrRowtemporal["tipo2"] = lrRow1["tipo"];
                    ldtDatosTemporal1.Rows.Add(lrRowtemporal);
                    lnCont++;
                    continue;
                }
               
            }

            return ldtDatosTemporal1;
        }

        #endregion
        #region Leyendas de columnas
        /// <summary>
        /// Columnas sobre las que se hará una consulta para traducir su descripción
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {

                // Rebuilt on each read. Client codes are resolved against CLIENTES, and the
                // codtitulo group codes against VENDEDOR. Article descriptions are registered only
                // outside mode 0, because only then does the result have an articulo column.
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>() {
                    { "cliente", new DefEntidad(){ _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false} },
                    { "codtitulo", new DefEntidad(){ _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false} }
                };
                if (_nAgrupadoDesglosado != 0)
                    _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                // Mode 0 lists the document columns only, the same set that ListadoAgrupado
                // projects. Any other mode adds the article columns that ListadoDesglosado fills.
                return _nAgrupadoDesglosado == 0 ? new List<string>()
                {
                    "documento",
                    "fecha", 
                    "cliente", 
                    "nom_cli",
                    "divisa",
                    "importe",
                    "divisa_importe",
                    "tipo"
                } : new List<string>
                {
                    "documento",
                    "fecha",
                    "cliente",
                    "nom_cli",
                    "divisa",
                    "importe",
                    "divisa_importe",
                    "tipo",
                    "articulo",
                    "nom_art",
                    "cajas",
                    "unidades",
                    "unicaja",
                    "ubicacion"
                };
            }
        }

        /// <summary>
        /// Poner en las columnas -> el nombre de la cabecera
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {

            // Captions for the customer name, document type, article name, location and
            // units-per-box columns, handed to the base class.
            var ldtTranslateHojasReparto = new Dictionary<string, string>();
            ldtTranslateHojasReparto.Add("nom_cli", "Nombre cliente");
            ldtTranslateHojasReparto.Add("tipo", "Tipo documento");
            ldtTranslateHojasReparto.Add("nom_art", "Nombre artículo");
            ldtTranslateHojasReparto.Add("ubicacion", "Localización");
            ldtTranslateHojasReparto.Add("unicaja", "@U/C");
            base._SetColumnCaptions(ldtTranslateHojasReparto);
        }

        /// <summary>
        /// Poner las columnas que quiere tener más anchas
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Only documento gets a wider column, 150; the rest keep the base widths.
            var ldtColumnWidth = new Dictionary<string, int>();
            ldtColumnWidth.Add("documento", 150);
            base._SetColumnWidth(ldtColumnWidth);
        }

        public override void _SetColumnMasks()
        {
            // Nothing to mask until the listing has results.
            if (_Resultados == null)
                return;

            foreach (DataColumn tcColumn in _Resultados.Columns)
            {
                // The unicaja column gets the unit mask in its Mascara extended property before
                // the base class applies its own masks.
                if (tcColumn.ColumnName.ToString().Trim() == "unicaja")
                {
                    tcColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                }
            }
            base._SetColumnMasks();
        }
        #endregion
        #region Propiedades
        /// <summary>
        /// Determina el report que se cargará (EJ: estado_situacion.opc2.report)
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // Grouped mode uses the opc1 layout. Mode 1 and any other value fall through to
                // opc2.
                switch (_nAgrupadoDesglosado)
                {
                    case 0:
                        //Agrupado
                        return "hojas_reparto.opc1.report";
                    case 1:
                        //Desglosado
                        return "hojas_reparto.opc2.report";
                    default:
                        break;
                }
                return "hojas_reparto.opc2.report";
            }
        }

        #endregion


        #region Opciones
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults are applied first, so the deposit checkbox changes below come
            // after them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // When deposits are off globally, the checkbox is both hidden and unchecked, so it
            // cannot stay selected while invisible.
            if (!_lDepositos && toControlsOpciones.ContainsKey("chDepositos"))
            {
                var lchDepositos = (ewcheckbox)toControlsOpciones["chDepositos"];
                lchDepositos.Visible = false;
                lchDepositos.Checked = false;
            }
        }
        #endregion

        #region Enlaces navegación

        /// <summary>
        /// Enumerador con los textos y tooltips de los botones del listado
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary on every read. Its key Documento is the value _Navigate
                // compares against.
                return new Dictionary<string, string>()
                {
                    { "Documento", "Ver documento" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Cuando pulsen los botones se ejecuta este método.
        /// </summary>
        /// <param name="tcKeyNavigate">Determina que navegación se ha de hacer</param>
        /// <param name="trRow">Fila seleccionada del listado</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            string lcNumero;
            string lcLetra;

            // With no row selected there is nothing to open.
            if (trRow == null)
                return;

            if (tcKeyNavigate == "Documento")
            {
                //Representa el código empresa seleccionado al apartado de configuración --> Parámetros de empresa
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                //Obtiene el valor de numeración de facturas de venta para empresa
                bool llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
                //Obtiene el valor de numeración de albaranes de venta para empresa
                bool llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
                // Mirar tipo documento
                string lcTipoDoc = !string.IsNullOrWhiteSpace(Convert.ToString(trRow["tipo"])) ? Convert.ToString(trRow["tipo"]) : Convert.ToString(trRow["tipo2"]);
                // Header rows carry tipo, while detailed-mode article rows carry only tipo2, so
                // the fallback lets both open the same document. Grouping rows have neither value
                // and match no case.
                switch (lcTipoDoc)
                {
                    case "Albarán":
                        if (llFactSer)
                        {
                            // With letter series on, the first two characters are the letter and
                            // the rest is the number padded left to 8. For example, AB123 gives
                            // letter AB and number "     123". documento2 is used when documento
                            // is empty, as on article rows.
                            if (trRow["documento"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["documento"])))
                            {
                                lcLetra = Convert.ToString(trRow["documento"]).Substring(0, 2);
                                lcNumero = Convert.ToString(trRow["documento"]).Substring(2).PadLeft(8);
                            }
                            else
                            {
                                lcLetra = Convert.ToString(trRow["documento2"]).Substring(0, 2);
                                lcNumero = Convert.ToString(trRow["documento2"]).Substring(2).PadLeft(8);
                            }
                        }
                        else
                        {
                            // Without series, the whole value is the number padded left to 10, and
                            // the letter is empty.
                            if (trRow["documento"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["documento"])))
                            {
                                lcLetra = "";
                                lcNumero = Convert.ToString(trRow["documento"]).PadLeft(10);
                            }
                            else
                            {
                                lcLetra = "";
                                lcNumero = Convert.ToString(trRow["documento2"]).PadLeft(10);
                            }
                        }
                        // Navigation is skipped when the company or the number is blank.
                        if (string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcNumero))
                            break;

                        // The delivery-note screen receives company, number and letter, in that
                        // order.
                        _Navegar(Pantalla.AlbaVen, new List<string>() { lcEmpresa, lcNumero, lcLetra });
                        break;
                    case "Factura":
                        // Invoices are split into letter and number only when both wl_factser and
                        // wl_serfact are true. The number part is trimmed before padding: "AB
                        // 123" gives letter AB, "  123" trims to "123", and that pads to "
                        // 123".
                        if (llFactSer && llSerFact)
                        {
                            if (trRow["documento"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["documento"])))
                            {
                                lcLetra = Convert.ToString(trRow["documento"]).Substring(0, 2);
                                lcNumero = Convert.ToString(trRow["documento"]).Substring(2).Trim().PadLeft(8);
                            }
                            else
                            {
                                lcLetra = Convert.ToString(trRow["documento2"]).Substring(0, 2);
                                lcNumero = Convert.ToString(trRow["documento2"]).Substring(2).Trim().PadLeft(8);
                            }
                        }
                        else
                        {
                            // Without both series flags, the invoice value is taken whole and
                            // padded left to 10, with an empty letter.
                            if (trRow["documento"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["documento"])))
                            {
                                lcLetra = "";
                                lcNumero = Convert.ToString(trRow["documento"]).PadLeft(10);
                            }
                            else
                            {
                                lcLetra = "";
                                lcNumero = Convert.ToString(trRow["documento2"]).PadLeft(10);
                            }
                        }
                        if (string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcNumero))
                            break;

                        // The invoice screen receives the same argument order as the delivery-note
                        // screen.
                        _Navegar(Pantalla.Factuven, new List<string>() { lcEmpresa, lcNumero, lcLetra });
                        break;
                    case "Depósito":
                        // Deposits follow the delivery-note rule: they are split only when
                        // wl_factser is true, and the number is padded to 8 without trimming.
                        if (llFactSer)
                        {
                            if (trRow["documento"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["documento"])))
                            {
                                lcLetra = Convert.ToString(trRow["documento"]).Substring(0, 2);
                                lcNumero = Convert.ToString(trRow["documento"]).Substring(2).PadLeft(8);
                            }
                            else
                            {
                                lcLetra = Convert.ToString(trRow["documento2"]).Substring(0, 2);
                                lcNumero = Convert.ToString(trRow["documento2"]).Substring(2).PadLeft(8);
                            }
                        }
                        else
                        {
                            if (trRow["documento"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(trRow["documento"])))
                            {
                                lcLetra = "";
                                lcNumero = Convert.ToString(trRow["documento"]).PadLeft(10);
                            }
                            else
                            {
                                lcLetra = "";
                                lcNumero = Convert.ToString(trRow["documento2"]).PadLeft(10);
                            }
                        }
                        if (string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcNumero))
                            break;

                        // The deposit screen receives company, number and letter, like the other
                        // two document screens.
                        _Navegar(Pantalla.Depositos, new List<string>() { lcEmpresa, lcNumero, lcLetra });
                        break;

                }
            }

        }
        #endregion
    }
}
