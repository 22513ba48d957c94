/*
 * Hosts two wizard steps, the licence step and the advanced step, inside a tab control whose tab
 * strip is shrunk to a one-pixel item height so that only the page contents show. The constructor
 * builds InstaladorLicencia and InstaladorAvanzada, docks each into its tab page, registers both
 * steps and selects the tab named by the active page. Each time the control is entered, Servidor
 * mode removes the advanced step and sets _VerBarra to false, while any other mode adds the step
 * and sets it to true. After a previous or next move that did not succeed, the tab is selected
 * again from the active page.
 */
using Instalador.Clases;
using MultiPagesWizard = CallaBex.S50.WizardBase.UserControls.MultiPagesWizard;
using PaginaPasoWizard = CallaBex.S50.WizardBase.Clases.PaginaPasoWizard;

namespace Instalador.UserControls
{
    /// <summary>
    /// Dirige a la página de <see cref="InstaladorLicencia"/>
    /// </summary>
    public partial class InstaladorModo : MultiPagesWizard
    {
        #region Variables

        public InstaladorLicencia _InstaladorLicencia;
        public InstaladorAvanzada _InstaladorAvanzada;
        public bool _Avanzado;

        #endregion
        #region Constructor y métodos

        public InstaladorModo()
        {
            InitializeComponent();
            LoadIni();
        }

        private void LoadIni()
        {
            // Licencia
            _InstaladorLicencia = new InstaladorLicencia();
            // InitializeComponent has already set this control to 733x606, so each child starts at
            // least that size.
            _InstaladorLicencia.MinimumSize = this.Size;
            _InstaladorLicencia.Size = this.Size;
            _InstaladorLicencia.BackColor = System.Drawing.Color.White;
            _InstaladorLicencia.Dock = System.Windows.Forms.DockStyle.Fill;
            tabPageLicencia.Controls.Add(_InstaladorLicencia);

            // Avanzada
            _InstaladorAvanzada = new InstaladorAvanzada();
            _InstaladorAvanzada.MinimumSize = this.Size;
            _InstaladorAvanzada.Size = this.Size;
            _InstaladorAvanzada.BackColor = System.Drawing.Color.White;
            _InstaladorAvanzada.Dock = System.Windows.Forms.DockStyle.Fill;
            _InstaladorAvanzada.Padding = new System.Windows.Forms.Padding(5, 30, 0, 0);
            tabPageAvanzada.Controls.Add(_InstaladorAvanzada);

            tabPageLicencia.BackColor = System.Drawing.Color.White;
            tabPageAvanzada.BackColor = System.Drawing.Color.White;


            // Páginas
            _AddPage(PaginaLicencia());
            _AddPage(PaginaAvanzada());


            // A page's _NombrePagina is used as the key into TabPages. It must equal a tab page's
            // Name, such as "tabPageLicencia", or no tab is found.
            LoadPage(_ActivePage._NombrePagina);
        }


        public void _SituarFoco()
        {
            if (this._InstaladorLicencia != null) { this._InstaladorLicencia._SituarFoco(); }
        }


        private void LoadPage(string tcPagina)
        {
            ewtabcontrolModo.SelectedTab = ewtabcontrolModo.TabPages[tcPagina];
        }


        private void InstaladorModo_Enter(object sender, System.EventArgs e)
        {
            if (Params._Modo == Functions.OpcionInstal.Servidor)
            {
                _RemovePage(PaginaAvanzada());
                this._VerBarra = false;
            }
            else
            {
                _AddPage(PaginaAvanzada());
                this._VerBarra = true;
            }

            // Focus goes to the licence control on every entry, even when the advanced step is
            // available.
            _SituarFoco();
        }

        #endregion
        #region Controles usados en las páginas

        /// <summary>
        /// Builds a new step object on each call. Its _NombrePagina ties the step to
        /// tabPageLicencia through LoadPage.
        /// </summary>
        private PaginaPasoWizard PaginaLicencia()
        {
            PaginaPasoWizard paso = new PaginaPasoWizard
            {
                _NombrePagina = "tabPageLicencia",
                _DescripcionPaso = "Modo instalación",
            };
            return paso;
        }


        private PaginaPasoWizard PaginaAvanzada()
        {
            PaginaPasoWizard paso = new PaginaPasoWizard
            {
                _NombrePagina = "tabPageAvanzada",
                _DescripcionPaso = "Avanzada",
            };
            return paso;
        }

        #endregion
        #region Anterior y Siguiente

        /// <summary>
        /// When lOk is false, the move did not complete. Selecting the active page's tab again
        /// keeps the visible tab in line with the wizard state.
        /// </summary>
        public override void _AfterBefore(bool lOk)
        {
            if (!lOk)
            {
                LoadPage(_ActivePage._NombrePagina);
            }
        }

        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
            {
                LoadPage(_ActivePage._NombrePagina);
            }
        }
        #endregion
    }
}
