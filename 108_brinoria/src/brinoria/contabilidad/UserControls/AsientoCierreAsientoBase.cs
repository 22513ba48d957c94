/*
 * Provides a base WinForms control for one closing-entry step. It shows a title, a checkbox that
 * decides whether entries are generated, and a data panel that holds the child controls added in
 * the designer. On load, the checkbox's Checked is bound to _GenerarAsiento. Each toggle recolours
 * the checkbox and then either shows a "not generated" notice or validates the assigned
 * _AsientoCierre, and it raises events afterwards. Field errors keyed by property name are shown
 * on whichever control is bound to that field of _AsientoCierre. Errors that arrive before the
 * control exists are held in a dictionary until it becomes visible.
 */
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.interficies;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// Points the Forms designer at the designer class below, so controls dropped onto a derived
    /// control are parented to ewPanelDatos.
    /// </summary>
    [Designer(typeof(UserControlDesignerAsientoCierreAsientoBase))]
    public class AsientoCierreAsientoBase : UserControl, IUserControlAsientoCierreAsiento
    {
        #region <Propiedades>
        [Bindable(false), DisplayName("Título"), DefaultValue("Asigne el texto al título"), Description("Título del PanelTitulo"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string _Titulo { get { return this.ewPanelTituloDescripcion._Titulo; } set { this.ewPanelTituloDescripcion._Titulo = value; } }
        //
        [Bindable(false), DisplayName("Descripción"), DefaultValue("Asigne el texto al checkbox"), Description("Texto del checkbox para indicar la generación de asientos"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string _Descripcion { get { return this.chkGenerarAsientosCierre.Text; } set { this.chkGenerarAsientosCierre.Text = value; } }
        /// <summary>
        /// Only the constructor reads this, to show or hide PanelParametros. An override in a
        /// derived class therefore decides visibility at construction, and later assignments do not
        /// change the panel.
        /// </summary>
        public virtual bool _CheckVisible { get; set; } = true;

        private Color _inactivoColor = Color.Red;

        /// <summary>
        /// Captured from the checkbox in the constructor so that re-checking the box restores its
        /// original text colour.
        /// </summary>
        private Color _defaultColor;
        //
        protected string _cNoGenerarMessageError;
        //
        private string _NoGenerarMessageError
        {
            get
            {
                // For example, a title of "Regularización" yields "No se generarán los asientos de
                // regularización".
                if (string.IsNullOrEmpty(this._cNoGenerarMessageError))
                    return $"No se generarán los asientos de {this._Titulo.ToLower()}";
                else
                    return this._cNoGenerarMessageError;
            }
        }
        
        /// <summary>
        /// Bound to the checkbox's Checked in OnLoad; the CheckedChanged handler pushes the new
        /// value here with WriteValue.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _GenerarAsiento
        {
            get { return this._bGenerarAsiento; }
            set { this._bGenerarAsiento = value; }
        }
        private bool _bGenerarAsiento = true;

        /// <summary>
        /// Dereferenced without a null check by _ValidacionVisual and used as the BindingContext
        /// key in _SetErrorMessage, so it must be assigned before the checkbox is checked or errors
        /// are set.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IAsientoCierre _AsientoCierre
        {
            get { return this._oAsientoCierre; }
            set { this._oAsientoCierre = value; }
        }
        private IAsientoCierre _oAsientoCierre;

        /// <summary>
        /// Errors waiting for the control to be created, keyed by property name; a later error for
        /// the same key replaces the earlier one.
        /// </summary>
        private Dictionary<string, string> _oErrors = new Dictionary<string, string>();

        [Browsable(false)]
        public List<IUserControlAsientoCierreAsiento> _UserControlRelacionados
        {
            get { return this._oUserControlRelacionados; }
            set { this._oUserControlRelacionados = value; }
        }
        private List<IUserControlAsientoCierreAsiento> _oUserControlRelacionados = new List<IUserControlAsientoCierreAsiento>();
        //
        protected ewErrorProvider _oErrorProvider = new ewErrorProvider();
        //
        protected ewErrorProvider _oErrorProviderErrorAsientos = new ewErrorProvider();
        //
        #endregion

        #region <Controles>
        private IContainer components = null;
        public ewpanel ewPanelDatos;
        private ewFlowLayoutPanelDesigner ewFlowLayoutPanel1;
        private ewtablelayoutpanel ewTableLayoutPrincipal;
        private ewPanelTitulo ewPanelTituloDescripcion;
        private ewpanel PanelParametros;
        internal ewcheckbox chkGenerarAsientosCierre;
        #endregion

        #region <Constructor>
        public AsientoCierreAsientoBase()
        {
            InitializeComponent();
            ewFlowLayoutPanel1.Resize += new EventHandler(ewFlowLayoutPanel_Resize);

            _defaultColor = this.chkGenerarAsientosCierre.ForeColor;

            // Reads the virtual _CheckVisible here, so the header's checkbox row is shown or
            // hidden once, at construction.
            this.PanelParametros.Visible = this._CheckVisible;
        }
        #endregion

        #region <Eventos>
        public event ReloadRequired_Handler ReloadRequired;
        public delegate void ReloadRequired_Handler(AsientoCierreAsientoBase sender);
        protected void RaiseReloadEvent()
        {
            ReloadRequired?.Invoke(this);
        }

        public event AfterGenerarChekedChanged_Handler _AfterGenerarChekedChanged;
        public delegate void AfterGenerarChekedChanged_Handler(object sender);

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Clearing first avoids the ArgumentException WinForms throws when a second binding is
            // added for the same "Checked" property if OnLoad runs again.
            this.chkGenerarAsientosCierre.DataBindings.Clear();
            this.chkGenerarAsientosCierre.DataBindings.Add("Checked", this, "_GenerarAsiento");
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Errors set while the control was not yet created are applied now that it is visible,
            // then discarded.
            if (this.Visible)
            {
                foreach (KeyValuePair<string, string> kvp in _oErrors)
                {
                    this._SetErrorMessage(kvp.Key, kvp.Value);
                }
                this._oErrors.Clear();
            }
        }

        /// <summary>
        /// Keeps the header table and data panel as wide as the flow panel and gives the data panel
        /// the remaining height. With a 540 px flow panel and a 59 px header, that is 481 px.
        /// </summary>
        private void ewFlowLayoutPanel_Resize(object sender, EventArgs e)
        {
            this.ewTableLayoutPrincipal.Width = ewFlowLayoutPanel1.Width;
            this.ewPanelDatos.Width = ewFlowLayoutPanel1.Width;
            this.ewPanelDatos.Height = ewFlowLayoutPanel1.Height - ewTableLayoutPrincipal.Height;
        }

        private void chkGenerarAsientosCierre_CheckedChanged(object sender, EventArgs e)
        {
            // Checked: restore the colour and styling, drop the notice, and re-validate.
            // Unchecked: show the red notice and remove all field errors.
            if (this.chkGenerarAsientosCierre.Checked)
            {
                this.chkGenerarAsientosCierre.ForeColor = _defaultColor;
                this.chkGenerarAsientosCierre._PropiedadesDeEstilos._AplicarEstilos = true;
                this._oErrorProvider.Clear();
                this._ValidacionVisual();
            }
            else
            {
                this.chkGenerarAsientosCierre._PropiedadesDeEstilos._AplicarEstilos = false;
                this.chkGenerarAsientosCierre.ForeColor = _inactivoColor;
                this._oErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                this._oErrorProvider.SetIconAlignment(chkGenerarAsientosCierre, ErrorIconAlignment.MiddleRight);
                this._oErrorProvider.SetError(this.chkGenerarAsientosCierre, this._NoGenerarMessageError);
                this._ErrorsClear();
            }
            // Writes Checked into _GenerarAsiento immediately, rather than waiting for validation,
            // so the handlers raised below already see the new value.
            var oBinding = this.chkGenerarAsientosCierre.DataBindings;
            if (oBinding.Count > 0)
                oBinding[0].WriteValue();
            this._AfterGenerarChekedChanged?.Invoke(sender);
            this.RaiseReloadEvent();
        }

        /// <summary>
        /// Applies every entry through the single-error overload; toPage is reselected once for
        /// each entry.
        /// </summary>
        public virtual void _SetErrorMessage(Dictionary<string, string> toErrors, TabPage toPage = null)
        {
            foreach (KeyValuePair<string, string> kvp in toErrors)
            {
                this._SetErrorMessage(kvp.Key, kvp.Value, toPage);
            }
        }
        public virtual void _SetErrorMessage(string tcPropertyName, string tcError, TabPage toPage = null)
        {
            // Bindings can be looked up only once the control exists. Before that, the error is
            // queued in _oErrors and replayed from OnVisibleChanged.
            if (this.Created)
            {
                if (!string.IsNullOrEmpty(tcPropertyName))
                {
                    // Takes the first binding whose data field matches the property name. An
                    // unknown name, or a field that is not bound, shows nothing.
                    IEnumerable<Binding> oBinding = from Binding B in this.BindingContext[this._AsientoCierre].Bindings.OfType<Binding>() where B.BindingMemberInfo.BindingField == tcPropertyName select B;
                    if (oBinding.Count() > 0)
                    {
                        _SetErrorControl(oBinding.First().Control, tcError);
                    }
                }
            }
            else
            {
                this._oErrors[tcPropertyName] = tcError;
            }

            // Brings the given tab page to the front so the user sees the control carrying the
            // error.
            if (toPage != null && toPage.Parent is TabControl)
            {
                ((TabControl)toPage.Parent).SelectedTab = toPage;
            }
        }
        /// <summary>
        /// A null control is ignored; otherwise the message appears as a non-blinking icon to the
        /// right of the control.
        /// </summary>
        private void _SetErrorControl(Control toControl, string tcMessage)
        {
            if (toControl != null)
            {
                this._oErrorProviderErrorAsientos._ErrorToolTipActive = false;
                this._oErrorProviderErrorAsientos.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                this._oErrorProviderErrorAsientos.SetIconAlignment(toControl, ErrorIconAlignment.MiddleRight);
                this._oErrorProviderErrorAsientos.SetError(toControl, tcMessage);
            }
        }

        /// <summary>
        /// Clears field errors and pending errors but not the checkbox notice, which lives in
        /// _oErrorProvider.
        /// </summary>
        public void _ErrorsClear()
        {
            this._oErrorProviderErrorAsientos.Clear();
            this._oErrors.Clear();
        }

        public override void Refresh()
        {
            this._ErrorsClear();
            // Re-checks the box. If it was unchecked, this fires CheckedChanged, which validates
            // and raises ReloadRequired before _Reload runs.
            this._GenerarAsiento = this.chkGenerarAsientosCierre.Checked = true;
            this._Reload();
            base.Refresh();
        }
        /// <summary>
        /// Hook for derived controls to reload their data; empty here.
        /// </summary>
        public virtual void _Reload()
        {

        }
        public virtual void _Refresh()
        {

        }
        /// <summary>
        /// Default validation accepts, leaving tcError unchanged; derived controls override it to
        /// report a message.
        /// </summary>
        public virtual bool _Validar(ref string tcError)
        {
            return true;
        }
        /// <summary>
        /// Runs only while generation is checked. It turns off the entity's own messages, clears
        /// previous field errors, and maps the entity's _ControlErrors onto the bound controls when
        /// validation fails.
        /// </summary>
        public virtual void _ValidacionVisual()
        {
            var oAsiento = this._AsientoCierre;
            if (this.chkGenerarAsientosCierre.Checked)
            {
                oAsiento._MostrarMensajes = false;
                this._oErrorProviderErrorAsientos.Clear();
                if (!oAsiento._Validar() && oAsiento._ControlErrors.Count() > 0)
                {
                    this._SetErrorMessage(oAsiento._ControlErrors);
                }                
            }
        }
        #endregion

        #region <Diseñador>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a flow panel filling the padded control. It holds a header table, with a 28 px
        /// title row above the checkbox row, followed by ewPanelDatos at y 59.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelDatos = new ewpanel();
            this.ewFlowLayoutPanel1 = new ewFlowLayoutPanelDesigner();
            this.ewTableLayoutPrincipal = new ewtablelayoutpanel();
            this.ewPanelTituloDescripcion = new ewPanelTitulo();
            this.PanelParametros = new ewpanel();
            this.chkGenerarAsientosCierre = new ewcheckbox();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewTableLayoutPrincipal.SuspendLayout();
            this.ewPanelTituloDescripcion.SuspendLayout();
            this.PanelParametros.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDatos
            // 
            this.ewPanelDatos.AllowDrop = true;
            this.ewPanelDatos.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewPanelDatos.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelDatos.Location = new Point(0, 59);
            this.ewPanelDatos.Margin = new Padding(0);
            this.ewPanelDatos.Name = "ewPanelDatos";
            this.ewPanelDatos.Size = new Size(890, 480);
            this.ewPanelDatos.TabIndex = 2;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewTableLayoutPrincipal);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDatos);
            this.ewFlowLayoutPanel1.Dock = DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new Point(5, 5);
            this.ewFlowLayoutPanel1.Margin = new Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new Size(890, 540);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // ewTableLayoutPrincipal
            // 
            this.ewTableLayoutPrincipal.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewTableLayoutPrincipal.ColumnCount = 1;
            this.ewTableLayoutPrincipal.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewTableLayoutPrincipal.Controls.Add(this.ewPanelTituloDescripcion, 0, 0);
            this.ewTableLayoutPrincipal.Controls.Add(this.PanelParametros, 0, 1);
            this.ewTableLayoutPrincipal.Font = new Font("Segoe UI", 9.5F);
            this.ewTableLayoutPrincipal.Location = new Point(0, 0);
            this.ewTableLayoutPrincipal.Margin = new Padding(0);
            this.ewTableLayoutPrincipal.Name = "ewTableLayoutPrincipal";
            this.ewTableLayoutPrincipal.RowCount = 2;
            this.ewTableLayoutPrincipal.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.ewTableLayoutPrincipal.RowStyles.Add(new RowStyle());
            this.ewTableLayoutPrincipal.Size = new Size(890, 59);
            this.ewTableLayoutPrincipal.TabIndex = 1;
            // 
            // ewPanelTituloDescripcion
            // 
            this.ewPanelTituloDescripcion._Panel.AllowDrop = true;
            this.ewPanelTituloDescripcion._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloDescripcion._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescripcion._Panel.Location = new Point(0, 0);
            this.ewPanelTituloDescripcion._Panel.Margin = new Padding(4);
            this.ewPanelTituloDescripcion._Panel.Name = "_Panel";
            this.ewPanelTituloDescripcion._Panel.Size = new Size(890, 28);
            this.ewPanelTituloDescripcion._Panel.TabIndex = 1;
            this.ewPanelTituloDescripcion._Titulo = "Asigne el texto al título";
            this.ewPanelTituloDescripcion.AllowDrop = true;
            this.ewPanelTituloDescripcion.BackColor = SystemColors.Control;
            this.ewPanelTituloDescripcion.Dock = DockStyle.Fill;
            this.ewPanelTituloDescripcion.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelTituloDescripcion.Location = new Point(0, 0);
            this.ewPanelTituloDescripcion.Margin = new Padding(0);
            this.ewPanelTituloDescripcion.Name = "ewPanelTituloDescripcion";
            this.ewPanelTituloDescripcion.Size = new Size(890, 28);
            this.ewPanelTituloDescripcion.TabIndex = 1;
            // 
            // PanelParametros
            // 
            this.PanelParametros.Controls.Add(this.chkGenerarAsientosCierre);
            this.PanelParametros.Dock = DockStyle.Fill;
            this.PanelParametros.Font = new Font("Segoe UI", 9.5F);
            this.PanelParametros.Location = new Point(0, 28);
            this.PanelParametros.Margin = new Padding(0);
            this.PanelParametros.Name = "PanelParametros";
            this.PanelParametros.Size = new Size(890, 31);
            this.PanelParametros.TabIndex = 2;
            // 
            // chkGenerarAsientosCierre
            // 
            this.chkGenerarAsientosCierre._GuardarEnSettings = false;
            this.chkGenerarAsientosCierre._OpcionConfiguracion = "";
            this.chkGenerarAsientosCierre._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.chkGenerarAsientosCierre._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.chkGenerarAsientosCierre.AutoSize = true;
            this.chkGenerarAsientosCierre.Checked = true;
            this.chkGenerarAsientosCierre.CheckState = CheckState.Checked;
            this.chkGenerarAsientosCierre.Font = new Font("Segoe UI", 9.5F);
            this.chkGenerarAsientosCierre.Location = new Point(10, 6);
            this.chkGenerarAsientosCierre.Name = "chkGenerarAsientosCierre";
            this.chkGenerarAsientosCierre.Size = new Size(185, 21);
            this.chkGenerarAsientosCierre.TabIndex = 0;
            this.chkGenerarAsientosCierre.Text = "Asigne el texto al checkbox";
            this.chkGenerarAsientosCierre.UseVisualStyleBackColor = true;
            this.chkGenerarAsientosCierre.CheckedChanged += new EventHandler(this.chkGenerarAsientosCierre_CheckedChanged);
            // 
            // AsientoCierreAsientoBase
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Font = new Font("Segoe UI", 9.5F);
            this.MinimumSize = new Size(900, 550);
            this.Name = "AsientoCierreAsientoBase";
            this.Padding = new Padding(5);
            this.Size = new Size(900, 550);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewTableLayoutPrincipal.ResumeLayout(false);
            this.ewPanelTituloDescripcion.ResumeLayout(false);
            this.PanelParametros.ResumeLayout(false);
            this.PanelParametros.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Designer used through the Designer attribute on the base control.
    /// </summary>
    public class UserControlDesignerAsientoCierreAsientoBase : ParentControlDesigner
    {
        public UserControlDesignerAsientoCierreAsientoBase() : base()
        {
        }

        /// <summary>
        /// Every component added in the designer is parented to ewPanelDatos rather than the
        /// control itself, keeping the header layout fixed.
        /// </summary>
        protected override System.Windows.Forms.Control GetParentForComponent(IComponent component)
        {
            return ((AsientoCierreAsientoBase)this.Control).ewPanelDatos;
        }
    }

    /// <summary>
    /// Using ParentControlDesigner lets the designer treat this flow panel as a container that
    /// accepts child controls.
    /// </summary>
    [Designer(typeof(ParentControlDesigner))]
    public class ewFlowLayoutPanelDesigner : ewFlowLayoutPanel
    {
        public ewFlowLayoutPanelDesigner() : base()
        {
        }
    }
}
