/*
 * Builds a sales-by-cash-register listing from the TPV and GESTION databases in one of three
 * layouts, chosen by the integer option nAgrupadoDesglosad: 0 groups totals per register, 1 lists
 * each document, and 2 breaks each document down by tax type. _DataTable turns the filters and
 * options into one SQL query and runs it, across the selected exercises when there are any. It
 * then passes the rows to _VentasCajaAgru, _VentasCajaDesg or _VentasCajaDesgIva, which regroup
 * the rows, add totals and relabel the subtotal rows. _ReportFile, _ReportColumns,
 * _SetColumnCaptions and _NavigateButtons read the same option on every call, so they stay in step
 * with the data. _Valid rejects a run with no document type, or one that mixes the tax breakdown
 * with tickets or albaranes, and _SetDefaultValues prepares the filter and option controls.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using brinoria.listados.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Each override reads nAgrupadoDesglosad again on every call instead of caching it, so the
    /// report file, column list and data shape all follow whatever the option holds at that moment.
    /// </summary>
    public class VentasCajas : Clases.Listados
    {
        // variables GLOBAL
        string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// When set, the client column in both queries comes from Cl.ClienteErp instead of
        /// Cl.Codigo.
        /// </summary>
        bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// In _Navigate this flag alone decides whether a ticket or albaran number carries a
        /// three-character prefix that must be removed, and together with _lSerFact it decides how
        /// an invoice number is split.
        /// </summary>
        bool _lFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
        /// <summary>
        /// Only read together with _lFactSer: when both are true, the first two characters of an
        /// invoice number are treated as its series.
        /// </summary>
        bool _lSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// True only when both global flags are true; when false, _DataTable adds a clause that
        /// keeps the query to the current exercise year held in wc_any.
        /// </summary>
        bool _llejercicioautomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));

        // variables de control
        public int _nArqueo = -1;
        /// <summary>
        /// When true, the amount comes from the document header totals (Totaldoc/Totaldiv) instead
        /// of a sum over the detail lines.
        /// </summary>
        public bool _lIvaIncluido;

        /// <summary>
        /// When it holds any entry, _FiltroArqueo filters by these values and the date range filter
        /// is skipped; it takes precedence over _nArqueo.
        /// </summary>
        public Dictionary<string, object> _nArqueos = new Dictionary<string, object>();


        /// <summary>
        /// Any option value other than 0 or 1 falls through to the IVA breakdown layout, matching
        /// the default branch used elsewhere for mode 2.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (this._Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                {
                    return "list_ventas_cajas.Agrupado.report";
                }
                else if (this._Opcion_Entero("nAgrupadoDesglosad", 0) == 1)
                {
                    return "list_ventas_cajas.Desglosado.report";
                }
                else
                {
                    return "list_ventas_cajas.DesglosadoIva.report";
                }
            }

        }


        //----------------------------------------------
        // metodos
        //----------------------------------------------

        #region " Metodos "

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Starts empty, so a mode outside 0 to 2 passes an empty caption set to the base
            // class.
            Dictionary<string, string> ldCaptions = new Dictionary<string, string>();
            switch (this._Opcion_Entero("nAgrupadoDesglosad", 0))
            {
                //Agrupado
                case 0:
                    ldCaptions = new Dictionary<string, string>
                    {
                        { "caja", "Caja" },
                        { "nombrecaja", "Nombre" },
                        { "importe", "Importe" }
                    };
                    break;
                //Desglosado
                case 1:
                    ldCaptions = new Dictionary<string, string>
                    {
                        { "codtitulo", "Caja" },
                        { "nombrecaja", "Nombre" },
                        { "serie", "Serie" },
                        { "documento", "Documento" },
                        { "fecha", "Fecha" },
                        { "importe", "Importe" }
                    };
                    break;
                //DesglosadoIva
                case 2:
                    // The divisa_ captions append the symbol of the configured currency, and the
                    // tax captions use _cDesIvaIgic so the label follows whichever tax name is
                    // configured.
                    ldCaptions = new Dictionary<string, string>
                    {
                        { "tipo", "Tipo" },
                        { "documento", "Documento" },
                        { "fecha", "Fecha" },
                        { "cliente", "Cliente" },
                        { "nombrecliente", "Nombre" },
                        { "baseimp", "Base Imponible" },
                        { "divisa_baseimp", "@" + brinoria.functions.Translate._This._Get("baseimp", "Base imponible") + " (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" },
                        { "prc_iva", "*% " + _cDesIvaIgic },
                        { "impiva", "*" + _cDesIvaIgic },
                        { "divisa_impiva", "@" + brinoria.functions.Translate._This._Get("impiva", "*" + _cDesIvaIgic) + " (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" },
                        { "prc_rec", "% Recargo" },
                        { "imprec", "Recargo" },
                        { "divisa_imprec", "@" + brinoria.functions.Translate._This._Get("imprec", "Recargo") + " (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" },
                        { "prc_ret", "% Retención" },
                        { "impret", "Retención" },
                        { "divisa_impret", "@" + brinoria.functions.Translate._This._Get("impret", "Retención") + " (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" },
                        { "imptotal", "Total" },
                        { "divisa_imptotal", "@" + brinoria.functions.Translate._This._Get("total", "Total") + " (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" }
                    };
                    break;
            }

            // The base class applies the chosen captions; it runs after the switch so it receives
            // the dictionary for the current mode.
            base._SetColumnCaptions(ldCaptions);

        }


        public override void _SetColumnMasks()
        {
            // Columns only exist once _DataTable has produced results, so the method does nothing
            // before that.
            if (_Resultados == null) return;

            // Only the four currency-converted tax amount columns get the currency amount mask;
            // every other column is left to the base class.
            foreach (DataColumn ldCol in _Resultados.Columns)
            {
                string lcColumName = ldCol.ColumnName.ToString().Trim();
                switch (lcColumName)
                {
                    case "divisa_baseimp":
                    case "divisa_impiva":
                    case "divisa_imprec":
                    case "divisa_impret":
                        ldCol.ExtendedProperties.Add("Mascara", this._DivisaConfig._DivisaMascaraImporte);
                        break;
                }
            }

            // Called last so the base handling runs after the currency masks have been attached.
            base._SetColumnMasks();
        }


        public override List<string> _ReportColumns
        {
            get
            {
                List<string> ldReportColumns = new List<string>();
                // The entity definitions are rebuilt on every read, so they always match the
                // current mode and the previous mode leaves nothing behind.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();
                switch (this._Opcion_Entero("nAgrupadoDesglosad", 0))
                {
                    // agrupado
                    case 0:
                        // Each definition ties a report column to a database, table and field;
                        // _Empresa marks whether the lookup is per company, and GESTION documents
                        // are per company while TPV registers are not.
                        this._dicDefEntidades.Add("caja", new DefEntidad() { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        ldReportColumns = new List<string>() { "caja", "nombrecaja", "divisa", "importe", "divisa_importe" };
                        break;
                    // desglosado
                    case 1:
                        this._dicDefEntidades.Add("codtitulo", new DefEntidad() { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        this._dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                        // _Relacion names the serie column, so a document number is looked up
                        // together with its series.
                        this._dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                        // The factura column appears in the breakdown only when invoices are among
                        // the selected document types, matching the extra grouping key in
                        // _VentasCajaDesg.
                        if (this._Opcion_Logico("lFactura", false))
                        {
                            ldReportColumns = new List<string>() { "codtitulo", "nombrecaja", "serie", "documento", "factura", "fecha", "divisa", "importe", "divisa_importe" };
                        }
                        else
                        {
                            ldReportColumns = new List<string>() { "codtitulo", "nombrecaja",
                                "serie", "documento",  "fecha", "divisa", "importe", "divisa_importe" };
                        }
                        break;
                    // desglosado iva
                    case 2:
                        // In the tax breakdown the documento column maps to the FACTURA field,
                        // because _VentasCajaDesgIva replaces an invoice's document number with
                        // its invoice number.
                        this._dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                        this._dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        // total and divisa_total are not read from the database; they start as
                        // zero literals in the query and are computed row by row in
                        // _VentasCajaDesgIva.
                        ldReportColumns = new List<string>() { "tipo", "documento", "fecha", "cliente", "nombrecliente", "divisa", "baseimp", "divisa_baseimp", "prc_iva", "impiva",
                            "divisa_impiva", "prc_rec", "imprec", "divisa_imprec", "prc_ret", "impret", "divisa_impret", "total", "divisa_total"};
                        break;
                }
                // A mode outside 0 to 2 returns an empty list and leaves the entity definitions
                // empty.
                return ldReportColumns;
            }
        }


        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults run first, so the ticks and dates set here override whatever the
            // base assigned.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Tickets and parked tickets are included by default; _Valid then passes because at
            // least one document type is ticked.
            if (toControlsOpciones.ContainsKey("chTicket"))
            {
                ((ewcheckbox)toControlsOpciones["chTicket"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chIncluirticketsapar"))
            {
                ((ewcheckbox)toControlsOpciones["chIncluirticketsapar"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad"))
            {
                var cmdCont = (ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"];

                // The combo item text is renamed only if the literal "Desglosar IVA" is present,
                // so the selection index still maps to mode 2 after the rename.
                if (cmdCont.Items.Contains("Desglosar IVA"))
                {
                    cmdCont.Items[cmdCont.Items.IndexOf("Desglosar IVA")] = "Desglosar " + _cDesIvaIgic.ToUpper();
                }
            }

            // Both ends of the date range default to today, formatted with the application's date
            // format so the control can parse them.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._Desde = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._Hasta = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            }

            // Both the invoice checkbox and the layout combo call the same handler, so the tax
            // selector is re-evaluated whenever either one changes.
            if (toControlsOpciones.ContainsKey("chFactura"))
            {
                ((ewcheckbox)toControlsOpciones["chFactura"]).CheckedChanged += new EventHandler((sender, e) => chControls_CheckedChanged(sender, e, toControlsOpciones));
            }

            if (toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad"))
            {
                ((ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"]).SelectedIndexChanged += new EventHandler((sender, e) => chControls_CheckedChanged(sender, e, toControlsOpciones));
            }

        }

        /// <summary>
        /// Receives the controls dictionary through the lambda closure, since the standard event
        /// signature does not carry it.
        /// </summary>
        private void chControls_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (toControlsOpciones.ContainsKey("chFactura") && toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad") && toControlsOpciones.ContainsKey("txtSelIva"))
            {
                ewcheckbox chFactura = (ewcheckbox)toControlsOpciones["chFactura"];
                ewcombobox cmbAgrupadoDesglosad = (ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"];
                brinoria.txtbox.UserControls.txtSelIva txtSelIva = (brinoria.txtbox.UserControls.txtSelIva)toControlsOpciones["txtSelIva"];

                // The tax selector is disabled only when invoices are ticked and the IVA breakdown
                // layout (index 2) is chosen; every other combination leaves it editable.
                txtSelIva.Enabled = !(chFactura.Checked && cmbAgrupadoDesglosad.SelectedIndex == 2);
                // While disabled the selector is pinned to index 1; once enabled again it keeps
                // whatever index it had.
                txtSelIva.SelectedIndex = !txtSelIva.Enabled ? 1 : txtSelIva.SelectedIndex;
            }
        }

        public override bool _Valid()
        {
            // The listing needs at least one of ticket, albaran or invoice, because _DataTable
            // builds its document type clause only from these three options.
            if (!_Opcion_Logico("lTicket", false) && !_Opcion_Logico("lAlbaran", false) && !_Opcion_Logico("lFactura", false))
            {
                this._Error_Message = "Para mostrar el listado, debe seleccionar al menos un tipo de documento";
                return false;
            }

            // Mode 2 joins tax data only for invoices (tipo_doc 3), so mixing in tickets or
            // albaranes is rejected here; for example ticket plus invoice with mode 2 fails, while
            // invoice alone passes.
            int lnAgrupadoDesglosad = this._Opcion_Entero("nAgrupadoDesglosad", 0);
            //si falta ticket y se quiere hacer desglosado iva
            if ((_Opcion_Logico("lTicket", false) || _Opcion_Logico("lAlbaran", false)) && lnAgrupadoDesglosad == 2)
            {
                this._Error_Message = "La opción de desglosar " + _cDesIvaIgic.ToUpper() + " únicamente es operativa en los documentos de tipo factura." + Environment.NewLine + "Desmarque el resto de tipos de documentos.";
                return false;
            }

            return true;
        }


        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Only the per-document layouts offer the "Albaven" button; its key is the value
                // _Navigate compares tcKeyNavigate against.
                if (this._Opcion_Entero("nAgrupadoDesglosad", 0) == 1 || this._Opcion_Entero("nAgrupadoDesglosad", 0) == 2)
                {
                    return new Dictionary<string, string> { 
                    {"Albaven", "&Ver documento"}
                };
                }
                else
                {
                    return new Dictionary<string, string>();
                }
            }

            set
            {
                // The setter passes the value to the base class, but this getter never reads it
                // back and always builds its result from the current mode.
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A click with no selected row does nothing.
            if (trRow == null) return;

            // Variables de empresa
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Variables de buscador
            string lcNumeroDoc = "";
            string lcSerieDoc = "";

            // Variables de navegar
            string lcDocFactura = "";
            string lcSerieFact = "";

            string lcTipoDoc = "";
            bool lcSwitch = false;
            string lcPantalla = "albaven";

            // The grouped layout has one row per register and no single document to open, so it
            // returns before any lookup.
            int lnAgrupadoDesglosad = this._Opcion_Entero("nAgrupadoDesglosad", 0);
            //si es agrupado no navegamos
            if (lnAgrupadoDesglosad == 0) return;

            if (tcKeyNavigate == "Albaven")
            {
                // comprobamos si es factura
                if (lnAgrupadoDesglosad == 2)
                {
                    // The tipo column is built in SQL as TIC, ALB or FAC; a blank value leaves
                    // lcSwitch false and nothing opens.
                    lcTipoDoc = Convert.ToString(trRow["tipo"]).ToUpper().Trim();
                    lcSwitch = !string.IsNullOrWhiteSpace(lcTipoDoc);

                    if (lcSwitch)
                    {
                        if (lcTipoDoc == "FAC")
                        {
                            lcDocFactura = Convert.ToString(trRow["documento"]);
                            lcSerieFact = string.Empty;
                            if (!string.IsNullOrWhiteSpace(lcDocFactura))
                            {
                                // With series-based invoicing, an invoice number such as "AB
                                // 123" splits into series "AB" and a number left-padded to 8
                                // characters; otherwise the whole trimmed number is padded to 10.
                                if (this._lFactSer && this._lSerFact)
                                {
                                    lcSerieFact = lcDocFactura.Substring(0, 2);
                                    lcDocFactura = lcDocFactura.Substring(2).Trim().PadLeft(8);
                                }
                                else
                                {
                                    lcDocFactura = lcDocFactura.Trim().PadLeft(10);
                                }
                            }
                            // Switching the screen name here sends the invoice to the Factuven
                            // screen instead of the albaran screen chosen by default.
                            lcPantalla = "factura";
                        }
                        else
                        {
                            lcNumeroDoc = Convert.ToString(trRow["documento"]);
                            lcSerieDoc = Convert.ToString(trRow["serie"]);

                            if (this._lFactSer == true)// Si facturación series actva de manera especial)
                            {
                                // _VentasCajaDesgIva stores these documents as series, a dash and
                                // the number when wl_factser is set; this strips the first three
                                // characters, so it assumes a two-character series.
                                lcNumeroDoc = lcNumeroDoc.Substring(3, lcNumeroDoc.Length - 3);
                            }
                            // Document numbers are right-aligned in a 10-character field before
                            // being passed to the screen.
                            lcNumeroDoc = lcNumeroDoc.Trim().PadLeft(10);
                        }
                    }
                }
                else
                {
                    // In the plain breakdown layout the documento and serie columns are used
                    // exactly as the query returned them.
                    lcSwitch = !string.IsNullOrWhiteSpace(Convert.ToString(trRow["documento"]));
                    lcNumeroDoc = Convert.ToString(trRow["documento"]);
                    lcSerieDoc = Convert.ToString(trRow["serie"]);
                }

                if (lcSwitch)
                {
                    switch (lcPantalla)
                    {
                        // Albaran
                        case "albaven":
                            if (!string.IsNullOrWhiteSpace(lcNumeroDoc))
                            {
                                // The parameter list is company, document number, series, in that
                                // order.
                                _Navegar(Pantalla.AlbaVen, new List<string>() { lcEmpresa, lcNumeroDoc, lcSerieDoc });
                            }
                            break;

                        // Factura
                        case "factura":
                            if (!string.IsNullOrWhiteSpace(lcDocFactura))
                            {
                                // Invoices open with company, invoice number and invoice series;
                                // the series is empty unless the number was split above.
                                _Navegar(Pantalla.Factuven, new List<string>() { lcEmpresa, lcDocFactura, lcSerieFact });
                            }
                            break;
                    }
                }
            }
        }


        public override DataTable _DataTable()
        {
            DataTable ldTablaVentas = new DataTable();

            // The current exercise year is formatted once as a SQL literal and reused in the
            // exercise clause below.
            string lcAny = brinoria.db.DB.SQLString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"), 0, ' ', false);
            string lcSelectVenta = string.Empty;
            string lcCalculoImporteEur = string.Empty;
            string lcCalculoImporteDiv = string.Empty;

            // importe neto incluyendo iva
            if (this._lIvaIncluido)
            {
                // The header is joined once per detail line, so its total repeats on every line of
                // the document; max takes it once where a sum would multiply it by the line count.
                lcCalculoImporteEur = @" max(Gc.Totaldoc) ";
                lcCalculoImporteDiv = @" max(Gc.Totaldiv) ";
            }
            else
            {
                // Without header totals the amount is the sum over the document's lines, taken
                // with or without tax according to _AplicarIVAIncluido.
                lcCalculoImporteEur = this._AplicarIVAIncluido ? "Sum(Gd.importeiva) " : "Sum(Gd.importe)";
                lcCalculoImporteDiv = this._AplicarIVAIncluido ? "Sum(Gd.impdiviva) " : "Sum(Gd.importediv)";
            }

            // Filtros
            string lcFiltros = "";

            // When _FiltroArqueo reports that it fully set the cash-count or date limits, the date
            // range filter is skipped; otherwise the usual from/to date filter on Gc.fecha is
            // added.
            if (!this._FiltroArqueo(ref lcFiltros))
            {
                lcFiltros += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "Gc", "fecha", _Operador_Condicional.And); // Fecha desde / hasta
            }

            // Every filter helper returns either an empty string or a clause starting with AND, so
            // the clauses can be concatenated after the company condition in WHERE.
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "Gc", "vendedor", _Operador_Condicional.And, false); //Vendedor
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Familia, "Ar", "familia", _Operador_Condicional.And, true); //Familia
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Subfamilia, "Ar", "subfamilia", _Operador_Condicional.And, true); //Subfamilia
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Marca, "Ar", "marca", _Operador_Condicional.And, true); //Marca
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "Gd", "articulo", _Operador_Condicional.And); //Articulo
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Operario, "Gc", "operario", _Operador_Condicional.And); //Operario
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Caja, "Tc", "caja", _Operador_Condicional.And); // Caja
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "Gc", "cliente", _Operador_Condicional.And); // Cliente
            lcFiltros += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "Tc", "letra", _Operador_Condicional.And); // Serie
            // The currency filter applies to the document header currency, which is also a
            // grouping key of both queries.
            lcFiltros += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "Gc"); //Filtro por Divisa

            // comprobamos las opciones filtros del select
            string lcTipoDeDocumento = string.Empty;
            // With no options at all, no document type or parked-ticket clause is added, so every
            // document type is listed.
            if (_Opciones != null)
            {
                List<int> lnTipoDocList = new List<int>();

                if (this._Opcion_Logico("lTicket", false)) lnTipoDocList.Add(1);
                if (this._Opcion_Logico("lAlbaran", false)) lnTipoDocList.Add(2);
                if (this._Opcion_Logico("lFactura", false)) lnTipoDocList.Add(3);

                foreach (int lnTipoDoc in lnTipoDocList)
                {
                    // Each ticked type adds one "Tc.tipo_doc = n OR " term; ticket and invoice
                    // give the values 1 and 3.
                    lcTipoDeDocumento += "Tc.tipo_doc = " + brinoria.db.DB.SQLString(lnTipoDoc, 0, ' ', false) + " OR ";
                }

                if (!string.IsNullOrWhiteSpace(lcTipoDeDocumento))
                {
                    // Removes the final four-character " OR " and wraps the terms in parentheses,
                    // so that the OR does not bind against the preceding AND filters.
                    lcTipoDeDocumento = " AND (" + lcTipoDeDocumento.Substring(0, lcTipoDeDocumento.Length - 4) + ") ";
                }

                // aparcados
                if (!this._Opcion_Logico("lIncluirticketsapar", true))
                {
                    // Parked tickets are excluded only when the option is explicitly off; a
                    // missing option defaults to including them.
                    lcFiltros += string.Format(" AND APARCADO = {0}", brinoria.db.DB.SQLFalse());
                }

            }

            // aplicar ejercicio
            string lcEjercicio = string.Empty;
            if (!_llejercicioautomatico)
            {
                // coalesce treats a ticket with no exercise as belonging to the current year, so
                // such tickets are still listed.
                lcEjercicio = " AND coalesce(Tc.ejercicio," + lcAny + ") = " + lcAny + "";
            }

            int lnAgrupadoDesglosad = this._Opcion_Entero("nAgrupadoDesglosad", 0);
            string lcEquivalenciaCobrado = string.Empty;

            if (lnAgrupadoDesglosad == 0)
            {
                // The grouped layout does not distinguish collected documents, so cobrado is
                // always true there.
                lcEquivalenciaCobrado = brinoria.db.DB.SQLTrue();
            }
            else
            {
                // In the breakdowns a document counts as collected unless it is a ticket (tipo_doc
                // 1) with an empty invoice number; for example an albaran is true, a ticket with
                // no invoice is false.
                lcEquivalenciaCobrado = brinoria.db.DB.SQLIif("Max(Tc.Tipo_doc) != 1", brinoria.db.DB.SQLTrue(),
                                            brinoria.db.DB.SQLIif("MAX(Gc.FACTURA) != ''", brinoria.db.DB.SQLTrue(), brinoria.db.DB.SQLFalse()));
            }

            // Construimos la consulta
            switch (lnAgrupadoDesglosad)
            {
                // Agrupado y desglosado
                case 0:
                case 1:
                    // Modes 0 and 1 share one query that returns one row per document and
                    // currency; each max() picks the single header value repeated across the
                    // joined detail lines, and NULLIF/coalesce turn empty register or operator
                    // codes into "SIN CAJA" / "SIN OPERARIO".
                    lcSelectVenta = @"SELECT max(coalesce(NULLIF(Tc.caja,''),'SIN CAJA')) as caja, max(coalesce(NULLIF(Cj.Nombre,''),'SIN CAJA')) as nombrecaja, " +
                                        @"max(coalesce(NULLIF(Gc.operario,''),'SIN OPERARIO')) as operario, max(coalesce(NULLIF(Toperario.nombre,''),'SIN OPERARIO')) as nombreoperario, " +
                                        @"max(Gc.vendedor) as vendedor, max(Vd.nombre) as nombrevendedor , max(Tc.letra) as serie, max(Tc.numero) as documento, max(Gc.fecha) as fecha, " +
                                        lcCalculoImporteEur + " as importe, " + lcCalculoImporteDiv + " as divisa_importe, " +
                                        "max(Cl." + (!this._lTorbetro ? "Codigo" : "ClienteErp") + ") as cliente, max(coalesce(NULLIF(Tc.nomcli,''),Cl.Nombre))" +
                                        " as nombrecliente , MAX(" + brinoria.ewbase.Divisa._ObtenerSqlDivisa("m", "") + ") as divisa " +
                                        " , max(gc.factura) as factura, " + lcEquivalenciaCobrado + " as cobrado, max(tc.tipo_doc) as tipo_doc " +
                                        " FROM " + brinoria.db.DB.SQLDatabase("TPV", "c_albven") + " Tc " +
                                        " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "c_albven") + " Gc " +
                                        " ON (Tc.empresa=Gc.empresa AND Tc.numero=Gc.numero AND Tc.letra=Gc.letra) " +
                                        " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "d_albven") + " Gd " +
                                        " ON (Tc.empresa=Gd.empresa AND Tc.numero=Gd.numero AND Tc.letra=Gd.letra) " +
                                        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("COMUNES", "operario") + " Toperario " +
                                        " ON Gc.operario = Toperario.codigo " +
                                        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("TPV", "cajas") + " Cj " +
                                        " ON Tc.caja = Cj.codigo " +
                                        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "vendedor") + " Vd " +
                                        " ON Gc.vendedor = Vd.codigo " +
                                        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "articulo") + " Ar " +
                                        " ON Gd.ARTICULO=Ar.CODIGO " +
                                        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "clientes") + " Cl " +
                                        " ON Gc.CLIENTE=Cl.CODIGO " +
                                        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("gestion", "moneda") + " m on m.codigo = Gc.divisa " +
                                        " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("Gc.Empresa", false, false, "") +
                                        lcEjercicio +
                                        lcFiltros +
                                        lcTipoDeDocumento +
                                        " GROUP BY Gc.EMPRESA, Gc.NUMERO, Gc.LETRA, GC.DIVISA " +
                                        " ORDER BY Gc.EMPRESA, Gc.NUMERO, Gc.LETRA, GC.DIVISA ";
                    break;
                // Desglosado versión Iva
                case 2:
                    // Mode 2 also groups by iva.Tipo_Iva, and ivareper is joined only for
                    // invoices, so an invoice yields one row per tax type while a ticket or
                    // albaran yields one row whose tax columns isNull sets to zero; tipo turns
                    // tipo_doc 1/2/other into TIC/ALB/FAC for _Navigate and the sort.
                    lcSelectVenta = @"select max(coalesce(NULLIF(Tc.caja,''),'SIN CAJA')) as caja, max(coalesce(NULLIF(Cj.Nombre,''),'SIN CAJA')) as nombrecaja, max(tc.empresa) as empresa " +
                                        ", max(Tc.letra) as serie, max(Tc.numero) as documento, max(Gc.fecha) as fecha " +
                                        ", max(Cl." + (!this._lTorbetro ? "Codigo" : "ClienteErp") + ") as cliente, max(coalesce(NULLIF(Tc.nomcli,''),Cl.Nombre))" +
                                        " as nombrecliente " +
                                        ", max(gc.factura) as factura, max(Gc.fecha_fac) as fecha_fac, " + lcEquivalenciaCobrado + " as cobrado, max(tc.tipo_doc) as tipo_doc " +
                                        ", " + brinoria.db.DB.SQLIif("max(tc.tipo_doc)=1", "'TIC'", brinoria.db.DB.SQLIif("max(tc.tipo_doc)=2", "'ALB'", "'FAC'")) + " as tipo " +
                                        ", max(iva.tipo_iva) as tipo_iva, max(iva.numfra) as factura_iva, max(iva.fecha) as fecha_iva " +
                                        ",isNull(max(iva.bimpo),0) as baseimp ,isNull(max(iva.bimpodiv),0) as divisa_baseimp " +
                                        ",isNull(max(iva.porcen_iva),0) as prc_iva ,isNull(max(iva.iva),0) as impiva " +
                                        ",isNull(max(iva.ivadiv),0) as divisa_impiva ,isNull(max(iva.porcen_rec),0) as prc_rec " +
                                        ",isNull(max(iva.recargo),0) as imprec ,isNull(max(iva.recdiv),0) as divisa_imprec " +
                                        ",iif(isNull(MAX(ret.tipo_ret),0) = 0,0,1) as retencio ,isNull(max(ret.tipo_Ret),0) as prc_ret " +
                                        ",isNull(max(ret.retencio),0) as impret ,isNull(max(ret.retdiv),0) as divisa_impret " +
                                        ", MAX(" + brinoria.ewbase.Divisa._ObtenerSqlDivisa("m", "") + ") as divisa " +
                                        ",0000000000.0000 as total ,0000000000.0000 as divisa_total " +
                                        " from " + brinoria.db.DB.SQLDatabase("tpv", "c_albven") + " tc " +
                                        " inner join " + brinoria.db.DB.SQLDatabase("gestion", "c_albven") + " gc " +
                                        " on (tc.empresa=gc.empresa AND tc.numero=gc.numero AND tc.letra=gc.letra) " +
                                        " inner join " + brinoria.db.DB.SQLDatabase("gestion", "d_albven") + " gd " +
                                        " on (gc.empresa=gd.empresa AND gc.numero=gd.numero AND gc.letra=gd.letra) " +
                                        " left join " + brinoria.db.DB.SQLDatabase("tpv", "cajas") + " cj " +
                                        " on tc.caja = cj.codigo " +
                                        " left join" + brinoria.db.DB.SQLDatabase("gestion", "clientes") + " cl " +
                                        " on gc.CLIENTE=cl.CODIGO " +
                                        " left join " + brinoria.db.DB.SQLDatabase("gestion", "ivareper") + " iva " +
                                        " on iva.empresa = gc.empresa and iva.numfra = gc.factura AND tc.tipo_doc = 3 " +
                                        " left join " + brinoria.db.DB.SQLDatabase("gestion", "retsopor") + " ret " +
                                        " on ret.Empresa = iva.Empresa and ret.cuenta = iva.cuenta and ret.numfra = iva.numfra " +
                                        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("gestion", "moneda") + " m on m.codigo = Gc.divisa " +
                                        " where " + brinoria.@global.EW_GLOBAL._Consolida("gc.Empresa", false, false, "") +
                                        lcEjercicio +
                                        lcFiltros +
                                        lcTipoDeDocumento +
                                        " group by gc.Empresa, gc.Numero, gc.Letra, GC.DIVISA, iva.Tipo_Iva " +
                                        " order by gc.Empresa, gc.Numero, gc.Letra, GC.DIVISA, iva.Tipo_Iva";
                    break;
            }

            // ejercicios (tablas remotas)
            if (_Ejercicios != null && _Ejercicios.Length > 0)
            {
                // With exercises selected, the same query runs through SQLExecEjer against those
                // exercises and the results are gathered into ldTablaVentas.
                brinoria.db.DB.SQLExecEjer(lcSelectVenta, ref ldTablaVentas, this._Ejercicios);
            }
            else
            {
                brinoria.db.DB.SQLExec(lcSelectVenta, ref ldTablaVentas);
            }

            // Post-processing uses the same option as query construction, so the columns each
            // method expects are those its query produced.
            switch (this._Opcion_Entero("nAgrupadoDesglosad", 0))
            {
                // Agrupado
                case 0:
                    ldTablaVentas = _VentasCajaAgru(ldTablaVentas);
                    break;
                // Desglosado
                case 1:
                    ldTablaVentas = _VentasCajaDesg(ldTablaVentas);
                    break;
                // Desglosado versión Iva
                case 2:
                    ldTablaVentas = _VentasCajaDesgIva(ldTablaVentas);
                    break;
            }

            return ldTablaVentas;
        }


        /// <summary>
        /// Returns true only when it has fully limited the period, either by explicit cash counts
        /// or by cash count 0 plus a cut-off date; the caller adds the date range only on false.
        /// </summary>
        private bool _FiltroArqueo(ref string tcFiltros)
        {
            object loArqueo = null;

            // Explicit cash counts take precedence: their filter is appended and _nArqueo is
            // ignored.
            if (this._nArqueos.Count() > 0)
            {
                tcFiltros = tcFiltros + this._Filtro_String(this._nArqueos, _Tipo_Filtro_String.Arqueo, "Tc", "arqueo", _Operador_Condicional.And, false);
                return true;
            }
            else
            {
                // Only the value 0 triggers this branch; the default -1 leaves the filter
                // untouched and returns false.
                if (this._nArqueo == 0)
                {
                    // Tickets still in cash count 0 are selected; without a cut-off date the
                    // method returns false, so the date range filter is added to this clause as
                    // well.
                    tcFiltros = tcFiltros + " AND Tc.arqueo = " + this._nArqueo.ToString();
                    this._Filtros.TryGetValue("FechaUnico", out loArqueo);

                    if (loArqueo != null && !string.IsNullOrWhiteSpace(loArqueo.ToString()))
                    {
                        // A non-blank FechaUnico filter caps the header date at that day and
                        // replaces the date range filter.
                        tcFiltros = tcFiltros + " AND Gc.fecha <= " + brinoria.db.DB.SQLString(Convert.ToDateTime(loArqueo), 0, ' ', false);
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Sums the per-document rows per register and currency; for example two documents of 10.00
        /// and 15.50 on the same register and currency give one row of 25.50.
        /// </summary>
        private DataTable _VentasCajaAgru(DataTable tdtVentasDetalle)
        {
            DataTable ldtResultado = tdtVentasDetalle;

            // Grouping keys include the currency, so a register that sold in two currencies
            // appears twice, and rows are ordered by register code.
            ldtResultado = ExtensionesListados.__CopyToDataTable((from c in ldtResultado.AsEnumerable().AsParallel()
                            group c by new
                            {
                                Caja = c.Field<string>("caja"),
                                NombreCaja = c.Field<string>("nombrecaja"),
                                Divisa = c.Field<string>("divisa")
                            } into g

                            select new
                            {
                                caja = g.Key.Caja,
                                nombrecaja = g.Key.NombreCaja,
                                divisa = g.Key.Divisa,
                                importe = g.Sum(y => y.Field<Decimal>("importe")),
                                divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe")),
                            }).OrderBy(c => c.caja));

            // An empty result is returned as is, so no totals row is added to an empty listing.
            if (ldtResultado.Rows.Count == 0)
            {
                return ldtResultado;
            }

            List<string> ldTotalizar = new List<string>() { "importe" };
            // Currency amounts are totalled only when one specific currency is filtered and it
            // differs from the company currency; summing mixed currencies would be meaningless.
            if (!this._DivisaConfig._DivisaTodas)
            {
                if (!this._DivisaConfig._DivisaTodas && this._DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                {
                    ldTotalizar.Add("divisa_importe");
                }
            }
            // Appends a grand total row labelled "TOTAL FINAL" over the listed columns.
            ldtResultado = ExtensionesListados.__Totalizar(ldtResultado, ldTotalizar, 1, "TOTAL FINAL", _Operacion_Calculo.Suma, "");

            return ldtResultado;

        }

        /// <summary>
        /// Collapses the query rows to one line per document and adds a header and subtotal per
        /// register, relabelling those rows in the loop below.
        /// </summary>
        private DataTable _VentasCajaDesg(DataTable tdtVentasDetalle)
        {
            DataTable ldtResultado = tdtVentasDetalle;

            //con factura
            if (this._Opcion_Logico("lFactura", false))
            {
                // With invoices selected, the invoice number joins the grouping key and orders
                // rows within a register; otherwise rows are ordered by series and document.
                ldtResultado = ExtensionesListados.__CopyToDataTable((from c in ldtResultado.AsEnumerable().AsParallel()
                                group c by new
                                {
                                    Caja = c.Field<string>("caja"),
                                    NombreCaja = c.Field<string>("nombrecaja"),
                                    Serie = c.Field<string>("serie"),
                                    Documento = c.Field<string>("documento"),
                                    Factura = c.Field<string>("factura"),
                                    Fecha = c.Field<DateTime>("fecha"),
                                    Divisa = c.Field<string>("divisa")
                                } into g

                                select new
                                {
                                    caja = g.Key.Caja,
                                    nombrecaja = g.Key.NombreCaja,
                                    serie = g.Key.Serie,
                                    documento = g.Key.Documento,
                                    factura = g.Key.Factura,
                                    fecha = g.Key.Fecha,
                                    divisa = g.Key.Divisa,
                                    importe = g.Sum(y => y.Field<Decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                                }).OrderBy(c => c.caja).ThenBy(c => c.factura));
            }
            //sin factura
            else
            {           
                ldtResultado = ExtensionesListados.__CopyToDataTable((from c in ldtResultado.AsEnumerable().AsParallel()
                                group c by new
                                {
                                    Caja = c.Field<string>("caja"),
                                    NombreCaja = c.Field<string>("nombrecaja"),
                                    Serie = c.Field<string>("serie"),
                                    Documento = c.Field<string>("documento"),
                                    Fecha = c.Field<DateTime>("fecha"),
                                    Divisa = c.Field<string>("divisa")
                                } into g

                                select new
                                {
                                    caja = g.Key.Caja,
                                    nombrecaja = g.Key.NombreCaja,
                                    serie = g.Key.Serie,
                                    documento = g.Key.Documento,
                                    fecha = g.Key.Fecha,
                                    divisa = g.Key.Divisa,
                                    importe = g.Sum(y => y.Field<Decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<Decimal>("divisa_importe"))
                                }).OrderBy(c => c.caja).ThenBy(c => c.serie).ThenBy(c => c.documento));
            }


            // An empty result is returned before any subtotal or label processing.
            if (ldtResultado.Rows.Count == 0)
            {
                return ldtResultado;
            }

            // Same currency rule as in _VentasCajaAgru: converted amounts are subtotalled only for
            // a single filtered currency other than the company currency.
            List<string> ldTotalizar = new List<string>() { "importe" };
            if (!this._DivisaConfig._DivisaTodas)
            {
                if (!this._DivisaConfig._DivisaTodas && this._DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                {
                    ldTotalizar.Add("divisa_importe");
                }
            }

            // Groups rows by register and adds bold rows around each group; the loop below relies
            // on these bold rows coming in pairs, opening and closing each register.
            ldtResultado = ExtensionesListados.__Agrupar(ldtResultado, "caja", "nombrecaja", ldTotalizar, true, true);

            // lbEncontrado flips on each bold row, so the first bold row of a pair is treated as
            // the register header and the second as its subtotal.
            bool lbEncontrado = false;
            string cNombreCajaFinal = "";
            foreach (DataRow ldrFila in ldtResultado.Rows)
            {
                if (Convert.ToBoolean(ldrFila["bold"]))
                {
                    if (!lbEncontrado)
                    {
                        lbEncontrado = true;

                        // A header for the placeholder register keeps the text "SIN CAJA"; any
                        // other header is labelled "CAJA" followed by the first four characters of
                        // its nombrecaja, for example "ABCD…" gives "CAJA ABCD".
                        if (Convert.ToString(ldrFila["nombrecaja"]).Substring(0, 8) == "SIN CAJA")
                        {
                            cNombreCajaFinal = Convert.ToString(ldrFila["nombrecaja"]).Substring(0, 8);
                        }
                        else
                        {
                            cNombreCajaFinal = "CAJA " + Convert.ToString(ldrFila["nombrecaja"]).Substring(0, 4);
                        }

                        // The grand total row keeps its "TOTAL FINAL" text and is not renamed.
                        if (Convert.ToString(ldrFila["nombrecaja"]) != "TOTAL FINAL")
                        {
                            ldrFila["nombrecaja"] = cNombreCajaFinal;
                        }
                    }
                    else
                    {
                        // The closing bold row of a register gets "TOTAL " plus the header label,
                        // for example "TOTAL CAJA ABCD", and the flag resets for the next
                        // register.
                        ldrFila["nombrecaja"] = "TOTAL " + cNombreCajaFinal;
                        lbEncontrado = false;
                    }
                }
                else
                {
                    // Detail rows have nombrecaja cleared, so the register name appears only on
                    // the header and subtotal rows.
                    ldrFila["nombrecaja"] = "";
                }
            };

            return ldtResultado;
        }


        /// <summary>
        /// Fills the tax breakdown: tickets and albaranes get their tax lines from the loaded
        /// document footer, invoices keep the per-tax rows from SQL, and every row gets a computed
        /// total.
        /// </summary>
        private DataTable _VentasCajaDesgIva(DataTable tdtVentasDetalle)
        {
            DataTable ldtResultadoConsulta;

            int ln = 0;
            int lnTipoDoc = 0;
            int lnContador = 0;
            string cEmpresa = "";
            string cDocmento = "";
            string cSerie = "";
            // Read again from the same global as _lFactSer; it decides whether ticket and albaran
            // numbers get a series prefix.
            bool lbFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));

            // Buscamos la base imponible, el importe del iva, y los recargos.
            DataTable loTablaIva = tdtVentasDetalle.Clone();
            // loTablaIva is an empty copy of the schema that collects the extra rows for second
            // and later tax types; adding them straight to tdtVentasDetalle inside this loop would
            // change the row count being iterated.
            for (ln = 0; ln < tdtVentasDetalle.Rows.Count; ln++)
            {
                // The original company, number and series are captured before the documento column
                // may be rewritten below, so the document load uses the raw number.
                lnTipoDoc = Convert.ToInt32(tdtVentasDetalle.Rows[ln]["tipo_doc"]);
                cEmpresa = Convert.ToString(tdtVentasDetalle.Rows[ln]["empresa"]);
                cDocmento = Convert.ToString(tdtVentasDetalle.Rows[ln]["documento"]);
                cSerie = Convert.ToString(tdtVentasDetalle.Rows[ln]["serie"]);
                // Si son tickets, o albaranes, comprobamos el iva, ya que puede que tengan varios.
                if (lnTipoDoc == 1 || lnTipoDoc == 2)
                {
                    // Sacamos la empresa y numero, para buscar el pie del objeto y asi tener el desglose del iva.
                    if (lbFactSer == true)
                    {
                        // With wl_factser the displayed number becomes series, dash, number, for
                        // example series "AB" and number "  12" give "AB-12"; _Navigate removes
                        // this prefix again.
                        tdtVentasDetalle.Rows[ln]["documento"] = tdtVentasDetalle.Rows[ln]["serie"]?.ToString() + "-" + Convert.ToString(tdtVentasDetalle.Rows[ln]["documento"]).Trim();
                    }

                    // Loads the full document from GESTION to read its footer tax table, since the
                    // SQL join returns tax data only for invoices.
                    brinoria.docventatpv.obveVanTPV ldDoc = new brinoria.docventatpv.obveVanTPV();
                    ldDoc._Load(cEmpresa, cDocmento, cSerie, "GESTION");

                    // The counter both indexes the footer tax rows and decides whether the current
                    // row is the existing query row (0) or a new copy.
                    lnContador = 0;
                    foreach (DataRow xlTabla in ldDoc._Pie._Iva.Rows)
                    {
                        DataRow ldFila;

                        // Si es el primer registro, lo actualizamos, en los posteriores añadimos registros.
                        if (lnContador > 0)
                        {
                            ldFila = loTablaIva.NewRow();
                            // Later tax types start as a copy of the source row's values, which at
                            // this point already carry the first tax type's changes, and only the
                            // fields set below are replaced.
                            ldFila.ItemArray = tdtVentasDetalle.Rows[ln].ItemArray.Clone() as object[];
                        }
                        else
                        {
                            // The first tax type is written directly into the existing query row,
                            // so a document with one tax type adds no rows.
                            ldFila = tdtVentasDetalle.Rows[ln];
                        }
                        
                        // Vamos a recorrer el objeto de pie de cada doc, y rellenaremos la línea con los datos, de esta manera tendremos el desglose
                        ldFila["baseimp"] = Convert.ToDecimal(ldDoc._Pie._Iva.Rows[lnContador]["baseiva"]);
                        ldFila["tipo_iva"] = Convert.ToString(ldDoc._Pie._Iva.Rows[lnContador]["codigo"]);
                        ldFila["prc_iva"] = Convert.ToDecimal(ldDoc._Pie._Iva.Rows[lnContador]["iva_tan"]);
                        ldFila["impiva"] = Convert.ToDecimal(ldDoc._Pie._Iva.Rows[lnContador]["impiva"]);
                        ldFila["prc_rec"] = Convert.ToDecimal(ldDoc._Pie._Iva.Rows[lnContador]["rec_tan"]);
                        ldFila["imprec"] = Convert.ToDecimal(ldDoc._Pie._Iva.Rows[lnContador]["imprec"]);
                        // The document retention is written only on the first tax row.
                        if (lnContador == 0)
                        {
                            ldFila["prc_ret"] = 0.0M;
                            ldFila["impret"] = Convert.ToDecimal(ldDoc._Pie._RetencionDoc);
                        }
                        // Total is base plus tax plus surcharge minus retention; for example base
                        // 100.00, tax 21.00, surcharge 5.20 and retention 0 give 126.20.
                        ldFila["total"] = Convert.ToDecimal(ldFila["baseimp"]) + Convert.ToDecimal(ldFila["impiva"]) + Convert.ToDecimal(ldFila["imprec"]) - Convert.ToDecimal(ldFila["impret"]);
                        // The currency total uses the divisa_ columns as the row already holds
                        // them; this loop does not set them from the footer.
                        ldFila["divisa_total"] = Convert.ToDecimal(ldFila["divisa_baseimp"]) + Convert.ToDecimal(ldFila["divisa_impiva"]) + Convert.ToDecimal(ldFila["divisa_imprec"]) - Convert.ToDecimal(ldFila["divisa_impret"]);

                        // Only copies are added to loTablaIva; the first row already belongs to
                        // tdtVentasDetalle.
                        if (lnContador > 0)
                        {
                            loTablaIva.Rows.Add(ldFila);
                        }
                        lnContador++;
                    }
                }
                //si es factura -> sustituimos CNeto por base imponible
                else
                {
                    // For invoices the listing shows the invoice number and invoice date in place
                    // of the albaran number and date.
                    tdtVentasDetalle.Rows[ln]["documento"] = tdtVentasDetalle.Rows[ln]["factura"];
                    tdtVentasDetalle.Rows[ln]["fecha"] = tdtVentasDetalle.Rows[ln]["fecha_fac"];
                    // Same formula as for tickets, using the tax values from the SQL join; for
                    // example base 200.00, tax 42.00, surcharge 0 and retention 30.00 give 212.00.
                    tdtVentasDetalle.Rows[ln]["total"] = Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["baseimp"]) + Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["impiva"]) + Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["imprec"]) - Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["impret"]);
                    tdtVentasDetalle.Rows[ln]["divisa_total"] = Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["divisa_baseimp"]) + Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["divisa_impiva"]) + Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["divisa_imprec"]) - Convert.ToDecimal(tdtVentasDetalle.Rows[ln]["divisa_impret"]); ;
                }
            }

            // Rellenamos los registros que hemos encontrado con distintos tipos de iva.
            if (loTablaIva.Rows.Count > 0)
            {
                // ImportRow copies each row, because a row created from loTablaIva cannot be added
                // directly to another table.
                foreach (DataRow ldFila in loTablaIva.Rows)
                {
                    tdtVentasDetalle.ImportRow(ldFila);
                }
            }

            // Ordenamos los datos, por caja, fecha, tipo, serie, documento.
            DataView loVista = tdtVentasDetalle.DefaultView;
            // Sorting puts each document's tax rows together by tax type and groups rows by
            // register, which the register grouping below expects.
            loVista.Sort = "caja asc, fecha asc, tipo, serie asc, documento asc, tipo_iva asc";
            ldtResultadoConsulta = loVista.ToTable();


            if (ldtResultadoConsulta.Rows.Count == 0)
            {
                return ldtResultadoConsulta;
            }

            // Tax amounts and totals are always subtotalled; currency columns follow the same
            // single-foreign-currency rule as the other layouts.
            List<string> ldTotalizar = new List<string>() { "baseimp", "impiva", "imprec", "impret", "total" };
            if (!this._DivisaConfig._DivisaTodas)
            {
                if (!this._DivisaConfig._DivisaTodas && this._DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
                {
                    ldTotalizar.Add("divisa_baseimp");
                    ldTotalizar.Add("divisa_impiva");
                    ldTotalizar.Add("divisa_imprec");
                    ldTotalizar.Add("divisa_impret");
                    ldTotalizar.Add("divisa_total");
                }
            }

            // Adds the bold header and subtotal rows per register, as in _VentasCajaDesg.
            ldtResultadoConsulta = ExtensionesListados.__Agrupar(ldtResultadoConsulta, "caja", "nombrecaja", ldTotalizar, true, true);

            bool lbEncontrado = false;
            string cNombreCajaFinal = "";
            string cNombreFinal = "";

            // Same pairing of bold rows as in _VentasCajaDesg, but the label goes into
            // nombrecliente and detail rows keep their client name.
            foreach (DataRow ldrFila in ldtResultadoConsulta.Rows)
            {
                if (Convert.ToBoolean(ldrFila["bold"]))
                {
                    if (!lbEncontrado)
                    {
                        lbEncontrado = true;

                        // Headers keep "SIN CAJA" or become "CAJA" plus the first four characters
                        // of nombrecaja.
                        if (Convert.ToString(ldrFila["nombrecaja"]).Substring(0, 8) == "SIN CAJA")
                        {
                            cNombreCajaFinal = Convert.ToString(ldrFila["nombrecaja"]).Substring(0, 8);
                        }
                        else
                        {
                            cNombreCajaFinal = "CAJA " + Convert.ToString(ldrFila["nombrecaja"]).Substring(0, 4);
                        }

                        cNombreFinal = Convert.ToString(ldrFila["nombrecaja"]);
                        if (cNombreFinal != "TOTAL FINAL")
                        {
                            ldrFila["nombrecliente"] = cNombreCajaFinal;
                        }
                        else
                        {
                            // The grand total row copies its "TOTAL FINAL" text into
                            // nombrecliente.
                            ldrFila["nombrecliente"] = cNombreFinal;
                        }
                    }
                    else
                    {
                        // The closing row of a register becomes "TOTAL " plus the header label,
                        // and the flag resets for the next register.
                        ldrFila["nombrecliente"] = "TOTAL " + cNombreCajaFinal;
                        lbEncontrado = false;
                    }
                }
            };

            return ldtResultadoConsulta;
        }


        #endregion " Metodos "
    }

}
