/*
 * A tabbed wizard for entering or reviewing an IVA type setup, built on MultiPagesWizard. The
 * constructor flags choose the steps: Datos generales and Cuentas are always added, and Criterio
 * caja and Prorrata are added only when asked for. Each step is a PaginaPasoWizard whose control
 * sits in the TabPage of the same name. One shared DatosIva object is pushed into the active
 * step's control when it is assigned and again whenever a page is reloaded. Validation, error text
 * and binding removal are passed on to the active step when its control implements
 * IDatosAsiententeIva, and a failed move forward or back reloads the current step.
 */
using brinoria.articulo.Clases;
using brinoria.ewbase.Clases;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.articulo.UserControls
{
    /// <summary>
    /// Wizard para el asistente de tipos de iva. Se usará para ARTICULOS, CLIENTES, PROVEEDORES...
    /// </summary>
    public class TipoIvaAsistenteResumen : brinoria.ewbase.UserControls.MultiPagesWizard, brinoria.articulo.Clases.IDatosAsiententeIva
    {
        // Variables privadas
        private DatosIva _oDatos = null;

        // Controles
        private TipoIvaAsistenteResumenDatos _oTipoIvaAsistenteResumenDatos = null;
        private TipoIvaAsistenteResumenCuentas _oTipoIvaAsistenteResumenCuentas = null;
        /// <summary>
        /// These two optional step controls stay null unless the matching constructor flag is true.
        /// </summary>
        private TipoIvaAsistenteResumenCriterioCaja _oTipoIvaAsistenteResumenCriterioCaja = null;
        private TipoIvaAsistenteResumenProrrata _oTipoIvaAsistenteResumenProrrata = null;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent adds all four tab pages to this control, even the pages whose step
        /// is never added to the wizard.
        /// </summary>
        private brinoria.objetos.ewtabcontrolNoBorder ewTabControlTipoIvaResumen;
        private System.Windows.Forms.TabPage ewTipoIvaResumenDatos;
        private System.Windows.Forms.TabPage ewTipoIvaResumenCuentas;
        private System.Windows.Forms.TabPage ewTipoIvaResumenCriterio;
        private System.Windows.Forms.TabPage ewTipoIvaResumenProrrata;

        // Propiedades

        #region IDatosAsiententeIva Members

        public brinoria.articulo.Clases.DatosIva _DatosIva
        {
            get { return this._oDatos; }
            // Only the active page gets the new object here; the other pages receive it later,
            // when LoadPage runs for them.
            set
            {
                this._oDatos = value;

                // Cargamos los datos en la página activa
                if (this._ActivePage._ControlPagina is brinoria.articulo.Clases.IDatosAsiententeIva)
                {
                    ((brinoria.articulo.Clases.IDatosAsiententeIva)this._ActivePage._ControlPagina)._DatosIva = this._oDatos;
                }
            }
        }

        public string _ErrorMessage
        {
            get
            {
                // If the active page control does not implement the interface, the result is an
                // empty string, which reports no error.
                if (this._ActivePage._ControlPagina is brinoria.articulo.Clases.IDatosAsiententeIva)
                {
                    return ((brinoria.articulo.Clases.IDatosAsiententeIva)this._ActivePage._ControlPagina)._ErrorMessage;
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion

        #region Constructores
        public TipoIvaAsistenteResumen()
        {
            InitializeComponent();

            this.ConfiguraFormulario(false, false);
        }

        /// <summary>
        /// With the parameterless constructor both flags are false, so the wizard has only the two
        /// fixed steps.
        /// </summary>
        public TipoIvaAsistenteResumen(bool tlCriterio, bool tlProrrata)
        {
            // This must run before ConfiguraFormulario, because that method adds the step controls
            // to tab pages that are created here.
            InitializeComponent();

            this.ConfiguraFormulario(tlCriterio, tlProrrata);
        }
        #endregion

        #region ConfiguracionFormulario
        /// <summary>
        /// Configura los controles del formulario. Tienen como finalidad relizar los ajustes necesarios
        /// para colocar correctamente los controles en el formulario.
        /// </summary>
        private void ConfiguraFormulario(bool tlCriterio, bool tlProrrata)
        {
            // Creamos controles
            this._oTipoIvaAsistenteResumenDatos = new TipoIvaAsistenteResumenDatos();

            // Añadimos los controles.
            PaginaPasoWizard vPaginaAnadir;

            // Datos generales
            vPaginaAnadir = new PaginaPasoWizard();
            // _NombrePagina must equal the TabPage Name, because LoadPage selects the tab with
            // TabPages[name]. Renaming only one of them breaks tab selection.
            vPaginaAnadir._NombrePagina = "ewTipoIvaResumenDatos";
            vPaginaAnadir._DescripcionPaso = "Datos generales";
            vPaginaAnadir._ControlPagina = this._oTipoIvaAsistenteResumenDatos;
            // Only this first step sets _AnteriorEnabled; the other steps keep whatever default
            // PaginaPasoWizard gives them.
            vPaginaAnadir._AnteriorEnabled = true;

            this.ewTipoIvaResumenDatos.Controls.Add(this._oTipoIvaAsistenteResumenDatos);
            // Steps are registered in call order. For example, tlCriterio false and tlProrrata
            // true gives three steps: Datos generales, Cuentas, Prorrata.
            _AddPage(vPaginaAnadir);

            // Cuentas
            this._oTipoIvaAsistenteResumenCuentas = new TipoIvaAsistenteResumenCuentas();
            vPaginaAnadir = new PaginaPasoWizard();
            vPaginaAnadir._NombrePagina = "ewTipoIvaResumenCuentas";
            vPaginaAnadir._DescripcionPaso = "Cuentas";
            vPaginaAnadir._ControlPagina = this._oTipoIvaAsistenteResumenCuentas;

            this.ewTipoIvaResumenCuentas.Controls.Add(this._oTipoIvaAsistenteResumenCuentas);
            _AddPage(vPaginaAnadir);

            // Criterio caja
            if (tlCriterio)
            {
                // The field is assigned only here, so it remains null whenever tlCriterio is
                // false.
                this._oTipoIvaAsistenteResumenCriterioCaja = new TipoIvaAsistenteResumenCriterioCaja();

                vPaginaAnadir = new PaginaPasoWizard();
                vPaginaAnadir._NombrePagina = "ewTipoIvaResumenCriterio";
                vPaginaAnadir._DescripcionPaso = "Criterio caja";
                vPaginaAnadir._ControlPagina = this._oTipoIvaAsistenteResumenCriterioCaja;

                this.ewTipoIvaResumenCriterio.Controls.Add(this._oTipoIvaAsistenteResumenCriterioCaja);
                _AddPage(vPaginaAnadir);
            }

            // Prorrata
            if (tlProrrata)
            {
                // As with Criterio caja, this control exists only when tlProrrata is true.
                this._oTipoIvaAsistenteResumenProrrata = new TipoIvaAsistenteResumenProrrata();
                vPaginaAnadir = new PaginaPasoWizard();
                vPaginaAnadir._NombrePagina = "ewTipoIvaResumenProrrata";
                vPaginaAnadir._DescripcionPaso = "Prorrata";
                vPaginaAnadir._ControlPagina = this._oTipoIvaAsistenteResumenProrrata;

                this.ewTipoIvaResumenProrrata.Controls.Add(this._oTipoIvaAsistenteResumenProrrata);
                _AddPage(vPaginaAnadir);
            }

            // Chapa de las pestañas.
            this.ewTipoIvaResumenDatos.BackColor = System.Drawing.Color.White;
            // All four tabs are painted white, including tabs whose step was not added.
            this.ewTipoIvaResumenCuentas.BackColor = System.Drawing.Color.White;
            this.ewTipoIvaResumenCriterio.BackColor = System.Drawing.Color.White;
            this.ewTipoIvaResumenProrrata.BackColor = System.Drawing.Color.White;

        }
        #endregion

        #region CargarPagina
        /// <summary>
        ///  Carga la página pasada como parámetro.
        /// </summary>
        /// <param name="tcPagina">Nombre de página como un tab.</param>
        private void LoadPage(string tcPagina)
        {
            // Cargamos los datos en la página
            if (this._ActivePage._ControlPagina is brinoria.articulo.Clases.IDatosAsiententeIva)
            {
                ((brinoria.articulo.Clases.IDatosAsiententeIva)this._ActivePage._ControlPagina)._DatosIva = this._oDatos;
            }

            // The data is pushed before the tab is selected, so the page already holds the current
            // DatosIva when it is shown.
            this.ewTabControlTipoIvaResumen.SelectedTab = this.ewTabControlTipoIvaResumen.TabPages[tcPagina];
        }
        #endregion

        #region MultiPagesWizard
        /// <summary>
        /// On success nothing happens here; on failure the active page gets the DatosIva again and
        /// its tab is reselected by its page name.
        /// </summary>
        public override void _AfterBefore(bool lOk)
        {
            if (!lOk)
            {
                // La validación a fallado, por lo que volvemos a cargar el formulario.
                this.LoadPage(this._ActivePage._NombrePagina);
            }
        }

        /// <summary>
        /// Same handling as _AfterBefore, applied to the forward move.
        /// </summary>
        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
            {
                // La validación a fallado, por lo que volvemos a cargar el formulario.
                this.LoadPage(this._ActivePage._NombrePagina);
            }
        }
        #endregion

        #region Métodos Públicos
        public bool _ValidaSiguiente()
        {
            // Only the active step is validated; earlier steps are not checked again here.
            if (this._ActivePage._ControlPagina is brinoria.articulo.Clases.IDatosAsiententeIva)
            {
                return ((brinoria.articulo.Clases.IDatosAsiententeIva)this._ActivePage._ControlPagina)._ValidaSiguiente();
            }
            else
            {
                // A page whose control does not implement the interface never blocks the move
                // forward.
                return true;
            }
        }

        /// <summary>
        /// Only the active page's bindings are cleared; the controls of the other steps are left as
        /// they are.
        /// </summary>
        public void _RemoveBinding()
        {
            // Ponemos el valor en nothig de los Bindings
            if (this._ActivePage._ControlPagina is brinoria.articulo.Clases.IDatosAsiententeIva)
            {
                ((brinoria.articulo.Clases.IDatosAsiententeIva)this._ActivePage._ControlPagina)._RemoveBinding();
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose handles the rest of the
            // control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The tab control fills ewPanelContent, which the base wizard provides. The four tab pages
        /// created here are the hosts that ConfiguraFormulario later fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewTabControlTipoIvaResumen = new brinoria.objetos.ewtabcontrolNoBorder();
            this.ewTipoIvaResumenDatos = new System.Windows.Forms.TabPage();
            this.ewTipoIvaResumenCuentas = new System.Windows.Forms.TabPage();
            this.ewTipoIvaResumenCriterio = new System.Windows.Forms.TabPage();
            this.ewTipoIvaResumenProrrata = new System.Windows.Forms.TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewTabControlTipoIvaResumen.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewTabControlTipoIvaResumen);
            this.ewPanelContent.Size = new System.Drawing.Size(773, 513);
            // 
            // ewTabControlTipoIvaResumen
            // 
            this.ewTabControlTipoIvaResumen._NavegacionTeclasEspeciales = false;
            this.ewTabControlTipoIvaResumen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewTabControlTipoIvaResumen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTabControlTipoIvaResumen.Controls.Add(this.ewTipoIvaResumenDatos);
            this.ewTabControlTipoIvaResumen.Controls.Add(this.ewTipoIvaResumenCuentas);
            this.ewTabControlTipoIvaResumen.Controls.Add(this.ewTipoIvaResumenCriterio);
            this.ewTabControlTipoIvaResumen.Controls.Add(this.ewTipoIvaResumenProrrata);
            this.ewTabControlTipoIvaResumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabControlTipoIvaResumen.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewTabControlTipoIvaResumen.Location = new System.Drawing.Point(0, 0);
            this.ewTabControlTipoIvaResumen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTabControlTipoIvaResumen.Multiline = true;
            this.ewTabControlTipoIvaResumen.Name = "ewTabControlTipoIvaResumen";
            this.ewTabControlTipoIvaResumen.SelectedIndex = 0;
            this.ewTabControlTipoIvaResumen.Size = new System.Drawing.Size(773, 513);
            this.ewTabControlTipoIvaResumen.TabIndex = 0;
            // 
            // ewTipoIvaResumenDatos
            // 
            this.ewTipoIvaResumenDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewTipoIvaResumenDatos.Location = new System.Drawing.Point(4, 25);
            this.ewTipoIvaResumenDatos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTipoIvaResumenDatos.Name = "ewTipoIvaResumenDatos";
            this.ewTipoIvaResumenDatos.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTipoIvaResumenDatos.Size = new System.Drawing.Size(765, 484);
            this.ewTipoIvaResumenDatos.TabIndex = 0;
            this.ewTipoIvaResumenDatos.Text = "tabPage1";
            // 
            // ewTipoIvaResumenCuentas
            // 
            this.ewTipoIvaResumenCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewTipoIvaResumenCuentas.Location = new System.Drawing.Point(4, 88);
            this.ewTipoIvaResumenCuentas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTipoIvaResumenCuentas.Name = "ewTipoIvaResumenCuentas";
            this.ewTipoIvaResumenCuentas.Size = new System.Drawing.Size(142, 18);
            this.ewTipoIvaResumenCuentas.TabIndex = 1;
            this.ewTipoIvaResumenCuentas.Text = "tabPage2";
            // 
            // ewTipoIvaResumenCriterio
            // 
            this.ewTipoIvaResumenCriterio.BackColor = System.Drawing.SystemColors.Control;
            this.ewTipoIvaResumenCriterio.Location = new System.Drawing.Point(4, 88);
            this.ewTipoIvaResumenCriterio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTipoIvaResumenCriterio.Name = "ewTipoIvaResumenCriterio";
            this.ewTipoIvaResumenCriterio.Size = new System.Drawing.Size(142, 18);
            this.ewTipoIvaResumenCriterio.TabIndex = 2;
            this.ewTipoIvaResumenCriterio.Text = "tabPage3";
            // 
            // ewTipoIvaResumenProrrata
            // 
            this.ewTipoIvaResumenProrrata.BackColor = System.Drawing.SystemColors.Control;
            this.ewTipoIvaResumenProrrata.Location = new System.Drawing.Point(4, 88);
            this.ewTipoIvaResumenProrrata.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTipoIvaResumenProrrata.Name = "ewTipoIvaResumenProrrata";
            this.ewTipoIvaResumenProrrata.Size = new System.Drawing.Size(142, 18);
            this.ewTipoIvaResumenProrrata.TabIndex = 3;
            this.ewTipoIvaResumenProrrata.Text = "tabPage4";
            // 
            // TipoIvaAsistenteResumen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.Name = "TipoIvaAsistenteResumen";
            this.Size = new System.Drawing.Size(773, 553);
            this.ewPanelContent.ResumeLayout(false);
            this.ewTabControlTipoIvaResumen.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
