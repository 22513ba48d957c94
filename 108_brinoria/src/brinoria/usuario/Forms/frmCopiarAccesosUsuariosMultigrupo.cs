/*
 * Shows a dialog where the user picks an origin user in a combo box and ticks destination users in
 * a grid. The combo lists every unified user, and each change of its selection rebuilds the grid
 * from the same list minus the origin and the SUPERVISOR user. The grid rows are the same objects
 * held in UsuariosUnificados, so ticks made in the grid are what the Accept handler reads. Accept
 * and Cancel set a flag that the FormClosing handler checks to allow or block closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.usuario.Forms
{
    /// <summary>
    /// Pantalla para copiar los accesos de un usuario origen a otros usuarios unificados
    /// </summary>
    public partial class frmCopiarAccesosUsuariosMultigrupo : formul.Forms.FormDialog
    {
        #region "Constructor"
        /// <summary>
        /// Kept private so that callers must go through the public constructor, which supplies the
        /// data; it still builds the grid columns before any data exists.
        /// </summary>
        private frmCopiarAccesosUsuariosMultigrupo()
        {
            InitializeComponent();

            //Damos tratamiento al grid destino
            DefinirGrid();
        }

        public frmCopiarAccesosUsuariosMultigrupo(Clases.UsuarioSeleccionableDTO usuarioActual, IEnumerable<Clases.UsuarioSeleccionableDTO> usuariosUnificados, bool hayUsuariosSinUnificar) : this()
        {
            // Guardamos los datos dados por constructor
            UsuarioOrigen = usuarioActual;
            // Copied into a BindingList so the combo can bind to it; later steps select from and
            // mark the same DTO instances held here.
            UsuariosUnificados = new BindingList<Clases.UsuarioSeleccionableDTO>(usuariosUnificados.ToList());
            ExistenUsuariosSinUnificar = hayUsuariosSinUnificar;
        }
        #endregion

        #region "Eventos"

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Both values come from the public constructor; a form built any other way gets no
            // combo binding.
            if (UsuarioOrigen != null && UsuariosUnificados != null)
            {
                cmbOrigen.DataSource = UsuariosUnificados;
                cmbOrigen.DisplayMember = "NombreUsuario";
                cmbOrigen.ValueMember = "Usuario";

                // The handler is attached before SelectedValue is set, so a change made by the
                // next line already refreshes the destination grid.
                cmbOrigen.SelectedValueChanged += CmbOrigen_SelectedValueChanged;
                cmbOrigen.SelectedValue = UsuarioOrigen.Usuario;
            }
        }

        private void CmbOrigen_SelectedValueChanged(object sender, EventArgs e)
        {
            ActualizarDatos();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Handlers are wired only at runtime and outside the designer, so the designer never
            // runs the closing check or the button logic.
            if (!DesignMode && EW_GLOBAL._EsEjecutable)
            {
                // En este punto ya existe correspondencia de los usuarios, por lo que en caso de existir 
                // algún usuario sin unificar podemos mostrar el aviso ya que no aparecerán en el grid los usuarios sin unificar.
                lblAviso.Visible = ExistenUsuariosSinUnificar;
                ActualizarDatos();

                FormClosing += Evento_FormClosing;
                btDocAceptar1.Click += BtDocAceptar1_Click;
                btDocCancelar1.Click += BtDocCancelar1_Click;
            }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// AutoGenerateColumns is off, so only the two columns below appear, bound by
        /// DataPropertyName to Seleccionado and NombreUsuario.
        /// </summary>
        private void DefinirGrid()
        {
            oGridDestino.AutoGenerateColumns = false;
            oGridDestino.AllowUserToAddRows = false;
            oGridDestino.Columns.Clear();

            using (ewDataGridViewCheckBoxColumn checkColumnDocument = new ewDataGridViewCheckBoxColumn())
            {
                // Propiedades del check
                checkColumnDocument.Name = "Seleccionado";
                checkColumnDocument.HeaderText = " ";
                checkColumnDocument._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                checkColumnDocument._SelectionColumn = true;
                checkColumnDocument.ValueType = typeof(bool);
                checkColumnDocument.Visible = true;
                checkColumnDocument.ReadOnly = false;
                // Width and MinimumWidth are both 30, so the tick column keeps a fixed width while
                // the name column fills the rest.
                checkColumnDocument.Width = _ANCHO_COLUMNA_SELECCIONAR;
                checkColumnDocument.MinimumWidth = _ANCHO_COLUMNA_SELECCIONAR;
                checkColumnDocument.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                checkColumnDocument.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                checkColumnDocument.SortMode = DataGridViewColumnSortMode.NotSortable;
                checkColumnDocument.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                checkColumnDocument.DataPropertyName = "Seleccionado";
                oGridDestino.Columns.Add(checkColumnDocument);
            }

            using (ewDataGridViewTextBoxColumn textColumnDocument = new ewDataGridViewTextBoxColumn())
            {
                // Propiedades del Texto
                textColumnDocument.Name = "Usuario";
                textColumnDocument.HeaderText = "Usuario";
                textColumnDocument.ValueType = typeof(string);
                textColumnDocument.Visible = true;
                textColumnDocument._NoParar = false;
                textColumnDocument.ReadOnly = true;
                textColumnDocument.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                textColumnDocument.DataPropertyName = "NombreUsuario";
                oGridDestino.Columns.Add(textColumnDocument);
            }
        }

        private void ActualizarDatos()
        {
            if (UsuarioOrigen != null && UsuariosUnificados != null)
            {
                // Replaces UsuarioOrigen with the list entry whose Usuario equals the combo value,
                // so the origin follows the combo rather than the constructor argument.
                UsuarioOrigen = UsuariosUnificados.Where(u => u.Usuario.Equals(cmbOrigen.SelectedValue)).FirstOrDefault();
                // Clears any tick on the new origin, so a user ticked as destination and then
                // chosen as origin does not count at Accept.
                UsuarioOrigen.Seleccionado = false;

                // Except returns the remaining users without repeats, keeping the same instances,
                // so ticks in the grid write back into UsuariosUnificados.
                var UsuariosUnificadosDestino = UsuariosUnificados.Except(new List<Clases.UsuarioSeleccionableDTO> { UsuarioOrigen }).ToList();

                // The SUPERVISOR user is looked up by this exact code and is never offered as a
                // target. If the list has no such user, FirstOrDefault returns null and there is
                // nothing to untick.
                var UsuarioSupervisor = UsuariosUnificados.Where(u => u.Usuario.Equals("SUPERVISOR")).FirstOrDefault();
                if (UsuarioSupervisor != null)
                    UsuarioSupervisor.Seleccionado = false;

                UsuariosUnificadosDestino = UsuariosUnificadosDestino.Except(new List<Clases.UsuarioSeleccionableDTO> { UsuarioSupervisor }).ToList();

                // A plain List is bound here, not the BindingList, and it is rebuilt from scratch
                // on every call.
                oGridDestino.DataSource = UsuariosUnificadosDestino;
            }
        }

        // ----------------------- EVENTOS -------------------------//

        private void Evento_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only while the flag is false, which after a click happens only
            // when Accept found no ticked user.
            if (!_SeleccionValida)
            {
                e.Cancel = true;
            }
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Set first and cleared again below when the check fails, so after the click the
            // FormClosing handler sees whether the selection is valid.
            _SeleccionValida = true;

            // Checks the whole list, but the origin and SUPERVISOR were unticked in
            // ActualizarDatos, so only grid rows can make this true.
            if (!UsuariosUnificados.Any(o => o.Seleccionado.Equals(true)))
            {
                _MessageBox("No se han seleccionado usuarios como destino",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                _SeleccionValida = false;
            }
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel always permits closing, whatever is ticked.
            _SeleccionValida = true;
        }

        #endregion

        #region "Properties"

        public bool ExistenUsuariosSinUnificar { get; set; }
        public Clases.UsuarioSeleccionableDTO UsuarioOrigen { get; set; }
        public BindingList<Clases.UsuarioSeleccionableDTO> UsuariosUnificados { get; set; }

        #endregion

        #region "Otros"

        private const int _ANCHO_COLUMNA_SELECCIONAR = 30;

        private bool _SeleccionValida = true;

        #endregion
    }
}
