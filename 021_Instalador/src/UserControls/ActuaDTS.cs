/*
 * Hosts a two-step wizard inside a tab control, with one tab per step. LoadIni builds the
 * information and validation child controls, docks each into its tab page and registers one
 * PaginaPasoWizard per step with the base MultiPagesWizard. Each step's _NombrePagina equals its
 * tab page's Name, so LoadPage can map _ActivePage to the visible tab.
 */
using System.Drawing;
using System.Windows.Forms;
using Instalador.Clases;
using System.Data.SqlClient;
using Criptografia;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using MultiPagesWizard = CallaBex.S50.WizardBase.UserControls.MultiPagesWizard;
using PaginaPasoWizard = CallaBex.S50.WizardBase.Clases.PaginaPasoWizard;

namespace Instalador.UserControls
{
    public partial class ActuaDTS : MultiPagesWizard
    {
        /// <summary>
        /// Each value must match a tab page Name in the designer file, because LoadPage looks tabs
        /// up by this key.
        /// </summary>
        const string PAGINAINFORMACION = "tabPageInformacion";
        const string PAGINAVALIDACION = "tabPageValidacion";
        public ActuaDTSInformacion _ActuaDTSInformacion;
        public ActuaDTSValidacion _ActuaDTSValidacion;
        public bool _Avanzado;

        public ActuaDTS()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                LoadIni();
            }
        }

        /// <summary>
        /// The child controls take the wizard's current size as their minimum size. LoadPage reads
        /// _ActivePage only after both steps are registered.
        /// </summary>
        private void LoadIni()
        {
            _ActuaDTSInformacion = new ActuaDTSInformacion();
            _ActuaDTSInformacion.MinimumSize = base.Size;
            _ActuaDTSInformacion.Size = base.Size;
            _ActuaDTSInformacion.BackColor = Color.White;
            _ActuaDTSInformacion.Dock = DockStyle.Fill;

            tabPageInformacion.Controls.Add(_ActuaDTSInformacion);


            _ActuaDTSValidacion = new ActuaDTSValidacion();
            _ActuaDTSValidacion.MinimumSize = base.Size;
            _ActuaDTSValidacion.Size = base.Size;
            _ActuaDTSValidacion.BackColor = Color.White;
            _ActuaDTSValidacion.Dock = DockStyle.Fill;
            // Moves the validation content 30 pixels down and 5 pixels right inside its tab.
            _ActuaDTSValidacion.Padding = new Padding(5, 30, 0, 0);

            tabPageValidacion.Controls.Add(_ActuaDTSValidacion);


            tabPageInformacion.BackColor = Color.White;
            tabPageValidacion.BackColor = Color.White;


            _AddPage(PaginaInformacion());
            _AddPage(PaginaValidacion());

            LoadPage(_ActivePage._NombrePagina);
        }

        /// <summary>
        /// Looks the tab up by Name, so "tabPageValidacion" selects tabPageValidacion.
        /// </summary>
        void LoadPage (string tcPagina)
        {
            ewtabcontrolActuaDTS.SelectedTab = ewtabcontrolActuaDTS.TabPages[tcPagina];
        }

        #region Paginas

        PaginaPasoWizard PaginaInformacion()
        {
            return new PaginaPasoWizard()
            {
                _NombrePagina = PAGINAINFORMACION,
                _DescripcionPaso = "DTS de Zallavia a " + Params._NombreProducto,
            };
        }

        PaginaPasoWizard PaginaValidacion()
        {
            return new PaginaPasoWizard()
            {
                _NombrePagina = PAGINAVALIDACION,
                _DescripcionPaso = "Proceso de validación",
            };
        }
        #endregion

        #region Eventos

        /// <summary>
        /// When a move back does not complete, the tab is set back to the step that is still
        /// active.
        /// </summary>
        public override void _AfterBefore(bool lOk)
        {
            if (!lOk)
                LoadPage(_ActivePage._NombrePagina);
        }
        /// <summary>
        /// Blocks leaving the validation step when _Validate returns false; otherwise the base
        /// class decides.
        /// </summary>
        public override bool _BeforeNext()
        {
            if (_ActivePage._NombrePagina == PAGINAVALIDACION)
                if (!_ActuaDTSValidacion._Validate())
                    return false;

            return base._BeforeNext();
        }

        /// <summary>
        /// When a forward move fails, the active step's tab is selected again, and a validation
        /// step also reloads its control.
        /// </summary>
        public override void _AfterNext(bool lOk)
        {
            if (!lOk)
                LoadPage(_ActivePage._NombrePagina);

            if (!lOk && _ActivePage._NombrePagina == PAGINAVALIDACION)
                _ActuaDTSValidacion._Load();
        }
        #endregion
    }
}
