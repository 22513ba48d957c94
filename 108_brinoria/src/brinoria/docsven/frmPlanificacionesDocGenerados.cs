/*
 * Shows a read-only grid over a DataTable passed in by the caller, in one of two modes picked by a
 * flag: generated documents with dates, customers and totals, or warnings and incidents raised
 * while generating them. The two-argument constructor stores the table and the flag. It then sets
 * titles and the currency symbol, adjusts the buttons, and last builds the columns and binds the
 * table, so the total header can use the symbol found earlier. Each button acts on the row that
 * holds the current cell: one opens the matching sales document form, one opens the customer or
 * account, and one shows the row's message text. Every handler then sets DialogResult back to None
 * so the dialog stays open.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.cliente;
using brinoria.contabilidad;

namespace brinoria.docsven
{
    public partial class frmPlanificacionesDocGenerados : FormDialog
    {
        /// <summary>
        /// Picks the mode: true lists generated documents and false lists warnings. It is set only
        /// by the two-argument constructor and drives the titles, the buttons and the set of
        /// columns.
        /// </summary>
        private bool _olbDoc { get; }
        /// <summary>
        /// Table bound to the grid; the button handlers read tipo, documento, cliente and aviso
        /// straight from its rows through the bound DataRowView.
        /// </summary>
        private DataTable _oData { get; }
        public List<DataRow> _CheckedRows { get; private set; } = new List<DataRow>();
        /// <summary>
        /// Trimmed currency symbol in brackets, such as "($)", used in the totaldoc header; it
        /// stays empty in warning mode or when the table has no rows.
        /// </summary>
        private String simboloDivisa = String.Empty;
        /// <summary>
        /// Company code, read once when the form is created and passed to every document form
        /// opened from the grid.
        /// </summary>
        private String lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        /// <summary>
        /// Mask whose decimal count and .NET format string are applied to both total columns.
        /// </summary>
        private ewMascara loMascaraImport = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
        /* Variable para comprobar saborSage50 Asesor Contable */
        private Boolean EsAsesorContable = EW_GLOBAL._SaborCallevan.Equals(EW_GLOBAL.SaboresCallevan.AsesorContable);

        /// <summary>
        /// On its own this only builds the designer controls and sets the screen key; data, mode
        /// and grid setup come from the two-argument constructor.
        /// </summary>
        public frmPlanificacionesDocGenerados()
        {
            InitializeComponent();
            this._Pantalla = "PLANTHDOCVER";
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the designer controls exist before the
        /// Configurar methods touch them.
        /// </summary>
        public frmPlanificacionesDocGenerados(DataTable toData, Boolean lbDoc) : this()
        {
            this._oData = toData;
            this._olbDoc = lbDoc;

            Configurar_Paneles();
            Configurar_Botones();
            Configurar_Grid();
        }

        /// <summary>
        /// Builds the columns by hand for the current mode and then binds the table. Because
        /// AutoGenerateColumns is off, table columns not listed here, such as tipo or simbolo, are
        /// not shown, yet the handlers can still read them through the bound row.
        /// </summary>
        private void Configurar_Grid()
        {
            ewGrid.Refresh();
            ewGrid.AutoGenerateColumns = false;
            ewGrid.RowHeadersVisible = false;
            ewGrid.AllowUserToAddRows = false;
            ewGrid.AllowUserToDeleteRows = false;
            ewGrid._FiltrarPorColumna = true;
            // Document mode shows type, number, date, customer, name, currency and two totals;
            // warning mode shows only customer, document and message.
            switch (_olbDoc)
            {
                case true:
                    using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn.DataPropertyName = "tipo_doc";
                        loColumn.Name = "tipo_doc";
                        loColumn.HeaderText = "Tipo";
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        loColumn.AutoSizeMode =
                            DataGridViewAutoSizeColumnMode
                                .AllCells;
                        loColumn.ValueType = typeof(String);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        loColumn.Width = 100;
                        ewGrid.Columns.Add(loColumn);
                    }

                    using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn.DataPropertyName = "documento";
                        loColumn.Name = "documento";
                        loColumn.HeaderText = "Documento";
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        loColumn.AutoSizeMode =
                            DataGridViewAutoSizeColumnMode
                                .AllCells;
                        loColumn.ValueType = typeof(String);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn);
                    }

                    using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn.DataPropertyName = "fecha";
                        loColumn.Name = "fecha";
                        loColumn.HeaderText = "Fecha";
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        loColumn.AutoSizeMode =
                            DataGridViewAutoSizeColumnMode.AllCells;
                        loColumn.ValueType = typeof(DateTime?);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        // The dd/MM/yyyy pattern is set on the cell template's style, so date
                        // cells show the day, month and year with no time.
                        loColumn.CellTemplate.Style.Format = "dd/MM/yyyy";
                        ewGrid.Columns.Add(loColumn);
                    }

                    using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn.DataPropertyName = "cliente";
                        loColumn.Name = "cliente";
                        loColumn.HeaderText = "Cliente";
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        loColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        loColumn.ValueType = typeof(String);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn);
                    }

                    using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn.DataPropertyName = "nombre";
                        loColumn.Name = "nombre";
                        loColumn.HeaderText = "Nombre cliente";
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        loColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        loColumn.ValueType = typeof(String);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn);
                    }

                    using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn.DataPropertyName = "moneda";
                        loColumn.Name = "moneda";
                        loColumn.HeaderText = "Divisa";
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        loColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        loColumn.ValueType = typeof(String);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn);
                    }

                    using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn())
                    {
                        loColumn.DataPropertyName = "totaldiv";
                        loColumn.Name = "totaldiv";
                        loColumn.HeaderText = "Total divisa";
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        loColumn.AutoSizeMode =
                            DataGridViewAutoSizeColumnMode.Fill;
                        // Decimal places and display format both come from the grand-total mask,
                        // so totaldiv and totaldoc are rounded and shown the same way.
                        loColumn.DecimalPlaces = loMascaraImport._Num_Decimales;
                        loColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                        loColumn.ValueType = typeof(Decimal);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn);
                    }

                    using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn())
                    {
                        loColumn.DataPropertyName = "totaldoc";
                        loColumn.Name = "totaldoc";
                        // Uses the symbol set by Configurar_Paneles: if the first row's simbolo is
                        // " $ ", this header reads "Total ($)", and with no symbol it reads "Total
                        // ".
                        loColumn.HeaderText = "Total " + this.simboloDivisa;
                        loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        loColumn.AutoSizeMode =
                            DataGridViewAutoSizeColumnMode.Fill;
                        loColumn.DecimalPlaces = loMascaraImport._Num_Decimales;
                        loColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                        loColumn.ValueType = typeof(Decimal);
                        loColumn.Visible = true;
                        loColumn._NoParar = false;
                        loColumn.ReadOnly = true;
                        loColumn.Width = 160;
                        ewGrid.Columns.Add(loColumn);
                    }

                    break;
                case false:
                    using (ewDataGridViewTextBoxColumn loColumn1 = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn1.DataPropertyName = "cliente";
                        loColumn1.Name = "cliente";
                        loColumn1.HeaderText = "Cliente";
                        loColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        loColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        loColumn1.ValueType = typeof(String);
                        loColumn1.Visible = true;
                        loColumn1._NoParar = false;
                        loColumn1.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn1);
                    }

                    using (ewDataGridViewTextBoxColumn loColumn1 = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn1.DataPropertyName = "documento";
                        loColumn1.Name = "documento";
                        loColumn1.HeaderText = "Documento";
                        loColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        loColumn1.AutoSizeMode =
                            DataGridViewAutoSizeColumnMode
                                .AllCells;
                        loColumn1.ValueType = typeof(String);
                        loColumn1.Visible = true;
                        loColumn1._NoParar = false;
                        loColumn1.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn1);
                    }

                    using (ewDataGridViewTextBoxColumn loColumn1 = new ewDataGridViewTextBoxColumn())
                    {
                        loColumn1.DataPropertyName = "aviso";
                        loColumn1.Name = "aviso";
                        loColumn1.HeaderText = "Mensaje";
                        loColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        loColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        loColumn1.ValueType = typeof(String);
                        loColumn1.Visible = true;
                        loColumn1._NoParar = false;
                        loColumn1.ReadOnly = true;
                        ewGrid.Columns.Add(loColumn1);
                    }

                    break;
            }
            // Bound after every column is added, so each column takes its value from the table
            // column named in its DataPropertyName.
            ewGrid.DataSource = _oData;

            ewGrid._PanelFiltrosColumnas._BackupFiltros();
            ewGrid._PanelFiltrosColumnas._BackupOrder();
        }

        /// <summary>
        /// Applies the shared button style to the two extra buttons and turns the cancel button
        /// into a plain Salir button with no image.
        /// </summary>
        private void Configurar_Botones()
        {
            ewVerCliente.Enabled = true;

            ewVerCliente._PropiedadesDeEstilos._AplicarEstilos = true;
            ewVerCliente._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");

            ewVerMensaje._PropiedadesDeEstilos._AplicarEstilos = true;
            ewVerMensaje._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");

            btDocCancelar1.Text = "Salir";
            btDocCancelar1.Image = null;

            // In warning mode the accept button and the customer button trade places. With the
            // designer positions 7 and 135, the customer button moves to 7 and the accept button
            // to 135.
            if (!_olbDoc)
            {
                Int32 lnPosicionAux = btDocAceptar1.Left;
                btDocAceptar1.Left = ewVerCliente.Left;
                ewVerCliente.Left = lnPosicionAux;
            }
        }

        /// <summary>
        /// Sets the window text and panel title for the mode. In document mode it also takes the
        /// currency symbol from the data and hides the message button, so Ver mensaje is only
        /// reachable in warning mode.
        /// </summary>
        private void Configurar_Paneles()
        {
            if (_olbDoc)
            {
                this.Text = "Documentos generados";
                ewPanelTitulo1._Titulo = "Históricos de documentos generados";
                // Read only when _olbDoc is true, and that happens before Configurar_Grid builds
                // the "totaldoc" header, which is why Configurar_Paneles runs first in the
                // constructor. The symbol is taken from the first row only, so all rows are
                // assumed to share one currency. With an empty table the symbol stays empty,
                // because Rows[0] does not exist.
                simboloDivisa = _oData.Rows.Count > 0 ? $"({_oData.Rows[0]["simbolo"].ToString().Trim()})" : String.Empty;
                ewVerMensaje.Visible = false;
            }
            else
            {
                this.Text = "Avisos e incidencias de generación de documentos";
                ewPanelTitulo1._Titulo = "Histórico de avisos e incidencias generadas";
            }
        }

        /// <summary>
        /// Opens the current row's document in the sales document form chosen by the row's tipo
        /// value; nothing happens if no current cell is bound to a DataRowView.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (ewGrid.CurrentCell != null && ewGrid.CurrentCell.OwningRow.DataBoundItem is DataRowView drv)
            {
                // tipo is not one of the grid's columns, so both names are checked on the bound
                // table; if either column is missing, the click does nothing.
                if (drv.Row.Table.Columns.Contains("tipo") && drv.Row.Table.Columns.Contains("documento"))
                {
                    // A case matches only a boxed Int32 from 1 to 5, which opens
                    // frmDocVentaPresupuesto, frmDocVentaPed, frmDocVentaDeposito,
                    // frmDocVentaAlbaran or frmDocVentaFra in that order; any other value or type,
                    // DBNull included, opens nothing.
                    switch (drv.Row["tipo"])
                    {
                        case 1:
                            global::brinoria.docsven.Forms.frmDocVentaPresupuesto frmDocVentaPresupuestoz = new global::brinoria.docsven.Forms.frmDocVentaPresupuesto();
                            frmDocVentaPresupuestoz._Mantener_Ejecucion = true;
                            // The documento value is split into two parts: its first two
                            // characters go as the last argument and the rest as the third, so
                            // "AB1234" passes "1234" and "AB". A value shorter than two characters
                            // makes Substring throw.
                            frmDocVentaPresupuestoz._Load(frmDocVentaPresupuestoz._Documento, lcEmpresa, Convert.ToString(drv.Row["documento"]).Substring(2), Convert.ToString(drv.Row["documento"]).Substring(0, 2));
                            frmDocVentaPresupuestoz._ShowDialog();
                            break;
                        case 2:
                            global::brinoria.docsven.Forms.frmDocVentaPed frmDocVentaPedz = new global::brinoria.docsven.Forms.frmDocVentaPed();
                            frmDocVentaPedz._Mantener_Ejecucion = true;
                            frmDocVentaPedz._Load(frmDocVentaPedz._Documento, lcEmpresa, Convert.ToString(drv.Row["documento"]).Substring(2), Convert.ToString(drv.Row["documento"]).Substring(0, 2));
                            frmDocVentaPedz._ShowDialog();
                            break;
                        case 3:
                            global::brinoria.docsven.Forms.frmDocVentaDeposito frmDocVentaDepositoz = new global::brinoria.docsven.Forms.frmDocVentaDeposito();
                            frmDocVentaDepositoz._Mantener_Ejecucion = true;
                            frmDocVentaDepositoz._Load(frmDocVentaDepositoz._Documento, lcEmpresa, Convert.ToString(drv.Row["documento"]).Substring(2), Convert.ToString(drv.Row["documento"]).Substring(0, 2));
                            frmDocVentaDepositoz._ShowDialog();
                            break;
                        case 4:
                            global::brinoria.docsven.Forms.frmDocVentaAlbaran frmDocVentaAlbaranz = new global::brinoria.docsven.Forms.frmDocVentaAlbaran();
                            frmDocVentaAlbaranz._Mantener_Ejecucion = true;
                            frmDocVentaAlbaranz._Load(frmDocVentaAlbaranz._Documento, lcEmpresa, Convert.ToString(drv.Row["documento"]).Substring(2), Convert.ToString(drv.Row["documento"]).Substring(0, 2));
                            frmDocVentaAlbaranz._ShowDialog();
                            break;
                        case 5:
                            global::brinoria.docsven.Forms.frmDocVentaFra frmDocVentaFraz = new global::brinoria.docsven.Forms.frmDocVentaFra();
                            frmDocVentaFraz._Mantener_Ejecucion = true;
                            frmDocVentaFraz._Load(frmDocVentaFraz._Documento, lcEmpresa, Convert.ToString(drv.Row["documento"]).Substring(2), Convert.ToString(drv.Row["documento"]).Substring(0, 2));
                            frmDocVentaFraz._ShowDialog();
                            break;
                    }
                }
            }

            // Keeps this dialog open after the click, whatever result the button would otherwise
            // leave on the form.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Opens the current row's customer; the cliente column is bound in both modes, so this
        /// button works in either one.
        /// </summary>
        private void ewVerCliente_Click(object sender, EventArgs e)
        {
            if (ewGrid.CurrentCell != null && ewGrid.CurrentCell.OwningRow.DataBoundItem is DataRowView drv)
            {
                // Convert.ToString turns DBNull into an empty string, which the blank check below
                // then skips.
                String codClie = Convert.ToString(drv.Row["cliente"]);
                if (!String.IsNullOrWhiteSpace(codClie))
                {
                    // The flavour flag is read once when the form is built; under AsesorContable
                    // the same code is opened as a Cuenta instead of a Cliente.
                    if (!EsAsesorContable)
                    {
                        new Cliente(codClie)._Show();
                    }
                    else
                    {
                        new Cuenta(codClie)._Show();
                    }
                }
            }
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Shows the full aviso text of the current row in a read-only information window with no
        /// tooltip.
        /// </summary>
        private void ewVerMensaje_Click(object sender, EventArgs e)
        {
            // With no current cell bound to a DataRowView nothing is shown, but DialogResult is
            // still reset below.
            if (ewGrid.CurrentCell != null && ewGrid.CurrentCell.OwningRow.DataBoundItem is DataRowView drv)
                new frmInformacion
                {
                    Text = "Mensaje",
                    Informacion = Convert.ToString(drv.Row["aviso"]),
                    MostarToolTip = false,
                    _ReadOnly = true
                }._ShowDialog();

            this.DialogResult = DialogResult.None;
        }
    }
}
