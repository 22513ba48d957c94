/*
 * Lists reserved sales delivery-note lines, reading TPV lines that match GESTION lines for the
 * working year wc_any and whose TPV header has reservar set. The option nArticuloClienteCO selects
 * grouping by article (0) or by customer (1). The same option drives the report file, column list,
 * entity map, the titulo caption, the SELECT and ORDER BY clauses, and the in-memory __Agrupar
 * call, so all of these must stay consistent with each other. Further options choose VAT-inclusive
 * or net prices and delivered or undelivered lines. The date filter defaults to the current
 * calendar year. Navigation opens the sales delivery note identified by company, number and
 * series.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.global;
using brinoria.db;
namespace brinoria.listados.Listados
{
    public class AlbaranesReservados : brinoria.listados.Clases.Listados
    {
        #region Acciones
        /// <summary>
        /// The filter dictionary must be supplied and must contain txtFechaDesdeHasta, because the
        /// cast and the indexer fail otherwise. The range is set from 1 January to 31 December of
        /// the year taken from the machine clock, formatted with _CustomFormatDate.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
             // PARA CONFIGURAR OPCIONES DE FECHA EN EL FILTRO
            txtFechaDesdeHasta lcntxt = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            int anio = DateTime.Now.Year;
              
            DateTime fechaInicio = new DateTime(anio, 1, 1);
            DateTime fechaFin = new DateTime(anio, 12, 31);

            lcntxt._Desde = Convert.ToString(fechaInicio.ToString(EW_GLOBAL._CustomFormatDate));
            lcntxt._Hasta = Convert.ToString(fechaFin.ToString(EW_GLOBAL._CustomFormatDate));
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // Here any option value other than 0 takes the customer-grouped columns.
                int tnOpAgrupacion = _Opcion_Entero("nArticuloClienteCO", 0); //0 = articulo // 1 = cliente
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                // Series, document, size and colour are registered for both groupings. Only the
                // entity for the detail column that is not the grouping key (customer or article)
                // varies by option.
                _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                _dicDefEntidades.Add("talla", new DefEntidad { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("color", new DefEntidad { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                if (tnOpAgrupacion == 0)
                {
                    _dicDefEntidades.Add("cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    // When grouping by article, each detail row shows the customer. When grouping
                    // by customer, it shows the article. The grouping key itself is carried in
                    // titulo.
                    _lisReportColumns = new List<string> { "titulo", "cliente", "nombre_cliente", "serie", "documento", "fecha", "talla", "color", "peso",  "codagrup", "cajas","uniagrup","unidades", "divisa","precio", "divisa_precio", "dto1", 
                                                            "dto2","importe", "divisa_importe" };
                    
                    
                }
                else
                {
                    _dicDefEntidades.Add("articulo", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _lisReportColumns = new List<string> { "titulo", "articulo", "nombre_articulo", "serie", "documento", "fecha", "talla", "color", "peso",  "codagrup", "cajas","uniagrup", "unidades", "divisa", "precio", "divisa_precio", "dto1", 
                                                            "dto2", "importe", "divisa_importe" };
                    
                }
                return _lisReportColumns;
            }

            set { base._ReportColumns = value; }
        }

        public override string _ReportFile
        {
            get
            {
                // The report file must match the column list chosen for the same option value.
                int tnOpAgrupacion = _Opcion_Entero("nArticuloClienteCO", 0); //0 = articulo // 1 = cliente
                if (tnOpAgrupacion == 0)
                    return "list_alba_reservados.opc1.report";
                else
                    return "list_alba_reservados.opc2.report";

            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The incoming dictionary is ignored, and only titulo is captioned: Cliente for option
            // 1 and Artículo otherwise.
            Dictionary<string, string> idAux = new Dictionary<string, string>();
            if (_Opcion_Entero("nArticuloClienteCO", 0) == 1)
                idAux.Add("titulo", "Cliente");
            else
                idAux.Add("titulo", "Artículo");

            base._SetColumnCaptions(idAux);
        }

        public override DataTable _DataTable()
        {
          
            DataTable tdtListado = new DataTable();

            // Line and header tables are resolved for both the TPV and GESTION databases, because
            // a reserved line is read from TPV and priced from GESTION.
            string tc_tablaAlbaTpV = DB.SQLDatabase("TPV", "d_albven");
            string tc_tablaAlbaGes = DB.SQLDatabase("GESTION", "d_albven");

            string tc_tablaCab_TPV = DB.SQLDatabase("TPV", "c_albven");
            string tc_tablaCab_GES = DB.SQLDatabase("GESTION", "c_albven");


            string tc_sql = "SELECT ";
            string tc_where = string.Empty;
            string tc_GroupBy = string.Empty;
            string tc_OrderBy = string.Empty;
        
            int tnOpAgrupacion = _Opcion_Entero("nArticuloClienteCO", 0); //0 = articulo // 1 = cliente
            string tc_PrecioIVA = string.Empty;
            string tc_ImporteIVA = string.Empty;
            string tc_DivPrecioIVA = string.Empty;
            string tc_DivImporteIVA = string.Empty;
            string lc_codserie = string.Empty;

            // Only the source columns change. The aliases precio, importe, divisa_precio and
            // divisa_importe stay the same, so the report columns do not depend on this setting.
            if (_AplicarIVAIncluido)
            {
                tc_PrecioIVA = "ALB.PRECIOIVA";
                tc_ImporteIVA = "ALB.IMPORTEIVA";

                tc_DivPrecioIVA = "ALB.PREDIVIVA";
                tc_DivImporteIVA = "ALB.IMPDIVIVA";
            }
            else
            {
                tc_PrecioIVA = "ALB.PRECIO";
                tc_ImporteIVA = "ALB.IMPORTE";

                tc_DivPrecioIVA = "ALB.PRECIODIV";
                tc_DivImporteIVA = "ALB.IMPORTEDIV";
            }
           
            // With wl_torbetro the customer is shown and sorted by its ERP code instead of its
            // internal code.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                lc_codserie = "cli.clienteerp";
            else
                lc_codserie = "cli.codigo ";
           
            // codigo and nombre hold the grouping key that __Agrupar groups on: the article for
            // option 0, where lines with no matching article are named CONCEPTO VARIO, and the
            // customer for option 1.
            if (tnOpAgrupacion==0)
            {
                tc_sql += " alb.articulo as codigo, ISNULL(art.nombre, 'CONCEPTO VARIO') AS nombre, " +
                          $"{lc_codserie} as cliente , cli.nombre as nombre_cliente, ";
            }else if (tnOpAgrupacion==1)
            {
                tc_sql += $"{lc_codserie} as codigo , cli.nombre, " +
                           " alb.articulo as articulo, ISNULL(art.nombre, 'CONCEPTO FACTURABLE') AS nombre_articulo, ";
               
            }
            // The currency expression from _ObtenerSqlDivisa reads the alias m, which is the
            // currency table joined through the GESTION header's divisa.
            tc_sql += " tpv.letra as serie , alb.numero as documento, alb.fecha, alb.talla, alb.color, alb.peso,alb.codagrup, alb.cajas, alb.uniagrup, alb.unidades, alb.dto1, alb.dto2, cab.empresa, " +
                    $"{tc_PrecioIVA} as precio, " +
                    $"{tc_ImporteIVA} as importe, " +
                    $"{tc_DivPrecioIVA} as divisa_precio, " +
                    $"{tc_DivImporteIVA} as divisa_importe, " +
            brinoria.ewbase.Divisa._ObtenerSqlDivisa("m", "divisa");
            tc_sql += $" FROM {tc_tablaAlbaTpV} tpv ";
            // TPV lines are matched to GESTION lines on company, number, letter and line number
            // (linea against linia), restricted to the working year.
            tc_sql += $" INNER JOIN {tc_tablaAlbaGes} alb ON tpv.empresa=alb.empresa AND tpv.numero = alb.numero AND tpv.letra = alb.letra AND tpv.ejercicio = {DB.SQLString(EW_GLOBAL._GetVariable("wc_any"))} AND tpv.linea = alb.linia ";
            tc_sql += $" LEFT JOIN {tc_tablaCab_GES} cab ON tpv.empresa= cab.empresa AND tpv.numero = cab.numero AND tpv.letra = cab.letra ";
            // Although tcab is left-joined, the WHERE conditions on tcab.ejercicio and
            // tcab.reservar remove rows without a matching TPV header. Only reserved documents
            // therefore remain.
            tc_sql += $" LEFT JOIN {tc_tablaCab_TPV} tcab ON tpv.empresa=tcab.empresa AND tpv.numero = tcab.numero AND tpv.letra = tcab.letra AND tpv.ejercicio = {DB.SQLString(EW_GLOBAL._GetVariable("wc_any"))} ";
            tc_sql += $" LEFT JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} art ON alb.articulo = art.codigo";
            tc_sql += $" LEFT JOIN {DB.SQLDatabase("GESTION", "CLIENTES")} cli ON alb.cliente = cli.codigo ";
            tc_sql += $" LEFT JOIN {DB.SQLDatabase("GESTION", "CONTADO")} con ON cab.empresa = con.empresa AND cab.numero=con.numero AND cab.letra = con.letra ";
            // Ar is a second join to the article table, used only by the family, subfamily and
            // brand filters.
            tc_sql += " LEFT JOIN " + DB.SQLDatabase("GESTION", "articulo") + " Ar ON Ar.CODIGO=Alb.articulo ";
            tc_sql += " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m ON m.codigo = cab.divisa ";        

            tc_OrderBy = string.Empty;
            tc_GroupBy = string.Empty;
            tc_where = string.Empty;

            // Every piece of tc_where begins with AND, because it is appended after the company
            // consolidation condition in the final WHERE.
            tc_where += $" AND tpv.ejercicio = {DB.SQLString(EW_GLOBAL._GetVariable("wc_any"))} AND tcab.ejercicio= {DB.SQLString(EW_GLOBAL._GetVariable("wc_any"))}";
            tc_where += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "alb", "FECHA", _Operador_Condicional.And);
            tc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "alb", "ARTICULO", _Operador_Condicional.And, false);
            tc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "alb", "CLIENTE", _Operador_Condicional.And, false);
            tc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "cab", "ALMACEN", _Operador_Condicional.And, false);
            tc_where += " AND tcab.reservar = " + DB.SQLString(true);           
            tc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "tpv", "letra", _Operador_Condicional.And, false);           
            tc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "Ar", "FAMILIA", _Operador_Condicional.And, false);
            tc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "Ar", "SUBFAMILIA", _Operador_Condicional.And, false);
            tc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "Ar", "MARCA", _Operador_Condicional.And, false);           
            tc_where += _Filtro_Cliente_Delegacion("cli");
            tc_where += _DivisaConfig.ObtenerFiltroDivisa("divisa","cab");

            // Values other than 1 and 2 add no delivery condition, so all lines are listed.
            int tnTodasEntregadas = _Opcion_Entero("nTodasEntregadasNo", 0); // Todas=0 / Sólo entregadas=1 / Sólo NO entregadas=2
            switch (tnTodasEntregadas)
            {
                case 1:
                    tc_where += " AND tpv.entregado = 1";
                    break;
                case 2:
                    tc_where += " AND tpv.entregado = 0";
                    break;
                default:
                    break;
            }

            // The sort puts rows in grouping-key order: by article, or by customer code (the ERP
            // code when wl_torbetro is set).
            if (tnOpAgrupacion==0)
            {
                tc_OrderBy = $" ORDER BY alb.articulo ASC ";
            }else if (tnOpAgrupacion==1)
            {
                tc_OrderBy = $" ORDER BY {lc_codserie} ASC ";
            }
                

            // tc_GroupBy is always empty here; all grouping happens afterwards in memory.
            tc_sql += $"WHERE {EW_GLOBAL._Consolida("alb.Empresa")} {tc_where} {tc_GroupBy} {tc_OrderBy}";

            // When more than one fiscal year is selected, the query is run across _Ejercicios
            // through SQLExecEjer; otherwise it runs once.
            if (_Ejercicios != null && _Ejercicios.Length > 1)
                DB.SQLExecEjer(tc_sql, ref tdtListado, _Ejercicios);
            else
                DB.SQLExec(tc_sql, ref tdtListado);           

            // These columns are totalled by __Agrupar. divisa_importe is added only when one
            // specific currency other than the company currency is selected.
            List<string> lisAtrRedondear = new List<string> { "peso", "cajas", "importe", "unidades" };

            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                lisAtrRedondear.Add("divisa_importe");

            // Both groupings key on codigo and nombre. Only the text passed as the last argument
            // differs: CONCEPTO VARIO for articles and empty for customers.
            if (tnOpAgrupacion==0) // AGRUPADO POR ARTICULO
                tdtListado = tdtListado.__Agrupar("codigo", "nombre",lisAtrRedondear, true, true, true, "CONCEPTO VARIO");
            else if (tnOpAgrupacion == 1) // AGRUPADO POR CLIENTE
                tdtListado = tdtListado.__Agrupar("codigo", "nombre", lisAtrRedondear, true, true, true, "");

            return tdtListado;
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The key Albaven is the same string that _Navigate checks.
                return new Dictionary<string, string> { { "Albaven", "&Ver documento" } };
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            if (tcKeyNavigate == "Albaven")
            {
                // Navigation uses the row's company, falling back to the current company from
                // wc_empresa, and needs both that company and a document number.
                string tnempresa = trRowList.Table.Columns.Contains("empresa") ? Convert.ToString(trRowList["empresa"]) : string.Empty;
                if (string.IsNullOrWhiteSpace(tnempresa))
                    tnempresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                // The row must contain documento and serie columns, or the DataRow indexer throws.
                // A row with a blank documento does not navigate.
                string tcDocumento = Convert.ToString(trRowList["documento"]);
                string tcserie = Convert.ToString(trRowList["serie"]);

                if (!string.IsNullOrWhiteSpace(tnempresa) && (!string.IsNullOrWhiteSpace(tcDocumento)))
                    _Navegar(Pantalla.AlbaVen, new List<string> { tnempresa, tcDocumento, tcserie});
            }
        }
        #endregion Acciones
    }
}
