/*
 * A wizard step that hosts three child panels (configuration, information and validation), each on
 * its own tab of a header-less tab control, and shows the tab that matches the wizard's active
 * page. At construction it builds the panels and registers only the configuration page. On each
 * Next, _BeforeNext adds or removes the information and validation pages depending on
 * Params._TipoAplicacionActualizacion. The back and next hooks show the current page's tab again
 * when a move fails, and the validation panel must pass _Validate before the wizard leaves that
 * page.
 */
using Instalador.Clases;
using System.Drawing;
using System.Windows.Forms;
using MultiPagesWizard = CallaBex.S50.WizardBase.UserControls.MultiPagesWizard;
using PaginaPasoWizard = CallaBex.S50.WizardBase.Clases.PaginaPasoWizard;

namespace Instalador.UserControls
{
    public class ActuaConfiguraDTS : MultiPagesWizard
    {
        /// <summary>
        /// These page names must equal the Name of the TabPages set in InitializeComponent, because
        /// LoadPage looks tabs up by these strings.
        /// </summary>
        private const string PAGINAINFORMACION = "tabPageInformacion";
        private const string PAGINAVALIDACION = "tabPageValidacion";
        private const string PAGINACONFIGURACION = "tabPageConfiguracion";
        public ActuaConfigura _ActuaConfiguracion;
        public ActuaDTSInformacion _ActuaDTSInformacion;
        public ActuaDTSValidacion _ActuaDTSValidacion;
        public bool _Avanzado;
        private System.Windows.Forms.Label ewLabelTitulo;
        private Instalador.Clases.ewtabcontrolNoBorder ewtabcontrolActuaDTS;
        private System.Windows.Forms.TabPage tabPageInformacion;
        private System.Windows.Forms.TabPage tabPageValidacion;
        private TabPage tabPageConfiguracion;

        public ActuaConfiguraDTS()
        {
            InitializeComponent();

            // Child panels are built only when DesignMode reports false.
            if (!DesignMode)
                LoadIni();
        }

        private void LoadIni()
        {
            _ActuaConfiguracion = new ActuaConfigura();
            _ActuaConfiguracion.MinimumSize = this.Size;
            _ActuaConfiguracion.Size = this.Size;
            _ActuaConfiguracion.BackColor = Color.White;
            // Unlike the other two panels this one is not docked; a negative Top offset positions
            // it instead.
            _ActuaConfiguracion.Top = -20;
            this.tabPageConfiguracion.Controls.Add(_ActuaConfiguracion);


            _ActuaDTSInformacion = new ActuaDTSInformacion();
            _ActuaDTSInformacion.MinimumSize = this.Size;
            _ActuaDTSInformacion.Size = this.Size;
            _ActuaDTSInformacion.BackColor = Color.White;
            _ActuaDTSInformacion.Dock = DockStyle.Fill;
            this.tabPageInformacion.Controls.Add(_ActuaDTSInformacion);

            _ActuaDTSValidacion = new ActuaDTSValidacion();
            _ActuaDTSValidacion.MinimumSize = this.Size;
            _ActuaDTSValidacion.Size = this.Size;
            _ActuaDTSValidacion.BackColor = Color.White;
            _ActuaDTSValidacion.Dock = DockStyle.Fill;
            _ActuaDTSValidacion.Padding = new Padding(5, 30, 0, 0);
            this.tabPageValidacion.Controls.Add(_ActuaDTSValidacion);

            this.tabPageConfiguracion.BackColor = Color.White;
            this.tabPageInformacion.BackColor = Color.White;
            this.tabPageValidacion.BackColor = Color.White;


            // Only the configuration page is registered at start, and the name of the active page
            // after this call is passed to LoadPage to pick the first visible tab.
            _AddPage(PaginaConfiguracion());
            LoadPage(_ActivePage._NombrePagina);
        }

        /// <summary>
        /// Selects the tab whose name equals tcPagina. It hides the navigation bar only for the
        /// configuration page and shows it for every other page.
        /// </summary>
        private void LoadPage(string tcPagina)
        {
            ewtabcontrolActuaDTS.SelectedTab = ewtabcontrolActuaDTS.TabPages[tcPagina];
            if (tcPagina == PAGINACONFIGURACION)
            {
                _VerBarra = false;
                return;
            }
            _VerBarra = true;
        }

        private PaginaPasoWizard PaginaConfiguracion()
        {
            return new PaginaPasoWizard { _NombrePagina = PAGINACONFIGURACION, _DescripcionPaso = "Configuración" };
        }

        private PaginaPasoWizard PaginaInformacion()
        {
            return new PaginaPasoWizard { _NombrePagina = PAGINAINFORMACION, _DescripcionPaso = "DTS de Zallavia a " + Instalador.Clases.Params._NombreProducto };
        }

