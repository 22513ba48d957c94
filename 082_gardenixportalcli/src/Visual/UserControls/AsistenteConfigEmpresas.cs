/*
 * Wizard page that links local companies to portal companies. _Load hands the wizard form's shared
 * connection-company object to the embedded UserEmpresas grid and binds it. _Valid demands at
 * least one selected row. _Save persists that object. Errors are left in _Error_Message for the
 * caller.
 */
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Visual.Forms;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.portalcli.Visual.UserControls
{
    public partial class AsistenteConfigEmpresas : UserControl
    {
        public string _Error_Message { get; set; }

        /// <summary>
        /// Re-reads the owning form on every access instead of caching it, giving null while the
        /// control has no parent form; the parent is cast to FormAsistentePortal.
        /// </summary>
        private CfgPortalCli _oPortalCli
        {
            get
            {
                Form FrmPrincipal = this.FindForm();
                if (FrmPrincipal != null)
                    return ((FormAsistentePortal)FrmPrincipal)._PortalCli;

                return null;
            }
        }

        public AsistenteConfigEmpresas()
        {
            InitializeComponent();
        }

        private bool SaveEmpConnect()
        {
            bool Result = _oPortalCli._EmpConnect._Save();
            if (Result)
            {
                // Only a successful save reloads the object; on failure nothing is reloaded, and
                // the message falls back to fixed text when the object supplies none.
                _oPortalCli._EmpConnect._Load();
                return Result;
            }
            else
                _Error_Message = String.IsNullOrWhiteSpace(_oPortalCli._EmpConnect._Error_Message) ? "No se ha podido guardar la relación de empresas." : _oPortalCli._EmpConnect._Error_Message;

            return Result;
        }

        public void _Load()
        {
            // Skipped while the control is not yet on a form, leaving the grid unbound.
            if (_oPortalCli != null)
            {
                userEmpresas._EmpConnect = _oPortalCli._EmpConnect;
                userEmpresas._Binding();
            }
        }

        public bool _Valid()
        {
            // Counts rows whose _Sel is true; zero, including an empty table, shows the notice and
            // returns false.
            if (_oPortalCli._EmpConnect._EmpresasRelacion.AsEnumerable().Where(l => l._Sel == true).Count() <= 0)
            {
                FUNCTIONS._MessageBox("Para poder seguir con el asistente debe seleccionar alguna empresa.", "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        public bool _Save()
        {
            return SaveEmpConnect();
        }


    }
}
