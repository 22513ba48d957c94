/*
 * Plugs the company-tax add-on into the host application. The constructor registers its
 * configuration types, and most lifecycle overrides pass straight to the base module. _Menu adds a
 * company-tax submenu under the accounting "&Modelos" item. The deposit-of-accounts interface
 * methods share one gate: it checks IS_XML for the current company and fiscal year, taken from
 * global variables, and asks the user to confirm when an XML file has already been generated.
 * Changing the report type deletes that year's IS_REPAR rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.functions;

using Y = brinoria.db.DB;
using Z = brinoria.functions.FUNCTIONS;

namespace gardenix.sociedad
{
    public class sociedad : brinoria.nortatro.Modulo, brinoria.interficies.IModuloDepositoCuentas
    {
        public override string Firma { get; set; }
        /// <summary>
        /// Evaluated on every read by delegating to the licence check with this add-on's name, so
        /// the result is never cached.
        /// </summary>
        public bool _BajaSuscripcion
        {
            get
            {
                return brinoria.ewbase.LICENCIAS._BajaSuscripcion(SOCIEDAD._NombreAddOn);
            }
        }

        public sociedad() : base()
        {
            UserControlConfigType = typeof(Visual.UserControls.sociedadConfig);
            ModuloConfigType = typeof(Negocio.Clases.sociedadConfig);
        }

        public override object _Extension(string _key, brinoria.interficies.IMante _mantePrincipal)
        {
            object _objeto = base._Extension(_key, _mantePrincipal);
            _key = _key.ToLower().Trim();
            return _objeto;
        }
        public override object _ExtensionManteTRel(string _key, brinoria.interficies.IManteTRel _manteTRelPrincipal, int _ordenAddon)
        {
            _key = _key.ToLower().Trim();
            return null;
        }

        public override void _BindForm(string tcNombreForm, brinoria.interficies.IFormBase _formBase)
        {
            tcNombreForm = tcNombreForm.ToLower().Trim();
            if (tcNombreForm == "frmempresa")
            {
                try
                {
                   brinoria.objetos.ewtabcontrol _ews_tab_modulos = (brinoria.objetos.ewtabcontrol)(object)_formBase._FindControl("ewtabcontrolModulos");
                }
                catch (Exception ex)
                {
                    // A failed control lookup or cast is logged instead of thrown, so binding the
                    // company form still completes.
                    brinoria.db.DB.Registrar_Error(ex);
                }
            }
        }

        public override bool _Load()
        {
            return base._Load();
        }

        public override bool _Unload()
        {
            return base._Unload();
        }
        public override bool _Update()
        {
            return base._Update();
        }

        public override bool _Desinstalar(TipoExecute tcExecute)
        {
            return base._Desinstalar(tcExecute);
        }
        public override bool _Instalar(TipoExecute tcExecute)
        {
            return base._Instalar(tcExecute);
        }
        public override bool _Apertura(string tcEjerAnt, string tcEjerActual)
        {
            return base._Apertura(tcEjerAnt, tcEjerActual);
        }
        public override void _Menu(ToolStripMenuItem tcMenuItem)
        {
            // The null and count checks come before the indexed access below, so a detached item
            // or an empty parent never throws.
            if (tcMenuItem.Name == "&Modelos" &&
               tcMenuItem.GetCurrentParent() != null &&
               tcMenuItem.GetCurrentParent().Items.Count > 0)
            {
                // The first sibling's trimmed text identifies the accounting menu, so an item with
                // the same name under another menu is ignored.
                if (tcMenuItem.GetCurrentParent().Items[0].Text.Trim() == "Contabilidad")
                {
                    gardenix.sociedad.Negocio.Clases.MenuSociedades _MenuSociedades = new Negocio.Clases.MenuSociedades(tcMenuItem);    
                    _MenuSociedades.CargarMenuSociedades();
                }
            }
        }

        /// <summary>
        /// Returns true when no generated XML is recorded for the current company and year.
        /// Otherwise it returns the user's answer, with No as the default button, so simply
        /// dismissing the prompt blocks the change.
        /// </summary>
        private bool ComprobarXMLGenerado()
        {
            DataTable _dtEjercicioXmlGenerados = new DataTable();
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            Y.SQLExec("SELECT 1 FROM " + Y.SQLDatabase("SOCIEDAD", "IS_XML") + " WHERE empresa = " + Y.SQLString(empresa) + " AND XML = 1 AND ejercicio = " + Y.SQLString(ejercicio), ref _dtEjercicioXmlGenerados);
            // Short-circuit order matters: the prompt appears only when the query filled a
            // non-empty table, and a null table also allows the change.
            return _dtEjercicioXmlGenerados == null || _dtEjercicioXmlGenerados.Rows.Count <= 0 || Z._MessageBox("Se ha generado el fichero XML con la información del Impuesto de sociedades, revise la información guardada en el mismo o vuelva a generarlo con la nueva información. " + Environment.NewLine +
                            "¿Desea guardar esta modificación?", "Impuesto de sociedades", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>
        /// Deletes every IS_REPAR row for the current company and year without asking the user
        /// first.
        /// </summary>
        private void LimpiarDatosIsRepar()
        {
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            Y.SQLExec("DELETE FROM " + Y.SQLDatabase("SOCIEDAD", "IS_REPAR") + " WHERE empresa = " + Y.SQLString(empresa) + " AND ejercicio = " + Y.SQLString(ejercicio));
        }
        /// <summary>
        /// The situation, profit-and-loss, report-type, ECPN A/B and EFE checks all call the same
        /// XML confirmation, so editing that method changes every one of them.
        /// </summary>
        public bool DepositoCuentasSituacionSePuedeModificar()
        {
            return ComprobarXMLGenerado();
        }
        public bool DepositoCuentasPerdidasGananciasSePuedeModificar()
        {
            return ComprobarXMLGenerado();
        }
        public bool DepositoCuentasTipoInformeSePuedeModificar()
        {
            return ComprobarXMLGenerado();
        }
        /// <summary>
        /// Always reports success, because nothing here inspects the outcome of the delete.
        /// </summary>
        public bool DepositoCuentasLimpiarDatosCambioTipoInforme()
        {
            LimpiarDatosIsRepar();
            return true;
        }

        public bool DepositoCuentasECPNASePuedeModificar()
        {
            return ComprobarXMLGenerado();
        }

        public bool DepositoCuentasECPNBSePuedeModificar()
        {
            return ComprobarXMLGenerado();
        }

        public bool DepositoCuentasEFESePuedeModificar()
        {
            return ComprobarXMLGenerado();
        }
   }
}
