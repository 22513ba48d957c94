/*
 * Builds a report table with one row per customer and currency, holding summed presupuestos,
 * pedidos, depositos, albaranes (split into sinfactura and facturados), coste and previsiones
 * amounts, in both the company currency and the document currency. _DataTable runs a fixed chain:
 * obtenerDatosClientes loads the base customer rows, then each obtenerDatos* step runs one grouped
 * SQL query and left-joins it into _dtResultados, carrying every earlier column forward.
 * descartarRegistros then drops rows by movement and fills profit, and totalizarAgruparDatos
 * sorts, adds detail columns and totals or groups by vendedor. The report layout, column list,
 * captions and masks are chosen from the same three option flags and the currency settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Report class driven by the options lAgrupadoporvendedo, lPresentarbeneficio and
    /// lSoloclientessinmov, read in _Valid and again in _DataTable, and by _DivisaConfig, which
    /// decides whether one currency or all currencies are shown.
    /// </summary>
    public class ClientesMovimientos : ListadosClientes
    {
        /// <summary>
        /// Company currency code from the global variable wc_moneda. Whenever
        /// _DivisaConfig._DivisaCodigo differs from it, or all currencies are selected, layouts and
        /// captions switch to their multi-currency forms.
        /// </summary>
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// Working table that each obtenerDatos* step replaces with a new table built from the
        /// previous one. Every step after the first depends on the columns that earlier steps
        /// added.
        /// </summary>
        private DataTable _dtResultados = new DataTable();
        private bool _lAgruparVendedor;
        private bool _lPresentarbeneficio;
        private bool _lSinMovimiento;
        /// <summary>
        /// Global flag wl_depositos. It only decides whether the depositos columns are listed for
        /// the report. The deposit query in _DataTable runs either way.
        /// </summary>
        private bool _lDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));

        public ClientesMovimientos() { }

        public override String _ReportFile
        {
            get
            {
                // Picks one of five layouts. Vendor grouping takes precedence, then the
                // customers-without-movement mode (a single layout, opc4), then the plain listing.
                // In the grouped and plain branches the foreign-or-all-currencies case chooses a
                // different file from the company-currency case.
                if (_lAgruparVendedor == true)
                {
                    if (_DivisaConfig._DivisaCodigo != _cMonedaEmpresa || _DivisaConfig._DivisaTodas == true)
                    {
                        return "list_cliente_movimientos.opc2.report";
                    }
                    else
                    {
                        return "list_cliente_movimientos.opc5.report";
                    }               
                }
                else if (_lSinMovimiento)
                {
                    return "list_cliente_movimientos.opc4.report";
                }
                else
                {
                    if (_DivisaConfig._DivisaCodigo != _cMonedaEmpresa || _DivisaConfig._DivisaTodas == true)
                    {
                        return "list_cliente_movimientos.opc1.report";
                    }
                    else
                    {
                        return "list_cliente_movimientos.opc3.report";
                    }
                }              
            }
        }

        /// <summary>
        /// Builds the visible column list and, as a side effect, resets _dicDefEntidades. Only the
        /// entries added here remain after each read of this property.
        /// </summary>
        public override List<String> _ReportColumns
        {
            get
            {
                // Entity definitions are keyed by report column. With vendor grouping only titulo
                // is linked to the customer code, because the per-customer detail columns are not
                // added in that mode.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                List<String> lstReportColumns;

                if (_lAgruparVendedor == true)
                {
                    lstReportColumns = new List<string>()
                    {
                        "titulo", "titulo1"                        
                    };

                    _dicDefEntidades.Add("titulo", new Clases.DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "CLIENTES",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });
                }
                else
                {
                    lstReportColumns = new List<string>()
                    {
                        "codigo", "nombre", "nombre2", "direccion", "codpos", "poblacion", "provincia", "cif", "email"
                    };

                    _dicDefEntidades.Add("codigo", new Clases.DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "CLIENTES",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    });

                    // This entry is keyed codpost, while the visible postal-code column in the
                    // list below is codpos.
                    _dicDefEntidades.Add("codpost", new Clases.DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "CODPOST",
                        _Campo = "CODIGO"
                    });
                }

                // In without-movement mode every amount is zero by construction, so only telefono
                // is added. Otherwise each amount column is followed by its divisa_ twin in a
                // fixed order.
                if (_lSinMovimiento == true)
                {
                    lstReportColumns.Add("telefono");
                }
                else
                {
                    if (_DivisaConfig._DivisaTodas == true)
                    {
                        lstReportColumns.Add("divisa");
                    }

                    lstReportColumns.Add("presupuestos");
                    lstReportColumns.Add("divisa_presupuestos");

                    lstReportColumns.Add("pedidos");
                    lstReportColumns.Add("divisa_pedidos");

                    // The depositos pair is listed only when the global deposits flag is on,
                    // although the column exists in the data either way.
                    if(_lDepositos == true)
                    {
                        lstReportColumns.Add("depositos");
                        lstReportColumns.Add("divisa_depositos");
                    }

                    lstReportColumns.Add("albaranes");
                    lstReportColumns.Add("divisa_albaranes");

                    lstReportColumns.Add("sinfactura");
                    lstReportColumns.Add("divisa_sinfactura");

                    lstReportColumns.Add("facturados");
                    lstReportColumns.Add("divisa_facturados");

                    lstReportColumns.Add("previsiones");
                    lstReportColumns.Add("divisa_previsiones");

                    // Reads the option directly instead of using _lPresentarbeneficio, so this
                    // list does not depend on _Valid or _DataTable having run first.
                    if (_Opcion_Logico("lPresentarbeneficio", false))
                    {
                        lstReportColumns.Add("coste");
                        lstReportColumns.Add("beneficio");
                        lstReportColumns.Add("beneficiotpc");
                    }
                }              

                return lstReportColumns;
            }
        }

        /// <summary>
        /// Supplies captions for every possible column and then delegates to the base class.
        /// Captions for columns absent from _ReportColumns are simply unused.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string lcDivisa = string.Empty;

            // Company-currency amounts get the company currency symbol in their caption only when
            // a second currency could appear. For example, with a foreign currency selected,
            // pedidos reads "Pedidos (symbol )". With the company currency selected it reads just
            // "Pedidos".
            if (_DivisaConfig._DivisaCodigo != _cMonedaEmpresa || _DivisaConfig._DivisaTodas == true)
            {
                lcDivisa = " (" + Divisa._ObtenerSimboloDivisa(_cMonedaEmpresa) + " ) ";
            }

            // Each divisa_ caption is translated through Translate._This and suffixed with the
            // symbol of the currency chosen in _DivisaConfig, keeping the prefix convention used
            // elsewhere in this dictionary.
            var tldColumnCaptions = new Dictionary<string, string>
            {
                { "titulo","Código" },
                { "titulo1","Nombre" },
                { "codigo", "Cliente" },
                { "nombre", "Nombre" },
                { "nombre2", "Razón Comercial" },
                { "cif", "*C.I.F." },
                { "direccion", "Dirección" },
                { "codpos", "@C. Postal" },
                { "poblacion", "Población" },
                { "provincia", "Provincia" },

                { "telefono", "Teléfono" },
                { "observa", "Observa" },
                { "email", "Email" },

                { "presupuestos", "Presupuestos" + lcDivisa },
                { "divisa_presupuestos", "@" + Translate._This._Get("presupuestos", "Presupuestos") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "pedidos", "Pedidos" + lcDivisa },
                { "divisa_pedidos", "@" + Translate._This._Get("pedidos", "Pedidos") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "depositos", "Depósitos" + lcDivisa },
                { "divisa_depositos", "@" + Translate._This._Get("depositos", "Depósitos") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "albaranes", "Albaranes" + lcDivisa },
                { "divisa_albaranes", "@" + Translate._This._Get("albaranes", "Albaranes") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "sinfactura", "Sin facturar" + lcDivisa },
                { "divisa_sinfactura", "@" + Translate._This._Get("sinfactura", "Sin facturar") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "facturados", "Facturados" + lcDivisa },
                { "divisa_facturados", "@" + Translate._This._Get("facturados", "Facturados") + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "previsiones", "Previsiones pendientes" + lcDivisa },
                { "divisa_previsiones", "@" + Translate._This._Get("previsiones", "Previsiones pendientes")+ " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" },
                { "coste", "Coste"+ lcDivisa },
                { "beneficio", "Beneficio"+ lcDivisa },
                { "beneficiotpc","% Beneficio"}
            };
            // The base implementation receives the full dictionary. The optional tldTranslate
            // argument passed to this override is not forwarded.
            base._SetColumnCaptions(tldColumnCaptions);
        }
        /// <summary>
        /// Rejects option combinations that the without-movement layout cannot show. It reports the
        /// first conflict found in _Error_Message, which is cleared at the start of each call.
        /// </summary>
        public override bool _Valid()
        {
            _Error_Message = string.Empty;

            // Stores the flags in fields so that _ReportFile and totalizarAgruparDatos see the
            // same values. _DataTable re-reads them before building data.
            _lAgruparVendedor = _Opcion_Logico("lAgrupadoporvendedo", false);
            _lPresentarbeneficio = _Opcion_Logico("lPresentarbeneficio", false);
            _lSinMovimiento = _Opcion_Logico("lSoloclientessinmov", false);

            // Checks run in order: vendor grouping, then profit, then all currencies. Only the
            // first matching message is returned.
            if (_lSinMovimiento && _lAgruparVendedor)
            {
                _Error_Message = "La opción de sólo clientes sin movimientos no es compatible con agrupado por vendedor.";
                return false;
            }

            if (_lSinMovimiento && _lPresentarbeneficio)
            {
                _Error_Message = "La opción de sólo clientes sin movimientos no es compatible con presentar beneficio.";
                return false;
            }

            if (_lSinMovimiento && _DivisaConfig._DivisaTodas)
            {
                _Error_Message = "La opción de sólo clientes sin movimientos no es compatible con todas las divisas.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Attaches a Mascara extended property to amount columns of _Resultados. Company amounts
        /// use _Mascara_Importe, divisa_ amounts use the selected currency's mask, and beneficiotpc
        /// uses the percentage mask. Columns not named here get no mask from this method.
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Nothing to format before a result exists.
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn dccColumn in _Resultados.Columns)
            {
                switch (dccColumn.ColumnName.ToString().Trim())
                {
                    case "presupuestos":
                    case "pedidos":
                    case "depositos":
                    case "albaranes":
                    case "sinfactura":
                    case "facturados":
                    case "previsiones":
                        // ExtendedProperties.Add throws if a Mascara key is already present, so
                        // this must run once per result table.
                        dccColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "divisa_presupuestos":
                    case "divisa_pedidos":
                    case "divisa_depositos":
                    case "divisa_albaranes":
                    case "divisa_sinfactura":
                    case "divisa_facturados":
                    case "divisa_previsiones":
                        dccColumn.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
                        break;
                    case "beneficiotpc":
                        dccColumn.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }

            }
            base._SetColumnMasks();
        }


        /// <summary>
        /// No map navigation buttons are offered for this report.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsGoogleMaps
        {
            get
            {
                return new Dictionary<string, string>
                {
                };
            }
        }

        /// <summary>
        /// Función que devuelve la información del listado
        /// </summary>
        /// <returns><c>DataTable</c> del listado</returns>
        public override DataTable _DataTable()
        {
            // lcFiltro restricts the customer query (alias c = customers), while lcWhere restricts
            // each document query (alias c = document header). The same date filter therefore ends
            // up in both.
            string lcFiltro = string.Empty;
            string lcOpcIncuir = string.Empty;
            int lnTodosAltasBajasco = 0;
            string lcWhere = string.Empty;
            string lcFecha = string.Empty;

            // Flags are re-read here so the data matches the current options even if _Valid was
            // not called first.
            _lAgruparVendedor = _Opcion_Logico("lAgrupadoporvendedo", false);
            _lPresentarbeneficio = _Opcion_Logico("lPresentarbeneficio", false);
            _lSinMovimiento = _Opcion_Logico("lSoloclientessinmov", false);

            lnTodosAltasBajasco = _Opcion_Entero("nTodosAltasBajasco", 0);

            // nTodosAltasBajasco selects which customers are listed and which customer date the
            // date filter applies to. Any value other than 1 or 2 keeps all customers and applies
            // no date filter to the customer query.
            switch (lnTodosAltasBajasco)
            {
                // 1 keeps customers with no fecha_baj and filters them by f_alta.
                case 1:
                    lcOpcIncuir = " AND c.fecha_baj IS NULL ";
                    lcFecha = "f_alta";
                    break;
                // 2 keeps customers with a fecha_baj and filters them by that date.
                case 2:
                    lcOpcIncuir = " AND c.fecha_baj IS NOT NULL ";
                    lcFecha = "fecha_baj";
                    break;
                default:
                    lcOpcIncuir = string.Empty;
                    break;
            }

            if (!string.IsNullOrWhiteSpace(lcFecha))
            {
                lcFiltro += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", lcFecha, Clases.Listados._Operador_Condicional.And);
            }

            // Each filter call contributes an AND clause only for the filters the user set. The
            // resulting string is appended after WHERE 1=1 in obtenerDatosClientes.
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "c", "codigo", Clases.Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Vendedor, "c", "vendedor", Clases.Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", Clases.Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.CodigoPostal, "c", "codpost", Clases.Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Agencia, "c", "agencia", Clases.Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.TipoFacturacion, "c", "tipofac", Clases.Listados._Operador_Condicional.And);

            // Document currency and document fecha filters are shared by the presupuestos,
            // pedidos, depositos and albaranes queries. obtenerDatosPrevisiones builds its own
            // date filter on emision and adds no currency filter.
            lcWhere += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            lcWhere += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);

            // Order matters. Each step projects the columns produced by the step before it, and
            // obtenerDatosPrevisiones is the step that adds delete, beneficio and beneficiotpc,
            // which descartarRegistros needs.
            obtenerDatosClientes(lcFiltro, lcOpcIncuir);
            obtenerDatosPresupuestos(lcWhere);
            obtenerDatosPedidos(lcWhere);
            obtenerDatosDepositos(lcWhere);
            obtenerDatosAlbaranes(lcWhere);
            obtenerDatosPrevisiones();
            descartarRegistros();
            totalizarAgruparDatos();

            return _dtResultados;
        }

        /// <summary>
        /// Final shaping of _dtResultados: sort, attach customer details (ungrouped only), then
        /// blank repeated customer data in without-movement mode, or add totals, or group by
        /// vendedor.
        /// </summary>
        private void totalizarAgruparDatos()
        {
            // Starting value compared with the first row's codigo, so the first row of each
            // customer keeps its details.
            string lcClienteAnterior = "|@#~";
            // Vendor grouping sorts by vendedor and then codigo, so the rows of one vendedor are
            // contiguous for __Agrupar. ToTable materialises the sorted view as a new table.
            if (_lAgruparVendedor == true)
            {
                _dtResultados.DefaultView.Sort = "vendedor ASC, codigo ASC ";
                _dtResultados = _dtResultados.DefaultView.ToTable();
            }
            else
            {
                // Customer details are joined only in the ungrouped layout. The grouped layout
                // never gets columns such as nombre2 or email.
                obtenerDatosExtra();
                _dtResultados.DefaultView.Sort = "codigo ASC";
                _dtResultados = _dtResultados.DefaultView.ToTable();
            }

            // Without-movement rows can repeat a customer when the phone join returns several
            // rows. After sorting by codigo, every repeat after the first has its identifying
            // fields cleared, so the customer prints once above its phone lines.
            if (_lSinMovimiento == true)
            {
                foreach (DataRow drwFila in _dtResultados.Rows)
                {
                    if (lcClienteAnterior == Convert.ToString(drwFila["codigo"]))
                    {
                        drwFila["codigo"] = string.Empty;
                        drwFila["nombre"] = string.Empty;
                        drwFila["nombre2"] = string.Empty;
                        drwFila["codpost"] = string.Empty;
                        drwFila["codpos"] = string.Empty;
                        drwFila["direccion"] = string.Empty;
                        drwFila["poblacion"] = string.Empty;
                        drwFila["provincia"] = string.Empty;
                        drwFila["cif"] = string.Empty;
                        drwFila["email"] = string.Empty;
                    }
                    else
                    {
                        lcClienteAnterior = Convert.ToString(drwFila["codigo"]);
                    }                   
                }
            }
            else
            {
                // Company-currency amounts are always summed. coste and beneficio are included
                // even when their columns are not shown.
                List<string> lstColumnas = new List<string>() { "presupuestos", "pedidos", "depositos", "albaranes", "sinfactura", "facturados", "previsiones", "coste", "beneficio" };

                // divisa_ amounts are summed only for a single selected currency. With all
                // currencies, rows carry different currencies and their divisa_ values are left
                // unsummed.
                if (_DivisaConfig._DivisaTodas == false)
                {
                    lstColumnas.Add("divisa_presupuestos");
                    lstColumnas.Add("divisa_pedidos");
                    lstColumnas.Add("divisa_depositos");
                    lstColumnas.Add("divisa_albaranes");
                    lstColumnas.Add("divisa_sinfactura");
                    lstColumnas.Add("divisa_facturados");
                    lstColumnas.Add("divisa_previsiones");
                }

                if (_lAgruparVendedor == true)
                {
                    DataTable dtDatos = _dtResultados;

                    // Regroups the sorted rows by vendedor and nombrevendedor, summing
                    // lstColumnas. The rows it returns are then checked for titulo values.
                    _dtResultados = dtDatos.__Agrupar(
                        new List<string>() { "vendedor", "nombrevendedor" },
                        "vendedor",
                        lstColumnas,
                        true,
                        true,
                        1
                        );

                    // Rows that have a customer nombre but no titulo get titulo and titulo1 from
                    // codigo and nombre, trimmed of trailing spaces. These are the two columns
                    // listed for the grouped layout.
                    foreach (DataRow row in _dtResultados.Rows)
                    {
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(row["nombre"]))                             
                            && string.IsNullOrWhiteSpace(Convert.ToString(row["titulo"]))) 
                        {
                            row["titulo"] = row["codigo"].ToString().TrimEnd(); ;
                            row["titulo1"] = row["nombre"].ToString().TrimEnd(); ;
                        }
                    }
                }
                else
                {
                    // The ungrouped layout gets a single total row labelled TOTAL FINAL over the
                    // listed columns.
                    _dtResultados.__Totalizar(lstColumnas, 1, "TOTAL FINAL");
                }
            }
        }

        /// <summary>
        /// Adds customer details from the customers table by an inner join on codigo. A row whose
        /// codigo has no match in this query is dropped, and a codigo that matches several detail
        /// rows yields one output row per match.
        /// </summary>
        private void obtenerDatosExtra()
        {
            string lcSqlOpc = string.Empty;
            DataTable lcDtDatosSql = new DataTable();

            // The phone table is joined only in without-movement mode, with COALESCE turning
            // missing phone data into empty strings. In the other modes telefono and observa are
            // literal empty strings, so the projection below always finds both columns.
            lcSqlOpc = "SELECT " + _Codigo_Cliente("c", "codigo") + " as codigo,  c.nombre, c.nombre2, c.direccion, c.codpost, c.codpost AS codpos, " +
                          " c.poblacion, c.provincia, c.cif, c.email, " +
                          (_lSinMovimiento ? " COALESCE(telf.telefono, '') as telefono, COALESCE(telf.observa, '') as observa " : "'' as telefono, '' as observa ") +
                          " FROM " + DB.SQLDatabase("clientes") + " AS c " +
                          (_lSinMovimiento ? " LEFT JOIN " + DB.SQLDatabase("contlf_cli") + " as telf ON c.CODIGO = telf.cliente " : "") +
                          "WHERE 1=1 ";

            // The query has no filters of its own. Restricting the rows is left to the join with
            // the already filtered _dtResultados.
            DB.SQLExec(lcSqlOpc, ref lcDtDatosSql);

            // nombre is taken from the accumulated row and the other details from the query.
            // delete is reset to false, while beneficio and beneficiotpc keep the values set by
            // descartarRegistros.
            _dtResultados = _dtResultados.AsEnumerable()
            .Join(lcDtDatosSql.AsEnumerable(),
            a => new { codigo = a.Field<string>("codigo") },
            b => new { codigo = b.Field<string>("codigo") },
            (a, b) => new
            {
                codigo = a.Field<string>("codigo"),
                nombre = a.Field<string>("nombre"),
                nombre2 = b.Field<string>("nombre2"),
                direccion = b.Field<string>("direccion"),
                codpost = b.Field<string>("codpost"),
                codpos = b.Field<string>("codpos"),
                poblacion = b.Field<string>("poblacion"),
                provincia = b.Field<string>("provincia"),
                cif = b.Field<string>("cif"),
                email = b.Field<string>("email"),
                telefono = b.Field<string>("telefono"),
                observa = b.Field<string>("observa"),

                divisa = a.Field<string>("divisa"),
                vendedor = a.Field<string>("vendedor"),
                nombrevendedor = a.Field<string>("nombrevendedor"),
                presupuestos = a.Field<decimal>("presupuestos"),
                divisa_presupuestos = a.Field<decimal>("divisa_presupuestos"),
                pedidos = a.Field<decimal>("pedidos"),
                divisa_pedidos = a.Field<decimal>("divisa_pedidos"),
                depositos = a.Field<decimal>("depositos"),
                divisa_depositos = a.Field<decimal>("divisa_depositos"),
                coste = a.Field<decimal>("coste"),
                albaranes = a.Field<decimal>("albaranes"),
                divisa_albaranes = a.Field<decimal>("divisa_albaranes"),
                sinfactura = a.Field<decimal>("sinfactura"),
                divisa_sinfactura = a.Field<decimal>("divisa_sinfactura"),
                facturados = a.Field<decimal>("facturados"),
                divisa_facturados = a.Field<decimal>("divisa_facturados"),
                previsiones = a.Field<decimal>("previsiones"),
                divisa_previsiones = a.Field<decimal>("divisa_previsiones"),
                delete = false,
                beneficio = a.Field<decimal>("beneficio"),
                beneficiotpc = a.Field<decimal>("beneficiotpc")
            }).__CopyToDataTable();        
        }

        /// <summary>
        /// Marks rows for removal and computes profit on the rows that stay. Without-movement mode
        /// keeps only rows whose seven amount columns are all zero; the normal mode removes exactly
        /// those rows. coste is not part of either test.
        /// </summary>
        private void descartarRegistros()
        {
            foreach (DataRow drwFila in _dtResultados.Rows)
            {
                if (_lSinMovimiento == true)
                {
                    if (Convert.ToDecimal(drwFila["presupuestos"]) != 0 || Convert.ToDecimal(drwFila["pedidos"]) != 0 || Convert.ToDecimal(drwFila["depositos"]) != 0
                        || Convert.ToDecimal(drwFila["previsiones"]) != 0
                        || Convert.ToDecimal(drwFila["sinfactura"]) != 0 || Convert.ToDecimal(drwFila["facturados"]) != 0 || Convert.ToDecimal(drwFila["albaranes"]) != 0)
                    {
                        drwFila["delete"] = true;
                    }
                }
                else
                {
                    // A customer with, for example, only a pedidos amount of 10 is kept here and
                    // removed in without-movement mode.
                    if (Convert.ToDecimal(drwFila["presupuestos"]) == 0 && Convert.ToDecimal(drwFila["pedidos"]) == 0 && Convert.ToDecimal(drwFila["depositos"]) == 0
                      && Convert.ToDecimal(drwFila["previsiones"]) == 0
                      && Convert.ToDecimal(drwFila["sinfactura"]) == 0 && Convert.ToDecimal(drwFila["facturados"]) == 0 && Convert.ToDecimal(drwFila["albaranes"]) == 0)
                    {
                        drwFila["delete"] = true;
                    }
                    else
                    {
                        // Profit compares the albaranes amount with its coste. For example,
                        // albaranes 200 and coste 150 give beneficio 50.
                        drwFila["beneficio"] = Convert.ToDecimal(drwFila["albaranes"]) - Convert.ToDecimal(drwFila["coste"]);

                        // A zero albaranes amount yields 0 percent, which also avoids dividing by
                        // zero.
                        if (Convert.ToDecimal(drwFila["albaranes"]) == 0)
                        {
                            drwFila["beneficiotpc"] = 0;
                        }
                        else
                        {
                            // Dividing by the absolute value keeps the sign meaningful for
                            // negative totals. 200 and 150 give 25, while -200 and -150 give (-200
                            // + 150) / 200 * 100 = -25.
                            drwFila["beneficiotpc"] = (Convert.ToDecimal(drwFila["albaranes"]) - Convert.ToDecimal(drwFila["coste"])) / Math.Abs(Convert.ToDecimal(drwFila["albaranes"])) * 100;
                        }
                    }
                }
            }

            // CopyToDataTable throws on an empty row set, so when nothing survives the table is
            // cleared instead, which keeps its columns for the later steps.
            DataRow[] g = _dtResultados.Select("delete = false");
            if (g.Count() > 0)
            {
                _dtResultados = g.CopyToDataTable();
            }
            else
            {
                _dtResultados.Clear();
            }            
        }

        /// <summary>
        /// Sums previsiones by customer and currency from PREVI_CL, taking only rows with an empty
        /// banco, filtering by emision date and consolidating companies via EW_GLOBAL._Consolida.
        /// It is the last step of the chain and initialises delete, beneficio and beneficiotpc for
        /// descartarRegistros.
        /// </summary>
        private void obtenerDatosPrevisiones()
        {
            DataTable dtPrevi = new DataTable();

            string lcSql = string.Empty;

            lcSql += "SELECT " + _Codigo_Cliente("cli","codigo") + " as codigo  ,SUM(c.importe) as previsiones,SUM(c.importediv) as divisa_previsiones," + Divisa._ObtenerSqlDivisa("m", "divisa") +
            " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " c " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente = cli.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo" +
            " WHERE " + EW_GLOBAL._Consolida("c.empresa") + " AND c.banco = '' ";

            // Only the date filter applies here. The customer filters still take effect because
            // unmatched query rows are discarded by the left join onto _dtResultados.
            lcSql += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "emision", Clases.Listados._Operador_Condicional.And);

            // Grouping by customer code and currency expression gives at most one query row per
            // key, so the join below never duplicates a customer row.
            lcSql += " GROUP BY " + _Codigo_Cliente("cli", "codigo") + "," + Divisa._ObtenerSqlDivisa("m", "");

            DB.SQLExec(lcSql, ref dtPrevi);

            // Left join on codigo plus divisa. A customer row receives amounts only from documents
            // whose currency value equals the customer's own divisa, and gets 0 when there is no
            // match.
            _dtResultados = _dtResultados.AsEnumerable()
                .GroupJoin(dtPrevi.AsEnumerable(),
                    a => new {codigo = a.Field<string>("codigo"), divisa = a.Field<string>("divisa")},
                    b => new {codigo = b.Field<string>("codigo"), divisa = b.Field<string>("divisa")},
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    }).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                {
                    codigo = a.a.Field<string>("codigo"),
                    nombre = a.a.Field<string>("nombre"),
                    divisa = a.a.Field<string>("divisa"),
                    vendedor = a.a.Field<string>("vendedor"),
                    nombrevendedor = a.a.Field<string>("nombrevendedor"),
                    presupuestos = a.a.Field<decimal>("presupuestos"),
                    divisa_presupuestos = a.a.Field<decimal>("divisa_presupuestos"),
                    pedidos = a.a.Field<decimal>("pedidos"),
                    divisa_pedidos = a.a.Field<decimal>("divisa_pedidos"),
                    depositos = a.a.Field<decimal>("depositos"),
                    divisa_depositos = a.a.Field<decimal>("divisa_depositos"),
                    coste = a.a.Field<decimal>("coste"),
                    albaranes = a.a.Field<decimal>("albaranes"),
                    divisa_albaranes = a.a.Field<decimal>("divisa_albaranes"),
                    sinfactura = a.a.Field<decimal>("sinfactura"),
                    divisa_sinfactura = a.a.Field<decimal>("divisa_sinfactura"),
                    facturados = a.a.Field<decimal>("facturados"),
                    divisa_facturados = a.a.Field<decimal>("divisa_facturados"),
                    previsiones = c != null ? c.Field<decimal>("previsiones") : 0,
                    divisa_previsiones = c != null ? c.Field<decimal>("divisa_previsiones") : 0,
                    delete = false,
                    beneficio = 0m,
                    beneficiotpc = 0m
                }).__CopyToDataTable();
        }

        /// <summary>
        /// Adds albaranes totals, split by whether asi is empty (sinfactura) or not (facturados),
        /// and then the coste of those documents from their detail lines. Two queries are joined in
        /// turn, each with the same date and currency filter.
        /// </summary>
        private void obtenerDatosAlbaranes(string tcFiltroFecha)
        {
            DataTable dtAlbar = new DataTable();
            DataTable dtCoste = new DataTable();

            string lcSql = string.Empty;

            // For every header the importe goes into albaranes and into exactly one of sinfactura
            // or facturados, so sinfactura + facturados equals albaranes for each customer and
            // currency.
            lcSql += "SELECT " + _Codigo_Cliente("cli", "codigo") + " as codigo " +
            ",SUM(c.importe) as albaranes,SUM(c.impdivisa) as divisa_albaranes" +
            "," +
            " sum((CASE WHEN c.asi = '' THEN c.importe ELSE CAST(0.0 as Decimal(16,2)) END)) as sinfactura," +
            " sum((CASE WHEN c.asi = '' THEN c.impdivisa ELSE CAST(0.0 as Decimal(16,2)) END)) as divisa_sinfactura," +
            " sum((CASE WHEN c.asi <> '' THEN c.importe ELSE CAST(0.0 as Decimal(16,2)) END)) as facturados," +
            " sum((CASE WHEN c.asi <> '' THEN c.impdivisa ELSE CAST(0.0 as Decimal(16,2)) END)) as divisa_facturados," +
            Divisa._ObtenerSqlDivisa("m", "divisa") +
            " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente = cli.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo" +
            " WHERE " + EW_GLOBAL._Consolida("c.empresa");
            // tcFiltroFecha starts with its own AND, as built in _DataTable, so it is appended
            // directly after the consolidation condition.
            lcSql += tcFiltroFecha;
            lcSql += " GROUP BY " + _Codigo_Cliente("cli", "codigo") + "," + Divisa._ObtenerSqlDivisa("m", "");

            DB.SQLExec(lcSql, ref dtAlbar);

            // Same left-join pattern as the other steps. Columns from earlier steps are copied
            // through, and missing albaranes totals become 0.
            _dtResultados = _dtResultados.AsEnumerable()
                .GroupJoin(dtAlbar.AsEnumerable(),
                    a => new { codigo = a.Field<string>("codigo"), divisa = a.Field<string>("divisa") },
                    b => new { codigo = b.Field<string>("codigo"), divisa = b.Field<string>("divisa") },
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    }).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                {
                    codigo = a.a.Field<string>("codigo"),
                    nombre = a.a.Field<string>("nombre"),
                    divisa = a.a.Field<string>("divisa"),
                    vendedor = a.a.Field<string>("vendedor"),
                    nombrevendedor = a.a.Field<string>("nombrevendedor"),
                    presupuestos = a.a.Field<decimal>("presupuestos"),
                    divisa_presupuestos = a.a.Field<decimal>("divisa_presupuestos"), 
                    pedidos = a.a.Field<decimal>("pedidos"),
                    divisa_pedidos = a.a.Field<decimal>("divisa_pedidos"),
                    depositos = a.a.Field<decimal>("depositos"), 
                    divisa_depositos = a.a.Field<decimal>("divisa_depositos"),
                    albaranes = c != null ? c.Field<decimal>("albaranes") : 0,
                    divisa_albaranes = c != null ? c.Field<decimal>("divisa_albaranes") : 0,
                    sinfactura = c != null ? c.Field<decimal>("sinfactura") : 0,
                    divisa_sinfactura = c != null ? c.Field<decimal>("divisa_sinfactura") : 0,
                    facturados = c != null ? c.Field<decimal>("facturados") : 0,
                    divisa_facturados = c != null ? c.Field<decimal>("divisa_facturados") : 0
                }).__CopyToDataTable();

            // Line cost uses peso when it is non-zero, otherwise unidades, and is negated for
            // lines with a negative importe. For example, coste 2 with 5 unidades gives 10 on a
            // sale line. A return line with importe -30 and -5 unidades gives -2 * |−5| = -10.
            string lcCalculo = DB.SQLIif("d.importe>=0",
                           "d.coste * " + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades"),
                           "-d.coste * " + DB.SQLIif("d.peso!=0", DB.SQLAbs("d.peso"), DB.SQLAbs("d.unidades")));

            // Groups detail-line cost by the same customer code and currency expression as the
            // totals, so the join below matches one cost row per customer row.
            lcSql = " SELECT " + _Codigo_Cliente("cli", "codigo") + " as codigo, " +
                " " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", " +
                " SUM(" + lcCalculo + ") as coste ";
            lcSql += "FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d " +
                      " ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
                      " ON c.cliente = cli.codigo " +
                      " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m " +
                      " ON c.divisa = m.codigo ";
            lcSql += "WHERE " + EW_GLOBAL._Consolida("c.empresa");
            lcSql += tcFiltroFecha;
            lcSql += " GROUP BY " + _Codigo_Cliente("cli", "codigo") + "," + Divisa._ObtenerSqlDivisa("m", "");
            DB.SQLExec(lcSql, ref dtCoste);

            // Adds coste as the last column of this step, 0 when the customer has no matching
            // detail lines.
            _dtResultados = _dtResultados.AsEnumerable()
                .GroupJoin(dtCoste.AsEnumerable(),
                    a => new { codigo = a.Field<string>("codigo"), divisa = a.Field<string>("divisa") },
                    b => new { codigo = b.Field<string>("codigo"), divisa = b.Field<string>("divisa") },
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    }).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                {
                    codigo = a.a.Field<string>("codigo"),
                    nombre = a.a.Field<string>("nombre"),
                    divisa = a.a.Field<string>("divisa"),
                    vendedor = a.a.Field<string>("vendedor"),
                    nombrevendedor = a.a.Field<string>("nombrevendedor"),
                    presupuestos = a.a.Field<decimal>("presupuestos"),
                    divisa_presupuestos = a.a.Field<decimal>("divisa_presupuestos"),
                    pedidos = a.a.Field<decimal>("pedidos"),
                    divisa_pedidos = a.a.Field<decimal>("divisa_pedidos"),
                    depositos = a.a.Field<decimal>("depositos"),
                    divisa_depositos = a.a.Field<decimal>("divisa_depositos"),
                    albaranes = a.a.Field<decimal>("albaranes"),
                    divisa_albaranes = a.a.Field<decimal>("divisa_albaranes"),
                    sinfactura = a.a.Field<decimal>("sinfactura"),
                    divisa_sinfactura = a.a.Field<decimal>("divisa_sinfactura"),
                    facturados = a.a.Field<decimal>("facturados"),
                    divisa_facturados = a.a.Field<decimal>("divisa_facturados"),
                    coste = c != null ? c.Field<decimal>("coste") : 0
                }).__CopyToDataTable();
        }

        /// <summary>
        /// Sums depositos from C_ALBDEP per customer and currency and joins them into the running
        /// table, with 0 when there is no match.
        /// </summary>
        private void obtenerDatosDepositos(string tcFiltroFecha)
        {
            DataTable dtAlbar = new DataTable();

            string lcSql = string.Empty;

            lcSql += "SELECT " + _Codigo_Cliente("cli", "codigo") + " as codigo  " +
            ",SUM(c.importe) as depositos,SUM(c.impdivisa) as divisa_depositos," +
            Divisa._ObtenerSqlDivisa("m", "divisa") +
            " FROM " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " c " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente = cli.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " +
            " WHERE " + EW_GLOBAL._Consolida("c.empresa");
            lcSql += tcFiltroFecha;
            lcSql += " GROUP BY " + _Codigo_Cliente("cli", "codigo") + "," + Divisa._ObtenerSqlDivisa("m", "");

            DB.SQLExec(lcSql, ref dtAlbar);

            // Copies presupuestos and pedidos forward from earlier steps. Any columns not named in
            // this projection are lost, so a new column must be carried through every later step.
            _dtResultados = _dtResultados.AsEnumerable()
                .GroupJoin(dtAlbar.AsEnumerable(),
                    a => new { codigo = a.Field<string>("codigo"), divisa = a.Field<string>("divisa") },
                    b => new { codigo = b.Field<string>("codigo"), divisa = b.Field<string>("divisa") },
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    }).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                {
                    codigo = a.a.Field<string>("codigo"),
                    nombre = a.a.Field<string>("nombre"),
                    divisa = a.a.Field<string>("divisa"),
                    vendedor = a.a.Field<string>("vendedor"),
                    nombrevendedor = a.a.Field<string>("nombrevendedor"),
                    presupuestos = a.a.Field<decimal>("presupuestos"),
                    divisa_presupuestos = a.a.Field<decimal>("divisa_presupuestos"),
                    pedidos = a.a.Field<decimal>("pedidos"),
                    divisa_pedidos = a.a.Field<decimal>("divisa_pedidos"),
                    depositos = c != null ? c.Field<decimal>("depositos") : 0,
                    divisa_depositos = c != null ? c.Field<decimal>("divisa_depositos") : 0
                }).__CopyToDataTable();
        }

        /// <summary>
        /// Sums pedidos from C_PEDIVE using totalped for the company amount and impdivisa for the
        /// currency amount, then left-joins them onto the customer rows.
        /// </summary>
        private void obtenerDatosPedidos(string tcFiltroFecha)
        {
            DataTable dtAlbar = new DataTable();

            string lcSql = string.Empty;

            lcSql += "SELECT " + _Codigo_Cliente("cli", "codigo") + " as codigo " +
            ",SUM(c.totalped) as pedidos,SUM(c.impdivisa) as divisa_pedidos," + Divisa._ObtenerSqlDivisa("m", "divisa") +
            " FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " c " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente = cli.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " +
            " WHERE " + EW_GLOBAL._Consolida("c.empresa");
            lcSql += tcFiltroFecha;
            lcSql += " GROUP BY " + _Codigo_Cliente("cli", "codigo") + "," + Divisa._ObtenerSqlDivisa("m", "");

            DB.SQLExec(lcSql, ref dtAlbar);
            _dtResultados = _dtResultados.AsEnumerable()
                .GroupJoin(dtAlbar.AsEnumerable(),
                    a => new { codigo = a.Field<string>("codigo"), divisa = a.Field<string>("divisa") },
                    b => new { codigo = b.Field<string>("codigo"), divisa = b.Field<string>("divisa") },
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    }).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                {
                    codigo = a.a.Field<string>("codigo"),
                    nombre = a.a.Field<string>("nombre"),
                    divisa = a.a.Field<string>("divisa"),
                    vendedor = a.a.Field<string>("vendedor"),
                    nombrevendedor = a.a.Field<string>("nombrevendedor"),
                    presupuestos = a.a.Field<decimal>("presupuestos"),
                    divisa_presupuestos = a.a.Field<decimal>("divisa_presupuestos"),
                    pedidos = c != null ? c.Field<decimal>("pedidos") : 0,
                    divisa_pedidos = c != null ? c.Field<decimal>("divisa_pedidos") : 0
                }).__CopyToDataTable();
        }
        /// <summary>
        /// First amount step. It reads only the columns from obtenerDatosClientes and adds
        /// presupuestos from C_PRESUV, with 0 for customers without matching documents.
        /// </summary>
        private void obtenerDatosPresupuestos(string tcFiltroFecha)
        {
            DataTable dtAlbar = new DataTable();

            string lcSql = string.Empty;

            lcSql += "SELECT " + _Codigo_Cliente("cli", "codigo") + " as codigo  " +
            ",SUM(c.importe) as presupuestos,SUM(c.impdivisa) as divisa_presupuestos," + Divisa._ObtenerSqlDivisa("m", "divisa") +
            " FROM " + DB.SQLDatabase("GESTION", "C_PRESUV") + " c " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente = cli.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa = m.codigo " +
            " WHERE " + EW_GLOBAL._Consolida("c.empresa");
            lcSql += tcFiltroFecha;
            lcSql += " GROUP BY " + _Codigo_Cliente("cli", "codigo") + "," + Divisa._ObtenerSqlDivisa("m", "");

            DB.SQLExec(lcSql, ref dtAlbar);

            _dtResultados = _dtResultados.AsEnumerable()
                .GroupJoin(dtAlbar.AsEnumerable(),
                    a => new { codigo = a.Field<string>("codigo"), divisa = a.Field<string>("divisa") },
                    b => new { codigo = b.Field<string>("codigo"), divisa = b.Field<string>("divisa") },
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    }).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                {
                    codigo = a.a.Field<string>("codigo"),
                    nombre = a.a.Field<string>("nombre"),
                    divisa = a.a.Field<string>("divisa"),
                    vendedor = a.a.Field<string>("vendedor"),
                    nombrevendedor = a.a.Field<string>("nombrevendedor"),
                    presupuestos = c != null ? c.Field<decimal>("presupuestos") : 0,
                    divisa_presupuestos = c != null ? c.Field<decimal>("divisa_presupuestos") : 0
                }).__CopyToDataTable();
        }

        /// <summary>
        /// Loads one row per customer matching the filters. The customer currency comes from the
        /// moneda row linked through c.idioma, and vendor names are attached by a left join in
        /// memory.
        /// </summary>
        private void obtenerDatosClientes(string tcFiltro, string tcOpcIncluir)
        {
            //Clientes
            DataTable dtVende = new DataTable();

            string lcSql = "";

            // tcOpcIncluir and tcFiltro both begin with AND, so they extend WHERE 1=1 directly.
            lcSql = "SELECT " + _Codigo_Cliente("c", "codigo") + " as codigo, c.nombre," + Divisa._ObtenerSqlDivisa("m", "divisa") +
                    ",c.vendedor, c.tipofac" +
                    " FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " c" +
                    " LEFT JOIN  " + DB.SQLDatabase("GESTION", "MONEDA") + " m on c.idioma = m.codigo " +
                        "WHERE 1=1 ";
            lcSql += tcOpcIncluir;
            lcSql += tcFiltro;

            // When the selected currency is the company currency, the currency filter is opened in
            // a parenthesis and closed after "or c.IDIOMA = ''". Customers with an empty idioma
            // are then listed as company-currency customers. Other currencies apply the filter as
            // returned.
            string lcFiltroDivisa = _DivisaConfig.ObtenerFiltroDivisa("idioma", "c");
            if (string.IsNullOrWhiteSpace(lcFiltroDivisa) == false)
            {
                if (_DivisaConfig._DivisaCodigo == _cMonedaEmpresa)
                {
                    lcSql += lcFiltroDivisa.Replace("AND ", "AND (");
                    lcSql += " or c.IDIOMA = '') ";
                }
                else
                {
                    lcSql += lcFiltroDivisa;
                }
            }
            // The query result becomes _dtResultados itself, replacing any table left from a
            // previous run.
            DB.SQLExec(lcSql, ref _dtResultados);


            //Vendedores
            lcSql = "SELECT codigo as vendedor, nombre as nombrevendedor " +
                           " FROM " + DB.SQLDatabase("GESTION", "VENDEDOR") + " WHERE 1=1 ";
            DB.SQLExec(lcSql, ref dtVende);

            // Vendor names come from a separate query and are matched by code in memory. Customers
            // whose vendedor has no row in the vendor table get SIN VENDEDOR, and the tipofac
            // column is dropped by this projection.
            _dtResultados = _dtResultados.AsEnumerable()
            .GroupJoin(dtVende.AsEnumerable(),
            a => new { vendedor = a.Field<string>("vendedor") },
            b => new { vendedor = b.Field<string>("vendedor") },
            (a, leftJoin) => new
            {
                a,
                leftJoin
            }).SelectMany(a => a.leftJoin.DefaultIfEmpty(),
            (a, c) => new
            {
                codigo = a.a.Field<string>("codigo"),
                nombre = a.a.Field<string>("nombre"),
                divisa = a.a.Field<string>("divisa"),
                vendedor = a.a.Field<string>("vendedor"),
                nombrevendedor = c != null ? c.Field<string>("nombrevendedor") : "SIN VENDEDOR"
            }).__CopyToDataTable();
        }
    }
}
