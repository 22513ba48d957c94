/*
 * Edits a document series record on the "LETRAS" screen through three flag checkboxes and a grid
 * of companies, all fed from the shared _ewMante object cast to Letras. The constructor wires the
 * checkbox and Load handlers. _Binding attaches or refreshes the checkbox bindings, loads the
 * company table and binds it to the grid. _BloquearControles enables or locks these controls from
 * the maintenance state. The REBU and self-invoice handlers check each change against invoice
 * series usage and existing invoices, and put the box back when the change is refused.
 */
using log4net;
using Newtonsoft.Json.Linq;
using brinoria.docsven;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Maintenance form that adds series-specific flags and a company selection grid to the
    /// FormMante base screen.
    /// </summary>
    public class frmLetras : FormMante
    {

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because the handlers below attach to checkboxes that
        /// it creates.
        /// </summary>
        public frmLetras()
        {
            InitializeComponent();

            this._Pantalla = "LETRAS";
            this.chkOperacionesREBU.CheckedChanged += new System.EventHandler(this.ChkOperacionesREBU_CheckedChanged);
            this.chkAutoFacturas.CheckedChanged += new System.EventHandler(this.ChkAutoFacturas_CheckedChanged);
            this.Load += new EventHandler(this.FrmLetras_Load);
        }

        #endregion

        #region Métodos Globales

        /// <summary>
        /// Bindings are added only on the first call. Later calls re-read index 0 with ReadValue,
        /// which assumes the Checked binding is each checkbox's first binding.
        /// </summary>
        override protected void _Binding()
        {
            base._Binding();

            if (this.chkRectifica.DataBindings["Checked"] != null)
            {
                this.chkRectifica.DataBindings[0].ReadValue();
            }
            else
            {
                this.chkRectifica.DataBindings.Add("Checked", _ewMante, "_Fact_Rect", true);
            }

            if (this.chkOperacionesREBU.DataBindings["Checked"] != null)
            {
                this.chkOperacionesREBU.DataBindings[0].ReadValue();
            }
            else
            {
                this.chkOperacionesREBU.DataBindings.Add("Checked", _ewMante, "_Opera_AJ", true);
            }

            if (this.chkAutoFacturas.DataBindings["Checked"] != null)
            {
                this.chkAutoFacturas.DataBindings[0].ReadValue();
            }
            else
            {
                this.chkAutoFacturas.DataBindings.Add("Checked", _ewMante, "_AutoFacCom", true);
            }

            ((Letras)_ewMante)._ObtenerEmpresasModelo();

            // The company table must already be loaded above, because ConfiguraGrid uses
            // _dtEmpModelos as the grid's data source.
            this.ConfiguraGrid();
            this.ewgridEmpresas.Refresh();
        }

        override protected void _BloquearControles()
        {
            base._BloquearControles();

            // States other than the four listed leave these controls as the base class set them.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    {
                        // Even in edit or new states, the flags and company grid stay locked when
                        // the screen runs read-only or the _Torbetro flag is set.
                        bool bloquea = this._Torbetro || this._ReadOnly;
                        this.chkRectifica.Enabled = !bloquea;
                        this.ewgridEmpresas.ReadOnly = bloquea;
                        this.chkOperacionesREBU.Enabled = !bloquea;
                        this.chkAutoFacturas.Enabled = !bloquea;
                    }
                    break;

                // When a record is only shown, or there is none, the flags and grid are locked
                // whatever the read-only settings.
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.SinRegistro:
                    {
                        this.chkRectifica.Enabled = false;
                        this.ewgridEmpresas.ReadOnly = true;
                        this.chkOperacionesREBU.Enabled = false;
                        this.chkAutoFacturas.Enabled = false;
                    }
                    break;
            }
        }


        /// <summary>
        /// Keeps the REBU flag consistent: it can be set only while editing or entering a record
        /// with invoice series in use, and it can't be cleared once invoices use the series.
        /// </summary>
        private void ChkOperacionesREBU_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox ewChkRebu = (ewcheckbox)sender;

            // With no code entered, every change is accepted unchecked, so values loaded on a
            // blank record do not raise messages.
            if (string.IsNullOrWhiteSpace(this.ewtextboxCodigo.Text))
                return;

            // Detaching stops the programmatic Checked resets below from re-entering this handler.
            // It is reattached at the end.
            this.chkOperacionesREBU.CheckedChanged -= this.ChkOperacionesREBU_CheckedChanged;

            if (ewChkRebu.Checked)
            {
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                    this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    // A false result means invoice series are not in use. The out text explains
                    // why and is appended below the fixed warning.
                    bool noTrabajaSeries = FUNCTIONS._ValidarTrabajarSeriesFacturas(out string txtNoTrabajaSeries);

                    if (!noTrabajaSeries)
                    {
                        txtNoTrabajaSeries = "No se puede seleccionar 'Serie para operaciones Ajuste margen bruto REBU' si no trabaja con series de factura. " + Environment.NewLine +
                                             Environment.NewLine + txtNoTrabajaSeries;
                        this._MessageBox(txtNoTrabajaSeries, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        ewChkRebu.Checked = false;
                    }
                }
            }


            // This check also runs after the reset above. While editing a series whose invoices
            // already use REBU, a refused check ends back as checked.
            if (!ewChkRebu.Checked && this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro &&
                ((Letras)this._ewMante)._ExistenFacturasOperacionREBU())
            {
                this._MessageBox("No es posible desmarcar la opción 'Serie para operaciones Ajuste margen bruto REBU', puesto que esta serie ya se ha utilizado en alguna factura.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewChkRebu.Checked = true;
            }

            this.chkOperacionesREBU.CheckedChanged += this.ChkOperacionesREBU_CheckedChanged;
        }

        /// <summary>
        /// Same pattern as the REBU handler, applied to the self-invoice flag and checked against
        /// existing self-invoices instead of REBU invoices.
        /// </summary>
        private void ChkAutoFacturas_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox ewChkAutoFacturas = (ewcheckbox)sender;

            if (string.IsNullOrWhiteSpace(this.ewtextboxCodigo.Text))
                return;

            // Detached for the same reason as the REBU handler, so the resets at 169 and 178 don't
            // call this method again.
            this.chkAutoFacturas.CheckedChanged -= this.ChkAutoFacturas_CheckedChanged;

            if (ewChkAutoFacturas.Checked)
            {
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                    this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    bool noTrabajaSeries = FUNCTIONS._ValidarTrabajarSeriesFacturas(out string txtNoTrabajaSeries);

                    if (!noTrabajaSeries)
                    {
                        txtNoTrabajaSeries = "No se puede seleccionar 'Serie para autofacturas desde facturas de compra' si no trabaja con series de factura. " + Environment.NewLine +
                                             Environment.NewLine + txtNoTrabajaSeries;
                        this._MessageBox(txtNoTrabajaSeries, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        ewChkAutoFacturas.Checked = false;
                    }
                }
            }

            // Clearing is refused only in edit mode. A new record has no issued self-invoices to
            // protect.
            if (!ewChkAutoFacturas.Checked && this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro &&
                ((Letras)this._ewMante)._ExistenAutoFacturas())
            {
                this._MessageBox("Ya se han emitido autofacturas utilizando esta serie de documentos, imposible cambiar la configuración.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewChkAutoFacturas.Checked = true;
            }

            this.chkAutoFacturas.CheckedChanged += this.ChkAutoFacturas_CheckedChanged;
        }

        /// <summary>
        /// Subscribes only on Load, so changes the record makes to its own properties before the
        /// form loads are not mirrored here.
        /// </summary>
        private void FrmLetras_Load(object sender, EventArgs e)
        {
            ((Letras)this._ewMante).PropertyChanged += FrmLetras_PropertyChanged;
            btInfoAutoFacturas._TextoInformacion = CrearTextoAutoFacturas();
        }

        /// <summary>
        /// Only _Fact_Rect is pushed back to its checkbox by hand. The other flags depend on their
        /// data bindings alone.
        /// </summary>
        private void FrmLetras_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "_Fact_Rect")
            {
                chkRectifica.Checked = ((Letras)this._ewMante)._Fact_Rect;
            }
        }

        #endregion

        #region Métodos Privados
        /// <summary>
        /// On the first call it binds the grid and sets up the columns. Later calls only rebind to
        /// the current table, so the column setup is not repeated.
        /// </summary>
        private void ConfiguraGrid()
        {
            if (this.ewgridEmpresas.DataSource == null)
            {
                this.ewgridEmpresas.AllowUserToAddRows = false;
                this.ewgridEmpresas.DataSource = ((Letras)this._ewMante)._dtEmpModelos;

                // Columns are looked up by name, so the bound table must provide "sel", "codigo"
                // and "nombre" columns.
                this.ewgridEmpresas.Columns["sel"].HeaderText = "Sel.";
                this.ewgridEmpresas.Columns["sel"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.ewgridEmpresas.Columns["sel"].Width = 50;
                this.ewgridEmpresas.Columns["sel"].DataPropertyName = "sel";
                this.ewgridEmpresas.Columns["codigo"].DataPropertyName = "codigo";
                this.ewgridEmpresas.Columns["nombre"].DataPropertyName = "nombre";
                this.ewgridEmpresas.Columns["codigo"].HeaderText = "Código";
                this.ewgridEmpresas.Columns["codigo"].Width = 70;
                this.ewgridEmpresas.Columns["nombre"].HeaderText = "Nombre";
                // Index 2 is the third grid column. It fills the leftover width and, with column
                // 1, is made read-only, so only the selection column stays editable.
                this.ewgridEmpresas.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                this.ewgridEmpresas.Columns[1].ReadOnly = true;
                this.ewgridEmpresas.Columns[2].ReadOnly = true;
            }
            else
            {
                this.ewgridEmpresas.DataSource = ((Letras)this._ewMante)._dtEmpModelos;
            }
        }

        /// <summary>
        /// Builds the help popup for btInfoAutoFacturas: a title and a single paragraph holding an
        /// HTML bulleted list.
        /// </summary>
        private TextoInformacion CrearTextoAutoFacturas()
        {
            TextoInformacion infoAutoFacturas = new TextoInformacion();
            infoAutoFacturas._Titulo = "Serie para autofacturas desde facturas de compra";

            string listaAutoFacturas =
                "<ul>" +
                    Environment.NewLine +
                    "<li>La activación de la opción de Autofacturas desde facturas de compra se realiza desde la Configuración de la Empresa \\ Documentos \\ Compras.</li>\r\n                         <li>Las autofacturas sirven para emitir una factura en nombre del proveedor con el contenido de la factura de compra registrada.</li>\r\n                        </ul>";

            // The paragraph list has exactly one entry, the whole HTML list, so it shows as a
            // single paragraph.
            List<string> parrafo = new List<string>
            {
                listaAutoFacturas
            };

            infoAutoFacturas._TextoParrafos = parrafo;

            return infoAutoFacturas;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ewcheckbox chkRectifica;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel2;
        /// <summary>
        /// Bound to _dtEmpModelos in ConfiguraGrid. _BloquearControles turns its ReadOnly flag on
        /// and off.
        /// </summary>
        private brinoria.objetos.ewgrid ewgridEmpresas;
        private ewcheckbox chkOperacionesREBU;
        private ewcheckbox chkAutoFacturas;
        /// <summary>
        /// Gets its popup text from CrearTextoAutoFacturas when the form loads.
        /// </summary>
        private brinoria.botones.UserControls.btInfo btInfoAutoFacturas;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on explicit disposal. The base class always runs
            // afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.chkRectifica = new brinoria.objetos.ewcheckbox();
            this.chkOperacionesREBU = new brinoria.objetos.ewcheckbox();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewgridEmpresas = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.btInfoAutoFacturas = new brinoria.botones.UserControls.btInfo();
            this.chkAutoFacturas = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEmpresas)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(737, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(729, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(737, 317);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtablelayoutpanel2);
            this.tpGeneral.Size = new System.Drawing.Size(729, 285);
            // 
            // _oToolStripContainer
            // 
            //  
            //  _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(737, 489);
            this._oToolStripContainer.Size = new System.Drawing.Size(737, 514);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(2123, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(2123, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(2037, 1);
            // 
            // chkRectifica
            // 
            this.chkRectifica._DescripcionError = "";
            this.chkRectifica._DescripcionOpcional = null;
            this.chkRectifica._EditMode = false;
            this.chkRectifica._EsOpcionalConfigUser = false;
            this.chkRectifica._GuardarEnSettings = false;
            this.chkRectifica._OpcionConfiguracion = "";
            this.chkRectifica._PermitirConfigUser = true;
            this.chkRectifica._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkRectifica._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkRectifica._UsuarioPermiteConfigUser = false;
            this.chkRectifica.AutoSize = true;
            this.chkRectifica.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkRectifica.Location = new System.Drawing.Point(26, 6);
            this.chkRectifica.Name = "chkRectifica";
            this.chkRectifica.Size = new System.Drawing.Size(210, 20);
            this.chkRectifica.TabIndex = 0;
            this.chkRectifica.Text = "Serie para facturas rectificativas";
            this.chkRectifica.UseVisualStyleBackColor = true;
            // 
            // chkOperacionesREBU
            // 
            this.chkOperacionesREBU._DescripcionError = "";
            this.chkOperacionesREBU._DescripcionOpcional = null;
            this.chkOperacionesREBU._EditMode = false;
            this.chkOperacionesREBU._EsOpcionalConfigUser = false;
            this.chkOperacionesREBU._GuardarEnSettings = false;
            this.chkOperacionesREBU._OpcionConfiguracion = "";
            this.chkOperacionesREBU._PermitirConfigUser = true;
            this.chkOperacionesREBU._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkOperacionesREBU._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkOperacionesREBU._UsuarioPermiteConfigUser = false;
            this.chkOperacionesREBU.AutoSize = true;
            this.chkOperacionesREBU.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkOperacionesREBU.Location = new System.Drawing.Point(330, 6);
            this.chkOperacionesREBU.Name = "chkOperacionesREBU";
            this.chkOperacionesREBU.Size = new System.Drawing.Size(319, 20);
            this.chkOperacionesREBU.TabIndex = 1;
            this.chkOperacionesREBU.Text = "Serie para operaciones Ajuste margen bruto REBU";
            this.chkOperacionesREBU.UseVisualStyleBackColor = true;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo1, 0, 1);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 3;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(723, 279);
            this.ewtablelayoutpanel2.TabIndex = 1;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewgridEmpresas);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(13, 108);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(13);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 21);
            this.ewpanel2.Size = new System.Drawing.Size(697, 158);
            this.ewpanel2.TabIndex = 2;
            // 
            // ewgridEmpresas
            // 
            this.ewgridEmpresas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEmpresas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridEmpresas._DescripcionOpcional = null;
            this.ewgridEmpresas._EditMode = false;
            this.ewgridEmpresas._EsOpcionalConfigUser = false;
            this.ewgridEmpresas._PermitirConfigUser = false;
            this.ewgridEmpresas._UsuarioPermiteConfigUser = false;
            this.ewgridEmpresas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEmpresas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridEmpresas.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridEmpresas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridEmpresas.EnableHeadersVisualStyles = false;
            this.ewgridEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridEmpresas.Location = new System.Drawing.Point(0, 0);
            this.ewgridEmpresas.Name = "ewgridEmpresas";
            this.ewgridEmpresas.RowHeadersVisible = false;
            this.ewgridEmpresas.Size = new System.Drawing.Size(697, 137);
            this.ewgridEmpresas.TabIndex = 6;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.btInfoAutoFacturas);
            this.ewpanel1.Controls.Add(this.chkAutoFacturas);
            this.ewpanel1.Controls.Add(this.chkRectifica);
            this.ewpanel1.Controls.Add(this.chkOperacionesREBU);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(717, 59);
            this.ewpanel1.TabIndex = 0;
            // 
            // btInfoAutoFacturas
            // 
            this.btInfoAutoFacturas._NavegadorExterno = false;
            this.btInfoAutoFacturas._UrlMasInformacion = null;
            this.btInfoAutoFacturas._UrlWeb = null;
            this.btInfoAutoFacturas.Location = new System.Drawing.Point(343, 27);
            this.btInfoAutoFacturas.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoAutoFacturas.Name = "btInfoAutoFacturas";
            this.btInfoAutoFacturas.Size = new System.Drawing.Size(27, 27);
            this.btInfoAutoFacturas.TabIndex = 3;
            // 
            // chkAutoFacturas
            // 
            this.chkAutoFacturas._DescripcionError = "";
            this.chkAutoFacturas._DescripcionOpcional = null;
            this.chkAutoFacturas._EditMode = false;
            this.chkAutoFacturas._EsOpcionalConfigUser = false;
            this.chkAutoFacturas._GuardarEnSettings = false;
            this.chkAutoFacturas._OpcionConfiguracion = "";
            this.chkAutoFacturas._PermitirConfigUser = true;
            this.chkAutoFacturas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkAutoFacturas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkAutoFacturas._UsuarioPermiteConfigUser = false;
            this.chkAutoFacturas.AutoSize = true;
            this.chkAutoFacturas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkAutoFacturas.Location = new System.Drawing.Point(26, 31);
            this.chkAutoFacturas.Name = "chkAutoFacturas";
            this.chkAutoFacturas.Size = new System.Drawing.Size(314, 20);
            this.chkAutoFacturas.TabIndex = 2;
            this.chkAutoFacturas.Text = "Serie para autofacturas desde facturas de compra";
            this.chkAutoFacturas.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo1
            // 
            //  
            //  ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(720, 30);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Empresas donde la serie es rectificativa para modelos fiscales";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 65);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(720, 30);
            this.ewPanelTitulo1.TabIndex = 1;
            // 
            // frmLetras
            // 
            this._Pantalla = "LETRAS";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 547);
            this.Name = "frmLetras";
            this.Text = "frmLetras";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEmpresas)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
