/*
 * Builds the report of customer promissory notes (pagarés) in the portfolio, each followed by its
 * receivable instalments and a total line. _DataTable reads the notes from PAGARE_C with bank
 * account and customer names, narrowed by FiltrosAutoCartera, then reads PREVI_CL instalments
 * twice: once narrowed by the salesperson and payment-form filters of FiltrosAutoCarteraPrevi,
 * once with no extra filter. A note is listed only if the filtered instalments contain it, but its
 * detail lines come from the unfiltered set, so bold marks the instalments that matched. The other
 * overrides give the Listados base its columns, captions, widths, mask, hidden filter controls and
 * navigation to the note screen, with the salesperson filters switched by the global wl_vencob in
 * both _SetDefaultValues and FiltrosAutoCarteraPrevi.
 */
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.txtbox.UserControls;
using System.Drawing;
namespace brinoria.contabilidad
{
    /// <summary>
    /// Report definition consumed by the Listados base, which calls these overrides to build,
    /// format and navigate the listing.
    /// </summary>
    public class AutoCarteraPagares : Listados
    {
        #region Constructores
        public AutoCarteraPagares() : base()
        {

        }
        #endregion Constructores
        #region Propiedades
        public override string _ReportFile
        {
            // Report layout file name handed to the base for printing.
            get { return "autocarterapagares.report"; }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new one-entry dictionary is built on every read: the key names the button and
                // the value is its caption, where & marks the Windows Forms access key.
                return new Dictionary<string, string>()
                {
                    { "Pagaré", "Ver &pagaré" }
                };
            }
            set
            {
                // Values set here go to the base, but the getter above never reads them back, so
                // the single button stays fixed.
                base._NavigateButtons = value;
            }
        }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // _Navigate does not look at tcKeyNavigate, so any navigate request on a row opens the
            // note screen.
            if (trRow == null)
                return;
            String lcPagare = Convert.ToString(trRow["pagare"]);
            String lcEmpresa = Convert.ToString(trRow["empresa"]);
            String lcCliente = Convert.ToString(trRow["cliente"]);

            // Detail and total rows built by _DataTable leave cliente empty (DBNull converts to an
            // empty string), so only note header rows pass this test and navigate.
            if (!String.IsNullOrWhiteSpace(lcPagare) && !String.IsNullOrWhiteSpace(Convert.ToString(trRow["cliente"])))

