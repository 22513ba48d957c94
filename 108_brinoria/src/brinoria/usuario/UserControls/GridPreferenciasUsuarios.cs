using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.usuario.DataAccess;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.usuario.Clases;

namespace brinoria.usuario.UserControls
{
    /// <summary>
    /// UserControl que gestiona la configuración del grid de preferencias de usuario (ConfigIni)
    /// </summary>
    public partial class GridPreferenciasUsuarios : UserControl
    {
        #region Variables

        /// <summary>
        /// Replaced on every load, so callers holding the table returned by _DtPreferencias keep a
        /// stale reference after _CargarDatos or _Refrescar.
        /// </summary>
        private DataTable _dtPreferencias = new DataTable();
        private string _cUsuario = string.Empty;
        private string _cIdSage50 = string.Empty;
        private bool _lCargado = false;
        private UsuarioDA _usuarioDA = new UsuarioDA();

        #endregion

        #region Constructor

        /// <summary>
        /// Initialization runs in the constructor so _lCargado is already true when Load fires,
        /// which lets the Load handler fetch data without an explicit call.
        /// </summary>
        public GridPreferenciasUsuarios()
        {
            InitializeComponent();
            InicializarControl();
        }

        #endregion

        #region Propiedades Públicas

        /// <summary>
        /// Obtiene el DataTable con las preferencias
        /// </summary>
        public DataTable _DtPreferencias
        {
            get { return _dtPreferencias; }
        }

        /// <summary>
        /// Obtiene el grid de preferencias para manipular directamente
        /// </summary>
        public ewgrid _Grid
        {
            get { return this.gridPreferencias; }
        }

        /// <summary>
        /// Gets or sets whether the grid is in read-only mode
        /// </summary>
        [Category("Comportamiento")]
        [DefaultValue(false)]
        [Description("Indica si el grid está en modo solo lectura")]
        public bool _ReadOnly
        {
            get { return gridPreferencias.ReadOnly; }
            set { gridPreferencias.ReadOnly = value; }
        }

        #endregion

        #region Inicialización

