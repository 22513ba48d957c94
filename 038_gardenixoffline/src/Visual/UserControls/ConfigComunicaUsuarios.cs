/*
 * Shows a grid of users (selection tick, code, name) bound to UsuariosConfigBizRule._source for
 * one communications configuration. _Binding loads the users for _Negocio._IdConf when the
 * configuration has a code and otherwise empties the list. Cell clicks and the header checkbox
 * pass each change to SeleccionarUsuario, keyed by the code in column 1, and _Guardar stores the
 * selection through _GuardarDatos. _Negocio must be set before _Binding.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigComunicaUsuarios : UserControl
    {
        #region Variables Locales

        /// <summary>
        /// The setter applies read-only to the grid and the header checkbox at once. Cell clicks
        /// also check _lReadOnly directly.
        /// </summary>
        public bool _ReadOnly
        {
            get
            {
                return this._lReadOnly;
            }
            set
            {
                this._lReadOnly = value;
                this.SetReadOnlyTo(value);
            }
        }

        private UsuariosConfigBizRule _negocioUsuario = new UsuariosConfigBizRule();

        public ConfComOffline _Negocio;
        private bool _lReadOnly;
        #endregion

        #region Constructor

        public ConfigComunicaUsuarios()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Metodos Publicos

        public void _Guardar(int nIdConf = 0)
        {
            this._negocioUsuario._GuardarDatos(nIdConf);
        }

        public void _Binding()
        {
            if (!String.IsNullOrEmpty(this._Negocio._Codigo))
            {
                this._negocioUsuario._ObtenerDatos(this._Negocio._IdConf);
            }
            else
            {
                this._negocioUsuario._source.Clear();
                this._negocioUsuario._bSelecc = false;
            }

            // Without a source the grid keeps its previous binding and the header checkbox is not
            // updated.
            if (this._negocioUsuario._source == null)
                return;

            this.ewgridDetalle.DataSource = this._negocioUsuario._source;
            // checkBox1_CheckedChanged is detached while Checked is set so that the loaded row
            // selections are kept.
            this.checkBox1.CheckedChanged -= this.checkBox1_CheckedChanged;
            this.checkBox1.Checked = _negocioUsuario._bSelecc;
            this.checkBox1.CheckedChanged += this.checkBox1_CheckedChanged;
        }

        public void _BloquearControles(bool tlReadOnly)
        {
            this._ReadOnly = tlReadOnly;
        }

        #endregion

        #region Metodos Privados

        private void SetReadOnlyTo(bool valor)
        {
            this.ewgridDetalle.ReadOnly = valor;
            this.checkBox1.Enabled = !valor;
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Only data rows in the tick column (index 0) react, and only when editable. The grid's
        /// EditMode is EditProgrammatically, so the value is flipped in code and then reported with
        /// the user code from column 1.
        /// </summary>
        private void ewgridDetalle_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                if (!this._lReadOnly)
                {
                    DataGridViewRow row = this.ewgridDetalle.Rows[e.RowIndex];
                    row.Cells[0].Value = !Convert.ToBoolean(row.Cells[0].Value);
                    this._negocioUsuario.SeleccionarUsuario(row.Cells[1].Value.ToString(), Convert.ToBoolean(row.Cells[0].Value));
                }
            }
        }

        /// <summary>
        /// Sets the tick on every row to the header state and reports each row to the business
        /// rule, replacing any selections made one by one.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            this.ewgridDetalle.Focus();
            for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
            {
                DataGridViewRow row = this.ewgridDetalle.Rows[i];
                row.Cells[0].Value = chk.Checked;
                this._negocioUsuario.SeleccionarUsuario(row.Cells[1].Value.ToString(), chk.Checked);
            }
        }

        #endregion

    }
}
