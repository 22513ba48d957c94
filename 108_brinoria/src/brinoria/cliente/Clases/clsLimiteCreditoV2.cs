/*
 * Builds a printable credit-limit breakdown and supplies the DataTable, SQL-filter and date
 * helpers that the rest of the class relies on. The report starts as an empty table with a fixed
 * set of columns. Four section builders then append to it in turn: pending orders, delivery notes,
 * uncontabilised invoices and invoices pending collection. Each section adds a bold title row, one
 * row per document group, a bold TOTAL row and a blank separator. The section data, totals,
 * multi-currency flag and default currency are fields shared across the partial class. The
 * remaining helpers create empty working tables, build SQL fragments, normalise dates and copy a
 * DataTable into a SQL Server table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static brinoria.db.DBfunctions;
using brinoria.@global;
using static brinoria.db.DB;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        /// <summary>
        /// Appends section 4 to the report, grouping rows by company, invoice and instalment order.
        /// The section is only filled when _dtPrevisiones has rows, but the grouped rows themselves
        /// come from a fresh _FacturasPendientesCobros call for _CodigoCliente.
        /// </summary>
        private DataTable ObtenerDatosParaImpresion_FacturasPendientesDeCobro(DataTable datos)
        {
            // The title row is added first so it always appears, even when the section is empty;
            // in that case it carries a zero amount.
            DataRow topTitulo = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "4.- FACTURAS PENDIENTES DE COBRO");
            if (_dtPrevisiones != null && _dtPrevisiones.Rows.Count > 0)
            {
                // Rows are sorted by company and invoice before grouping, so groups come out in
                // that order. Each group keeps the latest date, due date and currency, and sums
                // the amounts. Groups whose summed Importe is exactly zero are dropped: two rows
                // of 100 and -100 for the same invoice and order produce no line.
                var _linqInFilter = from r in _FacturasPendientesCobros(_CodigoCliente, _Idioma, "D", "", "", _Multidivisa).AsEnumerable().Cast<DataRow>().OrderBy(r => r.Field<String>("empresa")).ThenBy(r => r.Field<String>("factura")).ToList()
                                    group r by new
                                    {
                                        Empresa = r.Field<string>("empresa"),
                                        Factura = r.Field<string>("factura"),
                                        Orden = r.Field<Int32>("orden")
                                    } into grp
                                    select new
                                    {
                                        grp.Key.Empresa,
                                        grp.Key.Factura,
                                        grp.Key.Orden,
                                        Fecha = grp.Max(r => r.Field<DateTime>("fecha")),
                                        FVencim = grp.Max(r => r.Field<DateTime>("vencim")),
                                        Divisa = grp.Max(r => r.Field<string>("divisa")),
                                        Importe = grp.Sum(r => r.Field<decimal>("importe")),
                                        ImporteDiv = grp.Sum(r => _Multidivisa ? r.Field<decimal>("importediv") : r.Field<decimal>("importe"))
                                    } into p
                                    where p.Importe.CompareTo(0) != 0
                                    select p;

                // ToList materialises the query once, so the grouping runs a single time before
                // rows are appended to datos.
                foreach (var item in _linqInFilter.ToList())
                {
                    DataRow row = datos.NewRow();
                    row.SetField<String>("Empresa", item.Empresa);
                    row.SetField<String>("Factura", item.Factura);
                    row.SetField<DateTime>("Fecha", item.Fecha);
                    row.SetField<Int32>("Orden", item.Orden);
                    row.SetField<String>("Divisa", item.Divisa);
                    row.SetField<DateTime>("fvencim", item.FVencim);
                    row.SetField<decimal>("Importe", item.Importe);
                    row.SetField<decimal>("ImporteDiv", item.ImporteDiv);
                    datos.Rows.Add(row);
                }
                ////SET TOTAL ROW
                DataRow topTitulo1 = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL");
                // The TOTAL row shows the precomputed _TotalPrevisiones, not a sum of the rows
                // just added, so both figures only agree if that field was filled from the same
                // data.
                topTitulo1.SetField<decimal>("Importe", _TotalPrevisiones);
                // A row with every column null, Bold included, which spaces this section from the
                // next one.
                datos.Rows.Add(datos.NewRow());//ADD SEPARATION ROW
            }
            else
            {
                // Empty-section case: the title row already added stands alone with an Importe of
                // 0, and no TOTAL or separator row is added.
                topTitulo.SetField<decimal>("Importe", 0);
            }
            return datos;
        }
        /// <summary>
        /// Appends section 3 from _dtFacturasPendientesContabilizar, grouping by company, series
        /// and number and keeping groups whose summed importe is non-zero. The TOTAL row uses
        /// _TotalFacturasPendientesContabilizar.
        /// </summary>
        private DataTable ObtenerDatosParaImpresion_FacturasPendientesDeContabilizar(DataTable datos)
        {
            DataRow topTitulo = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "3.- FACTURAS PEDIENTES DE CONTABILIZAR");
            if (_dtFacturasPendientesContabilizar != null && _dtFacturasPendientesContabilizar.Rows.Count > 0)
            {
                var _linqInFilter = from r in _dtFacturasPendientesContabilizar.AsEnumerable().Cast<DataRow>().OrderBy(r => r.Field<String>("serie")).ThenBy(r => r.Field<String>("numero")).ToList()
                                    group r by new
                                    {
                                        Empresa = r.Field<string>("empresa"),
                                        Serie = r.Field<string>("serie"),
                                        Documento = r.Field<string>("numero")
                                    } into grp
                                    select new
                                    {
                                        grp.Key.Empresa,
                                        grp.Key.Serie,
                                        grp.Key.Documento,
                                        Fecha = grp.Max(r => r.Field<DateTime>("fecha")),
                                        Importe = grp.Sum(r => r.Field<decimal>("importe")),
                                    } into p
                                    where p.Importe.CompareTo(0) != 0
                                    select p;

                foreach (var item in _linqInFilter.ToList())
                {
                    DataRow row = datos.NewRow();
                    row.SetField<String>("Empresa", item.Empresa);
                    row.SetField<DateTime>("Fecha", item.Fecha);
                    // Series and number are concatenated into the single Factura column; for
                    // example, series "A" and number "123" print as "A123".
                    row.SetField<String>("Factura", item.Serie + item.Documento);
                    row.SetField<decimal>("Importe", item.Importe);
                    datos.Rows.Add(row);
                }
                ////SET TOTAL ROW
                DataRow topTitulo1 = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL");
                topTitulo1.SetField<decimal>("Importe", _TotalFacturasPendientesContabilizar);
                datos.Rows.Add(datos.NewRow());//ADD SEPARATION ROW
            }
            else
            {
                topTitulo.SetField<decimal>("Importe", 0);
            }
            return datos;
        }
        /// <summary>
        /// Appends section 2 from _dtAlbaranesPendientes, grouping by company, series and document.
        /// The amount summed is the totaldoc column, and the TOTAL row takes
        /// _TotalAlbaranesPendiente.
        /// </summary>
        private DataTable ObtenerDatosParaImpresion_AlbaranesPendientesDeFacturar(DataTable datos)
        {
            DataRow topTitulo = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "2.- ALBARANES PEDIENTES DE FACTURAR");
            if (_dtAlbaranesPendientes != null && _dtAlbaranesPendientes.Rows.Count > 0)
            {
                var _linqInFilter = from r in _dtAlbaranesPendientes.AsEnumerable().Cast<DataRow>().OrderBy(r => r.Field<String>("serie")).ThenBy(r => r.Field<String>("documento")).ToList()
                                    group r by new
                                    {
                                        Empresa = r.Field<string>("empresa"),
                                        Serie = r.Field<string>("serie"),
                                        Documento = r.Field<string>("documento")
                                    } into grp
                                    select new
                                    {
                                        grp.Key.Empresa,
                                        grp.Key.Serie,
                                        grp.Key.Documento,
                                        Fecha = grp.Max(r => r.Field<DateTime>("fecha")),
                                        Importe = grp.Sum(r => r.Field<decimal>("totaldoc")),
                                    } into p
                                    where p.Importe.CompareTo(0) != 0
                                    select p;

                foreach (var item in _linqInFilter.ToList())
                {
                    DataRow row = datos.NewRow();
                    row.SetField<String>("Empresa", item.Empresa);
                    row.SetField<DateTime>("Fecha", item.Fecha);
                    row.SetField<String>("Serie", item.Serie);
                    // Unlike the invoice sections, series and number go into their own Serie and
                    // Número columns.
                    row.SetField<String>("Número", item.Documento);
                    row.SetField<decimal>("Importe", item.Importe);
                    datos.Rows.Add(row);
                }
                ////SET TOTAL ROW
                DataRow topTitulo1 = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL");
                topTitulo1.SetField<decimal>("Importe", _TotalAlbaranesPendiente);
                datos.Rows.Add(datos.NewRow());//ADD SEPARATION ROW
            }
            else
            {
                topTitulo.SetField<decimal>("Importe", 0);
            }
            return datos;
        }
        /// <summary>
        /// Appends section 1 from _dtPedidosPendientesServir, grouping by company, letter and
        /// document number. The amount summed is the pending amount including VAT, and the TOTAL
        /// row takes _TotalPedidosPendiente.
        /// </summary>
        private DataTable ObtenerDatosParaImpresion_PedidosPendientesDeServir(DataTable datos)
        {
            DataRow topTitulo = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "1.- PEDIDOS PENDIENTES DE SERVIR");
            if (_dtPedidosPendientesServir != null && _dtPedidosPendientesServir.Rows.Count > 0)
            {
                //CREATE LINQ
                var _linqInFilter = from r in _dtPedidosPendientesServir.AsEnumerable()
                                    group r by new
                                    {
                                        Empresa = r.Field<string>("empresa"),
                                        Letra = r.Field<string>("Letra"),
                                        Documento = r.Field<string>("documento")
                                    } into grp
                                    select new
                                    {
                                        grp.Key.Empresa,
                                        grp.Key.Letra,
                                        grp.Key.Documento,
                                        Fecha = grp.Max(r => r.Field<DateTime>("fecha")),
                                        Divisa = grp.Max(r => r.Field<string>("divisa")),
                                        Importe = grp.Sum(r => r.Field<decimal>("importeivapte")),
                                        ImporteDiv = grp.Sum(r => _Multidivisa ? r.Field<decimal>("divisa_importeivapte") : r.Field<decimal>("importeivapte"))                                       
                                    } into p
                                    where p.Importe.CompareTo(0) != 0
                                    select p;

                //ADD ROWS
                foreach (var item in _linqInFilter.ToList())
                {
                    DataRow row = datos.NewRow();
                    row.SetField<String>("Empresa", item.Empresa);
                    row.SetField<DateTime>("Fecha", item.Fecha);
                    // The document letter is printed in the Serie column, so orders line up with
                    // the delivery-note layout.
                    row.SetField<String>("Serie", item.Letra);
                    row.SetField<String>("Divisa", item.Divisa);
                    row.SetField<String>("Número", item.Documento);
                    row.SetField<decimal>("Importe", item.Importe);
                    row.SetField<decimal>("ImporteDiv", item.ImporteDiv);
                    datos.Rows.Add(row);
                }

                ////SET TOTAL ROW
                DataRow topTitulo1 = ObtenerDatosParaImpresion_CrearTitulo(ref datos, "Descripción", "TOTAL");
                topTitulo1.SetField<decimal>("Importe", _TotalPedidosPendiente);
                datos.Rows.Add(datos.NewRow());//ADD SEPARATION ROW
            }
            else
            {
                topTitulo.SetField<decimal>("Importe", 0);
            }
            return datos;
        }
        /// <summary>
        /// Creates the empty report table. Every section builder writes to these column names with
        /// SetField, which throws if a name is missing, so renaming a column here means changing
        /// the builders too.
        /// </summary>
        private DataTable ObtenerDatosParaImpresion_CrearEstrucutraTabla()
        {

            DataTable datos = new DataTable();
            DataColumn dcDescripcion = new DataColumn("Descripción", typeof(String));
            DataColumn dcEmpresa = new DataColumn("Empresa", typeof(String));
            DataColumn dcNumero = new DataColumn("Número", typeof(String));
            DataColumn dcSerie = new DataColumn("Serie", typeof(String));
            DataColumn dcFactura = new DataColumn("Factura", typeof(String));
            DataColumn dcFecha = new DataColumn("Fecha", typeof(System.DateTime));
            DataColumn dcOrden = new DataColumn("Orden", typeof(Int32));
            DataColumn dcDivisa = new DataColumn("Divisa", typeof(String));
            DataColumn dcImporte = new DataColumn("Importe", typeof(decimal));
            DataColumn dcImporteDiv = new DataColumn("ImporteDiv", typeof(decimal));
            DataColumn dcVencim = new DataColumn("fvencim", typeof(System.DateTime));
            DataColumn dcFCobro = new DataColumn("fcobro", typeof(System.DateTime));
            DataColumn dcFDescuen = new DataColumn("fdescuen", typeof(System.DateTime));
            DataColumn dcBanco = new DataColumn("Banco", typeof(String));
            // Bold marks the title and TOTAL rows; the data and separator rows leave it null.
            DataColumn dcBold = new DataColumn("Bold", typeof(bool));
            datos.Columns.AddRange(new DataColumn[] { dcDescripcion, dcEmpresa, dcNumero, dcSerie, dcFactura, dcFecha, dcOrden , dcDivisa, dcImporte, dcImporteDiv, dcVencim, dcFCobro, dcFDescuen, dcBanco, dcBold });
            return datos;
        }
        /// <summary>
        /// Adds a row with only the given column and Bold set, and returns it so the caller can
        /// fill in an amount afterwards. The row is already in the table when it is returned, so
        /// later SetField calls change it in place.
        /// </summary>
        private DataRow ObtenerDatosParaImpresion_CrearTitulo(ref DataTable dataTable, string columnName, string titulo)
        {
            DataRow topTitle = dataTable.NewRow();
            topTitle.SetField<String>(columnName, titulo);
            topTitle.SetField<bool>("Bold", true);
            dataTable.Rows.Add(topTitle);
            return topTitle;
        }

        /// <summary>
        /// permitirá copiar una columna de un Datatable en otro columna que puede estar en otro diferente al origen.
        /// En el array deberemos poner la columna de la tabla origen y la columna de la tabla destino. Si no ponemos
        /// la columna destino cogerá el mismo nombre que la columna origen
        /// </summary>
        /// <param name="tdtOrigen">DataTable Origen</param>
        /// <param name="tdtDestino">DataTable Destino</param>
        /// <param name="taColumnas">En cada fila, la columna de origen y la columna en el destino dentro de la tabla</param>
        private void _Copiar_Columnas_DataTable(DataTable tdtOrigen, ref DataTable tdtDestino, object[,] taColumnas)
        {
            int liPos = 0;
            bool llCopiar = false;
            string lcColumnaOrigen = "";
            string lcColumnaDestino = "";
            string lcTipoCampoOrigen = "";
            string lcTipoCampoDestino = "";

            //Comprobamos si todo está bien y que los TIPOS de datos son los mismos.
            for (liPos = 0; liPos < taColumnas.GetLength(0); liPos++)
            {
                // Convert.ToString turns a null array entry into an empty string, so null and
                // blank names are handled the same way.
                lcColumnaOrigen = Convert.ToString(taColumnas[liPos, 0]).Trim();
                lcColumnaDestino = Convert.ToString(taColumnas[liPos, 1]).Trim();
                if (!string.IsNullOrWhiteSpace(lcColumnaOrigen))
                { //Debe tener, por lo menos, la columna origen para poderlos copiar
                    if (string.IsNullOrWhiteSpace(lcColumnaDestino))
                    { //Si no ponemos la columna destino, cogerá el nombre de la columna origen
                        lcColumnaDestino = lcColumnaOrigen;
                    }
                    // Columns[name] returns null for an unknown column, so a name missing from
                    // either table stops the method with an exception before anything is copied.
                    lcTipoCampoOrigen = tdtOrigen.Columns[lcColumnaOrigen].DataType.Name.ToString();
                    lcTipoCampoDestino = tdtDestino.Columns[lcColumnaDestino].DataType.Name.ToString();
                    // A .NET type name is never blank, so this test is true for every entry that
                    // has a source column, and one such entry is enough to enable the copy.
                    if (!string.IsNullOrWhiteSpace(lcTipoCampoOrigen) || lcTipoCampoOrigen == lcTipoCampoDestino)
                    {
                        llCopiar = true;
                    }
                }
            }


            //Una vez comprobado que todo está bien, rellenamos la tabla destino. Utilizamos el array
            if (llCopiar)
            {
                // Each source row becomes one new destination row, with only the listed columns
                // filled; the other destination columns keep their defaults.
                foreach (DataRow lRow in tdtOrigen.Rows)
                {//Recorremos la tabla para copiar la columna
                    DataRow liRow = tdtDestino.NewRow();
                    for (liPos = 0; liPos < taColumnas.GetLength(0); liPos++)
                    {
                        lcColumnaOrigen = Convert.ToString(taColumnas[liPos, 0]).Trim();
                        lcColumnaDestino = Convert.ToString(taColumnas[liPos, 1]).Trim();
                        if (string.IsNullOrWhiteSpace(lcColumnaDestino))
                        { //Si no ponemos la columna destino, cogerá el nombre de la columna origen
                            lcColumnaDestino = lcColumnaOrigen;
                        }
                        liRow[lcColumnaDestino] = lRow[lcColumnaOrigen];
                    }
                    tdtDestino.Rows.Add(liRow);
                    // AcceptChanges runs after each added row, leaving every row in the
                    // destination Unchanged, including rows that were already there.
                    tdtDestino.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Returns an SQL fragment beginning with "and", meant to be appended to an existing WHERE
        /// on a table aliased cl. A client matches through its own code or through CliFinal.
        /// </summary>
        private string _Control_para_ClienteFactura(string tcClienteIni, string tcClienteFin)
        {
            string lcSQLCondicion = "";
            string lcCliFactIni = "";
            string lcCliFactFin = "";
            // Equal bounds give an equality test; for example, "005" and "005" produce cl.Codigo =
            // X or cl.CliFinal = X, where X is the value returned by SQLString. Otherwise both
            // columns are tested against the inclusive range.
            if (tcClienteIni == tcClienteFin)
            {
                lcCliFactIni = SQLString(tcClienteIni, 0);
                lcSQLCondicion = "and (cl.Codigo = " + lcCliFactIni + " or cl.CliFinal = " + lcCliFactIni + ") ";
            }
            else
            {
                lcCliFactIni = SQLString(tcClienteIni, 0);
                lcCliFactFin = SQLString(tcClienteFin, 0);
                lcSQLCondicion = "and ((cl.Codigo >= " + lcCliFactIni + " And cl.Codigo <= " + lcCliFactFin + ") or (cl.CliFinal >= " + lcCliFactIni + " And cl.CliFinal <= " + lcCliFactFin + ")) ";
            }
            return lcSQLCondicion;
        }
        /// <summary>
        /// Returns a currency filter on alias b. An explicit currency always filters by that
        /// currency. A blank currency filters by the default _lcMoneda only when multi-currency is
        /// off, and returns an empty string when it is on.
        /// </summary>
        private string _Control_para_Divisa(string tcDivisa, bool tlActivadoMultiDivisa)
        {
            string lcSQLCondicion = "";

            if (String.IsNullOrWhiteSpace(tcDivisa))
            {
                if (!_VerificarActivadoMultidiva(tlActivadoMultiDivisa))
                {
                    lcSQLCondicion = "And b.Divisa = " + SQLString(_lcMoneda, 0) + " ";
                }
            }
            else
            {
                lcSQLCondicion = "And b.Divisa = " + SQLString(tcDivisa, 0) + " ";
            }
            return lcSQLCondicion;
        }
        /// <summary>
        /// Multi-currency counts as active when either the argument or the _lDivisa field is true.
        /// </summary>
        private bool _VerificarActivadoMultidiva(bool lActivadoMultiDivisa)
        {
            bool llRetorno = false;
            if (lActivadoMultiDivisa || _lDivisa)
            {
                llRetorno = true;
            }
            else
            {
                llRetorno = false;
            }
            return llRetorno;
        }


        /// <summary>
        /// Builds the empty table that holds payments on account. Each spec row gives a column
        /// name, a type name, a number and a flag, which are passed to _Crear_DtTable.
        /// </summary>
        private static DataTable _Crear_DT_Entregas_a_cuentas()
        {
            DataTable dtEntregasCuenta = new DataTable();

            dtEntregasCuenta = _Crear_DtTable(new object[,]
            {
                 { "empresa" ,"string",2,"n" }
                ,{ "numero"  ,"string",10,"n" }
                ,{ "letra"   ,"string",2,"n" }
                ,{ "fecha"   ,"datetime",0,"n" }
                ,{ "entrega" ,"decimal",0,"n" }
                ,{ "entregadiv" ,"decimal",0,"n" }
            });

            return dtEntregasCuenta;
        }
        private static DataTable _CrearDTEfectosImpagados()
        {
            DataTable dtEfectoRiesgoTotales = new DataTable();
            // The width used for the numero and cliente columns is read from the global
            // field-length dictionary, so it follows the configured number of digits.
            int liLenCampoDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            dtEfectoRiesgoTotales = _Crear_DtTable(new object[,]
            {
                 { "empresa" ,  "string",2,"n" }
                ,{ "numero"  ,  "string",liLenCampoDigitos,"n" }
                ,{ "Debe" ,"decimal",0,"n" }
                ,{ "Haber" ,"decimal",0,"n" }
                ,{ "entrega" ,"decimal",0,"n" }
                ,{ "ImporteDiv" ,"decimal",0,"n" }
                ,{ "Divisa" ,"string",3,"n" }
                ,{ "Saldo" ,"decimal",0,"n" }
                ,{ "cliente" ,"string",liLenCampoDigitos,"n" }
                ,{ "total" ,"decimal",0,"n" }
                ,{ "totaldiv" ,"decimal",0,"n" }

            });

            return dtEfectoRiesgoTotales;
        }

        /// <summary>
        /// Builds the empty working table for risk and invoices pending collection. It has per-line
        /// quantities, prices, discounts and base and foreign amounts, plus the client and
        /// final-client codes.
        /// </summary>
        private static DataTable _Crear_DT_Limite_Credito()
        {
            //To create DataTable for Riesgo and Facturas Pendientes Cobrar
            int liLenCampoDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            DataTable dtwDatosLimiteCredito = new DataTable();

            dtwDatosLimiteCredito = _Crear_DtTable(new object[,]
            {
                 { "cliente"    ,"string",liLenCampoDigitos,"n" }
                ,{ "clifinal"   ,"string",liLenCampoDigitos,"n" }
                ,{ "divisa"     ,"string",3,"n" }
                ,{ "empresa"    ,"string",2,"n" }
                ,{ "numero"     ,"string",10,"n" }
                ,{ "letra"      ,"string",2,"n" }
                ,{ "fecha"      ,"datetime",0,"n" }
                ,{ "tipo_pvp"   ,"int",0,"n" }
                ,{ "unidades"   ,"decimal",0,"n" }
                ,{ "servidas"   ,"decimal",0,"n" }
                ,{ "cajas"      ,"decimal",0,"n" }
                ,{ "cajaserv"   ,"decimal",0,"n" }
                ,{ "precio"     ,"decimal",0,"n" }
                ,{ "preciodiv"  ,"decimal",0,"n" }
                ,{ "precioiva"  ,"decimal",0,"n" }
                ,{ "prediviva"  ,"decimal",0,"n" }
                ,{ "dto1"       ,"decimal",0,"n" }
                ,{ "dto2"       ,"decimal",0,"n" }
                ,{ "importe"    ,"decimal",0,"n" }
                ,{ "importediv" ,"decimal",0,"n" }
                ,{ "importeiva" ,"decimal",0,"n" }
                ,{ "impdiviva" ,"decimal",0,"n" }
                ,{ "total" ,"decimal",0,"n" }
                ,{ "totaldiv" ,"decimal",0,"n" }
                ,{ "tipo" ,"int",0,"n" }
            });
            return dtwDatosLimiteCredito;
        }
        /// <summary>
        /// Builds the empty bank-risk table through _Crear_DtTable_Nulls. The spec rows flagged "Y"
        /// or "y", mostly amounts, dates and integer counters, differ from the string columns
        /// flagged "n".
        /// </summary>
        private static DataTable _CrearDTRiegoBancario()
        {
             //To create DataTable for Solo de bancario riesgo bancario
             int liLenCampoDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            DataTable dtRiesgoBancario = new DataTable();
                        
            dtRiesgoBancario = _Crear_DtTable_Nulls(new object[,]
            {
                 { "cliente" ,"string",liLenCampoDigitos,"n" }
                ,{ "nomcli" ,"string",120,"n" }
                ,{ "importe" ,"decimal",0,"Y" }
                ,{ "divisa_importe" ,"decimal",0,"Y" }
                ,{ "divisa" ,"string",8,"n" }
                ,{ "factura" ,"string",10,"n" }
                ,{ "fraexped" ,"string",75,"n" }
                ,{ "referencia" ,"string",25,"n" }
                ,{ "orden" ,"int",0,"Y" }
                ,{ "pagare" ,"string",12,"n" }
                ,{ "emision" ,"datetime",2,"Y" }
                ,{ "cobro" ,"datetime",0,"Y" }
                ,{ "fechades" ,"datetime",0,"Y" }
                ,{ "DiasRiesgo" ,"int",0,"Y" }
                ,{ "banco" ,"string",liLenCampoDigitos,"n" }
                ,{ "nombanc" ,"string",120,"n" }
                ,{ "Origen" ,"string",50,"n" }
                ,{ "vencim" ,"datetime",2,"Y" }
                ,{ "empresa" ,"string",liLenCampoDigitos,"n" }

                ,{ "impagado" ,"int",4,"y" }
                ,{ "pendiente" ,"int",2,"y" }
                ,{ "periodo" ,"int",4,"y" }
                ,{ "remesa" ,"string",10,"y" }

            });
            return dtRiesgoBancario;
        }
        /// <summary>
        /// Runs the row overload on every row and returns the same table instance; no copy is made.
        /// </summary>
        public DataTable _HomegenizarFechaLimite(DataTable dtTable)
        {
            foreach (DataRow row in dtTable.Rows)
            {
                _HomegenizarFechaLimite(row);
            }
            return dtTable;
        }
        /// <summary>
        /// Normalises f_Ingreso so that a null, empty or minimum value is always stored as
        /// DateTime.MinValue. Rows from tables without that column are returned untouched.
        /// </summary>
        public DataRow _HomegenizarFechaLimite(DataRow row)
        {
            if (row.Table.Columns.Contains("f_Ingreso"))
            {
                // IsNull is tested first, so Field<DateTime> is never evaluated on a DBNull value.
                if (row.IsNull("f_Ingreso") || string.IsNullOrEmpty(row["f_Ingreso"].ToString()) || row.Field<DateTime>("f_Ingreso") == DateTime.MinValue)
                {
                    row["f_Ingreso"] = DateTime.MinValue;
                }
            }
            return row;
        }
        /// <summary>
        /// Inclusive range test that accepts the bounds in either order.
        /// </summary>
        public bool _between(DateTime dateToCompare, DateTime dateIni, DateTime dateFin)
        {
            // When dateFin is not after dateIni, the bounds are read in reverse. For example, with
            // dateIni on day 10 and dateFin on day 5, day 7 returns true; with equal bounds only
            // that exact instant matches.
            return ((dateFin > dateIni) ? (dateIni <= (dateToCompare) && dateFin >= (dateToCompare)) : (
                dateIni >= (dateToCompare) && dateFin <= (dateToCompare)
            ));
        }
        private string _TempTableName()
        {
            // The name joins the current tick count with a random number seeded from the current
            // second. It is then qualified by SQLDatabase for the "Gestion" database.
            return SQLDatabase("Gestion", "tmp_" + Convert.ToString(DateTime.Now.Ticks) + "_" + new Random(DateTime.Now.Second).Next().ToString());
        }
        /// <summary>
        /// On equal dates, date1 is returned.
        /// </summary>
        public DateTime _MinDate(DateTime date1, DateTime date2)
        {
            if (date1 <= date2) return date1; else return date2;
        }
        /// <summary>
        /// Truncates to midnight, so _dFechaSistema carries no time of day.
        /// </summary>
        public void ActualizarFechaSistema()
        {
            _dFechaSistema = DateTime.Today;
        }
        /// <summary>
        /// Clears both the company and currency counters together.
        /// </summary>
        protected void _Reset()
        {
            _iTotalEmpresa = _iTotalDivisa = 0;
        }
        /// <summary>
        /// Creates a SQL Server table shaped like dt only if it does not yet exist, then bulk-loads
        /// dt's rows into it. If the table already exists, creation is skipped and the rows are
        /// appended.
        /// </summary>
        private void CreateDTTable(DataTable dt, string tablename)
        {
            string sqlComd = "";
            // The existence check looks under the dbo schema and only for user tables, type U.
            sqlComd += "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[" + tablename + "]') AND type in (N'U'))";
            sqlComd += "BEGIN ";
            sqlComd += "create table " + tablename + "";
            sqlComd += "(";
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Decimal columns map to SQL decimal and every other type becomes varchar(max).
                // For example, a DateTime column is stored as text.
                if (dt.Columns[i].DataType.Name == "Decimal")
                    sqlComd += dt.Columns[i].ColumnName + " decimal";
                else
                    sqlComd += dt.Columns[i].ColumnName + " varchar(max)";

                // A comma goes after every column except the last, so the column list stays valid.
                if (i != (dt.Columns.Count - 1)) sqlComd += ",";
            }
            sqlComd += ") ";
            sqlComd += "END";
            brinoria.db.DB.SQLExec(sqlComd);
            // The copy runs after SQLExec, so the table exists before rows are sent to it.
            CopyData(brinoria.db.DB.Conexion, dt, tablename);
        }
        /// <summary>
        /// Streams every row of dtTable into cTableName on the connection string given. No column
        /// mappings are set, so SqlBulkCopy matches columns by position, and dtTable's column order
        /// must match the table's.
        /// </summary>
        public void CopyData(string cConnStr, DataTable dtTable, string cTableName)
        {
            // TableLock holds a bulk-update lock on the destination for the duration of the copy,
            // and the using block disposes the bulk-copy object and its connection.
            using (System.Data.SqlClient.SqlBulkCopy bulkCopy = new System.Data.SqlClient.SqlBulkCopy(cConnStr, System.Data.SqlClient.SqlBulkCopyOptions.TableLock))
            {
                bulkCopy.DestinationTableName = cTableName;
                bulkCopy.WriteToServer(dtTable);
            }
        }
    }
}
