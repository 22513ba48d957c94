using brinoria.functions;
using CallaBex.S50.Modelos.Interficies;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos
{
  public class UserPresentaciones : UserControl
  {
    bool _lReadOnly = false;
    private CallaBex.S50.Modelos.Interficies.IModeloFiscal _oModeloFiscal;
    private brinoria.objetos.ewcontextmenustrip _oMenuContext_Opciones;
    private IContainer components;
    private brinoria.objetos.UserControls.Mantegrid mantegridPresentaciones;
    private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelPresentaciones;
    private brinoria.objetos.ewbutton ewbuttonEliminar;
    private brinoria.objetos.ewbutton ewbuttonVer;
    private brinoria.objetos.ewpanel ewpanelOpciones;
    private brinoria.objetos.AbortableBackgroundWorker abortableBackgroundWorker1;
    private brinoria.objetos.ewbutton ewbuttonVerJustificante;
    private brinoria.objetos.ewbutton ewbuttonVerBorrador;

    public UserPresentaciones()
    {
      this.InitializeComponent();
      if (!this.DesignMode)
        this.SubscribirEventos();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CallaBex.S50.Modelos.Interficies.IModeloFiscal _ModeloFiscal
    {
      get { return this._oModeloFiscal; }
      set { this._oModeloFiscal = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(false)]
    public bool _ReadOnly
    {
      get { return this._lReadOnly; }
      set { this._lReadOnly = value; this.BloquearControles(); }
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      this.ewbuttonEliminar.Image = brinoria.images.Properties.Resources.anul_linea_16;
      this.ewbuttonEliminar._Tooltip = "Eliminar declaración";
      this.ewbuttonVer.Image = brinoria.images.Properties.Resources.maintenance_16;
      this.ewbuttonVer._Tooltip = "Ver declaración";
      this.ewbuttonVerBorrador.Image = brinoria.images.Properties.Resources.accounts_Level_16;
      this.ewbuttonVerBorrador._Tooltip = "Ver borrador";
      if (this._oModeloFiscal != null && ((ModeloFiscal) this._oModeloFiscal)._PresentacionDirecta)
      {
        this.ewbuttonVerJustificante.Image = brinoria.images.Properties.Resources.zoom_16;
        this.ewbuttonVerJustificante._Tooltip = "Ver justificante presentación";
      }
      else
      {
        this.ewbuttonVerJustificante.Visible = false;
        this.ewbuttonEliminar.Location = this.ewbuttonVerJustificante.Location;
      }
    }

    public void _Binding()
    {
      if (this._oModeloFiscal == null)
        return;
      ModeloFiscal oModeloFiscal = (ModeloFiscal) this._oModeloFiscal;
      if (oModeloFiscal._HistoricoModelo._Grid == null)
        oModeloFiscal._HistoricoModelo._Grid = this.mantegridPresentaciones;
    }

    public void _Refresh()
    {
      if (this._oModeloFiscal == null)
        return;
      ModeloFiscal oModeloFiscal = (ModeloFiscal) this._oModeloFiscal;
      if (oModeloFiscal._HistoricoModelo._Grid != null)
        oModeloFiscal._HistoricoModelo._Refresh("");
      if (oModeloFiscal._PresentacionDirecta && !this.mantegridPresentaciones.AutoScroll)
        this.mantegridPresentaciones.AutoScroll = true;
    }

    private void BloquearControles()
    {
      this.ewbuttonEliminar.Enabled = !this._lReadOnly;
      this.ewbuttonVer.Enabled = !this._lReadOnly;
      this.ewbuttonVerBorrador.Enabled = !this._lReadOnly;
      this.ewbuttonVerJustificante.Enabled = !this._lReadOnly;
      this.mantegridPresentaciones._ReadOnly = this._lReadOnly;
    }

    private void SubscribirEventos()
    {
      this.ewbuttonVer.Click += new EventHandler(this.EwbuttonVer_Click);
      this.ewbuttonEliminar.Click += new EventHandler(this.EwbuttonEliminar_Click);
      this.ewbuttonVerBorrador.Click += new EventHandler(this.EwbuttonVerBorrador_Click);
      this.ewbuttonVerJustificante.Click += new EventHandler(this.EwbuttonVerJustificante_Click);
      this.mantegridPresentaciones._Grid.MouseClick += new MouseEventHandler(this.mantegridPresentacionesGrid_MouseClick);
      this.mantegridPresentaciones._Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.mantegridPresentacionesGrid_CellFormatting);
    }

    private void DesubscribirEventos()
    {
      this.ewbuttonVer.Click -= new EventHandler(this.EwbuttonVer_Click);
      this.ewbuttonEliminar.Click -= new EventHandler(this.EwbuttonEliminar_Click);
      this.ewbuttonVerBorrador.Click -= new EventHandler(this.EwbuttonVerBorrador_Click);
      this.ewbuttonVerJustificante.Click -= new EventHandler(this.EwbuttonVerJustificante_Click);
      this.mantegridPresentaciones._Grid.MouseClick -= new MouseEventHandler(this.mantegridPresentacionesGrid_MouseClick);
    }

    private void mantegridPresentacionesGrid_CellFormatting(
      object sender,
      DataGridViewCellFormattingEventArgs e)
    {
      if (e.Value == null)
        return;
      if (e.Value.GetType() == typeof (decimal) && (Decimal) e.Value == new Decimal(0))
        e.Value = "";
    }

    private void mantegridPresentacionesGrid_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right || ((ModeloFiscal) this._oModeloFiscal)._HistoricoModelo._Items.Count <= 0)
        return;
      if (this._oMenuContext_Opciones == null)
        this._oMenuContext_Opciones = new brinoria.objetos.ewcontextmenustrip();
      this.OpcionesMenu();
      this.mantegridPresentaciones._Grid.ContextMenuStrip = this._oMenuContext_Opciones;
      if (this.mantegridPresentaciones._Grid.ContextMenuStrip == null || this.mantegridPresentaciones._Grid.ContextMenuStrip.Items.Count <= 0)
        return;
      this.mantegridPresentaciones._Grid.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
    }

    private void OpcionesMenu()
    {
      this._oMenuContext_Opciones.Items.Clear();
      if (this._lReadOnly)
        return;
      if (((ModeloFiscal) this._oModeloFiscal)._HistoricoModelo._Items.Count == 0 || this.HistoricoGeneracion() == null)
        return;
      this._oMenuContext_Opciones.Items.Add("Ver declaración");
      this._oMenuContext_Opciones.Items[0].Name = "Show";
      this._oMenuContext_Opciones.Items["Show"].Click += new EventHandler(this.OptionShowDeclaracion_Click);
      this._oMenuContext_Opciones.Items.Add("Eliminar declaración");
      this._oMenuContext_Opciones.Items[1].Name = "Delete";
      this._oMenuContext_Opciones.Items["Delete"].Click += new EventHandler(this.OpcionDeleteDeclaracion_Click);
    }

    private void OptionShowDeclaracion_Click(object sender, EventArgs e) => this.ShowDeclaracion();

    private void OpcionDeleteDeclaracion_Click(object sender, EventArgs e) => this.Delete();

    private void ShowDeclaracion()
    {
      HistoricoModelo.Generacion historico = this.HistoricoGeneracion();
      if (historico == null || !this.ValidateStateService())
        return;
      ((ModeloFiscal) this._oModeloFiscal)._Show(historico._Mod_id, historico._PeriodoIni, historico._PeriodoFin);
    }

    private bool ValidateStateService()
    {
      this._oModeloFiscal._Mensaje_Error = string.Empty;
      ModeloFiscal oModeloFiscal = (ModeloFiscal) this._oModeloFiscal;
      bool tlResult = oModeloFiscal._ValidateService();
      if (tlResult)
      {
        if (!string.IsNullOrWhiteSpace(this._oModeloFiscal._Mensaje_Error) && oModeloFiscal._StateService.Tipo == 1)
        {
          FUNCTIONS._MessageBox(this._oModeloFiscal._Mensaje_Error, this._oModeloFiscal._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          this._oModeloFiscal._Mensaje_Error = string.Empty;
        }
      }
      else
      {
        FUNCTIONS._MessageBox(this._oModeloFiscal._Mensaje_Error, this._oModeloFiscal._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      return tlResult;
    }

    private HistoricoModelo.Generacion HistoricoGeneracion()
    {
      if (this.mantegridPresentaciones._CurrentCel == null)
        return null;
      DataGridViewCell currentCell = this.mantegridPresentaciones._Grid.CurrentCell;
      return currentCell == null ? null : (HistoricoModelo.Generacion) currentCell.OwningRow.DataBoundItem;
    }

    private void Delete()
    {
      HistoricoModelo.Generacion historico = this.HistoricoGeneracion();
      if (historico == null || !this.ValidateStateService())
        return;
      if (FUNCTIONS._MessageBox("¿Desea eliminar la versión " + Convert.ToString(historico._Version) + " de la declaración del periodo " + Convert.ToString(historico._Periodo) + " generada el día " + Convert.ToString(historico._Fecha) + "?", "Eliminar declaración", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes || this._oModeloFiscal._Delete(historico))
        return;
      FUNCTIONS._MessageBox("No se ha podido eliminar la declaración", "Eliminar declaración", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }

    private void EwbuttonEliminar_Click(object sender, EventArgs e) => this.Delete();

    private void EwbuttonVer_Click(object sender, EventArgs e) => this.ShowDeclaracion();

    private void EwbuttonVerBorrador_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrWhiteSpace(this.ShowDeclaracionPDF()))
        return;
      FUNCTIONS._MessageBox("No se ha generado ningún fichero borrador de la declaración. Debe pulsar el botón 'Generar borrador' desde el formulario del modelo para descargarlo.", "Ver borrador de la declaración", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }

    private void EwbuttonVerJustificante_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrWhiteSpace(this.ShowDeclaracionPDF(true)))
        return;
      FUNCTIONS._MessageBox("No se ha encontrado ningún fichero justificante de la declaración. Debe pulsar el botón 'PDF Presentación Directa' desde el formulario del modelo para descargarlo.", "Ver justificante de la declaración", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }

    private string ShowDeclaracionPDF(bool tlJustificante = false)
    {
      HistoricoModelo.Generacion historico = this.HistoricoGeneracion();
      if (historico == null)
        return "";
      string path2 = historico._FicheroBorrador.Trim();
      if (string.IsNullOrWhiteSpace(path2))
        path2 = historico._FicheroDEC.Trim();
      if (tlJustificante)
        path2 = Path.GetFileNameWithoutExtension(path2) + "_Justificante";
      string path = Path.Combine(((ModeloFiscal) this._oModeloFiscal)._PathModelo(), Path.GetFileNameWithoutExtension(path2) + ".pdf");
      if (File.Exists(path))
        Process.Start(path);
      else
        path = string.Empty;
      return path;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.DesubscribirEventos();
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.mantegridPresentaciones = new brinoria.objetos.UserControls.Mantegrid();
      this.ewtablelayoutpanelPresentaciones = new brinoria.objetos.ewtablelayoutpanel();
      this.ewpanelOpciones = new brinoria.objetos.ewpanel();
      this.ewbuttonVer = new brinoria.objetos.ewbutton();
      this.ewbuttonVerJustificante = new brinoria.objetos.ewbutton();
      this.ewbuttonEliminar = new brinoria.objetos.ewbutton();
      this.ewbuttonVerBorrador = new brinoria.objetos.ewbutton();
      this.abortableBackgroundWorker1 = new brinoria.objetos.AbortableBackgroundWorker();
      this.ewtablelayoutpanelPresentaciones.SuspendLayout();
      this.ewpanelOpciones.SuspendLayout();
      this.SuspendLayout();
      this.mantegridPresentaciones._Anadir_Location = new System.Drawing.Point(0, 0);
      this.mantegridPresentaciones._Anadir_Text = "Añadir";
      this.mantegridPresentaciones._Anadir_Tooltip = "";
      this.mantegridPresentaciones._Anadir_Visible = false;
      this.mantegridPresentaciones._Borrar_Location = new System.Drawing.Point(82, 221);
      this.mantegridPresentaciones._Borrar_Text = "Borrar";
      this.mantegridPresentaciones._Borrar_Tooltip = "";
      this.mantegridPresentaciones._Borrar_Visible = false;
      this.mantegridPresentaciones._CurrentCel = null;
      this.mantegridPresentaciones._Insertar_Text = "Insertar";
      this.mantegridPresentaciones._Insertar_Tooltip = "";
      this.mantegridPresentaciones._InsertarConIntro = true;
      this.mantegridPresentaciones._ManteTRel = null;
      this.mantegridPresentaciones._MostrarBrowMante = false;
      this.mantegridPresentaciones._ReadOnly = false;
      this.mantegridPresentaciones._RecuadroVisible = false;
      this.mantegridPresentaciones._Tactil = false;
      this.mantegridPresentaciones._Texto_Borrar_Registro = "";
      this.mantegridPresentaciones.Dock = DockStyle.Fill;
      this.mantegridPresentaciones.Location = new System.Drawing.Point(0, 25);
      this.mantegridPresentaciones.Margin = new Padding(0);
      this.mantegridPresentaciones.Name = "mantegridPresentaciones";
      this.mantegridPresentaciones.Size = new System.Drawing.Size(770, 229);
      this.mantegridPresentaciones.TabIndex = 0;
      this.ewtablelayoutpanelPresentaciones.ColumnCount = 1;
      this.ewtablelayoutpanelPresentaciones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.ewtablelayoutpanelPresentaciones.Controls.Add(this.mantegridPresentaciones, 0, 1);
      this.ewtablelayoutpanelPresentaciones.Controls.Add(this.ewpanelOpciones, 0, 0);
      this.ewtablelayoutpanelPresentaciones.Dock = DockStyle.Fill;
      this.ewtablelayoutpanelPresentaciones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewtablelayoutpanelPresentaciones.Location = new System.Drawing.Point(0, 0);
      this.ewtablelayoutpanelPresentaciones.Margin = new Padding(0);
      this.ewtablelayoutpanelPresentaciones.Name = "ewtablelayoutpanelPresentaciones";
      this.ewtablelayoutpanelPresentaciones.RowCount = 2;
      this.ewtablelayoutpanelPresentaciones.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
      this.ewtablelayoutpanelPresentaciones.RowStyles.Add(new RowStyle());
      this.ewtablelayoutpanelPresentaciones.Size = new System.Drawing.Size(770, 254);
      this.ewtablelayoutpanelPresentaciones.TabIndex = 1;
      this.ewpanelOpciones.Controls.Add(this.ewbuttonVerBorrador);
      this.ewpanelOpciones.Controls.Add(this.ewbuttonVer);
      this.ewpanelOpciones.Controls.Add(this.ewbuttonVerJustificante);
      this.ewpanelOpciones.Controls.Add(this.ewbuttonEliminar);
      this.ewpanelOpciones.Dock = DockStyle.Left;
      this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewpanelOpciones.Location = new System.Drawing.Point(0, 0);
      this.ewpanelOpciones.Margin = new Padding(0);
      this.ewpanelOpciones.Name = "ewpanelOpciones";
      this.ewpanelOpciones.Size = new System.Drawing.Size(693, 25);
      this.ewpanelOpciones.TabIndex = 2;
      this.ewbuttonVer._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewbuttonVer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.ewbuttonVer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.ewbuttonVer._Tooltip = "";
      this.ewbuttonVer.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewbuttonVer.Location = new System.Drawing.Point(2, 0);
      this.ewbuttonVer.Margin = new Padding(0);
      this.ewbuttonVer.Name = "ewbuttonVer";
      this.ewbuttonVer.Size = new System.Drawing.Size(25, 25);
      this.ewbuttonVer.TabIndex = 0;
      this.ewbuttonVer.UseVisualStyleBackColor = false;
      this.ewbuttonVerJustificante._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewbuttonVerJustificante._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.ewbuttonVerJustificante._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.ewbuttonVerJustificante._Tooltip = "";
      this.ewbuttonVerJustificante.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewbuttonVerJustificante.Location = new System.Drawing.Point(50, 0);
      this.ewbuttonVerJustificante.Margin = new Padding(0);
      this.ewbuttonVerJustificante.Name = "ewbuttonVerJustificante";
      this.ewbuttonVerJustificante.Size = new System.Drawing.Size(25, 25);
      this.ewbuttonVerJustificante.TabIndex = 2;
      this.ewbuttonVerJustificante.UseVisualStyleBackColor = false;
      this.ewbuttonEliminar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewbuttonEliminar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.ewbuttonEliminar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.ewbuttonEliminar._Tooltip = "";
      this.ewbuttonEliminar.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewbuttonEliminar.Location = new System.Drawing.Point(74, 0);
      this.ewbuttonEliminar.Margin = new Padding(0);
      this.ewbuttonEliminar.Name = "ewbuttonEliminar";
      this.ewbuttonEliminar.Size = new System.Drawing.Size(25, 25);
      this.ewbuttonEliminar.TabIndex = 3;
      this.ewbuttonVerBorrador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewbuttonVerBorrador._PropiedadesDeEstilos._AplicarEstilos = false;
      this.ewbuttonVerBorrador._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
      this.ewbuttonVerBorrador._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.ewbuttonVerBorrador._Tooltip = "";
      this.ewbuttonVerBorrador.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewbuttonVerBorrador.Location = new System.Drawing.Point(26, 0);
      this.ewbuttonVerBorrador.Margin = new Padding(0);
      this.ewbuttonVerBorrador.Name = "ewbuttonVerBorrador";
      this.ewbuttonVerBorrador.Size = new System.Drawing.Size(25, 25);
      this.ewbuttonVerBorrador.TabIndex = 1;
      this.ewbuttonVerBorrador.UseVisualStyleBackColor = false;
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.ewtablelayoutpanelPresentaciones);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.Name = nameof (UserPresentaciones);
      this.Size = new System.Drawing.Size(770, 254);
      this.ewtablelayoutpanelPresentaciones.ResumeLayout(false);
      this.ewpanelOpciones.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
