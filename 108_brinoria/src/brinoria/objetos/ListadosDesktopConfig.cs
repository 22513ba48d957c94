/*
 * Embeds a listing, process or chart configuration form inside a user control. A combo lists the
 * screens that FUNCTIONS._GetListados returns for the current mode. Choosing one builds a
 * FormListado and hosts it as a child of _oPanelConfiguracion. Stored filters, options and
 * currency settings reach only the first hosted form, because switching screens disposes the old
 * form and starts the new one with them empty. Each load blocks the host form's buttons until it
 * ends and may copy the listing's name to a parent IElementoTitulo. When the control becomes
 * visible, _LoadListado reselects the stored screen so the combo's change event can load its form.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;

namespace brinoria.objetos
{
    public class ListadosDesktopConfig : UserControl
    {
        /// <summary>
        /// The currently hosted form, replaced and disposed when another screen is chosen.
        /// </summary>
        public FormListado _FormListado;
        /// <summary>
        /// When true, each new form's listing gets IVA-included mode and its txtSelIva option is
        /// marked as included.
        /// </summary>
        public bool _AplicarIvaIncluido;
        /// <summary>
        /// Receives the listing name as its title; may be null.
        /// </summary>
        private IElementoTitulo _oParentElementoTitulo;

        #region Declaracion clases y variables
        
       

        int _nModoFuncionamiento = 1;
        public int _ModoFuncionamiento
        {
            get { return _nModoFuncionamiento; }
            set { _nModoFuncionamiento = value; 
                Adaptar_Modo_Formulario();
            }
        }
        /// <summary>
        /// _Pantalla is the screen key reselected when the control is shown, and it is updated on
        /// every load. _Filtros and _Opciones are passed to the first FormListado only.
        /// </summary>
        public string _Pantalla = string.Empty;
        public string _Filtros = string.Empty;
        public string _Opciones = string.Empty;
        /// <summary>
        /// Chart appearance handed to every form built here.
        /// </summary>
        string _Aspecto_Grafica = "";
        /// <summary>
        /// JSON read by the listing's _DivisaConfig._FromJson, for the first form only.
        /// </summary>
        public string _DivisaConfiguracion = "";

        #endregion

        #region Constructor
        /// <summary>
        /// Mode 1, 2 or 3 picks the labels and is also passed to _GetListados, so it chooses which
        /// screens the combo offers.
        /// </summary>
        public ListadosDesktopConfig( int tnTipo, bool tlAplicarIvaIncluido = false, string tcAspecto_Grafica = "", string tcDivisaConfiguracion = "" , IElementoTitulo toParent = null )
        {
            InitializeComponent();

            _ModoFuncionamiento = tnTipo;
            _AplicarIvaIncluido = tlAplicarIvaIncluido;
            _Aspecto_Grafica = tcAspecto_Grafica;
            _DivisaConfiguracion = tcDivisaConfiguracion;
            _oParentElementoTitulo = toParent;

            if (this.DesignMode) return;
            _LoadListados();
        }

        /// <summary>
        /// Returns before the base call in design mode. Each time the control becomes visible and
        /// is not being disposed, it reselects the screen.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {

            if (DesignMode)
                return;

            base.OnVisibleChanged(e);

            if (this.Visible && ! this.Disposing)
            {
                this._LoadListado();
            }

        }
        #endregion

        #region Listados

        protected bool _LoadListados()
        {
            DataTable oListados = new DataTable();

            // The mode goes in as text, so 2 becomes "2". On failure the combo is left unbound and
            // false is returned.
            if (FUNCTIONS._GetListados(ref oListados, Convert.ToString(_nModoFuncionamiento)))
            {
                // Binding a data source can raise SelectedIndexChanged before ValueMember is set,
                // so the handler is detached first. Removing and re-adding also leaves exactly one
                // subscription, including the one InitializeComponent added.
                this.ewComboSeleccion.SelectedIndexChanged -= _Listados_SelectedIndexChanged;
               
                ewComboSeleccion.DataSource = oListados.DefaultView;
                ewComboSeleccion.ValueMember = "pantalla";
                ewComboSeleccion.DisplayMember = "nombre";

                this.ewComboSeleccion.SelectedIndexChanged += _Listados_SelectedIndexChanged;
               
                return true;
            }
            return false;
        }

        public void _LoadListado()
        {
            // A stored _Pantalla takes precedence over the combo's current value.
            string lcPantalla = string.Empty;
            if (!string.IsNullOrWhiteSpace(_Pantalla))
            {
                lcPantalla = _Pantalla;
            }
            else if (ewComboSeleccion.SelectedValue != null)
            {
                lcPantalla = ewComboSeleccion.SelectedValue.ToString().Trim();
            }

            if (!string.IsNullOrWhiteSpace(lcPantalla))
            {
                if (_FormListado != null)
                {
                    _FormListado.Evento_Opcion_Changed(null, null);
                }
                // SelectedValue raises SelectedIndexChanged only if the index moves.
                // _CargarFormulario itself returns early when the hosted form already shows that
                // screen.
                ewComboSeleccion.SelectedValue = lcPantalla;
            }


        }

        #endregion

        private void ManageUsersControl_Load(object sender, EventArgs e)
        {
            // The control fills its parent once loaded.
            this.Dock = DockStyle.Fill;
            if (this._FormListado != null)
            {
                this.Width = this._oPanelConfiguracion.Width + (this.Width - this._oPanelConfiguracion.Width);
            }
        }

        private void _CargarFormulario()
        {
            string lcPantalla = "";
            
            // The screen key is read from column index 1 of the selected row and trimmed.
            if ((ewComboSeleccion.SelectedItem != null) && !string.IsNullOrWhiteSpace(((DataRowView)ewComboSeleccion.SelectedItem).Row[1].ToString()))
            {
                lcPantalla = ((DataRowView)ewComboSeleccion.SelectedItem).Row[1].ToString().Trim();
            }

            if (!string.IsNullOrWhiteSpace(lcPantalla))
            {
                // Returns without loading when this check yields true.
                if (FUNCTIONS._PermisoDenegadoUsuarioPantalla(lcPantalla, true))
                {
                    return;
                }

                try
                {
                    // Blocks the host form's buttons. The finally block releases them on every
                    // exit, including the early return below and any exception.
                    this._CargandoListado(true);

                    // Stored before the same-screen check, so _Pantalla follows the combo even
                    // when nothing is rebuilt.
                    this._Pantalla = lcPantalla;
                    string lcFiltros = this._Filtros;
                    string lcOpciones = this._Opciones;
                    string lcDivisaConfig = _DivisaConfiguracion;

                    if (_oPanelConfiguracion.Controls.Count > 0)
                    {
                        // Same screen already hosted, so nothing is rebuilt.
                        if (((FormListado)(this._oPanelConfiguracion.Controls[0]))._Pantalla.Trim() == lcPantalla) return;

                        // The old form is taken from the panel, detached, closed and disposed. The
                        // stored filters, options and currency settings are then dropped, so they
                        // apply only to the first form built.
                        this._FormListado = (FormListado)(this._oPanelConfiguracion.Controls[0]);
                        this._oPanelConfiguracion.Controls.Remove(this._FormListado);
                        this._FormListado.Close();
                        this._FormListado.Dispose();

                        lcFiltros = string.Empty;
                        lcOpciones = string.Empty;
                        lcDivisaConfig = string.Empty;
                    }
                    this._FormListado = new FormListado(lcPantalla, lcFiltros, lcOpciones);

                    // Only with a listing object: the IVA-included flag is set on it and, if the
                    // form exposes a txtSelIva option, that control is set to included. The cast
                    // assumes that entry is a txtSelIva.
                    if (_AplicarIvaIncluido && _FormListado._Listado != null)
                    {
                        _FormListado._Listado._AplicarIVAIncluido = _AplicarIvaIncluido;
                        if (_FormListado._Opciones.ContainsKey("txtSelIva"))
                        {
                            txtSelIva oSelIva = (txtSelIva)_FormListado._Opciones["txtSelIva"];
                            oSelIva._lIvaIncluido = true;
                        }
                    }

                    this._FormListado._Aspecto_Grafica = this._Aspecto_Grafica;
                    // Currency settings are parsed from JSON. Then, when present, the cmbdivisa
                    // option shows the resulting currency code.
                    if (this._FormListado._Listado != null)
                        this._FormListado._Listado._DivisaConfig._FromJson(lcDivisaConfig);

                    if (this._FormListado._Listado != null && this._FormListado._Opciones.ContainsKey("cmbdivisa"))
                    {
                        txtDivisaBase oDivisaBase = (txtDivisaBase)this._FormListado._Opciones["cmbdivisa"];
                        oDivisaBase._Codigo = this._FormListado._Listado._DivisaConfig._DivisaCodigo;
                    }

                    // A Form must have TopLevel false before it can be added to another control's
                    // Controls collection.
                    _FormListado.Visible = false;
                    _FormListado.TopLevel = false;

                    _FormListado.btDocAceptar1.Text = "&Ver resultados";
                    _FormListado.btDocCancelar1.Visible = false;

                    _FormListado.AutoScroll = true;
                    _FormListado.FormBorderStyle = FormBorderStyle.None;
                    _FormListado.StartPosition = FormStartPosition.Manual;
                    _FormListado.Location = new System.Drawing.Point(0, 0);
                    _oPanelConfiguracion.Controls.Add(_FormListado);
                    _FormListado._Show();

                    // On Shown the form fills the panel. Its AcceptButton and that of the
                    // enclosing FormElementoConfiguracion are cleared, so Enter no longer clicks
                    // either default button. this.Parent must be non-null when this runs.
                    _FormListado.Shown += (object sender, EventArgs e) =>
                    {
                        _FormListado.Dock = DockStyle.Fill;
                        _FormListado.WindowState = FormWindowState.Maximized;
                        _FormListado.AcceptButton = null;
                        if (this.Parent.Parent is FormElementoConfiguracion)
                        {
                            ((FormElementoConfiguracion)this.Parent.Parent).AcceptButton = null;
                        }

                    };
                    
                }
                catch (Exception tuError)
                {
                    // Any failure, including an invalid option cast, is reported with the full
                    // exception text.
                    MessageBox.Show("Se ha producido un error durante la operación de carga: " + tuError.ToString());
                }
                finally
                {
                    this._CargandoListado(false);
                }
            }

        }

        private void _CargandoListado(bool tlCargando)
        {
            // Only a FormElementoConfiguracion host is told: it receives false while loading and
            // true once done. Any other host is left alone.
            if( this.FindForm() != null && this.FindForm() is FormElementoConfiguracion )
            {
                ((FormElementoConfiguracion)this.FindForm())._Bloquear_Botones(!tlCargando);
            }
        }
        
        private void _Listados_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is computed before loading. The title is set when a form was already hosted or
            // when the parent has no title yet, so the first load keeps a title the parent already
            // has.
            bool mustEstablecerTitulo = this._FormListado != null || (this._oParentElementoTitulo != null && this._oParentElementoTitulo._Titulo == null);
            // Sends a Tab keystroke to the active window, moving focus on from the combo before
            // the load starts.
            System.Windows.Forms.SendKeys.Send("{tab}");

            _CargarFormulario();
            if (mustEstablecerTitulo)
                this.EstablecerTituloToParent();
        }

        private void EstablecerTituloToParent()
        {
            // Uses the listing's _Nombre when a listing object exists, otherwise the form's
            // caption.
            if( this._oParentElementoTitulo != null && this._FormListado != null )
            {
                if (this._FormListado._Listado != null)
                {
                    this._oParentElementoTitulo._Titulo = this._FormListado._Listado._Nombre;
                } else
                {
                    _oParentElementoTitulo._Titulo = this._FormListado.Text;
                }

                try
                {
                    // The host's property grid is refreshed to show the new title. Any exception
                    // is ignored, since the title is already set.
                    var propertyGrid = this.FindForm().__FindControlRecursive("propertyGrid");
                    propertyGrid.Refresh();
                }
                catch ( Exception uError )
                {
                }
            }

        }

        private void Adaptar_Modo_Formulario()
        {
            // 3 gets the chart labels and 2 the process labels; 1 and any other value get the
            // listing labels.
            switch( _nModoFuncionamiento )
            {
                case 3:
                    lblSeleccion.Text = "Paso 1 : Selecciona una gráfica de la lista";
                    lblFiltros.Text = "Paso 2 : Configura los filtros y opciones de la gráfica";
                    break;
                case 2:
                    lblSeleccion.Text = "Paso 1 : Selecciona un proceso de la lista";
                    lblFiltros.Text = "Paso 2 : Configura los filtros y opciones del proceso";
                    break;
                case 1:
                default:
                    lblSeleccion.Text = "Paso 1 : Selecciona un listado de la lista";
                    lblFiltros.Text = "Paso 2 : Configura los filtros y opciones del listado";
                    break;
            }
        }
        #region Código generado por el Diseñador de componentes
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        ///
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private System.ComponentModel.IContainer components;
        private ewlabel lblSeleccion;
        public ewcombobox ewComboSeleccion;
        private ewpanel ewpanel1;
        private ewtablelayoutpanel _oFlowPpal;
        private ewpanel _oPanelSeleccion;
        private ewpanel _oPanelFiltros;
        private ewpanel _oPanelConfiguracion;
        private ewlabel lblFiltros;

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this._oFlowPpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelSeleccion = new brinoria.objetos.ewpanel();
            this.lblSeleccion = new brinoria.objetos.ewlabel();
            this.ewComboSeleccion = new brinoria.objetos.ewcombobox();
            this._oPanelFiltros = new brinoria.objetos.ewpanel();
            this._oPanelConfiguracion = new brinoria.objetos.ewpanel();
            this.lblFiltros = new brinoria.objetos.ewlabel();
            this.ewpanel1.SuspendLayout();
            this._oFlowPpal.SuspendLayout();
            this._oPanelSeleccion.SuspendLayout();
            this._oPanelFiltros.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this._oFlowPpal);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(900, 600);
            this.ewpanel1.TabIndex = 4;
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.ColumnCount = 1;
            this._oFlowPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oFlowPpal.Controls.Add(this._oPanelSeleccion, 0, 0);
            this._oFlowPpal.Controls.Add(this._oPanelFiltros, 0, 1);
            this._oFlowPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowPpal.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oFlowPpal.Location = new System.Drawing.Point(0, 0);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.RowCount = 2;
            this._oFlowPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this._oFlowPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oFlowPpal.Size = new System.Drawing.Size(900, 600);
            this._oFlowPpal.TabIndex = 0;
            // 
            // _oPanelSeleccion
            // 
            this._oPanelSeleccion.Controls.Add(this.lblSeleccion);
            this._oPanelSeleccion.Controls.Add(this.ewComboSeleccion);
            this._oPanelSeleccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelSeleccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelSeleccion.Location = new System.Drawing.Point(3, 3);
            this._oPanelSeleccion.Name = "_oPanelSeleccion";
            this._oPanelSeleccion.Size = new System.Drawing.Size(894, 69);
            this._oPanelSeleccion.TabIndex = 0;
            // 
            // lblSeleccion
            // 
            this.lblSeleccion.AutoSize = true;
            this.lblSeleccion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeleccion.Location = new System.Drawing.Point(12, 9);
            this.lblSeleccion.Name = "lblSeleccion";
            this.lblSeleccion.Size = new System.Drawing.Size(265, 16);
            this.lblSeleccion.TabIndex = 2;
            this.lblSeleccion.Text = "Paso 1 : Selecciona un listado de la lista";
            // 
            // ewComboSeleccion
            // 
            this.ewComboSeleccion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboSeleccion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboSeleccion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboSeleccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboSeleccion.FormattingEnabled = true;
            this.ewComboSeleccion.Location = new System.Drawing.Point(15, 38);
            this.ewComboSeleccion.Name = "ewComboSeleccion";
            this.ewComboSeleccion.Size = new System.Drawing.Size(876, 24);
            this.ewComboSeleccion.TabIndex = 3;
            this.ewComboSeleccion.SelectedIndexChanged += _Listados_SelectedIndexChanged;
            // 
            // _oPanelFiltros
            // 
            this._oPanelFiltros.Controls.Add(this._oPanelConfiguracion);
            this._oPanelFiltros.Controls.Add(this.lblFiltros);
            this._oPanelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelFiltros.Location = new System.Drawing.Point(3, 78);
            this._oPanelFiltros.Name = "_oPanelFiltros";
            this._oPanelFiltros.Size = new System.Drawing.Size(894, 519);
            this._oPanelFiltros.TabIndex = 1;
            // 
            // _oPanelConfiguracion
            // 
            this._oPanelConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelConfiguracion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._oPanelConfiguracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelConfiguracion.Location = new System.Drawing.Point(15, 53);
            this._oPanelConfiguracion.Name = "_oPanelConfiguracion";
            this._oPanelConfiguracion.Size = new System.Drawing.Size(876, 451);
            this._oPanelConfiguracion.TabIndex = 4;
            // 
            // lblFiltros
            // 
            this.lblFiltros.AutoSize = true;
            this.lblFiltros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFiltros.Location = new System.Drawing.Point(12, 16);
            this.lblFiltros.Name = "lblFiltros";
            this.lblFiltros.Size = new System.Drawing.Size(327, 16);
            this.lblFiltros.TabIndex = 3;
            this.lblFiltros.Text = "Paso 2 : Configura los filtros y opciones del listado";
            // 
            // ListadosDesktopConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.ewpanel1);
            this.Name = "ListadosDesktopConfig";
            this.Size = new System.Drawing.Size(900, 600);
            this.Load += new System.EventHandler(this.ManageUsersControl_Load);
            this.ewpanel1.ResumeLayout(false);
            this._oFlowPpal.ResumeLayout(false);
            this._oPanelSeleccion.ResumeLayout(false);
            this._oPanelSeleccion.PerformLayout();
            this._oPanelFiltros.ResumeLayout(false);
            this._oPanelFiltros.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
