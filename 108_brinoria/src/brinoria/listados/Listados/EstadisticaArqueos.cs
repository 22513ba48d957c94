/*
 * Produces a cash-count statistic per period and currency from the arqueo detail lines, plus three
 * charts over the same figures. _ConvertVisualFiltersOptionsToObjects must run first, because the
 * _cFiltro value it sets decides whether the query groups by day or by month and how the period
 * label is written. _DataTable builds an empty wide table with
 * _Estadistica_Arqueos_CrearDataTableAcumulados, fills it in _Estadistica_Acumulada from the rows
 * of _Estadistica_Arqueos_Consulta, groups it by currency code, renames the payment-method columns
 * and relabels total rows in maquillarInforme. _SetGraficasConfig registers the ventas,
 * operaciones and desglose charts, and _NavigateGrafica copies _Resultados so that
 * maquillafeInfografica can keep only the chosen chart's columns. The payment-method list is read
 * from F_COBROS in several places, so the column set and chart series follow that table's contents
 * at each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.listados.Listados
{
    public class EstadisticaArqueos : brinoria.listados.Clases.Listados
    {

        #region CONSTANTES

            // Títulos de columnas comunes para todas las consultas
            private const string COL_FechaT = "FechaT";
            private const string COL_Fecha = "Fecha";
            private const string COL_Divisa = "Divisa";
            /// <summary>
            /// DataTable matches column names case-insensitively when only one column matches,
            /// which is why the lower-cased forms used against SQL results, such as "divisa_cod" or
            /// "fecha", also reach these columns.
            /// </summary>
            private const string COL_CodDivisa = "Divisa_cod";
            /// <summary>
            /// Raw query fields: tipo holds a movement code with a leading space, such as " VT",
            /// and importe holds the summed amount in the line's currency.
            /// </summary>
            private const string CAMPO_Tipo = "tipo";
            private const string CAMPO_Importe = "importe";

            // Títulos de columnas comunes para el filtro Estadística acumulada
            private const string COL_Tickets = "Tickets";
            private const string COL_Albas = "Albaranes";
            private const string COL_Factus = "Facturas";
            private const string COL_Total = "Total";
            private const string COL_Repos = "Reposiciones";
            private const string COL_CobrTk = "Cobros tickets";
            private const string COL_ValeF = "Vales Efectuados";
            private const string COL_EntrP = "Entregas pedidos";
            private const string COL_EntrA = "Entregas albaranes";
            private const string COL_CobrF = "Cobros facturas";
            private const string COL_CobrV = "Cobros varios";
            private const string COL_Retir = "Retiros";
            private const string COL_PagoF = "Pagos facturas";
            private const string COL_PagoV = "Pagos varios";
            private const string COL_TotalO = "Total operaciones";
            private const string COL_Contao = "Contado";
            private const string COL_Tarjet = "Tarjetas";
            private const string COL_Vales = "Vales";
            /// <summary>
            /// The two spaces make this name differ from COL_ValeF, so _DataTable can add it as a
            /// second column holding a copy of the vouchers figure; maquillafeInfografica always
            /// drops it again.
            /// </summary>
            private const string COL_ValeF1 = "Vales  Efectuados";
            private const string COL_TotaDe = "Total desglose";
        #endregion

            #region Métodos publicos

            /// <summary>
            /// Accepts every filter combination; its only effect is to point the chart X axis at
            /// the period label column.
            /// </summary>
            public override bool _Valid()
            {
                _Eje_X_Graficos = EstadisticaArqueos.COL_Fecha;
                return true;
            }

            public override string _ReportFile
            {
                get { return "list_estadistica_arqueos.report"; }
            }

            public override List<string> _ReportColumns
            {
                get
                {
                    // Fixed column names only; the per-payment-method columns built from F_COBROS
                    // are named at run time and are not part of this list.
                    return new List<string>()
                {
                    COL_FechaT,
                    COL_Fecha,
                    COL_Divisa, 
                    COL_CodDivisa,
                    CAMPO_Tipo,
                    CAMPO_Importe,
                    COL_Tickets,
                    COL_Albas,
                    COL_Factus,
                    COL_Total,
                    COL_Repos,
                    COL_CobrTk,
                    COL_ValeF,
                    COL_EntrP,
                    COL_EntrA,
                    COL_CobrF,
                    COL_CobrV,
                    COL_Retir,
                    COL_PagoF,
                    COL_PagoV,
                    COL_TotalO,
                    COL_ValeF1,
                    COL_TotaDe
                };
                }
            }

            public override void _ConvertVisualFiltersOptionsToObjects(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
            {
                // The base conversion fills _Opciones first, and only then is the daily/monthly
                // combo read from it.
                base._ConvertVisualFiltersOptionsToObjects(toFiltrosVisuals, toOpcionesVisuals);

                if (_Opciones.ContainsKey("nDiariaMensualcomb"))
                {
                    object o = null;
                    _Opciones.TryGetValue("nDiariaMensualcomb", out o);

                    if (o != null)
                    {
                        // Value "1" selects monthly. "0" and any other text fall to the shared
                        // default and select daily. For example, " 1 " trims to "1" and gives
                        // mensual. A key that is present with a null value leaves _cFiltro
                        // unchanged.
                        switch (Convert.ToString(o).ToLower().Trim())
                        {
                            default:
                            case "0": //diaria
                                _cFiltro = "diaria";
                                break;

                            case "1": //mensual
                                _cFiltro = "mensual";
                                break;
                        }
                    }
                }
                else
                {
                    // Without the option the report is daily.
                    _cFiltro = "diaria";
                }
            }

            public override void _NavigateGrafica(string tcKeyGrafica)
            {
                // Nothing happens when the listing has no rows. This also keeps
                // maquillafeInfografica from running on an empty table, since it writes to the
                // last row.
                if (_Resultados.Rows.Count > 0)
                {
                    // The chart works on a copy, so the column and row removals below never touch
                    // the _Resultados shown in the listing.
                    DataTable ldtInforme = _Resultados.Copy();

                    //Generar _Listado de gráfica
                    _SetColumnCaptions();

                    // Each key matches one chart registered in _SetGraficasConfig; an unrecognised
                    // key leaves the copy with all its columns.
                    switch (tcKeyGrafica)
                    {
                        case ("ventas"):
                            maquillafeInfografica(ref ldtInforme, TipoAcumulado.VentasCaja);
                            break;
                        case ("operaciones"):
                            maquillafeInfografica(ref ldtInforme, TipoAcumulado.Operaciones);
                            break;
                        case ("desglose"):
                            maquillafeInfografica(ref ldtInforme, TipoAcumulado.DesgloseCaja);
                            break;
                    }

                    //"Si existe la propiedad desde la base de datos la elimino porque estropeaba la gráfica."
                    foreach (DataColumn ldc in ldtInforme.Columns)
                    {
                        if (ldc.ExtendedProperties.ContainsKey("Width"))
                        {
                            ldc.ExtendedProperties.Remove("Width");
                        }
                    }

                    // The cleaned copy becomes the chart's data source before the base class shows
                    // it.
                    _Graficas[tcKeyGrafica]._Listado = ldtInforme.__ToListado(false);
                    base._NavigateGrafica(tcKeyGrafica);
                }
            }

            public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
            {
                base._SetColumnCaptions(tldTranslate);
            }

            #endregion

        #region Métodos privados
        /// <summary>
        /// Set by _ConvertVisualFiltersOptionsToObjects. The query and label code test only for
        /// "diaria", so the initial empty value behaves as monthly.
        /// </summary>
        private string _cFiltro = string.Empty;
        private string _cOpcionEjecucion = string.Empty;
        /// <summary>
        /// Backing store for _NavigateButtonsGraficas: it maps each chart key to its button caption
        /// and is filled alongside _Graficas.
        /// </summary>
        private Dictionary<string, string> _dicNavigateButtonsGraficas = new Dictionary<string, string>();
        /// <summary>
        /// Joins SQL fragments; as whitespace it does not change the statement.
        /// </summary>
        private static String nlnea = Environment.NewLine;
        /// <summary>
        /// Picks which column group maquillafeInfografica keeps for a chart.
        /// </summary>
        private enum TipoAcumulado
        {
            VentasCaja = 0,
            Operaciones = 1,
            DesgloseCaja = 2
        }

        /// <summary>
        /// Tags every numeric column except the first with the same Mascara display mask.
        /// ExtendedProperties.Add fails on an existing key, so a table must pass through here only
        /// once.
        /// </summary>
        private void FormatearColumnas(ref DataTable tdtDades, string mascaraDeMaximaPrecision)
        {
            string ldtSetDeDatosKind = string.Empty;

            // Starts at 1, which skips column 0, FechaT, a date column in the table built by
            // _Estadistica_Acumulada.
            for (int i = 1; i < tdtDades.Columns.Count; i++)
            {
                ldtSetDeDatosKind = tdtDades.Columns[i].DataType.Name.ToString();
                if (ldtSetDeDatosKind == "Int32" || ldtSetDeDatosKind == "Double" || ldtSetDeDatosKind == "Decimal")
                {
                    tdtDades.Columns[i].ExtendedProperties.Add("Mascara", mascaraDeMaximaPrecision);
                }
            }
        }

        /// <summary>
        /// With all currencies selected no chart is offered: both dictionaries are emptied and the
        /// base configuration is not called.
        /// </summary>
        public override void _SetGraficasConfig()
        {

            if (!_DivisaConfig._DivisaTodas)
            {
                base._SetGraficasConfig();

                Grafica llstGrafica = null;

                #region Ventas
                Grafica lGraficaVentas = new Grafica();
                lGraficaVentas._Listado = this;
                lGraficaVentas._Titulo = "Estadística de arqueos - Ventas";
                // X is the Fecha column, which after _DataTable holds the period label text, not a
                // date.
                lGraficaVentas._X = new Grafica.GraficaEje(COL_Fecha, COL_Fecha, "");

                lGraficaVentas._Y.Add(new Grafica.GraficaEje("Importe tickets", COL_Tickets, ""));
                lGraficaVentas._Y.Add(new Grafica.GraficaEje("Importe albaranes", COL_Albas, ""));
                lGraficaVentas._Y.Add(new Grafica.GraficaEje("Importe facturas", COL_Factus, ""));
                lGraficaVentas._Y.Add(new Grafica.GraficaEje("Importe total", COL_Total, ""));

                // A chart is added only if its key is absent, so repeated calls keep the first
                // registration and drop the freshly built object.
                _Graficas.TryGetValue("ventas", out llstGrafica);
                if (llstGrafica == null)
                {
                    _Graficas.Add("ventas", lGraficaVentas);
                    _NavigateButtonsGraficas.Add("ventas", "Gráfica de ventas");
                }
                #endregion

                #region Operaciones de caja
                Grafica lGraficaCaja = new Grafica();
                lGraficaCaja._Listado = this;
                lGraficaCaja._Titulo = "Estadística de arqueos - Operaciones de caja";
                lGraficaCaja._X = new Grafica.GraficaEje(COL_Fecha, COL_Fecha, "");

                lGraficaCaja._Y.Add(new Grafica.GraficaEje("Total reposiciones", COL_Repos, ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje(COL_CobrTk, COL_CobrTk, ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje("Vales efectuados", "Vales efectuados", ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje("Total entregas a pedidos", COL_EntrP, ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje("Total entregas a cuenta", "Entregas", ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje(COL_CobrF, COL_CobrF, ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje(COL_CobrV, COL_CobrV, ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje(COL_Retir, COL_Retir, ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje(COL_PagoF, COL_PagoF, ""));
                lGraficaCaja._Y.Add(new Grafica.GraficaEje(COL_PagoV, COL_PagoV, ""));

                lGraficaCaja._Y.Add(new Grafica.GraficaEje(COL_TotalO, COL_TotalO, ""));

                _Graficas.TryGetValue("operaciones", out llstGrafica);
                if (llstGrafica == null)
                {
                    _Graficas.Add("operaciones", lGraficaCaja);
                    _NavigateButtonsGraficas.Add("operaciones", "Gráfica de operaciones de caja");
                }
                #endregion

                #region Desglose de caja
                Grafica lGraficaDesglose = new Grafica();
                lGraficaDesglose._Listado = this;
                lGraficaDesglose._Titulo = "Estadística de arqueos - Desglose de caja";
                lGraficaDesglose._X = new Grafica.GraficaEje(COL_Fecha, COL_Fecha, "");

                lGraficaDesglose._Y.Add(new Grafica.GraficaEje("_Vales efectuados", "Vales efectuados", ""));

                DataTable ldtCobros = new DataTable();
                string ldtNombreCobrosCodigo = string.Empty;

                // Adds one series per payment method, named by the trimmed F_COBROS nombre. Those
                // are the names the "O"+codigo columns take once _DataTable renames them to their
                // captions.
                DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("TPV", "F_COBROS"), ref ldtCobros);

                foreach (DataRow ldrCobro in ldtCobros.Rows)
                {
                    ldtNombreCobrosCodigo = Convert.ToString(ldrCobro["nombre"]).TrimEnd();
                    lGraficaDesglose._Y.Add(new Grafica.GraficaEje(ldtNombreCobrosCodigo, ldtNombreCobrosCodigo, ""));
                }

                lGraficaDesglose._Y.Add(new Grafica.GraficaEje(COL_TotaDe, COL_TotaDe, ""));

                _Graficas.TryGetValue("desglose", out llstGrafica);
                if (llstGrafica == null)
                {
                    _Graficas.Add("desglose", lGraficaDesglose);
                    _NavigateButtonsGraficas.Add("desglose", "Gráfica de desglose de caja");
                }
                #endregion
            }
            else
            {
                _NavigateButtonsGraficas.Clear();
                _Graficas.Clear();
            }
        }

        public override Dictionary<string, string> _NavigateButtonsGraficas
        {
            get { return _dicNavigateButtonsGraficas; }
            set { _dicNavigateButtonsGraficas = value; }
        }
        #endregion

        #region Consultas

        /// <summary>
        /// Turns the per-period table into the final listing. The steps below depend on the column
        /// order created by _Estadistica_Arqueos_CrearDataTableAcumulados.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable ldtResultado = new DataTable();
            Int32 liIndex;
            string lcSetDeDatosKind = "";

            ldtResultado = _Estadistica_Acumulada();

            // Index of the last column, taken before grouping; the rename loop further down walks
            // backwards from it.
            liIndex = ldtResultado.Columns.Count - 1;
            ldtResultado.PrimaryKey = null;

            // maquillarInforme later recognises header and total rows by a null Fecha, so these
            // columns must accept nulls.
            ldtResultado.Columns[COL_CodDivisa.ToLower()].AllowDBNull = true;
            ldtResultado.Columns[COL_Fecha.ToLower()].AllowDBNull = true;

            ewMascara ldtMascaraMaxima = new ewMascara();
            Divisa._obtenerMascarasMaximas(out ldtMascaraMaxima, out ldtMascaraMaxima);
            // Every numeric column gets the widest currency mask before grouping.
            FormatearColumnas(ref ldtResultado, ldtMascaraMaxima._Mascara_Net);

            #region Agrupación final
            List<string> lslColsGroupBy = new List<string>() { COL_CodDivisa.ToLower() };
            List<string> lslColsString = new List<string>() { EstadisticaArqueos.COL_Divisa };
            List<string> lslColsNum = new List<string>();
            DataColumn ldcColumn;

            // Only numeric columns to the right of Divisa are aggregated. FechaT and Fecha lie to
            // its left, and Divisa_cod is a string.
            for (int i = ldtResultado.Columns[EstadisticaArqueos.COL_Divisa].Ordinal + 1; i < ldtResultado.Columns.Count; i++)
            {
                lcSetDeDatosKind = ldtResultado.Columns[i].DataType.Name.ToString();
                if (lcSetDeDatosKind == "Int32" || lcSetDeDatosKind == "Double" || lcSetDeDatosKind == "Decimal")
                {
                    lslColsNum.Add(ldtResultado.Columns[i].ColumnName);
                }
            }

            if (ldtResultado.Rows.Count > 0)
            {
                // Grouping is skipped on an empty table.
                ldtResultado = ldtResultado.__Agrupar(lslColsGroupBy, lslColsString, lslColsNum, true, COL_Divisa.ToLower(), false);
            };
            #endregion

            // When the selection is not exactly the company currency (wc_moneda), rows whose
            // divisa text contains "divisa" or equals "TOTAL FINAL" are deleted from the grouped
            // table.
            if (((_DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim()) || _DivisaConfig._DivisaTodas) && ldtResultado.Rows.Count > 0)
            {
                for (int lIndice = 0; lIndice < ldtResultado.Rows.Count; lIndice++)
                {
                    DataRow wldr = ldtResultado.Rows[lIndice];
                    string columnvalue = "";

                    columnvalue = wldr["divisa"].ToString().Trim();
                    if (columnvalue.Contains("divisa") || columnvalue == "TOTAL FINAL") { ldtResultado.Rows[lIndice].Delete(); }
                }
            }

            // Walks back to Total operaciones, which covers the payment-method columns, O__ and
            // Total desglose; the last of these starts with T and is left alone. Each column whose
            // name starts with "O" and that has a caption is either merged into an existing column
            // named like its caption or renamed to it. For example, codigo 01 with nombre
            // "Efectivo " gives O01 with caption "Efectivo", which is renamed when no Efectivo
            // column exists. Walking backwards keeps a removal from shifting the columns still to
            // visit.
            while (!ldtResultado.Columns[liIndex].ColumnName.Equals(COL_TotalO) && liIndex >= 0)
            {
                if ((ldtResultado.Columns[liIndex].ColumnName.Substring(0, 1) == "O") && !String.IsNullOrWhiteSpace(ldtResultado.Columns[liIndex].Caption))
                {
                    if (ldtResultado.Columns.Contains(ldtResultado.Columns[liIndex].Caption))
                    {
                        foreach (DataRow wldr in ldtResultado.Rows)
                        {
                            if (wldr[liIndex] != null)
                            {
                                wldr[ldtResultado.Columns[liIndex].Caption] = wldr[liIndex];
                            }
                        }

                        ldtResultado.Columns.Remove(ldtResultado.Columns[liIndex].ColumnName);
                    }
                    else
                    {
                        ldtResultado.Columns[liIndex].ColumnName = ldtResultado.Columns[liIndex].Caption;
                    }
                }

                liIndex--;
            }


            // Drops a titulo column if one is present.
            if (ldtResultado.Columns.Contains("titulo"))
            {
                ldtResultado.Columns.Remove("titulo");
            }

            // maquillarInforme removes rows by position, so it runs only when there are rows.
            if (ldtResultado.Rows.Count > 0)
            {
                maquillarInforme(ref ldtResultado);
            }

            // On an empty result, the grouping columns that maquillarInforme would otherwise have
            // removed are dropped here instead.
            if (ldtResultado.Rows.Count == 0)
            {
                if (ldtResultado.Columns.Contains("divisa")) { ldtResultado.Columns.Remove("divisa"); }
                if (ldtResultado.Columns.Contains("divisa_cod")) { ldtResultado.Columns.Remove("divisa_cod"); }
                if (ldtResultado.Columns.Contains(COL_FechaT)) { ldtResultado.Columns.Remove(COL_FechaT); }
            }

            liIndex = ldtResultado.Columns.Count - 1;

            // Adds the duplicate vouchers column and places it third from the right when there are
            // rows, or second from the right when there are none. For example, with 24 columns
            // after the add it lands at index 21 or 22.
            ldcColumn = ldtResultado.Columns.Add(COL_ValeF1, typeof(Decimal));
            ldtResultado.Columns[COL_ValeF1].DefaultValue = 0;
            ldtResultado.Columns[COL_ValeF1].ExtendedProperties.Add("Mascara", ldtMascaraMaxima._Mascara_Net);
            ldcColumn.SetOrdinal(ldtResultado.Columns.Count - 3);

            if (ldtResultado.Rows.Count > 0)
            {
                ldcColumn.SetOrdinal(ldtResultado.Columns.Count - 3);
            }
            else
            {
                ldcColumn.SetOrdinal(ldtResultado.Columns.Count - 2);
            }

            // Copies each row's Vales Efectuados value into the duplicate column.
            foreach (DataRow ldr in ldtResultado.Rows)
            {
                ldr[COL_ValeF1] = ldr[COL_ValeF];
            }

            return ldtResultado;
        }

        /// <summary>
        /// Turns the header and total rows left by grouping into labelled rows and strips the
        /// grouping columns.
        /// </summary>
        private void maquillarInforme(ref DataTable ldtInforme)
        {
            DataRow ldrFila = null;
            int liPosicion = -1;
            string ldtCampoOrdenacion = "";
            string ldvTituloDivisa = "";

            // With only the company currency selected, the first row and then the row before the
            // last are removed by position, so the table needs at least three rows here.
            if (divisaEmpresaEnSeleccion())
            {
                ldtCampoOrdenacion = COL_Fecha;
                ldtInforme.Rows.RemoveAt(0); //---->elimina el primer renglon
                ldtInforme.Rows.RemoveAt(ldtInforme.Rows.Count - 2);
            }
            else
            {
                ldtCampoOrdenacion = COL_Fecha;
            }

            // Only rows with a null Fecha are touched, that is, rows without a period of their
            // own.
            for (int liFila = 0; liFila < ldtInforme.Rows.Count; liFila++)
            {
                if (ldtInforme.Rows[liFila][COL_Fecha].Equals(DBNull.Value))
                {
                    ldrFila = ldtInforme.Rows[liFila];

                    liPosicion = ldrFila[COL_Divisa.ToLower()].ToString().IndexOf("TOTAL");

                    // A row containing TOTAL becomes a labelled total. Its divisa is cleared, and
                    // Fecha gets "TOTAL FINAL", or "TOTAL FINAL (title)" using the title saved
                    // from the last header row. For example, a header "X - Euro" saves "Euro" and
                    // is deleted, and a later subtotal then reads "TOTAL FINAL (Euro)".
                    if (liPosicion >= 0)
                    {
                        liPosicion = ldrFila[COL_Divisa.ToLower()].ToString().IndexOf("TOTAL FINAL");

                        ldrFila[COL_Divisa.ToLower()] = "";

                        if (liPosicion >= 0)
                        {
                            ldrFila[ldtCampoOrdenacion] = "TOTAL FINAL";
                        }
                        else
                        {
                            ldrFila[ldtCampoOrdenacion] = string.Concat("TOTAL FINAL (", ldvTituloDivisa, ")");
                        }
                    }
                    else
                    {
                        // A row containing " - " is a currency header. The text after the
                        // separator is kept for the next total and the row is deleted. A total met
                        // before any header gets an empty title.
                        liPosicion = ldrFila[COL_Divisa.ToLower()].ToString().IndexOf(" - ");
                        if (liPosicion >= 0)
                        {
                            ldvTituloDivisa = ((string)ldrFila[COL_Divisa.ToLower()]).Substring(liPosicion + 3);

                            ldtInforme.Rows[liFila].Delete();
                        }
                    }
                }
            }

            #region Elimina columnas agrupacion
            // Columns.Remove throws if a column is absent, so both grouping columns must still
            // exist here.
            ldtInforme.Columns.Remove(COL_FechaT);
            ldtInforme.Columns.Remove(COL_CodDivisa);
            #endregion
        }

        /// <summary>
        /// Pivots the raw rows, one per period, type and currency, into one row per period and
        /// currency with a column per movement type.
        /// </summary>
        private DataTable _Estadistica_Acumulada()
        {
            DataTable ldtAcumulado = new DataTable();
            DataTable ldtResultado = new DataTable();
            DataTable ldtCobros = new DataTable();
            string ldtNombreCobrosCodigo = string.Empty;
            int liPosicion = 0;

            ldtAcumulado = _Estadistica_Arqueos_CrearDataTableAcumulados();
            ldtResultado = _Estadistica_Arqueos_Consulta(_Filtros, _Opciones, _Ejercicios);

            foreach (DataRow ldr in ldtResultado.Rows)
            {
                // Looks up the row for this period (FechaT) and currency code and creates it on
                // first sight. In monthly mode ldr["fecha"] reaches the Fecha column added by the
                // query method, which holds the first day of the month.
                DataRow[] ldrAux = ldtAcumulado.Select("FechaT = " + DB.SQLString(ldr["fecha"]) + " AND " + COL_CodDivisa.ToLower() + " = " + DB.SQLString(ldr[COL_CodDivisa.ToLower()]));
                if (ldrAux == null || ldrAux.Length == 0)
                {
                    DataRow ldrEApunte = ldtAcumulado.NewRow();

                    ldrEApunte["FechaT"] = ldr["fecha"];
                    ldrEApunte[COL_Divisa.ToLower()] = ldr[COL_Divisa.ToLower()];
                    ldrEApunte[COL_CodDivisa.ToLower()] = ldr[COL_CodDivisa.ToLower()];

                    // The period label is "dd-MM-yyyy" for daily, and otherwise the month name in
                    // the current culture, " - " and the year.
                    if (_cFiltro == "diaria")
                    {
                        ldrEApunte["fecha"] = Convert.ToDateTime(ldr["fecha"]).ToString("dd-MM-yyyy");
                    }
                    else
                    {
                        ldrEApunte["fecha"] = Convert.ToDateTime(ldr["fecha"]).ToString("MMMM") + " - " + Convert.ToString(Convert.ToDateTime(ldr["fecha"]).Year);
                    }

                    ldtAcumulado.Rows.Add(ldrEApunte);
                }

                // Searches again so that a row just added is found too; its index is used for all
                // writes below.
                ldrAux = ldtAcumulado.Select("FechaT = " + DB.SQLString(ldr["fecha"]) + " AND " + COL_CodDivisa.ToLower() + " = " + DB.SQLString(ldr[COL_CodDivisa.ToLower()]));
                liPosicion = ldtAcumulado.Rows.IndexOf(ldrAux[0]);

                // Type codes carry a leading space, so the second character is the category
                // letter, and tipo must have at least two characters or Substring throws. Sales
                // codes (V) other than " VE" set their own column and add to Total. For example, "
                // VT" 100 and " VA" 50 for one period give Tickets 100, Albaranes 50 and Total
                // 150. The per-type columns are assigned rather than added, which relies on the
                // query returning one row per period, type and currency.
                if (Convert.ToString(ldr[CAMPO_Tipo]).Substring(1, 1) == "V" && Convert.ToString(ldr[CAMPO_Tipo]) != " VE")
                {
                    switch (Convert.ToString(ldr["tipo"]))
                    {
                        case " VT":
                            ldtAcumulado.Rows[liPosicion][COL_Tickets] = ldr[CAMPO_Importe];
                            break;
                        case " VA":
                            ldtAcumulado.Rows[liPosicion][COL_Albas] = ldr[CAMPO_Importe];
                            break;
                        case " VF":
                            ldtAcumulado.Rows[liPosicion][COL_Factus] = ldr[CAMPO_Importe];
                            break;
                    }

                    ldtAcumulado.Rows[liPosicion][COL_Total] = Convert.ToDecimal(ldtAcumulado.Rows[liPosicion][COL_Total]) + Convert.ToDecimal(ldr[CAMPO_Importe]);
                }

                // " VE" and any code whose second character is not V and whose first is not O
                // count as cash operations. A known code fills its column, and every such row,
                // known or not, is added to Total operaciones. " VE" therefore counts here and not
                // in the sales total.
                if (Convert.ToString(ldr[CAMPO_Tipo]) == " VE" || (Convert.ToString(ldr[CAMPO_Tipo]).Substring(1, 1) != "V" && Convert.ToString(ldr[CAMPO_Tipo]).Substring(0, 1) != "O"))
                {
                    switch (Convert.ToString(ldr["tipo"]))
                    {
                        case " RP":
                            ldtAcumulado.Rows[liPosicion][COL_Repos] = ldr[CAMPO_Importe];
                            break;
                        case " CT":
                            ldtAcumulado.Rows[liPosicion][COL_CobrTk] = ldr[CAMPO_Importe];
                            break;
                        case " VE":
                            ldtAcumulado.Rows[liPosicion][COL_ValeF] = ldr[CAMPO_Importe];
                            break;
                        case " EC":
                            ldtAcumulado.Rows[liPosicion][COL_EntrA] = ldr[CAMPO_Importe];
                            break;
                        case " EP":
                            ldtAcumulado.Rows[liPosicion][COL_EntrP] = ldr[CAMPO_Importe];
                            break;
                        case " CF":
                            ldtAcumulado.Rows[liPosicion][COL_CobrF] = ldr[CAMPO_Importe];
                            break;
                        case " CV":
                            ldtAcumulado.Rows[liPosicion][COL_CobrV] = ldr[CAMPO_Importe];
                            break;
                        case " RT":
                            ldtAcumulado.Rows[liPosicion][COL_Retir] = ldr[CAMPO_Importe];
                            break;
                        case " PF":
                            ldtAcumulado.Rows[liPosicion][COL_PagoF] = ldr[CAMPO_Importe];
                            break;
                        case " PV":
                            ldtAcumulado.Rows[liPosicion][COL_PagoV] = ldr[CAMPO_Importe];
                            break;
                    }

                    ldtAcumulado.Rows[liPosicion][COL_TotalO] = Convert.ToDecimal(ldtAcumulado.Rows[liPosicion][COL_TotalO]) + Convert.ToDecimal(ldr[CAMPO_Importe]);
                }

                // Codes starting with O name a payment-method column built from F_COBROS, or O__.
                // The amount is added to that column and to Total desglose. An O code with no
                // matching column is ignored.
                if (Convert.ToString(ldr[CAMPO_Tipo]).Substring(0, 1) == "O" && ldtAcumulado.Columns.Contains(Convert.ToString(ldr[CAMPO_Tipo])))
                {
                    ldtAcumulado.Rows[liPosicion][Convert.ToString(ldr[CAMPO_Tipo])] = Convert.ToDecimal(ldtAcumulado.Rows[liPosicion][Convert.ToString(ldr[CAMPO_Tipo])]) + Convert.ToDecimal(ldr[CAMPO_Importe]);
                    ldtAcumulado.Rows[liPosicion][COL_TotaDe.ToLower()] = Convert.ToDecimal(ldtAcumulado.Rows[liPosicion][COL_TotaDe.ToLower()]) + Convert.ToDecimal(ldr[CAMPO_Importe]);
                }
            }

            return ldtAcumulado;
        }

        /// <summary>
        /// Obtenemos los datos en bruto para generar la estadística de arqueos
        /// </summary>
        private DataTable _Estadistica_Arqueos_Consulta(Dictionary<string, object> toFiltros, Dictionary<string, object> toOpciones = null, string[] toEjercicios = null)
        {
            DataTable ldtResultado = new DataTable();
            bool lbResultado = true;
            string lcSql = string.Empty;

            // Both branches read D_ARQUEO detail lines joined to their ARQUEOS header and to
            // MONEDA. They filter by company consolidation, the current exercise wc_any, the date
            // and till filters and the currency selection, and return the sum of importediv as
            // importe.
            if (_cFiltro == "diaria")
            {
                lcSql = " SELECT fecha, tipo, divisa, divisa_cod, sum(divisa_importe) AS importe " + nlnea;
                lcSql += " FROM ( SELECT arq.fecha fecha, des.tipo tipo, " + Divisa._ObtenerSqlDivisa("m","divisa") + ", " + nlnea;
                lcSql += " m.codigo as divisa_cod, des.importe AS importe , des.importediv AS divisa_importe " + nlnea;
                
                lcSql += " FROM " + DB.SQLDatabase("TPV", "D_ARQUEO") + " des " + nlnea;
                lcSql += " LEFT JOIN " + DB.SQLDatabase("TPV", "ARQUEOS") + " arq " + nlnea;
                lcSql += " ON arq.empresa = des.empresa AND arq.ejercicio = des.ejercicio AND arq.numero = des.arqueo " + nlnea;
                lcSql += " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON des.moneda = m.codigo " + nlnea;

                lcSql += " WHERE " + EW_GLOBAL._Consolida("arq.empresa") + " " + nlnea;
                lcSql += " AND arq.ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) + " " + nlnea;

                lcSql += _Filtro_Fecha(toFiltros, _Tipo_Filtro_Fecha.Fecha, "arq", "fecha", _Operador_Condicional.And) + nlnea;
                lcSql += _Filtro_String(toFiltros, _Tipo_Filtro_String.Caja, "arq", "caja", _Operador_Condicional.And) + nlnea;

                lcSql += _DivisaConfig.ObtenerFiltroDivisa("MONEDA", "des") + " ) sub " + nlnea;

                lcSql += " GROUP BY fecha, tipo, divisa, divisa_cod " + nlnea;
                lcSql += " ORDER BY divisa, fecha ";



                // When exercises are passed in, the statement runs through SQLExecEjer with that
                // list; otherwise it runs through SQLExec.
                if (toEjercicios != null && toEjercicios.Length > 0)
                {
                    lbResultado = DB.SQLExecEjer(lcSql, ref ldtResultado, toEjercicios);
                }
                else
                {
                    lbResultado = DB.SQLExec(lcSql, ref ldtResultado);
                }
            }
            else
            {
                // The monthly query groups by year and month, so each type and currency yields one
                // row per month.
                lcSql = " SELECT  anyo,  mes, tipo, divisa, divisa_cod,  sum(divisa_importe ) as importe  " + nlnea;
                lcSql += " FROM ( SELECT fecha, Year(arq.fecha) AS anyo, Month(arq.fecha) AS mes, des.tipo, " + Divisa._ObtenerSqlDivisa("m", "divisa") + "," + nlnea;
                lcSql += " m.codigo as divisa_cod, des.importe as importe, des.importediv divisa_importe " + nlnea;

                lcSql += " FROM " + DB.SQLDatabase("TPV", "D_ARQUEO") + " des " + nlnea;
                lcSql += " LEFT JOIN " + DB.SQLDatabase("TPV", "ARQUEOS") + " arq " + nlnea;
                lcSql += " ON arq.empresa = des.empresa AND arq.ejercicio = des.ejercicio AND arq.numero = des.arqueo " + nlnea;
                lcSql += " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON des.moneda = m.codigo " + nlnea;

                lcSql += " WHERE " + EW_GLOBAL._Consolida("arq.empresa") + " " + nlnea;
                lcSql += " AND arq.ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) + " " + nlnea;

                lcSql += _Filtro_Fecha(toFiltros, _Tipo_Filtro_Fecha.Fecha, "arq", "fecha", _Operador_Condicional.And) + nlnea;
                lcSql += _Filtro_String(toFiltros, _Tipo_Filtro_String.Caja, "arq", "caja", _Operador_Condicional.And) + nlnea;

                lcSql += _DivisaConfig.ObtenerFiltroDivisa("MONEDA", "des") + " ) sub " + nlnea;

                lcSql += " GROUP BY anyo, mes, tipo, divisa, divisa_cod " + nlnea;
                lcSql += " ORDER BY divisa, anyo, mes ";



                if (toEjercicios != null && toEjercicios.Length > 0)
                {
                    lbResultado = DB.SQLExecEjer(lcSql, ref ldtResultado, toEjercicios);
                }
                else
                {
                    lbResultado = DB.SQLExec(lcSql, ref ldtResultado);
                }

                // Adds a DateTime Fecha set to the first day of the row's month, built as
                // "01/mes/anyo" and parsed with the current culture, which must read it day first.
                // _Estadistica_Acumulada uses this column as the period key. It is not added when
                // the query failed.
                if (lbResultado)
                {
                    ldtResultado.Columns.Add(COL_Fecha, typeof(DateTime));
                    int filas = ldtResultado.Rows.Count;
                    for (int filaCounter = 0; filaCounter < filas; filaCounter++)
                    {
                        ldtResultado.Rows[filaCounter][COL_Fecha] = DateTime.Parse("01/" + Convert.ToString(ldtResultado.Rows[filaCounter]["mes"]) + "/" + Convert.ToString(ldtResultado.Rows[filaCounter]["anyo"]));
                    }
                }
            }

            return ldtResultado;
        }

        /// <summary>
        /// Builds the empty wide table. The column order matters to _DataTable, which scans back
        /// from the right end to Total operaciones.
        /// </summary>
        private DataTable _Estadistica_Arqueos_CrearDataTableAcumulados()
        {
            DataTable ldtTabla = new DataTable();
            DataTable ldtCobros = new DataTable();
            string ldtNombreCobrosCodigo = string.Empty;

            ldtTabla.Columns.Add(COL_FechaT, typeof(DateTime));
            ldtTabla.Columns.Add(COL_Fecha, typeof(string));
            ldtTabla.Columns.Add(COL_Divisa, typeof(string));
            ldtTabla.Columns.Add(COL_CodDivisa, typeof(string));

            // Every amount column defaults to 0, so new rows can be summed with Convert.ToDecimal,
            // which would throw on a null value.
            ldtTabla.Columns.Add(COL_Tickets, typeof(decimal));
            ldtTabla.Columns[COL_Tickets].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_Albas, typeof(decimal));
            ldtTabla.Columns[COL_Albas].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_Factus, typeof(decimal));
            ldtTabla.Columns[COL_Factus].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_Total, typeof(decimal));
            ldtTabla.Columns[COL_Total].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_Repos, typeof(decimal));
            ldtTabla.Columns[COL_Repos].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_CobrTk, typeof(decimal));
            ldtTabla.Columns[COL_CobrTk].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_ValeF, typeof(decimal));
            ldtTabla.Columns[COL_ValeF].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_EntrP, typeof(decimal));
            ldtTabla.Columns[COL_EntrP].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_EntrA, typeof(decimal));
            ldtTabla.Columns[COL_EntrA].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_CobrF, typeof(decimal));
            ldtTabla.Columns[COL_CobrF].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_CobrV, typeof(decimal));
            ldtTabla.Columns[COL_CobrV].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_Retir, typeof(decimal));
            ldtTabla.Columns[COL_Retir].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_PagoF, typeof(decimal));
            ldtTabla.Columns[COL_PagoF].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_PagoV, typeof(decimal));
            ldtTabla.Columns[COL_PagoV].DefaultValue = 0;

            ldtTabla.Columns.Add(COL_TotalO, typeof(decimal));
            ldtTabla.Columns[COL_TotalO].DefaultValue = 0;

            ldtCobros = new DataTable();
            ldtNombreCobrosCodigo = string.Empty;
            // Adds one column per F_COBROS row, named "O"+codigo with the trimmed nombre as
            // caption; for example, codigo 01 gives O01. A repeated codigo would make Columns.Add
            // throw.
            DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("TPV", "F_COBROS"), ref ldtCobros);

            foreach (DataRow ldrCobro in ldtCobros.Rows)
            {
                ldtNombreCobrosCodigo = "O" + Convert.ToString(ldrCobro["codigo"]);
                ldtTabla.Columns.Add(ldtNombreCobrosCodigo, typeof(decimal));
                ldtTabla.Columns[ldtNombreCobrosCodigo].DefaultValue = 0;
                ldtTabla.Columns[ldtNombreCobrosCodigo].Caption = Convert.ToString(ldrCobro["nombre"]).TrimEnd();
            }

            // O__ collects rows of type "O__"; its caption is what the rename loop in _DataTable
            // uses as the new name.
            ldtTabla.Columns.Add("O__", typeof(decimal));
            ldtTabla.Columns["O__"].DefaultValue = 0;
            ldtTabla.Columns["O__"].Caption = "Vales efectuados";

            ldtTabla.Columns.Add(COL_TotaDe, typeof(decimal));
            ldtTabla.Columns[COL_TotaDe].DefaultValue = 0;
            ldtTabla.Columns[COL_TotaDe].Caption = COL_TotaDe;
            
            return ldtTabla;
        }

        /// <summary>
        /// Trims a copy of the results down to the rows and columns of one chart.
        /// </summary>
        private void maquillafeInfografica(ref DataTable datosDeGrafica, TipoAcumulado tipoGrafica)
        {
            int contador = 0;
            string sTipoGrafica = "TOTAL";

            // Removes rows without a period or flagged bold, but never the last row, which stays
            // as the chart's total row. Removing a row leaves contador unchanged, so the row that
            // moves into that index is checked next. A row that throws is logged and skipped
            // instead of stopping the loop.
            while (contador < datosDeGrafica.Rows.Count - 1)
            {
                try
                {
                    if (datosDeGrafica.Rows[contador][COL_Fecha].Equals(DBNull.Value) || (datosDeGrafica.Columns.Contains("bold") && !String.IsNullOrWhiteSpace(datosDeGrafica.Rows[contador]["bold"].ToString()) && Convert.ToBoolean(datosDeGrafica.Rows[contador]["bold"])))
                    {
                        datosDeGrafica.Rows.RemoveAt(contador);
                    }
                    else
                    {
                        contador++;
                    }
                }
                catch (Exception ex)
                {
                    contador++;
                    DB.Registrar_Error(ex);
                }
            }

            //Grafica común, antes de dividir en mensual y diaria, eliminar columnas solo mostradas en estadistica acumulada
            if (tipoGrafica != TipoAcumulado.VentasCaja)
            {
                // Columns.Remove throws on a missing name, so these fixed columns must exist in
                // _Resultados, as _DataTable produces them when there are rows.
                datosDeGrafica.Columns.Remove(COL_Tickets);
                datosDeGrafica.Columns.Remove(COL_Albas);
                datosDeGrafica.Columns.Remove(COL_Factus);
                datosDeGrafica.Columns.Remove(COL_Total);
            }

            if (tipoGrafica != TipoAcumulado.Operaciones)
            {
                datosDeGrafica.Columns.Remove(COL_Repos);
                datosDeGrafica.Columns.Remove(COL_CobrTk);
                datosDeGrafica.Columns.Remove(COL_EntrP);
                datosDeGrafica.Columns.Remove(COL_EntrA);
                datosDeGrafica.Columns.Remove(COL_CobrF);
                datosDeGrafica.Columns.Remove(COL_CobrV);
                datosDeGrafica.Columns.Remove(COL_Retir);
                datosDeGrafica.Columns.Remove(COL_PagoF);
                datosDeGrafica.Columns.Remove(COL_PagoV);
                datosDeGrafica.Columns.Remove(COL_TotalO);
            }

            if (tipoGrafica != TipoAcumulado.DesgloseCaja)
            {
                DataTable ldtCobros = new DataTable();
                string ldtNombreCobrosCodigo = string.Empty;
                DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("TPV", "F_COBROS"), ref ldtCobros);

                // Payment columns are removed under either name, because _DataTable may have
                // renamed an O code column to its F_COBROS nombre.
                foreach (DataRow ldrCobro in ldtCobros.Rows)
                {
                    ldtNombreCobrosCodigo = "O" + Convert.ToString(ldrCobro["codigo"]);
                    if (datosDeGrafica.Columns.Contains(ldtNombreCobrosCodigo))
                    {
                        datosDeGrafica.Columns.Remove(ldtNombreCobrosCodigo);
                    }
                    else if (datosDeGrafica.Columns.Contains(Convert.ToString(ldrCobro["nombre"]).Trim()))
                    {
                        datosDeGrafica.Columns.Remove(Convert.ToString(ldrCobro["nombre"]).Trim());
                    }
                }

                if (datosDeGrafica.Columns.Contains("O__"))
                {
                    datosDeGrafica.Columns.Remove("O__");
                }

                if (datosDeGrafica.Columns.Contains(COL_TotaDe))
                {
                    datosDeGrafica.Columns.Remove(COL_TotaDe);
                }
            }

            // Vales Efectuados is kept for the operations and desglose charts, while the duplicate
            // column is dropped from every chart.
            if (tipoGrafica != TipoAcumulado.DesgloseCaja && tipoGrafica != TipoAcumulado.Operaciones)
            {
                datosDeGrafica.Columns.Remove(COL_ValeF);
            }

            datosDeGrafica.Columns.Remove(COL_ValeF1);

            //Añadir a captionos de columnas simbolo de divisa
            foreach (DataColumn dt in datosDeGrafica.Columns)
            {
                if (dt.ColumnName != EstadisticaArqueos.COL_Fecha && dt.ColumnName != "bold")
                {
                    dt.Caption += " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";
                }
            }

            switch (tipoGrafica)
            {
                case TipoAcumulado.VentasCaja:
                    sTipoGrafica += " VENTAS";
                    break;
                case TipoAcumulado.Operaciones:
                    sTipoGrafica += " OPERACIONES CAJA";
                    break;
                case TipoAcumulado.DesgloseCaja:
                    sTipoGrafica += " DESGLOSE CAJA";
                    break;
            }

            // The kept last row is relabelled, for example "TOTAL VENTAS" for the sales chart.
            datosDeGrafica.Rows[datosDeGrafica.Rows.Count - 1][COL_Fecha] = sTipoGrafica;
        }

        private bool divisaEmpresaEnSeleccion()
        {
            // True only when a single currency is selected and it equals the company currency
            // wc_moneda; maquillarInforme then removes rows by position.
            return _DivisaConfig._DivisaCodigo == Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim() && !_DivisaConfig._DivisaTodas;
        }
        #endregion
    }
}
