/*
 * Builds a sales report that keeps only source rows whose facturable column is false, in one of
 * five layouts. Determinar_tipo_listado turns the two summary options and nAgrupadoDetallado into
 * a layout number from 1 to 5. The column list, captions, report file name and data shaping each
 * recompute that number on every call instead of storing it. _DataTable takes the base class's
 * line-level rows, groups them by document, seller or client, sorts them, then adds either a final
 * total or heading and total rows per group. _SetDefaultValues links the option checkboxes to the
 * enabled state of the grouping combo, and _Valid rejects both summaries being chosen together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.global;
using brinoria.listados;
using brinoria.db;
#pragma warning disable CA1806

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Every override reads the report options again through Determinar_tipo_listado or
    /// _Opcion_Logico, so a changed option moves columns, captions, file name and data together; no
    /// layout value is kept between calls.
    /// </summary>
    public class AlbaranesNoFacturables : VentasDetalle
    {
        /// <summary>
        /// Offers the "Albaven" button only when neither summary option is on, which is layout 1;
        /// with either option on it returns an empty set. The getter builds a new dictionary on
        /// each read and does not look at what the setter stored in the base.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return _Opcion_Logico("lResumenporcliente") || _Opcion_Logico("lResumenporvendedor") ? new Dictionary<string, string>() : new Dictionary<string, string>() { { "Albaven", "Ver albarán" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the document behind the selected row. The key list is the company from the global
        /// wc_empresa, then documento, then serie, and _Navegar receives them in that order.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) { return; }
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            if (tcKeyNavigate == "Albaven")
            {
                string lcDocumento = Convert.ToString(trRow["documento"]);
                string lcSerie = Convert.ToString(trRow["serie"]);
                // A blank serie is still passed on; only a blank company or document number stops
                // navigation.
                if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento))
                {
                    _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string>() { lcEmpresa, lcDocumento, lcSerie });
                }
            }
        }

        /// <summary>
        /// Captions are picked with the same layout number as _ReportColumns, so both must use the
        /// same column names. The dictionary built here is what gets passed to the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            //Obtener el tipo de listado seleccionado para asignar las etiquetas correspondientes a las columnas del datatable del informe
            int nTipoListado = 0;
            nTipoListado = Determinar_tipo_listado();

            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();

            // Layouts 1 and 2 share the same client captions, 3 uses seller captions and 5 uses
            // client captions; divisa and divisa_importe get no entry in any layout.
            switch (nTipoListado)
            {
                case 1: ldTranslate = new Dictionary<string, string>() { { "serie", "Serie" }, { "documento", "Documento" }, { "fecha", "Fecha" }, { "cliente", "Cliente" }, { "nombre_cliente", "Nombre" }, { "importe", "Importe" } }; break;
                case 2: ldTranslate = new Dictionary<string, string>() { { "serie", "Serie" }, { "documento", "Documento" }, { "fecha", "Fecha" }, { "cliente", "Cliente" }, { "nombre_cliente", "Nombre" }, { "importe", "Importe" } }; break;
                case 3: ldTranslate = new Dictionary<string, string>() { { "vendedor", "Vendedor" }, { "nombre_vendedor", "Nombre" }, { "importe", "Importe" } }; break;
                case 4: ldTranslate = new Dictionary<string, string>() { { "serie", "Serie" }, { "documento", "Documento" }, { "fecha", "Fecha" }, { "vendedor", "Vendedor" }, { "nombre_vendedor", "Nombre" }, { "importe", "Importe" } }; break;
                case 5: ldTranslate = new Dictionary<string, string>() { { "cliente", "Cliente" }, { "nombre_cliente", "Nombre" }, { "importe", "Importe" } }; break;
            }

            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Each read replaces _dicDefEntidades and refills it, so the entity definitions always
        /// match the column list just returned; reading this property therefore has that side
        /// effect.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                //Obtener el tipo de listado seleccionado para asignar las columnas correspondientes a las columnas del datatable del informe
                int nTipoListado = 0;
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                nTipoListado = Determinar_tipo_listado();

                switch (nTipoListado)
                {
                    case 1:
                        // Entries tie report columns to database fields: serie and documento come
                        // from C_ALBVEN and are scoped by company (_Empresa true), and documento
                        // names serie as its relation, so a document number is resolved together
                        // with its series; cliente and vendedor codes are not company-scoped.
                        _dicDefEntidades.Add("serie", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        _dicDefEntidades.Add("cliente", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe"};

                    case 2:
                        _dicDefEntidades.Add("serie", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        _dicDefEntidades.Add("vendedor", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // Here codtitulo points at CLIENTES, matching the cliente key that
                        // _DataTable groups on in this layout; layout 4 points it at VENDEDOR
                        // instead.
                        _dicDefEntidades.Add("codtitulo", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false }); //Añadimos al final para evitar error por faltar
                        // Layout 2 lists seller columns for each document row; the client name
                        // shows only on the bold group rows, where _DataTable writes it into
                        // nombre_vendedor.
                        return new List<string> { "serie", "documento", "fecha", "vendedor", "nombre_vendedor", "divisa", "importe", "divisa_importe"};

                    case 3: 
                        _dicDefEntidades.Add("vendedor", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return new List<string> { "vendedor", "nombre_vendedor", "divisa", "importe", "divisa_importe"};

                    case 4:
                        _dicDefEntidades.Add("serie", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        _dicDefEntidades.Add("documento", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        _dicDefEntidades.Add("cliente", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("codtitulo", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false }); //Añadimos al final para evitar error por faltar
                        return new List<string> { "serie", "documento", "fecha", "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe" };

                    case 5:
                        _dicDefEntidades.Add("cliente", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        return new List<string> { "cliente", "nombre_cliente", "divisa", "importe", "divisa_importe"};

                    default: return _ReportColumns;
                }
            }
        }

        /// <summary>
        /// Options are checked in this order: no summary gives 1; summary by client gives 5 when
        /// nAgrupadoDetallado is 0, otherwise 2; summary by seller gives 3 when it is 0, otherwise
        /// 4. The last branch is reached only with the seller option on, so the result is always 1
        /// to 5. With both options on the client branch wins, although _Valid refuses that
        /// combination.
        /// </summary>
        private int Determinar_tipo_listado()
        {
            int nTipoListado = 0;
            bool lResumenporcliente = _Opcion_Logico("lResumenporcliente");
            bool lResumenporvendedor = _Opcion_Logico("lResumenporvendedor");
            int nAgrupadoDetallado = _Opcion_Entero("nAgrupadoDetallado");

            if (!lResumenporcliente && !lResumenporvendedor)
            {
                nTipoListado = 1; //Tipo listado detallado y albarán individual
            }
            else if (lResumenporcliente)
            {
                nTipoListado = nAgrupadoDetallado == 0 ? 5 : 2; //Tipo listado resumen por cliente, bien agrupado o detallado
            }
            else if (lResumenporvendedor)
            {
                nTipoListado = nAgrupadoDetallado == 0 ? 3 : 4; //Tipo listado resumen por vendedor, bien agrupado o detallado
            }

            return nTipoListado;
        }

        public override bool _Valid()
        {
            bool lResumenporcliente = _Opcion_Logico("lResumenporcliente");
            bool lResumenporvendedor = _Opcion_Logico("lResumenporvendedor");
            int nAgrupadoDetallado = _Opcion_Entero("nAgrupadoDetallado");

            // Only this combination is rejected. Any nAgrupadoDetallado value passes, since
            // Determinar_tipo_listado treats every non-zero value as detailed.
            if (lResumenporcliente && lResumenporvendedor)
            {
                _Error_Message = "Las opciones Resumen por cliente y Resumen por vendedor son incompatibles.";
                return false;
            }

            return true;
        }

        public override string _ReportFile
        {
            // The layout number is built into the name; for example, seller summary with
            // nAgrupadoDetallado 1 gives layout 4 and the file
            // "albaranesnofacturables.opc4.report".
            get { return "albaranesnofacturables.opc" + Determinar_tipo_listado() + ".report"; }
        }

        public string _SageReport = "";

        /// <summary>
        /// Every layout drops rows whose facturable is true before grouping. Field&lt;bool&gt;,
        /// Field&lt;DateTime&gt; and Field&lt;decimal&gt; throw on DBNull, so facturable, fecha,
        /// importe and divisa_importe must be filled on every source row that reaches these
        /// queries.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtReport = base._DataTable();
            int nTipoListado = 0;
            bool nEsPrimerRegistro = false;
            string tmpBold = "";
            List<string> columnas = new List<string>();

            nTipoListado = Determinar_tipo_listado();

            switch (nTipoListado)
            {
                case 1:
                    //Agrupamos por empresa, serie y documento
                    var loDocumentos = from item in ldtReport.AsEnumerable()
                                where item.Field<bool>("facturable") == false     //Sólo se muestran líneas no facturables
                                group item by new
                                {
                                    // Layout 1 gives one row per company, series and document
                                    // number, so equal numbers in different series stay apart.
                                    empresa = item.Field<string>("empresa"),
                                    serie = item.Field<string>("serie"),
                                    documento = item.Field<string>("documento")
                                } into g
                                select new
                                {
                                    // Within a document, fecha, cliente, nombre_cliente and divisa
                                    // are taken with Max, which returns the common value when all
                                    // lines agree. importe and divisa_importe are summed: two
                                    // lines of 30 and 12.50 give one row with importe 42.50.
                                    empresa = g.Key.empresa,
                                    serie = g.Key.serie,
                                    documento = g.Key.documento,
                                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                    cliente = g.Max(y => y.Field<string>("cliente")),
                                    nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                    importe = g.Sum(y => y.Field<decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                    divisa = g.Max(y => y.Field<string>("divisa"))
                                };
                    // Sorted by date alone, so documents of different series and clients are
                    // interleaved.
                    ldtReport = loDocumentos.OrderBy(c => c.fecha).__CopyToDataTable();
                    //Totalizamos siempre
                    if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas &&
                        _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        // divisa_importe joins the final total only when one specific currency is
                        // selected (not all currencies) and its code differs from the company
                        // currency in wc_moneda after trimming; otherwise only importe is
                        // totalled.
                        ldtReport.__Totalizar(new List<String>() { "importe", "divisa_importe" }, 4, "Total final", Clases.Listados._Operacion_Calculo.Suma);
                    }
                    else
                    {
                        ldtReport.__Totalizar(new List<String>() { "importe" }, 4, "Total final", Clases.Listados._Operacion_Calculo.Suma);
                    }
                    break;

                case 2:
                    // Layout 2 also keeps one row per document, carrying both seller and client
                    // data so the later steps can group by client.
                    var loDocumentosCliente = from item in ldtReport.AsEnumerable()
                                where item.Field<bool>("facturable") == false     //Sólo se muestran líneas no facturables
                                group item by new
                                {
                                    empresa = item.Field<string>("empresa"),
                                    serie = item.Field<string>("serie"),
                                    documento = item.Field<string>("documento")
                                } into g
                                select new
                                {
                                    empresa = g.Key.empresa,
                                    serie = g.Key.serie,
                                    documento = g.Key.documento,
                                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                    vendedor = g.Max(y => y.Field<string>("vendedor")),
                                    nombre_vendedor = g.Max(y => y.Field<string>("nombre_vendedor")),
                                    cliente = g.Max(y => y.Field<string>("cliente")),
                                    nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                    importe = g.Sum(y => y.Field<decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                    divisa = g.Max(y => y.Field<string>("divisa"))
                                };
                    // Sorting by cliente before __Agrupar keeps each client's documents next to
                    // each other, with dates ascending within the client.
                    ldtReport = loDocumentosCliente.OrderBy(c => c.cliente).ThenBy(d => d.fecha).__CopyToDataTable();

                    //Agrupar por cliente
                    if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas &&
                        _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        columnas = new List<string>() { "importe", "divisa_importe" };
                    }
                    else
                    {
                        columnas = new List<string>() { "importe" };
                    }
                    // The summed columns follow the same currency rule as the final totals of
                    // layouts 1, 3 and 5, but this branch calls no __Totalizar.
                    ldtReport = ldtReport.__Agrupar("cliente", "nombre_cliente", columnas);

                    //El primer registro de cada agrupación muestra el nombre del cliente y el segundo el total del cliente
                    nEsPrimerRegistro = false;
                    tmpBold = "";

                    // nEsPrimerRegistro flips on every bold row, so labels depend on bold rows
                    // arriving strictly in heading, total order. An unpaired bold row would swap
                    // every later heading and total label. Example: the heading row for client
                    // name X gets nombre_vendedor "X", and the next bold row gets "TOTAL X".
                    foreach (DataRow row in ldtReport.Rows)
                    {
                        // Convert.ToBoolean throws on DBNull, so every row coming out of __Agrupar
                        // needs a non-null bold value.
                        if (Convert.ToBoolean(row["bold"]))
                        {
                            if (!nEsPrimerRegistro)
                            {
                                nEsPrimerRegistro = true;
                                // The client name goes into nombre_vendedor because that is the
                                // name column layout 2 lists.
                                row["nombre_vendedor"] = row["nombre_cliente"];
                                tmpBold = Convert.ToString(row["nombre_vendedor"]);
                            }
                            else
                            {
                                row["nombre_vendedor"] = "TOTAL " + tmpBold;
                                nEsPrimerRegistro = false;
                            }
                        }
                    }
                    break;

                case 3:
                    // With all currencies, a seller with lines in two currencies yields two rows.
                    // For example, EUR 100 and USD 50 stay as rows of 100 and 50. Otherwise they
                    // merge into one row of 150, and divisa shows the highest code among those
                    // lines.
                    if (_DivisaConfig._DivisaTodas)
                    {
                        var loResumen = from item in ldtReport.AsEnumerable()
                                    where item.Field<bool>("facturable") == false     //Sólo se muestran líneas no facturables
                                    group item by new
                                    {
                                        vendedor = item.Field<string>("vendedor"),
                                        divisa = item.Field<string>("divisa")
                                    } into g
                                    select new
                                    {
                                        vendedor = g.Key.vendedor,
                                        nombre_vendedor = g.Max(y => y.Field<string>("nombre_vendedor")),
                                        importe = g.Sum(y => y.Field<decimal>("importe")),
                                        divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                        divisa = g.Max(y => y.Field<string>("divisa"))
                                    };
                        ldtReport = loResumen.OrderBy(c => c.vendedor).__CopyToDataTable();
                    }
                    else
                    {
                        var loResumen = from item in ldtReport.AsEnumerable()
                                    where item.Field<bool>("facturable") == false     //Sólo se muestran líneas no facturables
                                    group item by new
                                    {
                                        vendedor = item.Field<string>("vendedor")
                                    } into g
                                    select new
                                    {
                                        vendedor = g.Key.vendedor,
                                        nombre_vendedor = g.Max(y => y.Field<string>("nombre_vendedor")),
                                        importe = g.Sum(y => y.Field<decimal>("importe")),
                                        divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                        divisa = g.Max(y => y.Field<string>("divisa"))
                                    };
                        ldtReport = loResumen.OrderBy(c => c.vendedor).__CopyToDataTable();
                    }

                    //Totalizamos siempre
                    if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas &&
                        _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        // The grand total runs over the per-seller rows and follows the same
                        // currency rule as layout 1.
                        ldtReport.__Totalizar(new List<String>() { "importe", "divisa_importe" }, 1, "Total final", Clases.Listados._Operacion_Calculo.Suma);
                    }
                    else
                    {
                        ldtReport.__Totalizar(new List<String>() { "importe" }, 1, "Total final", Clases.Listados._Operacion_Calculo.Suma);
                    }
                    break;

                case 4:
                    // Layout 4 mirrors layout 2 with the seller as the grouping key.
                    var loDocumentosVendedor = from item in ldtReport.AsEnumerable()
                                where item.Field<bool>("facturable") == false     //Sólo se muestran líneas no facturables
                                group item by new
                                {
                                    empresa = item.Field<string>("empresa"),
                                    serie = item.Field<string>("serie"),
                                    documento = item.Field<string>("documento")
                                } into g
                                select new
                                {
                                    empresa = g.Key.empresa,
                                    serie = g.Key.serie,
                                    documento = g.Key.documento,
                                    fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                    vendedor = g.Max(y => y.Field<string>("vendedor")),
                                    nombre_vendedor = g.Max(y => y.Field<string>("nombre_vendedor")),
                                    cliente = g.Max(y => y.Field<string>("cliente")),
                                    nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                    importe = g.Sum(y => y.Field<decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                    divisa = g.Max(y => y.Field<string>("divisa"))
                                };
                    // Ordering by vendedor, then fecha, keeps each seller's documents together for
                    // __Agrupar.
                    ldtReport = loDocumentosVendedor.OrderBy(c => c.vendedor).ThenBy(d => d.fecha).__CopyToDataTable();

                    //Agrupar
                    if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas &&
                        _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        columnas = new List<string>() { "importe", "divisa_importe" };
                    }
                    else
                    {
                        columnas = new List<string>() { "importe" };
                    }
                    // This uses the same currency rule for summed columns as layout 2, and again
                    // no final total is added here.
                    ldtReport = ldtReport.__Agrupar("vendedor", "nombre_vendedor", columnas);

                    //El primer registro de cada agrupación muestra el nombre del vendedor y el segundo el total del vendedor
                    nEsPrimerRegistro = false;
                    tmpBold = "";

                    foreach (DataRow row in ldtReport.Rows)
                    {
                        if (Convert.ToBoolean(row["bold"]))
                        {
                            if (!nEsPrimerRegistro)
                            {
                                nEsPrimerRegistro = true;
                                // The seller name is copied into nombre_cliente because layout 4
                                // lists client columns; the paired total row then reads "TOTAL "
                                // followed by that name.
                                row["nombre_cliente"] = row["nombre_vendedor"];
                                tmpBold = Convert.ToString(row["nombre_cliente"]);
                            }
                            else
                            {
                                row["nombre_cliente"] = "TOTAL " + tmpBold;
                                nEsPrimerRegistro = false;
                            }
                        }
                    }
                    break;

                case 5:
                    // Layout 5 is layout 3 keyed by client: with all currencies each client gets
                    // one row per divisa, otherwise one row per client.
                    if (_DivisaConfig._DivisaTodas)
                    {
                        var loResumen = from item in ldtReport.AsEnumerable()
                                    where item.Field<bool>("facturable") == false     //Sólo se muestran líneas no facturables
                                    group item by new
                                    {
                                        cliente = item.Field<string>("cliente"),
                                        divisa = item.Field<string>("divisa")
                                    } into g
                                    select new
                                    {
                                        cliente = g.Key.cliente,
                                        nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                        importe = g.Sum(y => y.Field<decimal>("importe")),
                                        divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                        divisa = g.Max(y => y.Field<string>("divisa"))
                                    };
                        ldtReport = loResumen.OrderBy(c => c.cliente).__CopyToDataTable();
                    }
                    else
                    {
                        var loResumen = from item in ldtReport.AsEnumerable()
                                    where item.Field<bool>("facturable") == false     //Sólo se muestran líneas no facturables
                                    group item by new
                                    {
                                        cliente = item.Field<string>("cliente")
                                    } into g
                                    select new
                                    {
                                        cliente = g.Key.cliente,
                                        nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                        importe = g.Sum(y => y.Field<decimal>("importe")),
                                        divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                        divisa = g.Max(y => y.Field<string>("divisa"))
                                    };
                        ldtReport = loResumen.OrderBy(c => c.cliente).__CopyToDataTable();
                    }

                    //Totalizamos siempre
                    if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas &&
                        _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        ldtReport.__Totalizar(new List<String>() { "importe", "divisa_importe" }, 1, "Total final", Clases.Listados._Operacion_Calculo.Suma);
                    }
                    else
                    {
                        ldtReport.__Totalizar(new List<String>() { "importe" }, 1, "Total final", Clases.Listados._Operacion_Calculo.Suma);
                    }
                    break;

            }

            return ldtReport;
        }

        /// <summary>
        /// toControlsOpciones is used directly, so callers must pass a non-null dictionary despite
        /// the default. The lambdas capture that dictionary, so each later checkbox change checks
        /// the combo against the same controls again.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<String, object> toControlsFiltros = null, Dictionary<String, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //El evento CheckedChanged debe capturar cualquier cambio en el propio checkbox, sin importar el origen.
            if (toControlsOpciones.ContainsKey("chResumenporcliente"))
                ((ewcheckbox)toControlsOpciones["chResumenporcliente"]).CheckedChanged += 
                    (sender, e) => chkCliente_CheckedChanged(sender, e, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("chResumenporvendedor"))
                ((ewcheckbox)toControlsOpciones["chResumenporvendedor"]).CheckedChanged += 
                    (sender, e) => chkVendedor_CheckedChanged(sender, e, toControlsOpciones);

            // Sets the combo's starting state; the handlers above only react to later changes.
            _ControlarOpciones(toControlsOpciones);
        }

        /// <summary>
        /// Both handlers only re-run _ControlarOpciones; sender and event data play no part.
        /// </summary>
        private void chkCliente_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones = null)
        {
            _ControlarOpciones(toControlsOpciones);
        }

        private void chkVendedor_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones = null)
        {
            _ControlarOpciones(toControlsOpciones);
        }

        // Este método actualiza la habilitación visual
        private void _ControlarOpciones(Dictionary<String, Object> toControlsOpciones = null)
        {
            // Without the combo there is nothing to enable or disable, so the checkboxes are not
            // read.
            if (!toControlsOpciones.ContainsKey("cmbAgrupadoDetallado")) return;

            // A checkbox missing from the dictionary counts as checked. For example, if only
            // chResumenporcliente is present and unchecked, lResumenPorVendedor stays true and the
            // combo stays enabled; it is disabled only when every checkbox present is unchecked.
            bool lResumenPorCliente = true;
            bool lResumenPorVendedor = true;

            if (toControlsOpciones.ContainsKey("chResumenporcliente"))
                lResumenPorCliente = ((ewcheckbox)toControlsOpciones["chResumenporcliente"]).Checked;

            if (toControlsOpciones.ContainsKey("chResumenporvendedor"))
                lResumenPorVendedor = ((ewcheckbox)toControlsOpciones["chResumenporvendedor"]).Checked;

            // Solo se habilita el combo si alguno está marcado
            ((ewcombobox)toControlsOpciones["cmbAgrupadoDetallado"]).Enabled = lResumenPorCliente || lResumenPorVendedor;
        }
    }
}
