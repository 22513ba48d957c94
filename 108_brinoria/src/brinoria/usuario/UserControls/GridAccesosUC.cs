/*
 * A WinForms user control that lists users in a grid and lets the maintainer toggle each user's
 * entry permission by clicking an icon column. ObtenerDatos can first copy company, databases and
 * group from a tree node into the shared list object. Listado_obtener_datos then runs that list,
 * binds it to the grid, builds Titulo and sets column visibility and editability according to
 * MostrarDatosDe. A click on the icon flips the hidden "entrada" cell, and that change raises
 * CellValueChanged, which reports the row's "codigo" and new value through DenegarEntrada.
 * CellFormatting picks the icon from the same "entrada" value.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados;
using brinoria.objetos;
using brinoria.usuario.interficies;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
    public class GridAccesosUC : UserControl
    {
        private const string _instrucciones = "Click en el icono para permitir/denegar el acceso del grupo actual";
        /// <summary>
        /// Single list object reused across every load, so the company, databases and group set by
        /// ActualizarInfoNodo persist until a node with different values arrives.
        /// </summary>
        private readonly brinoria.listados.Listados.usuarios _oListUsuarios = new brinoria.listados.Listados.usuarios();

        private IContainer components = null;
        private gridViewList _oGridView;

        public GridAccesosUC()
        {
            InitializeComponent();
        }

        #region Delegados y eventos

        /// <summary>
        /// Raised from CellValueChanged with the list's common database, the row's "codigo" text
        /// and the new boolean held in the "entrada" cell.
        /// </summary>
        public delegate void EventoDenegarEntradaHandler(object sender, string comunes, string codigoUsuario, bool denegar);
        public event EventoDenegarEntradaHandler DenegarEntrada;

        #endregion

        #region Propiedades

        /// <summary>
        /// Cast to int and passed to the list's TipoDeDatos, so the numeric values themselves are
        /// what the query receives.
        /// </summary>
        public enum TipoDatos
        {
            Normal = 0,
            SoloEntrada = 1,
            SoloConexion = 2
        }

        public TipoDatos MostrarDatosDe { get; set; }

        /// <summary>
        /// Overwritten on every call to Listado_obtener_datos, so any value set from outside lasts
        /// only until the next load.
        /// </summary>
        public string Titulo { get; set; } = string.Empty;
        #endregion

        #region Métodos

        public void ObtenerDatos(INodoArbolAccesosInfo infoNodo = null)
        {
            // Outside the executable context the call does nothing: no node values are copied and
            // no query runs.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            if (infoNodo != null)
            {
                ActualizarInfoNodo(infoNodo);
            }
            Listado_obtener_datos();

        }

        private void ActualizarInfoNodo(INodoArbolAccesosInfo infoNodo)
        {
            // All four node values are copied together, and only when the company or one of the
            // two databases differs from what the list already holds.
            if (_oListUsuarios._Empresa != infoNodo.CodigoEmpresa ||
                _oListUsuarios.DatabaseComunes != infoNodo.BaseDeDatosComunes ||
                _oListUsuarios.DatabaseGestion != infoNodo.BaseDeDatosGestion)
            {
                _oListUsuarios.DatabaseComunes = infoNodo.BaseDeDatosComunes;
                _oListUsuarios.DatabaseGestion = infoNodo.BaseDeDatosGestion;
                _oListUsuarios._Empresa = infoNodo.CodigoEmpresa;
                _oListUsuarios._CodigoGrupo = infoNodo.CodigoGrupo;
            }
        }

        private void Listado_obtener_datos()
        {
            if (!EW_GLOBAL._EsEjecutable)
                return;

            // Detached before the list runs and is rebound so that filling the grid does not raise
            // DenegarEntrada; the matching += near the end keeps exactly one subscription across
            // repeated loads.
            _oGridView.CellValueChanged -= EventoDeGridView_CellValueChanged;
            _oListUsuarios.TipoDeDatos = (int)MostrarDatosDe;
            _oListUsuarios._Execute();
            _oGridView._Listado = _oListUsuarios;

            if (MostrarDatosDe.Equals(TipoDatos.SoloEntrada))
            {
                // For example, group code "ADM" with name "Administración   " gives the title "ADM
                // - Administración".
                Titulo = _oListUsuarios._CodigoGrupo + " - " + _oListUsuarios._NombreGrupo.TrimEnd();
            }
            else
            {
                Titulo = string.Empty;
                if (!MostrarDatosDe.Equals(TipoDatos.SoloConexion))
                {
                    Titulo += (_oListUsuarios._Nombre_Empresa.TrimEnd());
                }
            }

            // In SoloConexion mode the grid is read-only, "entrada" and "codigo" are hidden, no
            // icon column is added and CellValueChanged stays detached.
            if (MostrarDatosDe == TipoDatos.SoloConexion)
            {
                _oGridView.ReadOnly = true;
                if (_oGridView.Columns.Contains("entrada"))
                {
                    _oGridView.Columns["entrada"].Visible = false;
                }
                if (_oGridView.Columns.Contains("codigo"))
                {
                    _oGridView.Columns["codigo"].Visible = false;
                }
            }
            else
            {
                // The grid is editable when the list's common database matches DB.DbComunes or is
                // blank, or when the mode is not Normal. Otherwise it is read-only, which also
                // blocks the icon toggle in CellMouseClick.
                if (DB.DbComunes == _oListUsuarios.DatabaseComunes || string.IsNullOrWhiteSpace(_oListUsuarios.DatabaseComunes)
                    || !MostrarDatosDe.Equals(TipoDatos.Normal))
                {
                    if (_oGridView.Columns.Contains("codigo"))
                    {
                        _oGridView.Columns["codigo"].Visible = false; //no se mostra el codigo
                    }
                    _oGridView.ReadOnly = false;

                }
                else
                {
                    _oGridView.ReadOnly = true;
                }

                foreach (DataGridViewColumn column in _oGridView.Columns)
                {
                    if (column.Name == "entrada") //el unico campo editable es la columna de entrada que estara oculta
                    {
                        column.ReadOnly = false;
                        column.Visible = false;
                    }
                    else
                    {
                        if (column.Name == "nombre") 
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        column.ReadOnly = true;
                    }

                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // The existence check adds the icon column, and subscribes the click and
                // formatting handlers, only when the column is missing, so handlers are not
                // attached twice.
                if (!_oGridView.Columns.Contains("imagen"))
                {
                    //si no existe columna imagen la creamos
                    DataGridViewImageColumn imagen = new DataGridViewImageColumn(true)
                    {
                        Name = "imagen",
                        HeaderText = "Permitir entrada",
                        ValuesAreIcons = false,
                        ToolTipText = _instrucciones,
                        Image = brinoria.images.Properties.Resources.mant_accept_16,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
                    };
                    _oGridView.Columns.Add(imagen);

                    _oGridView.CellMouseClick += EventoDeGridView_CellMouseClick;
                    _oGridView.CellFormatting += EventoDeGridView_CellFormatting;
                }

                if (!MostrarDatosDe.Equals(TipoDatos.SoloConexion))
                {
                    // Places the icon last on screen; for example, with five columns its
                    // DisplayIndex becomes 4.
                    int imagen_ultima_posicion = _oGridView.Columns.Count;
                    _oGridView.Columns["imagen"].DisplayIndex = imagen_ultima_posicion - 1;
                }
                _oGridView.CellValueChanged += EventoDeGridView_CellValueChanged;
            }
        }
        #endregion

        #region Eventos y excepciones
        /// <summary>
        /// Returns -1 when the column does not exist. GetIndexImagen and GetIndexEntrada follow the
        /// same rule, and callers check for a negative value before using the index.
        /// </summary>
        private int GetIndexCodigo()
        {
            int indexCodigo = -1;
            if (_oGridView.Columns.Contains("codigo"))
            {
                indexCodigo = _oGridView.Columns["codigo"].Index;
            }
            return indexCodigo;
        }

        private int GetIndexImagen()
        {
            int indexImagen = -1;
            if (_oGridView.Columns.Contains("imagen"))
            {
                indexImagen = _oGridView.Columns["imagen"].Index;
            }
            return indexImagen;
        }

        private int GetIndexEntrada()
        {
            int indexEntrada = -1;
            if (_oGridView.Columns.Contains("entrada"))
            {
                indexEntrada = _oGridView.Columns["entrada"].Index;
            }
            return indexEntrada;
        }
        
        private void EventoDeGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (sender == null)
                return;

            if (_oGridView.Columns.Contains("imagen") && _oGridView.Columns.Contains("entrada")
                && _oGridView.Columns["imagen"].Index == e.ColumnIndex)
            {
                // A true "entrada" value shows the delete icon and false shows the accept icon;
                // the cell's own value is replaced only for display.
                var permitir_entrada = Convert.ToBoolean(_oGridView["entrada", e.RowIndex].Value);
                e.Value = permitir_entrada ? brinoria.images.Properties.Resources.mant_delete_16 : brinoria.images.Properties.Resources.mant_accept_16;
            }
        }

        private void EventoDeGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var entrada = GetIndexEntrada();
            if (sender != null && entrada >= 0 && e.ColumnIndex == entrada)
            {
                var codigo = GetIndexCodigo();
                var es_codigo = Convert.ToString(_oGridView[codigo, e.RowIndex].Value);
                var denegar = Convert.ToBoolean(_oGridView[entrada, e.RowIndex].Value);
                DenegarEntrada?.Invoke(this, _oListUsuarios.DatabaseComunes, es_codigo, denegar);
            }
        }

        private void EventoDeGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var imagen = GetIndexImagen();
            if (imagen >= 0 && e.ColumnIndex == imagen && e.RowIndex >= 0 && !_oGridView.ReadOnly)
            {
                var entrada = GetIndexEntrada();
                // Writing the flipped value fires CellValueChanged, which raises DenegarEntrada.
                // The RowIndex check skips header clicks, and the ReadOnly check stops changes in
                // read-only mode.
                Boolean nuevo_valor_entrada = !Convert.ToBoolean(_oGridView[entrada, e.RowIndex].Value);
                _oGridView[entrada, e.RowIndex].Value = nuevo_valor_entrada;
            }
        }

        
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the grid is released with the
            // control's child controls by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one grid that fills the control, with no row headers, a 9.5-point header font, an
        /// 8.25-point cell font and user grid configuration disabled.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this._oGridView = new gridViewList();
            ((ISupportInitialize)(this._oGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _oGridView
            // 
            this._oGridView._BackgroundColor = SystemColors.Window;
            this._oGridView._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this._oGridView._DescripcionOpcional = null;
            this._oGridView._EditMode = false;
            this._oGridView._Error_Message = null;
            this._oGridView._EsOpcionalConfigUser = false;
            this._oGridView._Listado = null;
            this._oGridView._NavegacionDirecta = false;
            this._oGridView._PermitirConfigUser = false;
            this._oGridView._UsuarioPermiteConfigUser = false;
            this._oGridView.BackgroundColor = SystemColors.Window;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this._oGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._oGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this._oGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this._oGridView.Dock = DockStyle.Fill;
            this._oGridView.EnableHeadersVisualStyles = false;
            this._oGridView.Font = new Font("Segoe UI", 9.5F);
            this._oGridView.Location = new Point(0, 0);
            this._oGridView.Margin = new Padding(12, 3, 3, 3);
            this._oGridView.Name = "_oGridView";
            this._oGridView.RowHeadersVisible = false;
            this._oGridView.Size = new Size(440, 440);
            this._oGridView.TabIndex = 0;
            // 
            // GridAccesosUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._oGridView);
            this.Name = "GridAccesosUC";
            this.Size = new Size(440, 440);
            ((ISupportInitialize)(this._oGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