            {
                // The note collection screen receives company, customer and note in this order.
                _Navegar(Pantalla.PagareCobro, new List<string>() { lcEmpresa, lcCliente, lcPagare });
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> laColumnas = new List<string>();
                // The entity map is rebuilt on each read of _ReportColumns; each entry ties a
                // report column to its database, table and field, a related column, and whether it
                // is scoped by company.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                this._dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                this._dicDefEntidades.Add("factura", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                this._dicDefEntidades.Add("orden", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "ORDEN", _Relacion = "factura", _Empresa = true });
                this._dicDefEntidades.Add("importe", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "IMPORTE", _Relacion = "factura", _Empresa = true });
                this._dicDefEntidades.Add("asiento", new DefEntidad() { _DB = "COMUNES", _Tabla = "PAGARE_C", _Campo = "ASIENTO", _Relacion = "", _Empresa = false });
                // Visible column order; empresa, filtro and bold exist in the DataTable but are
                // left out of this list.
                laColumnas.Add("pagare");
                laColumnas.Add("cliente");
                laColumnas.Add("nombre");
                laColumnas.Add("recep");
                laColumnas.Add("vencim");
                laColumnas.Add("importe");
                laColumnas.Add("banco");
                laColumnas.Add("nombanc");
                laColumnas.Add("dades");  // entidad + sucursal + dg + cuenta
                laColumnas.Add("remesa");
                return laColumnas;
            }
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {

            // The tldTranslate argument is ignored; captions always come from this fixed map.
            Dictionary<string, string> col = new Dictionary<string, string>()
            {
                { "pagare", "Pagaré"},
                { "cliente", "Cliente"},
                { "nombre", "@Nombre Cliente"},
                { "recep", "Recep." },
                { "vencim", "Vencim."},
                { "importe", "Importe"},
                { "banco", "Banco"},
                { "nombanc", "@Nombre Banco"},
                { "dades", "@Datos Bancarios"},
                { "remesa", "@Remesa Nº"}
            };
            base._SetColumnCaptions(col);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // The argument is ignored and these fixed widths are passed to the base for each
            // listed column.
            Dictionary<string, int> col = new Dictionary<string, int>();
            col.Add("pagare", 90);
            col.Add("cliente", 90);
            col.Add("nombre", 300);
            col.Add("recep", 70);
            col.Add("vencim", 70);
            col.Add("importe", 90);
            col.Add("banco", 70);
            col.Add("nombanc", 200);
            col.Add("dades", 90);
            col.Add("remesa", 90);
            base._SetColumnWidth(col);
        }
        public override void _SetColumnMasks()
        {
            // The currency mask and the base call are applied only when the query returned rows.
            if (this._Resultados.Rows.Count > 0)
            {
                // Amount mask taken from the currency configuration, stored as the "Mascara"
                // extended property of the importe column.
                String lcImporte = _DivisaConfig._DivisaMascaraImporte;

                if (_Resultados.Columns.Contains("importe"))
                {
                    this._Resultados.Columns["importe"].ExtendedProperties.Add("Mascara", lcImporte);
                }
                base._SetColumnMasks();
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Convert.ToInt32 turns a null variable into 0, so a missing setting counts as no
            // accounting advisor.
            Int32 lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            // With solution 1 or an accounting advisor all three salesperson filters are hidden;
            // toControlsFiltros must not be null here and each found control must be a
            // txtVendedorDesdeHasta, or Hide is called on null.
            if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
            {
                if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta"))
                {
                    (toControlsFiltros["txtVendedorDesdeHasta"] as txtVendedorDesdeHasta).Hide();
                }

                if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta1"))
                {
                    (toControlsFiltros["txtVendedorDesdeHasta1"] as txtVendedorDesdeHasta).Hide();
                }

                if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta2"))
                {
                    (toControlsFiltros["txtVendedorDesdeHasta2"] as txtVendedorDesdeHasta).Hide();
                }
            }
            else
            {
                // With wl_vencob off the first two salesperson controls are hidden and
                // txtVendedorDesdeHasta2 stays, matching the Vendedor2 filters
                // FiltrosAutoCarteraPrevi reads in that case; with it on only the third is hidden.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob")))
                {
                    if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta"))
                    {
                        (toControlsFiltros["txtVendedorDesdeHasta"] as txtVendedorDesdeHasta).Hide();
                    }

                    if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta1"))
                    {
                        (toControlsFiltros["txtVendedorDesdeHasta1"] as txtVendedorDesdeHasta).Hide();
                    }
                }
                else
                {
                    if (toControlsFiltros.ContainsKey("txtVendedorDesdeHasta2"))
                    {
                        (toControlsFiltros["txtVendedorDesdeHasta2"] as txtVendedorDesdeHasta).Hide();
                    }
                }
            }

            // Base defaults run after the hiding, with the same dictionaries.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            //Columnas no visibles
            toListColumsNoVisibles = new List<string>() { "excedido" };
            base._SetVisibilityColumns(toListColumsNoVisibles);
        }

        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                // Rows whose filtro column is true are drawn in red text on white; the key is a
                // row expression evaluated by the base.
                return new Dictionary<string, Dictionary<string, object>>
                    {
                        { "[filtro] = true", new Dictionary<string, object>
                            {
                                { "backcolor", Color.White },
                                { "forecolor", Color.Red}
                            }
                        }
                    };
            }

            // Setting passes to the base, but the getter keeps returning its own rule.
            set => base.AnalisisResultados = value;

        }

        #endregion Propiedades

        #region Métodos
        public override Boolean _Valid()
        {
            // Base validation still runs for its effects, but its result is discarded and the
            // report always counts as valid.
            base._Valid();
            return true;
        }
        public override DataTable _DataTable()
        {
            DataTable ldtTablaPagaresC = new DataTable();
            DataTable ldtTablaPrevi_CLAsientos = new DataTable();
            DataTable ldtTablaPrevi_CLRemesas = new DataTable();

            // Fragments from FiltrosAutoCartera are appended right after the company condition, so
            // each must carry its own leading AND.
            string lcWhere = string.Empty;
            lcWhere = this.FiltrosAutoCartera();

            // Notes come sorted by due date, so note groups in the output follow due date order;
            // _Consolida limits the companies read.
            DB.SQLExec(" SELECT pag.empresa, pag.pagare, pag.cliente, pag.f_recep, pag.remesa, pag.f_vto, pag.importe, cue.nombre AS nombanc, pag.banco, cli.nombre AS nomcli,"
                + "pag.entidad + ' ' + pag.sucursal + ' ' + pag.dg + ' ' + pag.cuenta AS dades "
                + " FROM " + DB.SQLDatabase("GESTION", "PAGARE_C") + " pag "
                + " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " cue ON pag.banco = cue.codigo "
                + " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli on pag.cliente = cli.codigo "
                + " WHERE " + EW_GLOBAL._Consolida("pag.Empresa")
                + lcWhere
                + " AND pag.f_ingreso = null "
                + " ORDER BY pag.f_vto ", ref ldtTablaPagaresC);

            string lcWhereAux = string.Empty;
            lcWhereAux = this.FiltrosAutoCarteraPrevi();

            // Filtered instalments: only those tied to a note, narrowed by salesperson and payment
            // form; they decide which notes appear and which detail lines turn bold.
            DB.SQLExec(" SELECT empresa, factura, orden, cliente, vencim, importe, banco, pagare, vendedor, f_pago " +
                " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " p " +
                " WHERE " + EW_GLOBAL._Consolida("empresa") +
                " AND Pagare != ''" +
                lcWhereAux
                , ref ldtTablaPrevi_CLRemesas);

            // Same query with no salesperson or payment filter; it supplies every detail line of a
            // listed note.
            DB.SQLExec(" SELECT empresa, factura, orden, cliente, vencim, importe, banco, pagare, vendedor, f_pago " +
                " FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " p " +
                " WHERE " + EW_GLOBAL._Consolida("empresa") +
                " AND Pagare != ''"
                , ref ldtTablaPrevi_CLAsientos);

            // Output table with one header row per note, one row per instalment and one total row;
            // bold flags the header, matched instalments and totals.
            DataTable tabla = new DataTable();
            tabla.Columns.Add("empresa", typeof(string));
            tabla.Columns.Add("pagare", typeof(string));
            tabla.Columns.Add("cliente", typeof(string));
            tabla.Columns.Add("nombre", typeof(string));
            tabla.Columns.Add("recep", typeof(DateTime));
            tabla.Columns.Add("vencim", typeof(DateTime));
            tabla.Columns.Add("importe", typeof(decimal));
            tabla.Columns.Add("banco", typeof(string));
            tabla.Columns.Add("nombanc", typeof(string));
            tabla.Columns.Add("dades", typeof(string));
            tabla.Columns.Add("remesa", typeof(string));
            tabla.Columns.Add("filtro", typeof(bool));
            tabla.Columns.Add("bold", typeof(bool));

            foreach (DataRow ldrPagare in ldtTablaPagaresC.Rows)
            {
                String lcPagare = ldrPagare["pagare"].ToString();
                String lcEmpresa = ldrPagare["empresa"].ToString();
                String lcCliente = ldrPagare["cliente"].ToString();
                Decimal lnImportePagare = Convert.ToDecimal(ldrPagare["importe"]);
                Decimal lnTotalPagare = 0;

                // A note enters only when at least one filtered instalment carries its number and
                // no row with that pagare text exists yet, so a note number repeated across
                // companies or customers is listed once, for its earliest due date.
                if (ldtTablaPrevi_CLRemesas.AsEnumerable().Where(x => x.Field<string>("pagare") == lcPagare).ToList().Count > 0 && 
                    tabla.AsEnumerable().Where(x => x.Field<string>("pagare") == lcPagare).ToList().Count == 0)
                {
                    DataRow ldrPagareRow = tabla.NewRow();
                    ldrPagareRow["empresa"] = ldrPagare["empresa"];
                    ldrPagareRow["pagare"] = ldrPagare["pagare"];
                    ldrPagareRow["cliente"] = ldrPagare["cliente"];
                    ldrPagareRow["nombre"] = ldrPagare["nomcli"];
                    ldrPagareRow["recep"] = ldrPagare["f_recep"];
                    ldrPagareRow["vencim"] = ldrPagare["f_vto"];
                    ldrPagareRow["importe"] = ldrPagare["importe"];
                    ldrPagareRow["banco"] = ldrPagare["banco"];
                    ldrPagareRow["nombanc"] = ldrPagare["nombanc"];
                    ldrPagareRow["dades"] = ldrPagare["dades"];
                    // A remittance number of "0" is shown as a single space.
                    ldrPagareRow["remesa"] = ldrPagare["remesa"].ToString() != "0" ? ldrPagare["remesa"] : ' ';
                    ldrPagareRow["bold"] = true;
                    tabla.Rows.Add(ldrPagareRow);

                    // Detail lines must match company, customer and note number, taken from the
                    // unfiltered instalments.
                    foreach (DataRow ldrPrevi in ldtTablaPrevi_CLAsientos.AsEnumerable().Where(x => x.Field<string>("empresa") == lcEmpresa && x.Field<string>("cliente") == lcCliente && x.Field<string>("pagare") == lcPagare).ToList())
                    {
                        DataRow ldrPreviRow = tabla.NewRow();
                        // The pagare column is reused for the invoice reference: factura "F12 "
                        // with orden 3 gives "F12/3".
                        ldrPreviRow["pagare"] = ldrPrevi["factura"].ToString().Trim() + "/" + ldrPrevi["orden"].ToString().Trim();
                        ldrPreviRow["vencim"] = Convert.ToDateTime(ldrPrevi["vencim"]);
                        ldrPreviRow["importe"] = Convert.ToDecimal(ldrPrevi["importe"]);

                        // An instalment is bold only when its amount differs from the note amount,
                        // the filter dropped some of the note's instalments (counts by note number
                        // alone), and this one survived the filter. Example: note 300 with
                        // instalments 100 and 200, filter keeps only the 100, so the 100 line is
                        // bold.
                        if (lnImportePagare != Convert.ToDecimal(ldrPrevi["importe"]))
                        {
                            if (ldtTablaPrevi_CLAsientos.AsEnumerable().Where(x => x.Field<string>("pagare") == lcPagare).ToList().Count()
                                !=
                               ldtTablaPrevi_CLRemesas.AsEnumerable().Where(x => x.Field<string>("pagare") == lcPagare).ToList().Count())
                            {
                                // Field<Int32> requires orden to come back as an int column and
                                // throws otherwise.
                                if (ldtTablaPrevi_CLRemesas.AsEnumerable().Where(x => x.Field<string>("pagare") == lcPagare && x.Field<string>("factura") == ldrPrevi["factura"].ToString() && x.Field<Int32>("orden") == Convert.ToInt32(ldrPrevi["orden"])).ToList().Count > 0)
                                {
                                    ldrPreviRow["bold"] = true;
                                }
                            }
                        }
                        tabla.Rows.Add(ldrPreviRow);
                        // The total adds every detail line, bold or not, so it reflects the whole
                        // note and not just the filtered part.
                        lnTotalPagare += Convert.ToDecimal(ldrPrevi["importe"]);
                    }

                    //Ponemos en negrita el total de cada pagaré
                    if (lnTotalPagare != 0)
                    {
                        // A total row is added only for a nonzero sum, so a note with no matching
                        // detail lines gets no total; instalments of 100 and 200 give 300.
                        DataRow ltrTotalPagare = tabla.NewRow();
                        ltrTotalPagare["nombre"] = "TOTAL PAGARÉS";
                        ltrTotalPagare["importe"] = lnTotalPagare;
                        ltrTotalPagare["bold"] = true;
                        tabla.Rows.Add(ltrTotalPagare);
                    }
                }
            }
            return tabla;
        }

        /// <summary>
        /// Customer, due date, customer route and bank filters, each appended with AND; route uses
        /// the cli alias joined in the note query.
        /// </summary>
        private string FiltrosAutoCartera()
        {
            string lcWhere = string.Empty;
            lcWhere += _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Cliente, "pag", "cliente", Listados._Operador_Condicional.And);
            lcWhere += _Filtro_Fecha(this._Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "pag", "f_vto", Listados._Operador_Condicional.And);
            lcWhere += _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Ruta, "cli", "ruta", Listados._Operador_Condicional.And);
            lcWhere += _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.Banco, "pag", "banco", Listados._Operador_Condicional.And);

            return lcWhere;
        }

        /// <summary>
        /// Salesperson and payment-form conditions for the PREVI_CL queries, using alias p; which
        /// salesperson keys are read depends on wl_vencob.
        /// </summary>
        private string FiltrosAutoCarteraPrevi()
        {
            string lcWhereAux = string.Empty;
            // With wl_vencob on, single salesperson and single collector can both apply, each as
            // an equality.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencob")))
            {
                //cuando la variable global está marcada
                if (this._Filtros.ContainsKey("VendedorUnico"))
                {
                    lcWhereAux += " AND p.vendedor = " + DB.SQLString(this._Filtros["VendedorUnico"]);
                }
                if (this._Filtros.ContainsKey("Vendedor1Unico"))
                {
                    lcWhereAux += " AND p.cobrador = " + DB.SQLString(this._Filtros["Vendedor1Unico"]);
                }
            }
            else
            {

                //cuando la variable global está desmarcada
                if (this._Filtros.ContainsKey("Vendedor2Unico"))
                {
                    lcWhereAux += " AND p.vendedor = " + DB.SQLString(this._Filtros["Vendedor2Unico"]);
                }
                else if (this._Filtros.ContainsKey("Vendedor2Lista"))
                {

                    //Cargamos los filtros de la Lista del listado de vendedores2 seleccionados si los hay
                    object loVendedor2Lista = null;
                    this._Filtros.TryGetValue("Vendedor2Lista", out loVendedor2Lista);

                    if (loVendedor2Lista != null)
                    {
                        /* Si es una preferencia llega como cadena con la lista de vendedores:
                       loVendedor2Lista = "VEN1, VEN2" */
                        List<string> laListaVendedor2 = null;
                        // A list saved as a preference arrives as one comma-separated string and
                        // is split without trimming, so any space after a comma stays in the
                        // value.
                        if (loVendedor2Lista is string)
                        {
                            laListaVendedor2 = new List<string>(loVendedor2Lista.ToString().Split(','));
                        }
                        else
                        {
                            // Any value other than a string must be a List<string>, or the cast
                            // throws.
                            laListaVendedor2 = (List<string>)loVendedor2Lista;
                        }

                        List<string> listaVendedores = new List<string>();

                        //Convertimos la lista en una lista que pueda utilizar SQL
                        laListaVendedor2.ForEach(loEle =>
                        {
                            listaVendedores.Add(Convert.ToString(loEle));
                        });

                        var lcListaVendedor2 = listaVendedores.ToList();


                        // Builds one IN clause with each value passed through DB.SQLString; values
                        // A and B give " AND p.vendedor IN (" + quoted A + "," + quoted B + ")".
                        lcWhereAux = " AND p.vendedor IN (";
                        int i = 0;
                        foreach (string ldr in lcListaVendedor2)
                        {
                            i++;
                            lcWhereAux += DB.SQLString(ldr);
                            // The closing parenthesis follows the last value; every earlier value
                            // is followed by a comma.
                            if (lcListaVendedor2.Count == i)
                            {
                                lcWhereAux += ")";
                            }
                            else
                            {
                                lcWhereAux += ",";
                            }
                        }
                    }
                }
                else if (this._Filtros.ContainsKey("Vendedor2Desde") && this._Filtros.ContainsKey("Vendedor2Hasta"))
                {
                    //comprobamos si hay rango de vendedores2
                    lcWhereAux += " AND p.vendedor >= " + DB.SQLString(this._Filtros["Vendedor2Desde"]) +
                            " AND p.vendedor <= " + DB.SQLString(this._Filtros["Vendedor2Hasta"]);
                }
                else if (!this._Filtros.ContainsKey("Vendedor2Desde") && this._Filtros.ContainsKey("Vendedor2Hasta"))
                {
                    lcWhereAux += "AND p.vendedor <= " + DB.SQLString(this._Filtros["Vendedor2Hasta"]);
                }
                else if (this._Filtros.ContainsKey("Vendedor2Desde") && !this._Filtros.ContainsKey("Vendedor2Hasta"))
                {
                    lcWhereAux += " AND p.vendedor >= " + DB.SQLString(this._Filtros["Vendedor2Desde"]);
                }

            }
            // The payment-form filter applies in both wl_vencob modes and is appended last.
            lcWhereAux += _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.FPago, "p", "f_pago", Listados._Operador_Condicional.And);
            return lcWhereAux;
        }
        #endregion Métodos
    }
}
