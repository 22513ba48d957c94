/*
 * Edits the backup settings for received files: whether to copy them, the target folder and the
 * maximum number of copies. `_Binding` ties the checkbox, folder box and number box to the
 * `hacerCopia`, `rutaCopia` and `numCopias` properties of the shared `_negocio` instance. `_Load`
 * fills those controls from it and sets the captions by offline type. `_Save` checks the folder
 * and then passes the save to `_negocio`.
 */
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using System;
using brinoria.txtbox.UserControls;
using gardenix.offline.Negocio.Clases;
using brinoria.objetos.Clases;
using gardenix.offline.DataAccess.Repository;
using System.IO;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class offlineConfiguracionRecepcion : PaginaManteBase, ITabMante
    {

        #region "VARIABLES"
        private RecepcionBizRule _negocio = new RecepcionBizRule();
        #endregion


        public offlineConfiguracionRecepcion()
        {
            InitializeComponent();

        }

        private void ewcheckHacerCopia_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the new checked state into `_negocio` at once instead of waiting for
            // validation; the guard skips this until `_Binding` has added the binding.
            if (ewcheckHacerCopia.DataBindings.Count > 0)
                ewcheckHacerCopia.DataBindings[0].WriteValue();
        }

        #region INTERFACES
        public bool _Save()
        {
            if (ewcheckHacerCopia.Checked)
            {
                // The folder is only checked when copying is enabled; whitespace-only input such
                // as "  " trims to empty, shows the message and returns focus to the box.
                if (String.IsNullOrEmpty(txtSelDirectorio._Text.Trim()))
                {
                    FUNCTIONS._MessageBox("No puede dejar vacía la casilla de ruta", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtSelDirectorio.Focus();
                    return false;
                }
                else if (!Directory.Exists(txtSelDirectorio._Text.Trim()))
                {
                    FUNCTIONS._MessageBox("Debe seleccionar una ruta válida.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

            }
            
            // Reached when copying is off or the folder exists, so an unused or invalid path is
            // saved as is while copying is off.
            return _negocio._Save();

        }
        public bool _Delete()
        {
            return _negocio._Delete();
        }

        public void _Cancel() { }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtSelDirectorio._ReadOnly = llReadOnlyPaginas;
            ewnumCopias._ReadOnly = llReadOnlyPaginas;
            // The checkbox is locked through Enabled, inverted, because only the other two
            // controls are given `_ReadOnly` here.
            ewcheckHacerCopia.Enabled = !llReadOnlyPaginas;

        }
        public void _Load()
        {

            var tipoOffline = DependencyInjector.Instance.Retrieve<OfflineConfig>().GetValorVariable(EnumVariables.TIPOOFFLINE);

            string textoRecepcion = "Recepción en central";
            string textoPanelRecepcion = "Configuración recepción en central";

            // Any value other than "SUCURSAL", including null, keeps the central captions.
            if(tipoOffline == "SUCURSAL")
            {
                textoRecepcion = "Recepción en sucursal";
                textoPanelRecepcion = "Configuración recepción en sucursal";
            }


            // Writes to the hosting parent's caption, so the control must already sit in a parent
            // when `_Load` runs.
            Parent.Text = textoRecepcion;
            ewPanelTituloCuentas._Titulo = textoPanelRecepcion;

            _negocio._Load();

            // Copies the loaded values into the controls directly, so they show even before
            // bindings exist.
            txtSelDirectorio._Text = _negocio.rutaCopia;
            ewnumCopias.Value = _negocio.numCopias;
            ewcheckHacerCopia.Checked = _negocio.hacerCopia;

        }


        private void offlineConfiguracionRecepcion_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The first call adds each binding; later calls only re-read the current `_negocio` values
        /// into the controls.
        /// </summary>
        public override void _Binding()
        {
            if (ewcheckHacerCopia.DataBindings["Checked"] != null)
                ewcheckHacerCopia.DataBindings[0].ReadValue();
            else
                this.ewcheckHacerCopia.DataBindings.Add("Checked", _negocio, "hacerCopia", true);

            if (txtSelDirectorio.DataBindings["_Text"] != null)
                txtSelDirectorio.DataBindings[0].ReadValue();
            else
                this.txtSelDirectorio.DataBindings.Add("_Text", _negocio, "rutaCopia", true);

            if (ewnumCopias.DataBindings["Value"] != null)
                ewnumCopias.DataBindings[0].ReadValue();
            else
                this.ewnumCopias.DataBindings.Add("Value", _negocio, "numCopias", true);
        }

        #endregion
    }
}