        /// <summary>
        /// Inicializa los componentes del control
        /// </summary>
        private void InicializarControl()
        {
            // Any failure here leaves _lCargado false, so the next _CargarDatos call retries the
            // whole initialization.
            try
            {
                // Obtener el usuario actual
                _cUsuario = !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")))
                    ? Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"))
                    : "SUPERVISOR";

                // Obtener el IdSage50 del grupo de empresas actual
                _cIdSage50 = _usuarioDA.ObtenerIdSage50GrupoEmpresa(GrupoEmpresa._CodigoGrupoActual().ToString().Trim());

                // Configurar el grid
                ConfigurarGrid();

                _lCargado = true;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Configura las propiedades del grid
        /// </summary>
        private void ConfigurarGrid()
        {
            gridPreferencias.AllowUserToAddRows = false;
            gridPreferencias.AllowUserToDeleteRows = false;
            gridPreferencias.AllowUserToResizeColumns = false;
            gridPreferencias.MultiSelect = false;
            gridPreferencias.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridPreferencias.RowHeadersVisible = false;
            gridPreferencias.AllowUserToOrderColumns = false;

            // Handlers de eventos para la edición
            gridPreferencias.CellValueChanged += GridPreferencias_CellValueChanged;
            gridPreferencias.CurrentCellDirtyStateChanged += GridPreferencias_CurrentCellDirtyStateChanged;
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Carga los datos de preferencias del usuario desde la base de datos
        /// </summary>
        public void _CargarDatos()
        {
            // Retries initialization if the constructor failed, then loads regardless of whether
            // the retry succeeded.
            if (!_lCargado)
                InicializarControl();

            CargarPreferencias();
        }

        /// <summary>
        /// Guarda los cambios realizados en las preferencias
        /// </summary>
        /// <returns>True si los cambios se guardaron correctamente</returns>
        public bool _Guardar()
        {
            // Returns true even when GuardarCambios shows an error or finds nothing to save;
            // false comes from an exception while saving, which GuardarCambios logs and rethrows.
            try
            {
                GuardarCambios();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Refresca el grid con los datos de la base de datos
        /// </summary>
        public void _Refrescar()
        {
            // Discarding pending edits first means unsaved grid changes are lost on refresh even
            // if the reload that follows fails.
            if (_dtPreferencias != null)
            {
                _dtPreferencias.RejectChanges();
            }

            CargarPreferencias();
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Carga las preferencias del usuario
        /// </summary>
        private void CargarPreferencias()
        {
            try
            {
                // Obtener el ID del usuario
                string cIdUsuario = ObtenerIdUsuario();

                // Without a user id the grid keeps whatever table it was bound to before, since
                // the method returns before rebinding.
                if (string.IsNullOrWhiteSpace(cIdUsuario))
                {
                    FUNCTIONS._MessageBox(
                        "No se pudo obtener el ID del usuario.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true,
                        ""
                    );
                    return;
                }

                // Obtener las preferencias del usuario
                _dtPreferencias = _usuarioDA.ObtenerPreferenciasUsuario(cIdUsuario, _cIdSage50);

                // An empty or null result is replaced by a table with no columns, so the grid
                // shows no columns and ConfigurarColumnasGrid returns early.
                if (_dtPreferencias == null || _dtPreferencias.Rows.Count == 0)
                {
                    _dtPreferencias = new DataTable();
                }

                // Enlazar a grid
                this.gridPreferencias.DataSource = _dtPreferencias;

                // Configurar columnas visibles
                ConfigurarColumnasGrid();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Configura las columnas visibles del grid
        /// </summary>
        private void ConfigurarColumnasGrid()
        {
            // With no columns bound there is nothing to hide or label.
            if (this.gridPreferencias.Columns.Count == 0)
                return;

            // Ocultar columnas no necesarias
            if (this.gridPreferencias.Columns.Contains("IDUSUARIO"))
            {
                this.gridPreferencias.Columns["IDUSUARIO"].Visible = false;
            }

            if (this.gridPreferencias.Columns.Contains("IDSAGE50"))
            {
                this.gridPreferencias.Columns["IDSAGE50"].Visible = false;
            }

            if (this.gridPreferencias.Columns.Contains("IDCONFIGINI"))
            {
                this.gridPreferencias.Columns["IDCONFIGINI"].Visible = false;
            }

            if (this.gridPreferencias.Columns.Contains("REQUERIDA"))
            {
                this.gridPreferencias.Columns["REQUERIDA"].Visible = false;
            }

            if (this.gridPreferencias.Columns.Contains("VISIBLE"))
            {
                this.gridPreferencias.Columns["VISIBLE"].Visible = false;
            }

            // Configurar columnas visibles
            if (this.gridPreferencias.Columns.Contains("ETIQUETA"))
            {
                this.gridPreferencias.Columns["ETIQUETA"].HeaderText = "Etiqueta";
                this.gridPreferencias.Columns["ETIQUETA"].ReadOnly = true;
            }

            if (this.gridPreferencias.Columns.Contains("DESCRIPCION"))
            {
                this.gridPreferencias.Columns["DESCRIPCION"].HeaderText = "Descripción";
                this.gridPreferencias.Columns["DESCRIPCION"].ReadOnly = true;
                this.gridPreferencias.Columns["DESCRIPCION"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            // VALOR is the only editable column; ETIQUETA and DESCRIPCION are read-only so only
            // the value reaches GetChanges.
            if (this.gridPreferencias.Columns.Contains("VALOR"))
            {
                this.gridPreferencias.Columns["VALOR"].HeaderText = "Valor";
                this.gridPreferencias.Columns["VALOR"].ReadOnly = false;
            }
        }

        /// <summary>
        /// Obtiene el ID del usuario actual
        /// </summary>
        private string ObtenerIdUsuario()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(_cUsuario))
                    return null;

                return _usuarioDA.ObtenerIdUsuario(_cUsuario);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Guarda los cambios en la base de datos
        /// </summary>
        private void GuardarCambios()
        {
            try
            {
                // An empty table means nothing was loaded, so no message is shown at all, unlike
                // the no-changes case below.
                if (_dtPreferencias == null || _dtPreferencias.Rows.Count == 0)
                    return;

                // GetChanges returns only added, modified or deleted rows, so unchanged
                // preferences are never written back.
                DataTable cambios = _dtPreferencias.GetChanges();
                if (cambios == null || cambios.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox(
                        "No hay cambios para guardar.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true,
                        ""
                    );
                    return;
                }

                string cIdUsuario = ObtenerIdUsuario();
                if (string.IsNullOrWhiteSpace(cIdUsuario))
                {
                    FUNCTIONS._MessageBox(
                        "No se pudo obtener el ID del usuario.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true,
                        ""
                    );
                    return;
                }

                bool lErrores = false;
                // Each changed row is saved independently; one failed update does not stop the
                // others from being written.
                foreach (DataRow fila in cambios.Rows)
                {
                    // Reading ETIQUETA throws if the column is absent, so every changed row must
                    // carry ETIQUETA, IDCONFIGINI and VALOR.
                    Convert.ToString(fila["ETIQUETA"]);
                    string cIdConfig = Convert.ToString(fila["IDCONFIGINI"]);
                    string cValor = Convert.ToString(fila["VALOR"]);

                    if (!_usuarioDA.ActualizarPreferenciaUsuario(cIdUsuario, _cIdSage50, cIdConfig, cValor))
                    {
                        lErrores = true;
                    }
                }

                // Changes are accepted only when every update succeeded; after a partial failure
                // all rows, including those already written, stay marked modified and are sent
                // again on the next save.
                if (!lErrores)
                {
                    _dtPreferencias.AcceptChanges();
                    FUNCTIONS._MessageBox(
                        "Preferencias guardadas correctamente.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true,
                        ""
                    );
                }
                else
                {
                    FUNCTIONS._MessageBox(
                        "Se produjeron errores al guardar algunas preferencias. Revise el log de errores para más información.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true,
                        ""
                    );
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                throw;
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Se ejecuta cuando cambia el valor de una celda en el grid
        /// </summary>
        private void GridPreferencias_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
        }

        /// <summary>
        /// Se ejecuta cuando el estado "sucio" de la celda actual cambia
        /// </summary>
        private void GridPreferencias_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.gridPreferencias.IsCurrentCellDirty)
            {
                // Committing as soon as the cell is dirty pushes the edit into the bound DataTable
                // immediately, so GetChanges sees it without the user leaving the cell.
                this.gridPreferencias.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Se ejecuta cuando se carga el control
        /// </summary>
        private void GridPreferencias_Load(object sender, EventArgs e)
        {
            // DesignMode skips the database access inside the designer; _lCargado skips loading
            // when initialization failed.
            if (!DesignMode && _lCargado)
            {
                _CargarDatos();
            }
        }

        #endregion
    }
}
