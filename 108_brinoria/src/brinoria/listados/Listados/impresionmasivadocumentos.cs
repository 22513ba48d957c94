/*
 * Supplies the sales-document variant of the bulk document printing listing. It picks the report
 * file, result columns and key-field definitions for each sales document type. It builds the SQL
 * that loads the candidate documents, with special grouping and series handling for invoices. When
 * an invoice list is opened for printing, it hooks the results grid so that the FRAESI (electronic
 * invoice) checkbox column can be toggled per row or all at once. The state behind these choices
 * is _TipoDocumento, kept in step with the document-type combo by _TipoDocumentoChanged, together
 * with the filter dictionaries held by the base class.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.docsven;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.db;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.enumerations;

#endregion



#region class ImpresionMasivaDocumentos



namespace brinoria.listados.Listados
{
    public class ImpresionMasivaVenta : ImpresionMasivaDocumentos
    {
        #region Private instance attributes

        /// <summary>
        /// Read once, when the object is created, from the global variable "wl_serfact". It is used
        /// only by _WhereFactura, where true switches invoice-number filtering to treat the first
        /// two characters of FACTURA as a series letter.
        /// </summary>
        private bool _bSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        
        #endregion Private instance attributes


        #region Public instance properties

        /// <summary>
        /// Set the first time a results form containing "gridViewList1" is assigned. The grid event
        /// handlers below all assume it is non-null.
        /// </summary>
        private gridViewList _Grid { get; set; }

        #endregion Public instance properties

        #region Override methods

        public override string _ReportFile
        {
            get
            {   
                // Ticket and AlbaranVenta have no case of their own, so both fall through to the
                // delivery-note report.
                switch (this._TipoDocumento)
                {
                    case eTipoDocumento.PresupuestoVenta: return "impresion_masiva_venta_presupuesto.report";
                    case eTipoDocumento.DepositoVenta: return "impresion_masiva_venta_deposito.report";
                    case eTipoDocumento.PedidoVenta: return "impresion_masiva_venta_pedido.report";
                    case eTipoDocumento.FacturaVenta: return "impresion_masiva_venta_factura.report";
                    default: return "impresion_masiva_venta_albaran.report";
                }
            }
        }

        public override List<String> _ReportColumns
        {
            get
            {
                string lcTabla;
                List<String> laListaColumnasVertical = new List<String>();
                // Every read of this property rebuilds _dicDefEntidades, so the entity definitions
                // always match the document type that was current at that read.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();
                switch (this._TipoDocumento)
                {
                    case eTipoDocumento.PresupuestoVenta:

                        //CheckSelec, LetDoc.=letra, NumDoc.=numero, Fecha=c.FECHA, Cliente, Nombre, Idioma, Email, Imp.=imp.IMPRESO, Canc.=c.CANCELADO, Tras.=c.TRASPASADO, Acep.=c.ACEPTADO , Serv.=c.SERVIDO 
                        lcTabla = "C_PRESUV";
                        laListaColumnasVertical = new List<String>() { "CheckSelec", "LETRA", "NUMERO", "FECHA", "CLIENTE", "NOMBRE", "IDIOMA", "EMAIL", "IMPRESO", "CANCELADO", "TRASPASADO", "ACEPTADO", "SERVIDO" };
                        break;
                    case eTipoDocumento.DepositoVenta:
                        lcTabla = "C_ALBDEP";
                        laListaColumnasVertical = new List<String>() { "CheckSelec", "LETRA", "NUMERO", "FECHA", "CLIENTE", "NOMBRE", "IDIOMA", "EMAIL", "IMPRESO", "TRASPASADO" };
                        break;
                    case eTipoDocumento.PedidoVenta:
                        //CheckSelec, Letra, Numero, Fecha=c.FECHA, Cliente, Nombre, Idioma, Email, Imp.=imp.IMPRESO, Canc.=c.CANCELADO, Tras.=c.TRASPASADO
                        lcTabla = "C_PEDIVE";
                        laListaColumnasVertical = new List<String>() { "CheckSelec", "LETRA", "NUMERO", "FECHA", "CLIENTE", "NOMBRE", "IDIOMA", "EMAIL", "IMPRESO", "CANCELADO", "TRASPASADO" };
                        break;
                    case eTipoDocumento.FacturaVenta:
                        lcTabla = "C_ALBVEN";
                        // Invoices are read from the C_ALBVEN header table, one row per delivery
                        // note, and grouped by FACTURA in the SQL. FACTURA2 is a second copy of
                        // the invoice number that is mapped below to C_FACTUVEN.NUMERO.
                        laListaColumnasVertical = new List<String>() { "CheckSelec", "FACTURA", "FACTURA2", "FECHA", "CLIENTE", "NOMBRE", "IDIOMA", "EMAIL", "FRAESI", "IMPRESO", "FRAESIORI" };
                        break;
                    default:
                        lcTabla = "C_ALBVEN";
                        laListaColumnasVertical = new List<String>() { "CheckSelec", "LETRA", "NUMERO", "FECHA", "CLIENTE", "NOMBRE", "IDIOMA", "EMAIL", "IMPRESO", "ASI", "FACTURABLE" };
                        break;
                }
                // Invoices are keyed by invoice number. Every other type is keyed by LETRA plus
                // NUMERO, and NUMERO names LETRA as its related field.
                if (this._TipoDocumento == eTipoDocumento.FacturaVenta)
                {
                    this._dicDefEntidades.Add("FACTURA", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                    this._dicDefEntidades.Add("FACTURA2", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_FACTUVEN", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
				}
                else
				{
                    this._dicDefEntidades.Add("LETRA", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = lcTabla, _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    this._dicDefEntidades.Add("NUMERO", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = lcTabla, _Campo = "NUMERO", _Relacion = "LETRA", _Empresa = true });
				}

                return laListaColumnasVertical;
            }
        }

        public override Dictionary<string, string> _EditableColumns
        {
            get
            {
                // The getter ignores whatever the setter stored in the base and always returns a
                // fresh dictionary holding only FRAESI with its caption.
                Dictionary<string, string> laListaRetorno = new Dictionary<string, string>();
                laListaRetorno.Add("FRAESI", "Crea factura electrónica");
                return laListaRetorno;
            }
            set
            {
                base._EditableColumns = value;
            }
        }

        public override List<string> _CheckColums { get; } = new List<string>() { "FRAESI" };

        public override FormListadoResultados _FormListadoResultados { 
            get
            {
                return base._FormListadoResultados;
            }
            // Events are attached only on the first assignment that finds the grid, because _Grid
            // is non-null from then on. That first assignment must therefore happen after
            // _TipoDocumento and _Accion are set, or the FRAESI handlers are never wired.
            set
            {
                base._FormListadoResultados = value;
                if (this._FormListadoResultados != null)
                {
                    if (this._Grid == null)
                    {
                        this._Grid = this._FormListadoResultados._FindControl("gridViewList1") as gridViewList;
                        if (this._Grid != null)
                        {
                            if (this._TipoDocumento == eTipoDocumento.FacturaVenta)
                            {
                                if (this._Accion == Accion.Imprimir)
                                {
                                    this._Grid.CurrentCellDirtyStateChanged += this.LoGrid_CurrentCellDirtyStateChanged;
                                    this._Grid.CellValueChanged += this.LoGrid_CellValueChanged;
                                    this._Grid._ToggleChecks += this.LoGrid__ToggleChecks;
                                }
                            }
                        }
                    }
                }                
            }
        }

        protected override void AfterExecution()
        {
            base.AfterExecution();
        }

        /// <summary>
        /// A checkbox cell does not raise CellValueChanged until its edit is committed. Committing
        /// as soon as the FRAESI cell turns dirty makes LoGrid_CellValueChanged run on each click.
        /// Any exception during the commit is swallowed.
        /// </summary>
        private void LoGrid_CurrentCellDirtyStateChanged(Object sender, EventArgs e)
        {
            try
            {
                if (sender is ewgrid)
                {
                    if (this._Grid.CurrentCell != null && this._Grid.Columns[this._Grid.CurrentCell.ColumnIndex].Name == "FRAESI")
                    {
                        if (this._Grid.IsCurrentRowDirty || this._Grid.IsCurrentCellDirty)
                        {
                            this._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                            this._Grid.EndEdit();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles the grid's toggle-all request for a column, and returns true only when it
        /// handled the column (FRAESI). The column Tag holds "checked" or "unchecked". A null Tag
        /// counts as unchecked, so the first toggle checks every row. Example: with Tag
        /// "unchecked", a row whose FRAESIORI is true gets FRAESI true and one whose FRAESIORI is
        /// false stays false. A second toggle, with Tag now "checked", clears every row.
        /// </summary>
        private Boolean LoGrid__ToggleChecks(Int32 tnColumnIndex)
        {
            DataGridViewColumn loColumna = this._Grid.Columns[tnColumnIndex];
            if (loColumna.Name == "FRAESI")
            {
                Boolean lbEfacturaCheck;
                lbEfacturaCheck = (loColumna.Tag == null || Convert.ToString(loColumna.Tag) == "unchecked");
                // Both the displayed results and the original copy are updated, so that the two
                // tables agree on FRAESI.
                this._Resultados.AsEnumerable().ToList().ForEach(f => f["FRAESI"] = (lbEfacturaCheck ? f["FRAESIORI"] : false));
                this._ResultadoOriginal.AsEnumerable().ToList().ForEach(f => f["FRAESI"] = (lbEfacturaCheck ? f["FRAESIORI"] : false));
                this.CheckFacturaEStatusColumn();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rejects checking FRAESI on a row whose client flag FRAESIORI is false: it warns the user
        /// and resets the cell. Resetting the cell raises this event again, but with FRAESI false
        /// the condition no longer holds, so it stops there.
        /// </summary>
        private void LoGrid_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (this._Grid.Columns[e.ColumnIndex].Name == "FRAESI")
                {
                    DataRowView loRow = this._Grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
                    if (loRow != null && Convert.ToBoolean(loRow["FRAESI"]) && !Convert.ToBoolean(loRow.Row["FRAESIORI"]) )
                    {
                        FUNCTIONS._MessageBox("Imposible crear factura electrónica." + Environment.NewLine + "No se pueden crear facturas electrónicas para el cliente del documento revise la configuración de factura electrónica del cliente.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        loRow["FRAESI"] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the column Tag to "checked" when at least one result row has FRAESI true, otherwise
        /// to "unchecked". The next toggle-all reads this Tag to decide between setting and
        /// clearing.
        /// </summary>
        private void CheckFacturaEStatusColumn()
        {
            if (this._Grid.Columns.Contains("FRAESI"))
            {
                this._Grid.Columns["FRAESI"].Tag = (this._Resultados.AsEnumerable().Any(f => Convert.ToBoolean(f["FRAESI"])) ? "checked" : "unchecked");
            }
        }

        public override String _NombreComboTipoDocumento
        {
            get
            {
                return "cmbPresupuestoDeposi";
            }
        }

        /// <summary>
        /// Finds the document-number range control by looking first in diccionarioControlesFiltros,
        /// then in the toControlsFiltros argument, then in _oControlsFiltrosTmp. If none of them
        /// holds it, _TipoDocumento is left unchanged.
        /// </summary>
        protected override void _TipoDocumentoChanged(ewcombobox toCombo, Dictionary<string, object> toControlsFiltros = null)
        {
            txtNumeroDocDesdeHasta loTxtNumero = null;             

            if(this.diccionarioControlesFiltros.ContainsKey("txtNumeroDocDesdeHasta"))
            {
                loTxtNumero = (txtNumeroDocDesdeHasta) this.diccionarioControlesFiltros["txtNumeroDocDesdeHasta"];
            }
            else
            {
                if(toControlsFiltros != null && toControlsFiltros.ContainsKey("txtNumeroDocDesdeHasta")) 
                {
                    loTxtNumero = (txtNumeroDocDesdeHasta)toControlsFiltros["txtNumeroDocDesdeHasta"];
                }
                else
                {
                    if(this._oControlsFiltrosTmp != null && this._oControlsFiltrosTmp.ContainsKey("txtNumeroDocDesdeHasta"))
                    {
                        loTxtNumero = (txtNumeroDocDesdeHasta)this._oControlsFiltrosTmp["txtNumeroDocDesdeHasta"];
                    }
                }
            }


            if (loTxtNumero != null)
            {
                // The combo text is matched against fixed captions. Text that matches none of them
                // leaves the control's current type in place, and that type is still copied into
                // _TipoDocumento below.
                switch (toCombo.Items[toCombo.SelectedIndex].ToString())
                {
                    case "Ticket":
                        loTxtNumero._TipoDocumento = eTipoDocumento.Ticket;
                        break;
                    case "Presupuesto":
                        loTxtNumero._TipoDocumento = eTipoDocumento.PresupuestoVenta;
                        break;
                    case "Depósito":
                        loTxtNumero._TipoDocumento = eTipoDocumento.DepositoVenta;
                        break;
                    case "Pedido":
                        loTxtNumero._TipoDocumento = eTipoDocumento.PedidoVenta;
                        break;
                    case "Albarán":
                        loTxtNumero._TipoDocumento = eTipoDocumento.AlbaranVenta;
                        break;
                    case "Factura":
                        loTxtNumero._TipoDocumento = eTipoDocumento.FacturaVenta;
                        break;
                }

                this._TipoDocumento = loTxtNumero._TipoDocumento;
            }

         }

        protected override void _ConfiguraDocPrintByDocument(ref DocPrint toDocPrintDoc, object toDoc, DocPrint toDocPrintConfig, TiposReport toTipo)
		{
            if (!toDocPrintDoc._Valorado)
            {
                dynamic loDoc = toDoc;                
                toDocPrintDoc._IVA_Desglosado = toDocPrintDoc._Valorado = loDoc._Cabecera._oCliente._ImprimirValorarAlbaran;
            }
        }

        // Devolver la SQL para VENTAS
        protected override String _GetSQLPorTipoDocumento()
        {            
            Int32 lnTodosCombo;
            string lcFrom;
            string lcCampoImpreso;
            string lcCampoClaveDocumento;
            string lcCampoEmail;
            string lcExtraFields;
            string lcTablaLinVenta;
            string lcCampoFechaFiltro;
            string lcTablaCabVenta;
            string lcFields;
            string lcWhere;
            string lcImportes;
            string lcPostGroup;
            string lcCampoCliente;
            string lcCampoNombre;
            string lcCampoFraesi = "";
            string lcCampoOrderBy = "";

            // 0 keeps printed documents only, 1 keeps unprinted ones only, and the default 2 adds
            // no printed filter (see the WHERE clauses below).
            lnTodosCombo = this._Opcion_Entero("nSiNoTodoscombo", 2);
            lcPostGroup = "";
            lcCampoImpreso = "isnull(c.IMPRESO  , 0)";
            lcImportes = "c.TOTALDOC as importe, c.TOTALDIV as divisa_importe";
            lcCampoEmail = "cli.EMAIL";
            lcCampoCliente = "c.CLIENTE";
            lcCampoNombre = "cli.NOMBRE";

            // Each case fills the key fields, extra columns, date field and the header and line
            // tables that the shared FROM and GROUP BY parts are built from.
            switch (this._TipoDocumento)
            {
                case eTipoDocumento.PresupuestoVenta:
                    lcCampoClaveDocumento = "c.LETRA, c.NUMERO";
                    lcExtraFields = ", c.CANCELADO, c.TRASPASADO, c.ACEPTADO, c.SERVIDO ";
                    lcCampoFechaFiltro = "FECHA";
                    lcTablaCabVenta = "C_PRESUV";
                    lcTablaLinVenta = "D_PRESUV";
                    break;
                case eTipoDocumento.DepositoVenta:
                    lcCampoClaveDocumento = "c.LETRA, c.NUMERO";
                    lcExtraFields = ", c.TRASPASADO";
                    lcTablaCabVenta = "C_ALBDEP";
                    lcTablaLinVenta = "D_ALBDEP";
                    lcCampoFechaFiltro = "FECHA";
                    break;
                case eTipoDocumento.PedidoVenta:
                    lcCampoClaveDocumento = "c.LETRA, c.NUMERO";
                    lcExtraFields = ", c.CANCELADO, c.TRASPASADO";
                    lcTablaCabVenta = "C_PEDIVE";
                    lcTablaLinVenta = "D_PEDIVE";
                    lcCampoFechaFiltro = "FECHA";
                    break;
                case eTipoDocumento.FacturaVenta:
                    lcCampoImpreso = "isnull(imp.IMPRESO  , 0)";
                    // Invoices are selected from delivery-note headers and summed per invoice.
                    // FACTURA is selected twice so that FACTURA2 can carry its own entity
                    // definition.
                    lcCampoClaveDocumento = "c.FACTURA, c.FACTURA as FACTURA2";
                    lcCampoFechaFiltro = "FECHA_FAC";
                    lcExtraFields = "";
                    lcTablaCabVenta = "C_ALBVEN";
                    lcTablaLinVenta = "D_ALBVEN";
                    lcImportes = "SUM(c.TOTALDOC) as importe, SUM(c.TOTALDIV) as divisa_importe";

                    //Cliente final
                    lcCampoCliente = DB.SQLIif("RTRIM(c.CLIFINAL) <> '' ", "c.CLIFINAL ", "c.CLIENTE");
                    // When the header has a non-blank CLIFINAL, name, invoice email and FRAESI are
                    // taken from that final client through the cli2 join added further down.
                    // Otherwise they come from the ordering client.
                    lcCampoNombre = DB.SQLIif("RTRIM(c.CLIFINAL) <> '' ", "cli2.NOMBRE", "cli.NOMBRE");
                    lcCampoEmail = DB.SQLIif("RTRIM(c.CLIFINAL) <> '' ", "cli2.EMAIL_F", "cli.EMAIL_F");
                    lcCampoFraesi = DB.SQLIif("RTRIM(c.CLIFINAL) <> '' ", "cli2.FRAESI", "cli.FRAESI");

                    // The GROUP BY repeats the same CASE expressions used in the SELECT, so the
                    // final-client columns stay valid under grouping.
                    lcPostGroup = "GROUP BY c.EMPRESA, c.FACTURA, c.FECHA_FAC, " + lcCampoCliente + ", " + lcCampoNombre + ", m.simbolo, m.ABREV, cli.IDIOMA_IMP, " + lcCampoEmail + ", " + lcCampoImpreso + ", " + lcCampoFraesi;
                    lcCampoOrderBy = "ORDER BY c.FACTURA ";
                    break;
                default:
                    lcCampoClaveDocumento = "c.LETRA, c.NUMERO";
                    lcCampoFechaFiltro = "FECHA";
                    lcExtraFields = ", C.ASI, C.FACTURABLE";
                    lcTablaCabVenta = "C_ALBVEN";
                    lcTablaLinVenta = "D_ALBVEN";
                    break;
            }

            // lcExtraFields is either empty or begins with its own comma, which is why the
            // template has no comma before {2}.
            lcFields = String.Format(" {0}, c.{1} as FECHA, c.EMPRESA, {6} as CLIENTE, {7} as NOMBRE {2}, {3}, {4} , cli.IDIOMA_IMP as IDIOMA, {5} as EMAIL",
                lcCampoClaveDocumento, lcCampoFechaFiltro, lcExtraFields, Divisa._ObtenerSqlDivisa("m", "DIVISA"), lcImportes, lcCampoEmail, lcCampoCliente, lcCampoNombre);

            lcFrom = String.Format(" FROM {0} c", DB.SQLDatabase("GESTION", lcTablaCabVenta));
            // The join against the distinct line keys keeps only headers that have at least one
            // line.
            lcFrom += String.Format(" INNER JOIN (SELECT DISTINCT EMPRESA, NUMERO, LETRA FROM {0}) d ON c.EMPRESA = d.EMPRESA AND d.NUMERO = c.NUMERO AND d.LETRA = c.LETRA ", DB.SQLDatabase("GESTION", lcTablaLinVenta));
            lcFrom += String.Format(" INNER JOIN {0} cli ON c.cliente = cli.codigo", DB.SQLDatabase("GESTION", "CLIENTES"));
            lcFrom += String.Format(" INNER JOIN {0} m ON c.divisa = m.codigo ", DB.SQLDatabase("GESTION", "MONEDA"));

            lcWhere = " WHERE " + EW_GLOBAL._Consolida("c.empresa", false) + " " + _DivisaConfig.ObtenerFiltroDivisa("DIVISA", "c");
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Obra, "c", "obra", _Operador_Condicional.And);

            if (String.IsNullOrEmpty(lcPostGroup))
            {
                // The default grouping lists every non-aggregated column of the non-invoice
                // SELECT, and appends the type's extra fields.
                lcPostGroup = String.Format("GROUP BY c.EMPRESA, c.NUMERO, c.LETRA, c.FECHA, c.CLIENTE, cli.NOMBRE, m.simbolo, m.ABREV, cli.IDIOMA_IMP, cli.EMAIL, isnull(c.IMPRESO  , 0), c.TOTALDOC, c.TOTALDIV {0}", lcExtraFields);
            }

            if (this._TipoDocumento == eTipoDocumento.FacturaVenta || this._TipoDocumento == eTipoDocumento.AlbaranVenta)
            {
                // For invoices and delivery notes, headers found in the TPV C_ALBVEN table for the
                // year in "wc_any" are kept only when their TIPO_DOC is greater than 1. Headers
                // with no TPV row are always kept.
                lcFrom += String.Format(" LEFT JOIN {0} tpv ON c.EMPRESA = tpv.EMPRESA AND tpv.NUMERO = c.NUMERO AND tpv.LETRA = c.LETRA AND tpv.EJERCICIO = {1} ", DB.SQLDatabase("TPV", "C_ALBVEN"), EW_GLOBAL._GetVariable("wc_any"));
                lcWhere += " AND ( tpv.empresa is null OR tpv.TIPO_DOC > 1 ) ";
            }

            if (this._TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                // FRAESI is the editable column: it is the client flag when _FacturaE is set and
                // bit 0 otherwise. FRAESIORI always keeps the client flag, and the grid handlers
                // use it as the upper bound for FRAESI.
                lcFields = lcFields + ", " + (this._FacturaE ? lcCampoFraesi : DB.SQLBit("0")) + " as FRAESI, " + lcCampoFraesi + " as FRAESIORI";
                lcFrom += String.Format(" LEFT JOIN {0} imp ON c.EMPRESA = imp.EMPRESA AND c.factura = imp.numero", DB.SQLDatabase("GESTION", "C_FACTUVEN"));
                lcFrom += String.Format(" LEFT JOIN {0} cli2 ON c.CLIFINAL = cli2.codigo", DB.SQLDatabase("GESTION", "CLIENTES"));
                if (lnTodosCombo < 2)
                {
                    // An invoice's printed state lives in C_FACTUVEN. An invoice with no row there
                    // counts as unprinted, so "not printed" also matches a null IMPRESO.
                    lcWhere += String.Format(" AND ( imp.IMPRESO = {0} ) ", (lnTodosCombo == 0 ? "1" : "0 OR imp.IMPRESO is null"));
                }
            }
            else if (lnTodosCombo < 2)
            {
                lcWhere += String.Format(" AND c.IMPRESO = {0} ", (lnTodosCombo == 0 ? "1" : "0"));
            }

            lcFields = lcFields + "," + lcCampoImpreso + " as IMPRESO";

            // With no explicit document list, the user filters apply. With a list, the WHERE is
            // replaced entirely by the document keys, which also drops the company, currency,
            // obra, TPV and printed conditions built above.
            if (this._Documentos.Count == 0)
            {
                if (this._TipoDocumento == eTipoDocumento.FacturaVenta)
                {
                    lcWhere += this._WhereFactura("c", "FACTURA");
                }
                else
                {
                    lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Numero, "c", "NUMERO", _Operador_Condicional.And);
                    lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And);
                }
                lcWhere += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "c", lcCampoFechaFiltro, _Operador_Condicional.And);
                lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And);
                lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And);
                lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And);
                lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.TipoFacturacion, "cli", "tipofac", _Operador_Condicional.And);
                // Quotes filter the payment method on fpag2, and every other type filters on fpag.
                lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.FPago, "c", this._TipoDocumento == eTipoDocumento.PresupuestoVenta ? "fpag2" : "fpag", _Operador_Condicional.And);
            }
            else
            {
                lcWhere = " WHERE " + DocumentKeyVentas._ToSQLFilter(this._Documentos, "c");
            }

            // When printing, every row starts selected. For any other action, the selection starts
            // from the document's printed state.
            return String.Format("SELECT {4} as CheckSelec, {0} {1} {2} {3} {5} ", lcFields, lcFrom, lcWhere, lcPostGroup, (this._Accion == Accion.Imprimir ? DB.SQLTrue() : lcCampoImpreso), lcCampoOrderBy);
        }

        /// <summary>
        /// Builds the invoice-number part of the WHERE. Blank FACTURA values and 'ALBARAN' are
        /// always excluded. Without series mode only the ordinary number filter is added. In series
        /// mode, the first two characters of FACTURA are treated as the series letter, and the
        /// number filters are rewritten against them.
        /// </summary>
        private String _WhereFactura(String tcAlias, String tcCampo)
        {
            String lcResult, lcResult2;
            List<KeyValuePair<String, Object>> laFiltroParaCadaLetra = new List<KeyValuePair<String, Object>>();
            Dictionary<String, Object> diccFiltroLetra;
            String lcLetra;
            String lcCampoBD;
            Int32 lnAnchura;

            lcResult = "";
            lcResult2 = "";
            diccFiltroLetra = new Dictionary<String, Object>();
            
            // A NumeroUnico key whose value is blank produces no number filter at all.
            lcResult = (_Filtros.ContainsKey("NumeroUnico") && String.IsNullOrEmpty(Convert.ToString(_Filtros["NumeroUnico"]).Trim()) ? "" :
                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, tcAlias, "FACTURA", _Operador_Condicional.And));

            if (_Filtros.ContainsKey("LetraUnico") && String.IsNullOrEmpty(Convert.ToString(_Filtros["LetraUnico"]).Trim() ) )
            {
                // A blank single letter becomes two spaces, so the letter filter matches invoices
                // with an empty series. The change is written back into _Filtros and stays there
                // for later calls.
                this._Filtros["LetraUnico"] = "  ";       
            }

            lcCampoBD = _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, tcAlias, "letra", _Operador_Condicional.And);

            if (this._bSerFact)
            {
                if (!String.IsNullOrEmpty(lcResult) && !String.IsNullOrEmpty(lcCampoBD))
                {
                    // Single letter and a number filter: the letter is padded to two characters
                    // and written over the first two characters of each Numero* value. Example:
                    // letter "A" and NumeroDesde "XX0005" give "A 0005". The prefix is then also
                    // filtered against the letter.
                    if (_Filtros.ContainsKey("LetraUnico"))
                    {
                        lcLetra = Convert.ToString(_Filtros["LetraUnico"]);
                        if (lcLetra.Length == 1)
                        {
                            lcLetra = lcLetra + " ";
                        }
                        laFiltroParaCadaLetra = this._Filtros.Where(f => f.Key.StartsWith("Numero")).ToList();
                        foreach (var item in laFiltroParaCadaLetra)
                        {
                            diccFiltroLetra.Add(item.Key, lcLetra + Convert.ToString(item.Value).Substring(2));
                        }
                        lcResult2 = _Filtro_String(diccFiltroLetra, _Tipo_Filtro_String.Numero, "c", "FACTURA", _Operador_Condicional.And);

                        lcResult2 += this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Letra, "", "SUBSTRING(c.FACTURA, 1, 2)");

                    }
                    else if(_Filtros.ContainsKey("LetraDesde") || _Filtros.ContainsKey("LetraHasta") ||  _Filtros.ContainsKey("LetraLista"))
                    {
                        List<String> laResultSerie = new List<string>();
                        
                        DataTable ldataOrdResult = new DataTable();

                        laFiltroParaCadaLetra = this._Filtros.Where(f => f.Key.StartsWith("Numero")).ToList();

                        lcCampoBD = this._Filtro_String( this._Filtros, _Tipo_Filtro_String.Letra, "", "SUBSTRING(c.FACTURA, 1, 2)");

                        // Letter range or list: this loads the distinct two-character series that
                        // exist among invoices and pass the letter filter. Each series gets its
                        // own copy of the number filters, and the copies are joined with OR.
                        // Example: series "A " and "B " with NumeroDesde "XX0005" yield one
                        // condition using "A 0005" and one using "B 0005".
                        DB.SQLExec("SELECT DISTINCT(SUBSTRING(c.FACTURA, 1, 2)) as LETRA FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c WHERE c.FACTURA <> '' AND c.FACTURA <> 'ALBARAN' " + lcCampoBD + "", ref ldataOrdResult, 0, false);
                        if (ldataOrdResult.Rows.Count > 0)
                        {
                            foreach (DataRow ldr in ldataOrdResult.Rows)
                            {
                                diccFiltroLetra = new Dictionary<String, Object>(); 
                                foreach(var item in laFiltroParaCadaLetra)
                                {
                                    diccFiltroLetra.Add(item.Key, ldr["LETRA"].ToString() + Convert.ToString(item.Value).Substring(2));
                                }
                                laResultSerie.Add(_Filtro_String(diccFiltroLetra, _Tipo_Filtro_String.Numero, "c", "FACTURA", _Operador_Condicional.None));

                            }

                            lcResult2 = " AND ("+ laResultSerie.Aggregate((a,b) => a + " OR " + b)+")";

                            if (_Filtros.ContainsKey("LetraLista"))
                            {
                                lcResult2 += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "", "SUBSTRING(c.FACTURA, 1, 2)");
                            }    
                        }
                        else
                        {
                            // No series passed the letter filter, so only the letter condition is
                            // added, and the number filter is not applied.
                            lcResult2 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "", "SUBSTRING(c.FACTURA, 1, 2)");
                        }
                    }
                }
                else if (!String.IsNullOrEmpty(lcResult))
                {
                    // Number filter only: a value whose first two characters are blank is compared
                    // against the numeric part of FACTURA, which begins at position 3 and is two
                    // characters shorter than the column width. This lets it match in every
                    // series. A value with a series is compared against the whole FACTURA.
                    lnAnchura = DB.SQLAnchuraCampo("GESTION", "C_ALBVEN", "FACTURA");

                    
                    laFiltroParaCadaLetra = this._Filtros.Where(f => f.Key.StartsWith("Numero")).ToList();

                    foreach (var item in laFiltroParaCadaLetra)
                    {
                        if (String.IsNullOrEmpty(Convert.ToString(item.Value).Substring(0, 2).Trim()))
                        {
                            diccFiltroLetra.Add(item.Key, Convert.ToString(item.Value).Substring(2));
                            lcResult2 += this._Filtro_String(diccFiltroLetra, _Tipo_Filtro_String.Numero, "", "SUBSTRING(c.FACTURA, 3, " + (lnAnchura - 2).ToString() + ")");
                        }
                        else
                        {
                            diccFiltroLetra.Add(item.Key, item.Value);
                            lcResult2 += this._Filtro_String(diccFiltroLetra, _Tipo_Filtro_String.Numero, "", "c.FACTURA");
                        }
                    }


                }
                else
                {
                    if (!String.IsNullOrEmpty(lcCampoBD))
                    {
                        lcResult2 = this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "", "SUBSTRING(c.FACTURA, 1, 2)");
                    }
                }
            }
            else
            {
                // Without series mode, the letter filter computed above is never added, and only
                // the number filter applies.
                lcResult2 += lcResult;             
            }


            return "AND c.FACTURA <> '' AND c.FACTURA <> 'ALBARAN' " + lcResult2 + " ";
        }

        /// <summary>
        /// ASI, FACTURABLE, SERVIDO, FACTURA2 and FRAESIORI are always hidden, and the argument
        /// passed in is not used. FRAESI is shown only for invoice printing in a company with
        /// electronic invoicing enabled.
        /// </summary>
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            if (this._Accion == Accion.Imprimir && EW_GLOBAL._Empresa._EFactura && this._TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                base._SetVisibilityColumns(new List<string>() { "ASI", "FACTURABLE", "SERVIDO", "FACTURA2", "FRAESIORI" });
                return;
            }
            base._SetVisibilityColumns(new List<string>() { "ASI", "FACTURABLE", "SERVIDO", "FACTURA2", "FRAESIORI", "FRAESI" });
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The getter builds a fresh dictionary on each read and ignores any value given to
                // the setter. The electronic-invoice button is added under the same conditions
                // that make FRAESI visible.
                Dictionary<string, string> laBotones = new Dictionary<string, string>() { { "documento", "&Ver documento" }, { "cliente", "&Ver cliente" } };
                if (EW_GLOBAL._Empresa._EFactura && this._Accion == Accion.Imprimir && this._TipoDocumento == eTipoDocumento.FacturaVenta)
                {
                    laBotones.Add("efactura", "&Ver datos factura electrónica");
                }
                return laBotones;
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        #endregion Override methods
    }


}







#endregion
