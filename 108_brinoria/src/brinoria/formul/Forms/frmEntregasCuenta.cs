/*
 * Shows the advance payments attached to a sales document that the caller assigns to _Documento,
 * along with the document total, the sum of the payments and a per-payment breakdown. All setup
 * happens in the Shown handler, in this order: type-specific layout, binding the payment grid to
 * the document's own BindingList, computing the total, configuring columns, then hooking selection
 * so each selected payment fills the breakdown grid. Deleting calls _Delete on each checked
 * payment and removes the successful ones from that same list. The document then re-evaluates and
 * refreshes, and the form closes through its exit button once no payments remain. A read-only
 * document or less than full access locks the grid and the delete button.
 */
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using brinoria.objetos;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.docscompra;
using brinoria.images;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms {

  public partial class frmEntregasCuenta : FormSalir {

    /// <summary>
    /// Sets the delete button image and the screen key used by the base form. _Documento must be
    /// assigned before the form is shown, because the Shown handler dereferences it directly.
    /// </summary>
    public frmEntregasCuenta() {

      InitializeComponent();

      this.ewbuttonBorrarEntregas.Image = brinoria.images.Properties.Resources.doc_delete;

      this._Pantalla = "L_ENTREGAS";
    }

    #region Properties

    /// <summary>
    /// Declared dynamic, so members such as _Entregas, _Cabecera, _TotalDocumento, _Solo_Lectura,
    /// _MessageBox and _Refresh are resolved at run time. The code branches on its concrete type
    /// (obveVanTPV, obveVanPED, obveVanFRA, obveVanPRESUP).
    /// </summary>
    [Description("Documento de venta asociado")]
    [DefaultValue("")]
    public dynamic _Documento { get; set; }

    /// <summary>
    /// Returns the document's own list rather than a copy, so removals made through it show up in
    /// the bound grid. It yields null when no document is set.
    /// </summary>
    private BindingList<IEntregasDoc> _Entregas { get { return _Documento?._Entregas; } }

    #endregion

    #region Variables

    /// <summary>
    /// Amount mask in the company currency, built once from the global mask table and reused for
    /// the document amount, the payment amount column and the breakdown amounts.
    /// </summary>
    private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
    #endregion

    #region Form

    #region Form Events
    /// <summary>
    /// Order matters here: layout first, since it decides legend visibility and grid height.
    /// Binding comes before column setup, because the columns are generated from the bound list.
    /// </summary>
    private void frmEntregasCuenta_Shown(object sender, EventArgs e) {

      this._MostrarAccesoFavoritos = false;

      // With no payments nothing is bound and the designer layout and default title stay as they
      // are.
      if (_Documento._Entregas.Count == 0) {

        return;
      }

      this.ConfigurarDocumento();

      // The window title comes from the first payment's own title text.
      Text = _Entregas.FirstOrDefault()?._Titulo;

      ewtxtImporte.Text = _oMascaraImport.StringFormatNet(_Documento._TotalDocumento._Pie);

      ewtxtImporte.ReadOnly = true;
      // Invoices (obveVanFRA) cannot delete payments here; their selection column is hidden as
      // well.
      ewbuttonBorrarEntregas.Visible = !(_Documento is obveVanFRA);

      this.Asignar_DataSources();
      this.Total_Entregas();

      this.ConfigurarFormularioMultidivisa();
      this.ConfigurarGridEntrega();
      this.ConfigurarGridDesglose();

      // Subscribed only after setup, so it reacts to user selection; the initial breakdown for row
      // 0 comes from Asignar_DataSources.
      this.ewgridEntregas.SelectionChanged += this.ewgridEntregas_SelectionChanged;

      // Runs last so that a grid-wide ReadOnly overrides the editable selection column configured
      // just before.
      Form_BloquearControles();
    }
    #endregion

    #endregion

    #region Metodos

    /// <summary>
    /// Leaves the form editable only when the document is not read-only and the access level is
    /// Completo. Otherwise it disables deletion and makes the whole grid read-only, which blocks
    /// ticking payments.
    /// </summary>
    private void Form_BloquearControles() {

      dynamic loCabecera = this._Documento._Solo_Lectura;

      if (!loCabecera && this._NivelAcceso == _TiposAccesosPantalla.Completo) {

        return;
      }

      ewbuttonBorrarEntregas.Enabled = false;
      ewgridEntregas.ReadOnly = true;
    }

    /// <summary>
    /// Legend and colour swatch are hidden by default. When they stay hidden, the grid grows by 15
    /// px, or by 30 px for quotes (obveVanPRESUP). For example, the designer height of 219 becomes
    /// 234, or 249 for a quote.
    /// </summary>
    private void ConfigurarDocumento() {

      int lValorSumarAltura = 15;

      Type ltyTipo = this._Documento.GetType();

      this.lblleyenda.Visible = this.ewpanelPedidos.Visible = false;

      // These are exact type comparisons, so subclasses do not match, unlike the is checks used
      // elsewhere. TPV documents get the "pedidos" wording and PED documents the "presupuestos"
      // wording. The legend appears only if some payment has _Origen false.
      if (ltyTipo == typeof(obveVanTPV) || ltyTipo == typeof(obveVanPED)) {

        this.lblleyenda.Text = "Entrega de " + (ltyTipo == typeof(obveVanTPV) ? "pedidos" : "presupuestos") + " de venta";
        this.lblleyenda.Visible = this.ewpanelPedidos.Visible = _Entregas.Any(f => !f._Origen);

        // Row colouring is hooked only for these two types, so other documents never paint rows.
        this.ewgridEntregas.RowPrePaint += this.ewgridEntregas_RowPrePaint;

      } else if (ltyTipo == typeof(obveVanFRA)) {

        this.Text = "Entregas a cuenta descontadas";
      } else if (ltyTipo == typeof(obveVanPRESUP)) {

        lValorSumarAltura = 30;
      }

      if (!this.lblleyenda.Visible) {
        this.ewgridEntregas.Size = new Size(this.ewgridEntregas.Size.Width, this.ewgridEntregas.Size.Height + lValorSumarAltura);
      }
    }

    /// <summary>
    /// In foreign-currency documents both amount boxes get the document currency symbol in
    /// parentheses beside them.
    /// </summary>
    private void ConfigurarFormularioMultidivisa() {

      if (DocumentoMultidivisa()) {

        ewlabelImporteSimbolo.Visible = true;
        ewlabelTotalEntregasSimbolo.Visible = true;

        string lSimboloDivisa = "(" + Divisa._ObtenerSimboloDivisa(this._Documento._Cabecera._Divisa) + ")";
        ewlabelImporteSimbolo.Text = lSimboloDivisa;
        ewlabelTotalEntregasSimbolo.Text = lSimboloDivisa;
      }
    }

    /// <summary>
    /// A document counts as multi-currency when its header currency code differs from the global
    /// company currency code. The result is false when no document is set.
    /// </summary>
    private bool DocumentoMultidivisa() {

      return (this._Documento != null && this._Documento._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo);
    }

    /// <summary>
    /// Binding the list generates the grid columns; the breakdown then shows the first row.
    /// </summary>
    private void Asignar_DataSources() {

      this.ewgridEntregas.DataSource = this._Documento._Entregas;

      this.Desglosar_Entrega();
    }

    /// <summary>
    /// Every generated column is hidden first, then only the chosen ones are shown. Display order
    /// is: selection 0, date 1, concept 2, invoice/origin document 3, local amount 4,
    /// document-currency amount 5.
    /// </summary>
    private void ConfigurarGridEntrega() {

      Type ltyTipo = this._Documento.GetType();

      foreach (DataGridViewColumn lcCol in this.ewgridEntregas.Columns) {
        lcCol.Visible = false;
      }

      this.ewgridEntregas.Columns["_sel"].HeaderText = "Sel.";
      this.ewgridEntregas.Columns["_sel"].Width = 50;
      this.ewgridEntregas.Columns["_sel"].ReadOnly = false;
      this.ewgridEntregas.Columns["_sel"].DisplayIndex = 0;
      this.ewgridEntregas.Columns["_sel"].Visible = !(this._Documento is obveVanFRA);

      this.ewgridEntregas.Columns["_fecha"].HeaderText = "Fecha";
      this.ewgridEntregas.Columns["_fecha"].ReadOnly = true;
      this.ewgridEntregas.Columns["_fecha"].Width = 100;
      this.ewgridEntregas.Columns["_fecha"].DisplayIndex = 1;
      this.ewgridEntregas.Columns["_fecha"].Visible = true;

      this.ewgridEntregas.Columns["_concepto"].HeaderText = "Concepto";
      this.ewgridEntregas.Columns["_concepto"].ReadOnly = true;
      this.ewgridEntregas.Columns["_concepto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.ewgridEntregas.Columns["_concepto"].DisplayIndex = 2;
      this.ewgridEntregas.Columns["_concepto"].Visible = true;

      // The local amount header gets the company currency symbol only in multi-currency documents,
      // to tell it apart from the _importediv column.
      this.ewgridEntregas.Columns["_importe"].HeaderText = "Importe" + (this.DocumentoMultidivisa() ? " (" + Divisa._ObtenerSimboloDivisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))) + ")" : "");
      this.ewgridEntregas.Columns["_importe"].ValueType = typeof(decimal);
      this.ewgridEntregas.Columns["_importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      this.ewgridEntregas.Columns["_importe"].DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
      this.ewgridEntregas.Columns["_importe"].ReadOnly = true;
      this.ewgridEntregas.Columns["_importe"].Width = 120;
      this.ewgridEntregas.Columns["_importe"].DisplayIndex = 4;
      this.ewgridEntregas.Columns["_importe"].Visible = true;

      if (this._Documento is obveVanFRA) {

        this.ewgridEntregas.Columns["_NumeroDocumento"].HeaderText = "Albarán";
        this.ewgridEntregas.Columns["_NumeroDocumento"].Visible = true;
        this.ewgridEntregas.Columns["_NumeroDocumento"].DisplayIndex = 3;

      } else if (ltyTipo == typeof(obveVanTPV) || ltyTipo == typeof(obveVanPED)) {

        // The origin document column appears only when at least one payment came from another
        // document.
        if (this._Entregas.Any(f => !f._Origen)) {

          this.ewgridEntregas.Columns["_DocumentoOrigen"].HeaderText = "Documento";
          this.ewgridEntregas.Columns["_DocumentoOrigen"].Visible = true;
          this.ewgridEntregas.Columns["_DocumentoOrigen"].DisplayIndex = 3;
        }
      }

      if (this.DocumentoMultidivisa()) {

        this.ewgridEntregas.Columns["_importediv"].HeaderText = "Importe (" + Divisa._ObtenerSimboloDivisa(this._Documento._Cabecera._Divisa) + ")";
        this.ewgridEntregas.Columns["_importediv"].ValueType = typeof(decimal);
        this.ewgridEntregas.Columns["_importediv"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        this.ewgridEntregas.Columns["_importediv"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        // Document-currency amounts use that currency's own mask, not the company mask.
        this.ewgridEntregas.Columns["_importediv"].DefaultCellStyle.Format = this._Documento._Cabecera._oDivisa._MascaraImporte._Mascara_Net;
        this.ewgridEntregas.Columns["_importediv"].ReadOnly = true;
        this.ewgridEntregas.Columns["_importediv"].Width = 120;
        this.ewgridEntregas.Columns["_importediv"].DisplayIndex = 5;
        this.ewgridEntregas.Columns["_importediv"].Visible = true;

      } else {

        this.ewgridEntregas.Columns["_importediv"].Visible = false;
      }

      this.ConfigurarGridDesglose();
    }

    /// <summary>
    /// The breakdown is hidden for sales quotes or when the TPV module is inactive. Its columns are
    /// configured regardless.
    /// </summary>
    private void ConfigurarGridDesglose() {

      int lnDisplayIndex = 0;

      if (this._Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta || !EW_GLOBAL._ModuloActivo("TPV")) {

        this.ewgridDesglose.Visible = false;
        this.ewPanelDesglose.Visible = false;
        // The percentage rows become 100/0, so the payments panel takes all of the space the
        // breakdown left.
        this.ewtablelayoutpanel1.RowStyles[0].Height = 100;
        this.ewtablelayoutpanel1.RowStyles[1].Height = 0;
      }
      
      foreach (DataGridViewColumn lcCol in this.ewgridDesglose.Columns) {
        lcCol.Visible = false;
      }

      this.ewgridDesglose.Columns["forma_cob"].HeaderText = "Forma de cobro";
      this.ewgridDesglose.Columns["forma_cob"].ReadOnly = true;
      this.ewgridDesglose.Columns["forma_cob"].Width = 150;
      this.ewgridDesglose.Columns["forma_cob"].DisplayIndex = lnDisplayIndex;
      this.ewgridDesglose.Columns["forma_cob"].Visible = true;
      lnDisplayIndex += 1;

      this.ewgridDesglose.Columns["descripcion"].HeaderText = "Descripción";
      this.ewgridDesglose.Columns["descripcion"].ReadOnly = true;
      this.ewgridDesglose.Columns["descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.ewgridDesglose.Columns["descripcion"].DisplayIndex = lnDisplayIndex;
      this.ewgridDesglose.Columns["descripcion"].Visible = true;

      // The display index is a running counter, so the currency column shifts later ones.
      // Multi-currency gives payment 3 and change 4; otherwise they are 2 and 3.
      if (this.DocumentoMultidivisa()) {
        lnDisplayIndex += 1;
        this.ewgridDesglose.Columns["divisaabrev"].HeaderText = "Divisa";
        this.ewgridDesglose.Columns["divisaabrev"].ReadOnly = true;
        this.ewgridDesglose.Columns["divisaabrev"].DisplayIndex = lnDisplayIndex;
        this.ewgridDesglose.Columns["divisaabrev"].Visible = true;
      }

      lnDisplayIndex += 1;
      this.ewgridDesglose.Columns["entrega"].HeaderText = "Entrega";
      this.ewgridDesglose.Columns["entrega"].ReadOnly = true;
      this.ewgridDesglose.Columns["entrega"].Width = 100;
      this.ewgridDesglose.Columns["entrega"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      this.ewgridDesglose.Columns["entrega"].DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
      this.ewgridDesglose.Columns["entrega"].DisplayIndex = lnDisplayIndex;
      this.ewgridDesglose.Columns["entrega"].Visible = true;

      lnDisplayIndex += 1;
      this.ewgridDesglose.Columns["cambio_e"].HeaderText = "Cambio";
      this.ewgridDesglose.Columns["cambio_e"].ReadOnly = true;
      this.ewgridDesglose.Columns["cambio_e"].Width = 100;
      this.ewgridDesglose.Columns["cambio_e"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      this.ewgridDesglose.Columns["cambio_e"].DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
      this.ewgridDesglose.Columns["cambio_e"].DisplayIndex = lnDisplayIndex;
      this.ewgridDesglose.Columns["cambio_e"].Visible = true;
    }

    /// <summary>
    /// Sums _ImporteDiv in multi-currency documents and _Importe otherwise, then formats with the
    /// matching mask. For example, payments of 50 and 25.5 give 75.5, shown in that mask's format.
    /// </summary>
    private void Total_Entregas() {

      decimal lnTotaEntregas = 0;

      var lbMultiDivisa = DocumentoMultidivisa();

      lnTotaEntregas = this._Entregas.Sum(f => lbMultiDivisa ? f._ImporteDiv: f._Importe);

      ewMascara ltoMascara = (this.DocumentoMultidivisa() ? this._Documento._Cabecera._oDivisa._MascaraImporte : this._oMascaraImport);

      this.ewtxtTotalEntregas.Text = ltoMascara.StringFormatNet(lnTotaEntregas);
      this.ewtxtTotalEntregas.ReadOnly = true;
    }

    /// <summary>
    /// Refreshes the breakdown only while its panel is visible, using the row of the current cell.
    /// </summary>
    private void ewgridEntregas_SelectionChanged(object sender, EventArgs e) {

      if (this.ewgridEntregas.CurrentCell != null) {
        if (ewPanelDesglose.Visible) {
          this.Desglosar_Entrega(this.ewgridEntregas.CurrentCell.RowIndex);
        }
      }
    }

    /// <summary>
    /// Each call binds a fresh DataTable returned by the row's _Desglose. The empty-grid branch
    /// casts the current DataSource, so a breakdown table must already have been bound.
    /// </summary>
    private void Desglosar_Entrega(int tintRowIndex = 0) {

      if (this.ewgridEntregas.Rows.Count == 0) {
        ((DataTable)this.ewgridDesglose.DataSource).Clear();
        return;
      }

      DataTable tlEntregas = ((IEntregasDoc)this.ewgridEntregas.Rows[tintRowIndex].DataBoundItem)._Desglose();
      this.ewgridDesglose.DataSource = tlEntregas;
    }

    private void ewbuttonBorrarEntregas_Click(object sender, EventArgs e) {

      // ToList takes a snapshot, because Borrar_Entrega removes items from this same list while
      // iterating.
      var toSel = this._Entregas.Where(f => f._Sel == true).ToList();
      if (toSel.Count > 0) {

        if (this._Documento._MessageBox("¿Desea borrar las entregas seleccionadas del documento?", MessageBoxButtons.YesNo, 
            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.Yes) {

          this.Borrar_Entrega(toSel);

          // The total is recomputed while payments remain. When none are left, the form closes
          // through the exit button.
          if (this._Documento._Entregas.Count > 0) {
            this.Total_Entregas();
          } else {
            this.btSalir1.PerformClick();
          }
        }

      } else {

        this._Documento._MessageBox("No se ha seleccionado ninguna entrega para borrar.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
      }
    }

    /// <summary>
    /// Each payment receives the document reference before _Delete. Successes are removed from the
    /// document list. A failure with a non-blank message is shown and makes the result false; a
    /// failure with no message is silent and leaves the result true.
    /// </summary>
    private bool Borrar_Entrega(List<IEntregasDoc> toEntregasSeleccionadas) {

      bool lbOk = true;

      if (toEntregasSeleccionadas.Count > 0) {

        toEntregasSeleccionadas.ForEach(f => {

          f._Documento = _Documento;

          if (f._Delete()) {

            this._Documento._Entregas.Remove(f);

          } else {

            if (!string.IsNullOrWhiteSpace(f._Mensaje_Error)) {
              this._Documento._MessageBox(f._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
              lbOk = false;
            }
          }
        });

        // Runs once after all deletions so the document re-evaluates partial payments and
        // refreshes. The grid is then rebound to the updated list.
        this._Documento._Evaluar_Entregas_Parciales();

        this._Documento._Refresh();

        this.ewgridEntregas.DataSource = this._Entregas;
      }

      return lbOk;
    }

    #endregion

    #region Grid
    /// <summary>
    /// Header cells (row -1) are ignored. A payment with a positive _arqueo value cannot be edited,
    /// so it cannot be ticked for deletion until the cash count is removed.
    /// </summary>
    private void ewgridEntregas_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {

      if (e.RowIndex == -1) {
        return;
      }

      if (Convert.ToInt32(this.ewgridEntregas.Rows[e.RowIndex].Cells["_arqueo"].Value) > 0) {

        this._Documento._MessageBox("La entrega actual está arqueada. Para poder eliminar la entrega " + Environment.NewLine + "será necesario que elimine el arqueo de caja previamente.", 
        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

        e.Cancel = true;
      }
    }

    /// <summary>
    /// Rows whose _origen value is false take the legend swatch colour, so the highlighted rows
    /// match the legend.
    /// </summary>
    private void ewgridEntregas_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {

      if (!Convert.ToBoolean(this.ewgridEntregas.Rows[e.RowIndex].Cells["_origen"].Value)) {
        this.ewgridEntregas.Rows[e.RowIndex].DefaultCellStyle.BackColor = this.ewPanelBorder._Panel.BackColor;
      }
    }
    #endregion

    #region Component Designer generated code
    protected override void Dispose(bool disposing) {

      if (disposing && components != null) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private brinoria.objetos.ewlabel ewlabelImporteDoc;
    private brinoria.objetos.ewbutton ewbuttonBorrarEntregas;
    private brinoria.objetos.ewtextbox ewtxtTotalEntregas;
    private brinoria.objetos.ewtextbox ewtxtImporte;
    private ewlabel ewlabelTotalEntregas;
    private ewgrid ewgridEntregas;
    private ewlabel lblleyenda;
    private Panel ewpanelPedidos;
    private ewtablelayoutpanel ewtablelayoutpanel1;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelEntregas;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDesglose;
    private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorder;
    private ewgrid ewgridDesglose;
    private System.ComponentModel.IContainer components = null;
    private ewlabel ewlabelImporteSimbolo;
    private ewlabel ewlabelTotalEntregasSimbolo;

    /// <summary>
    /// The table layout splits the form into 60% payments, 40% breakdown and a fixed 60 px bottom
    /// row. The amount boxes, labels and buttons are placed directly on the form and brought in
    /// front of the table in that bottom area.
    /// </summary>
    private void InitializeComponent() {

      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntregasCuenta));
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      ewtxtImporte = new ewtextbox();
      ewtxtTotalEntregas = new ewtextbox();
      ewlabelImporteDoc = new ewlabel();
      ewbuttonBorrarEntregas = new ewbutton();
      ewgridEntregas = new ewgrid();
      lblleyenda = new ewlabel();
      ewpanelPedidos = new Panel();
      ewPanelBorder = new brinoria.objetos.UserControls.ewPanelBorder();
      ewtablelayoutpanel1 = new ewtablelayoutpanel();
      ewPanelEntregas = new brinoria.objetos.UserControls.ewPanelTitulo();
      ewPanelDesglose = new brinoria.objetos.UserControls.ewPanelTitulo();
      ewgridDesglose = new ewgrid();
      ewlabelTotalEntregas = new ewlabel();
      ewlabelImporteSimbolo = new ewlabel();
      ewlabelTotalEntregasSimbolo = new ewlabel();
      ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(ewgridEntregas)).BeginInit();
      ewpanelPedidos.SuspendLayout();
      ewtablelayoutpanel1.SuspendLayout();
      ewPanelEntregas._Panel.SuspendLayout();
      ewPanelEntregas.SuspendLayout();
      ewPanelDesglose._Panel.SuspendLayout();
      ewPanelDesglose.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(ewgridDesglose)).BeginInit();
      SuspendLayout();
      // 
      // btSalir1
      // 
      btSalir1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btSalir1.Image = (Image)resources.GetObject("btSalir1.Image");
      btSalir1.Location = new Point(768, 509);
      // 
      // ewtxtImporte
      // 
      ewtxtImporte._CanChangeStyle = false;
      ewtxtImporte._NoMostrarTecladoTactil = false;
      ewtxtImporte._PasswordChar = '\0';
      ewtxtImporte._SoloNumeros = false;
      ewtxtImporte._Tactil_Teclat_Numeric = false;
      ewtxtImporte.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      ewtxtImporte.Font = new Font("Arial", 9.5F);
      ewtxtImporte.Location = new Point(145, 521);
      ewtxtImporte.Margin = new Padding(2);
      ewtxtImporte.Name = "ewtxtImporte";
      ewtxtImporte.ReadOnly = true;
      ewtxtImporte.Size = new Size(140, 22);
      ewtxtImporte.TabIndex = 74;
      ewtxtImporte.TabStop = false;
      ewtxtImporte.TextAlign = HorizontalAlignment.Right;
      // 
      // ewtxtTotalEntregas
      // 
      ewtxtTotalEntregas._CanChangeStyle = false;
      ewtxtTotalEntregas._NoMostrarTecladoTactil = false;
      ewtxtTotalEntregas._PasswordChar = '\0';
      ewtxtTotalEntregas._SoloNumeros = false;
      ewtxtTotalEntregas._Tactil_Teclat_Numeric = false;
      ewtxtTotalEntregas.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      ewtxtTotalEntregas.Font = new Font("Arial", 9.5F);
      ewtxtTotalEntregas.Location = new Point(430, 521);
      ewtxtTotalEntregas.Margin = new Padding(2);
      ewtxtTotalEntregas.Name = "ewtxtTotalEntregas";
      ewtxtTotalEntregas.ReadOnly = true;
      ewtxtTotalEntregas.Size = new Size(140, 22);
      ewtxtTotalEntregas.TabIndex = 73;
      ewtxtTotalEntregas.TabStop = false;
      ewtxtTotalEntregas.TextAlign = HorizontalAlignment.Right;
      // 
      // ewlabelImporteDoc
      // 
      ewlabelImporteDoc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      ewlabelImporteDoc.AutoSize = true;
      ewlabelImporteDoc.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      ewlabelImporteDoc.Location = new Point(15, 523);
      ewlabelImporteDoc.Name = "ewlabelImporteDoc";
      ewlabelImporteDoc.Size = new Size(127, 17);
      ewlabelImporteDoc.TabIndex = 69;
      ewlabelImporteDoc.Text = "Importe documento:";
      // 
      // ewbuttonBorrarEntregas
      // 
      ewbuttonBorrarEntregas._Tooltip = "";
      ewbuttonBorrarEntregas.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      ewbuttonBorrarEntregas.Font = new Font("Arial", 9.5F);
      ewbuttonBorrarEntregas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      ewbuttonBorrarEntregas.Location = new Point(624, 509);
      ewbuttonBorrarEntregas.Name = "ewbuttonBorrarEntregas";
      ewbuttonBorrarEntregas.Size = new Size(138, 44);
      ewbuttonBorrarEntregas.TabIndex = 71;
      ewbuttonBorrarEntregas.Text = "      &Borrar entregas";
      ewbuttonBorrarEntregas.UseVisualStyleBackColor = true;
      ewbuttonBorrarEntregas.Click += ewbuttonBorrarEntregas_Click;
      // 
      // ewgridEntregas
      // 
      ewgridEntregas._BackgroundColor = SystemColors.Window;
      ewgridEntregas.AllowUserToAddRows = false;
      ewgridEntregas.AllowUserToDeleteRows = false;
      ewgridEntregas.AllowUserToResizeColumns = false;
      ewgridEntregas.AllowUserToResizeRows = false;
      ewgridEntregas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      ewgridEntregas.BackgroundColor = SystemColors.Window;
      ewgridEntregas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = SystemColors.Window;
      dataGridViewCellStyle1.Font = new Font("Arial", 8.25F);
      dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
      ewgridEntregas.DefaultCellStyle = dataGridViewCellStyle1;
      ewgridEntregas.EnableHeadersVisualStyles = false;
      ewgridEntregas.Font = new Font("Arial", 9.5F);
      ewgridEntregas.Location = new Point(12, 37);
      ewgridEntregas.MultiSelect = false;
      ewgridEntregas.Name = "ewgridEntregas";
      ewgridEntregas.RowHeadersVisible = false;
      ewgridEntregas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      ewgridEntregas.Size = new Size(845, 219);
      ewgridEntregas.TabIndex = 1;
      ewgridEntregas.CellBeginEdit += ewgridEntregas_CellBeginEdit;
      // 
      // lblleyenda
      // 
      lblleyenda.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      lblleyenda.AutoSize = true;
      lblleyenda.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      lblleyenda.Location = new Point(34, 265);
      lblleyenda.Name = "lblleyenda";
      lblleyenda.Size = new Size(172, 16);
      lblleyenda.TabIndex = 26;
      lblleyenda.Text = "Entrega de pedidos de venta";
      // 
      // ewpanelPedidos
      // 
      ewpanelPedidos.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      ewpanelPedidos.Controls.Add(ewPanelBorder);
      ewpanelPedidos.Location = new Point(12, 262);
      ewpanelPedidos.Name = "ewpanelPedidos";
      ewpanelPedidos.Size = new Size(259, 22);
      ewpanelPedidos.TabIndex = 28;
      // 
      // ewPanelBorder
      // 
      ewPanelBorder._BorderColor = Color.FromArgb(203, 203, 201);
      // 
      // 
      // 
      ewPanelBorder._Panel.AllowDrop = true;
      ewPanelBorder._Panel.BackColor = Color.FromArgb(255, 185, 185);
      ewPanelBorder._Panel.Dock = DockStyle.Fill;
      ewPanelBorder._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      ewPanelBorder._Panel.Location = new Point(1, 1);
      ewPanelBorder._Panel.Margin = new Padding(0);
      ewPanelBorder._Panel.Name = "_Panel";
      ewPanelBorder._Panel.Size = new Size(15, 15);
      ewPanelBorder._Panel.TabIndex = 0;
      ewPanelBorder.AllowDrop = true;
      ewPanelBorder.Font = new Font("Segoe UI", 9.5F);
      ewPanelBorder.Location = new Point(3, 3);
      ewPanelBorder.Margin = new Padding(3, 4, 3, 4);
      ewPanelBorder.Name = "ewPanelBorder";
      ewPanelBorder.Size = new Size(17, 17);
      ewPanelBorder.TabIndex = 43;
      // 
      // ewtablelayoutpanel1
      // 
      ewtablelayoutpanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      ewtablelayoutpanel1.BackColor = Color.Transparent;
      ewtablelayoutpanel1.ColumnCount = 1;
      ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      ewtablelayoutpanel1.Controls.Add(ewPanelEntregas, 0, 0);
      ewtablelayoutpanel1.Controls.Add(ewPanelDesglose, 0, 1);
      ewtablelayoutpanel1.Font = new Font("Arial", 9.5F);
      ewtablelayoutpanel1.Location = new Point(0, 0);
      ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
      ewtablelayoutpanel1.Padding = new Padding(0, 10, 0, 0);
      ewtablelayoutpanel1.RowCount = 3;
      ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
      ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
      ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
      ewtablelayoutpanel1.Size = new Size(869, 562);
      ewtablelayoutpanel1.TabIndex = 2;
      // 
      // ewPanelEntregas
      // 
      // 
      // 
      // 
      ewPanelEntregas._Panel.AllowDrop = true;
      ewPanelEntregas._Panel.Controls.Add(ewgridEntregas);
      ewPanelEntregas._Panel.Controls.Add(lblleyenda);
      ewPanelEntregas._Panel.Controls.Add(ewpanelPedidos);
      ewPanelEntregas._Panel.Dock = DockStyle.Fill;
      ewPanelEntregas._Panel.Font = new Font("Arial", 9.5F);
      ewPanelEntregas._Panel.Location = new Point(0, 0);
      ewPanelEntregas._Panel.Margin = new Padding(4);
      ewPanelEntregas._Panel.Name = "_Panel";
      ewPanelEntregas._Panel.Size = new Size(869, 295);
      ewPanelEntregas._Panel.TabIndex = 1;
      ewPanelEntregas._Titulo = "Entregas";
      ewPanelEntregas.AllowDrop = true;
      ewPanelEntregas.BackColor = SystemColors.Control;
      ewPanelEntregas.Dock = DockStyle.Fill;
      ewPanelEntregas.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      ewPanelEntregas.Location = new Point(0, 10);
      ewPanelEntregas.Margin = new Padding(0);
      ewPanelEntregas.Name = "ewPanelEntregas";
      ewPanelEntregas.Size = new Size(869, 295);
      ewPanelEntregas.TabIndex = 75;
      // 
      // ewPanelDesglose
      // 
      // 
      // 
      // 
      ewPanelDesglose._Panel.AllowDrop = true;
      ewPanelDesglose._Panel.Controls.Add(ewgridDesglose);
      ewPanelDesglose._Panel.Dock = DockStyle.Fill;
      ewPanelDesglose._Panel.Font = new Font("Arial", 9.5F);
      ewPanelDesglose._Panel.Location = new Point(0, 0);
      ewPanelDesglose._Panel.Margin = new Padding(4);
      ewPanelDesglose._Panel.Name = "_Panel";
      ewPanelDesglose._Panel.Size = new Size(869, 196);
      ewPanelDesglose._Panel.TabIndex = 1;
      ewPanelDesglose._Titulo = "Desglose de la entrega";
      ewPanelDesglose.AllowDrop = true;
      ewPanelDesglose.BackColor = SystemColors.Control;
      ewPanelDesglose.Dock = DockStyle.Fill;
      ewPanelDesglose.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      ewPanelDesglose.Location = new Point(0, 305);
      ewPanelDesglose.Margin = new Padding(0);
      ewPanelDesglose.Name = "ewPanelDesglose";
      ewPanelDesglose.Size = new Size(869, 196);
      ewPanelDesglose.TabIndex = 76;
      // 
      // ewgridDesglose
      // 
      ewgridDesglose._BackgroundColor = SystemColors.Window;
      ewgridDesglose.AllowUserToAddRows = false;
      ewgridDesglose.AllowUserToDeleteRows = false;
      ewgridDesglose.AllowUserToResizeColumns = false;
      ewgridDesglose.AllowUserToResizeRows = false;
      ewgridDesglose.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      ewgridDesglose.BackgroundColor = SystemColors.Window;
      ewgridDesglose.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = SystemColors.Window;
      dataGridViewCellStyle2.Font = new Font("Arial", 8.25F);
      dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
      ewgridDesglose.DefaultCellStyle = dataGridViewCellStyle2;
      ewgridDesglose.EnableHeadersVisualStyles = false;
      ewgridDesglose.Font = new Font("Arial", 9.5F);
      ewgridDesglose.Location = new Point(12, 38);
      ewgridDesglose.MultiSelect = false;
      ewgridDesglose.Name = "ewgridDesglose";
      ewgridDesglose.RowHeadersVisible = false;
      ewgridDesglose.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      ewgridDesglose.Size = new Size(845, 151);
      ewgridDesglose.TabIndex = 2;
      // 
      // ewlabelTotalEntregas
      // 
      ewlabelTotalEntregas.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      ewlabelTotalEntregas.AutoSize = true;
      ewlabelTotalEntregas.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      ewlabelTotalEntregas.Location = new Point(334, 524);
      ewlabelTotalEntregas.Name = "ewlabelTotalEntregas";
      ewlabelTotalEntregas.Size = new Size(95, 17);
      ewlabelTotalEntregas.TabIndex = 65;
      ewlabelTotalEntregas.Text = "Total entregas:";
      // 
      // ewlabelImporteSimbolo
      // 
      ewlabelImporteSimbolo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      ewlabelImporteSimbolo.AutoSize = true;
      ewlabelImporteSimbolo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      ewlabelImporteSimbolo.Location = new Point(289, 524);
      ewlabelImporteSimbolo.Name = "ewlabelImporteSimbolo";
      ewlabelImporteSimbolo.Size = new Size(42, 17);
      ewlabelImporteSimbolo.TabIndex = 75;
      ewlabelImporteSimbolo.Text = "Divisa";
      ewlabelImporteSimbolo.Visible = false;
      // 
      // ewlabelTotalEntregasSimbolo
      // 
      ewlabelTotalEntregasSimbolo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      ewlabelTotalEntregasSimbolo.AutoSize = true;
      ewlabelTotalEntregasSimbolo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
      ewlabelTotalEntregasSimbolo.Location = new Point(574, 524);
      ewlabelTotalEntregasSimbolo.Name = "ewlabelTotalEntregasSimbolo";
      ewlabelTotalEntregasSimbolo.Size = new Size(42, 17);
      ewlabelTotalEntregasSimbolo.TabIndex = 76;
      ewlabelTotalEntregasSimbolo.Text = "Divisa";
      ewlabelTotalEntregasSimbolo.Visible = false;
      // 
      // frmEntregasCuenta
      // 
      _MostrarAccesoFavoritos = false;
      _MostrarCrearAccesoDirecto = false;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(869, 562);
      Controls.Add(ewlabelTotalEntregasSimbolo);
      Controls.Add(ewtxtImporte);
      Controls.Add(ewlabelImporteSimbolo);
      Controls.Add(ewtxtTotalEntregas);
      Controls.Add(ewlabelImporteDoc);
      Controls.Add(ewbuttonBorrarEntregas);
      Controls.Add(ewlabelTotalEntregas);
      Controls.Add(ewtablelayoutpanel1);
      MinimumSize = new Size(885, 600);
      Name = "frmEntregasCuenta";
      Text = "Ver entregas";
      Shown += frmEntregasCuenta_Shown;
      Controls.SetChildIndex(ewtablelayoutpanel1, 0);
      Controls.SetChildIndex(ewlabelTotalEntregas, 0);
      Controls.SetChildIndex(ewbuttonBorrarEntregas, 0);
      Controls.SetChildIndex(ewlabelImporteDoc, 0);
      Controls.SetChildIndex(ewtxtTotalEntregas, 0);
      Controls.SetChildIndex(ewlabelImporteSimbolo, 0);
      Controls.SetChildIndex(ewtxtImporte, 0);
      Controls.SetChildIndex(btSalir1, 0);
      Controls.SetChildIndex(ewlabelTotalEntregasSimbolo, 0);
      ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(ewgridEntregas)).EndInit();
      ewpanelPedidos.ResumeLayout(false);
      ewtablelayoutpanel1.ResumeLayout(false);
      ewPanelEntregas._Panel.ResumeLayout(false);
      ewPanelEntregas._Panel.PerformLayout();
      ewPanelEntregas.ResumeLayout(false);
      ewPanelDesglose._Panel.ResumeLayout(false);
      ewPanelDesglose.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(ewgridDesglose)).EndInit();
      ResumeLayout(false);
      PerformLayout();

    }
    #endregion
  }
}