        private PaginaPasoWizard PaginaValidacion()
        {
            return new PaginaPasoWizard { _NombrePagina = PAGINAVALIDACION, _DescripcionPaso = "Proceso de validación" };
        }

        /// <summary>
        /// When a back move fails, shows the tab for the page that is still active.
        /// </summary>
        public override void _AfterBefore(bool lOk)
        {
            if (!lOk)
                LoadPage(_ActivePage._NombrePagina);
        }

        public override bool _BeforeNext()
        {
            // The page list is rebuilt on every Next, before any validation, so it follows the
            // current Params value; _AddPage and _RemovePage receive new instances from the same
            // factory methods.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
            {
                _AddPage(PaginaInformacion());
                _AddPage(PaginaValidacion());
                _VerBarra = true;
            }
            else
            {
                _RemovePage(PaginaInformacion());
                _RemovePage(PaginaValidacion());
                _VerBarra = false;
            }
            // On the validation page, a false _Validate result cancels the move before the base
            // class is consulted.
            if (_ActivePage._NombrePagina == PAGINAVALIDACION)
            {
                if (!_ActuaDTSValidacion._Validate())
                    return false;
            }
            return base._BeforeNext();
        }

        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
                LoadPage(_ActivePage._NombrePagina);

            // After a failed move that leaves the validation page active, its panel is reloaded
            // through _Load.
            if (!lOk && _ActivePage._NombrePagina == PAGINAVALIDACION)
            {
                _ActuaDTSValidacion._Load();
            }
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.ewtabcontrolActuaDTS = new Instalador.Clases.ewtabcontrolNoBorder();
            this.tabPageInformacion = new System.Windows.Forms.TabPage();
            this.tabPageValidacion = new System.Windows.Forms.TabPage();
            this.tabPageConfiguracion = new System.Windows.Forms.TabPage();
            this.ewPanelContent.SuspendLayout();
            this.ewtabcontrolActuaDTS.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.Controls.Add(this.ewtabcontrolActuaDTS);
            this.ewPanelContent.Size = new System.Drawing.Size(733, 566);
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewtabcontrolActuaDTS
            // 
            this.ewtabcontrolActuaDTS.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.ewtabcontrolActuaDTS.Controls.Add(this.tabPageConfiguracion);
            this.ewtabcontrolActuaDTS.Controls.Add(this.tabPageInformacion);
            this.ewtabcontrolActuaDTS.Controls.Add(this.tabPageValidacion);
            this.ewtabcontrolActuaDTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolActuaDTS.ItemSize = new System.Drawing.Size(0, 1);
            this.ewtabcontrolActuaDTS.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolActuaDTS.Multiline = true;
            this.ewtabcontrolActuaDTS.Name = "ewtabcontrolActuaDTS";
            this.ewtabcontrolActuaDTS.SelectedIndex = 0;
            this.ewtabcontrolActuaDTS.Size = new System.Drawing.Size(733, 566);
            this.ewtabcontrolActuaDTS.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.ewtabcontrolActuaDTS.TabIndex = 0;
            // 
            // tabPageInformacion
            // 
            this.tabPageInformacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageInformacion.Location = new System.Drawing.Point(4, 5);
            this.tabPageInformacion.Name = "tabPageInformacion";
            this.tabPageInformacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInformacion.Size = new System.Drawing.Size(725, 557);
            this.tabPageInformacion.TabIndex = 0;
            this.tabPageInformacion.Text = "Información";
            // 
            // tabPageValidacion
            // 
            this.tabPageValidacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageValidacion.Location = new System.Drawing.Point(4, 5);
            this.tabPageValidacion.Name = "tabPageValidacion";
            this.tabPageValidacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageValidacion.Size = new System.Drawing.Size(725, 557);
            this.tabPageValidacion.TabIndex = 1;
            this.tabPageValidacion.Text = "Validaciones";
            // 
            // tabPageConfiguracion
            // 
            this.tabPageConfiguracion.Location = new System.Drawing.Point(4, 5);
            this.tabPageConfiguracion.Name = "tabPageConfiguracion";
            this.tabPageConfiguracion.Size = new System.Drawing.Size(725, 557);
            this.tabPageConfiguracion.TabIndex = 2;
            this.tabPageConfiguracion.Text = "Configuración";
            this.tabPageConfiguracion.UseVisualStyleBackColor = true;
            // 
            // ActuaConfiguraDTS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ActuaConfiguraDTS";
            this.Size = new System.Drawing.Size(733, 606);
            this.ewPanelContent.ResumeLayout(false);
            this.ewtabcontrolActuaDTS.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
