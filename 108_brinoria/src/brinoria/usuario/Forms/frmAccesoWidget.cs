/*
 * A dialog that edits which users may see one widget on one desktop, keeping each user in either
 * an allowed list ("Total") or a denied list ("Denegado"). The widget constructor stores the user,
 * widget, desktop id and the desktop controller; Shown then fills and locks both combos and loads
 * the access table into _dtAccesos. _Filtro splits that table into the two grids by whether its
 * denegado value is empty. The move buttons edit _dtAccesos in place and call _Filtro again, and
 * Accept writes one allow/deny call per row to each user.
 */
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.usuario.Forms
{
    public partial class frmAccesoWidget : FormDialog
    {
        /// <summary>
        /// User whose name fills the read-only text box and whose desktops fill cmbEscritorios.
        /// </summary>
        Usuario _oUser;
        Control _oWidget;
        int _nIdEscritorio;
        ControladorDesktop _oControlador;
        /// <summary>
        /// Used only to fetch the access table for the widget and desktop; the saved rows are
        /// written through separate Usuario instances built from each row's USUARIO.
        /// </summary>
        Usuario _oUserActual = new Usuario();
        /// <summary>
        /// Shared state: the only table the move buttons edit and Accept saves. The grids show
        /// copies of it.
        /// </summary>
        DataTable _dtAccesos;
        #region Constructor, load, shown etc

        public frmAccesoWidget()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Without a widget, Shown fills only the desktop combo. _dtAccesos stays null, so the
        /// grids stay empty and Accept saves nothing.
        /// </summary>
        public frmAccesoWidget(Usuario toUser)
        {
            InitializeComponent();
            _oUser = toUser;
        }

        public frmAccesoWidget(String tcUser, Control toWidget, int tnIdEscritorio)
        {
            InitializeComponent();
            _oUser = new Usuario(tcUser);
            _oWidget = toWidget;
            _nIdEscritorio = tnIdEscritorio;
            // Throws InvalidCastException if the global variable holds another type.
            _oControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
        }

        private void frmAccesoWidget_Load(object sender, EventArgs e)
        {
            btDenegar.Image = brinoria.images.Properties.Resources.led_red_16;
            btDenegar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btDenegar.TextAlign = ContentAlignment.MiddleCenter;
            btTotal.Image = brinoria.images.Properties.Resources.led_green_16;
            btTotal.TextImageRelation = TextImageRelation.ImageBeforeText;
            btTotal.TextAlign = ContentAlignment.MiddleCenter;
        }

        private void frmAccesoWidget_Shown(object sender, EventArgs e)
        {
            txtUsuario.Text = _oUser._Nombre;

            txtUsuario.ReadOnly = true;

            //Escritorios.
            DataTable dt = _oUser._GetEscritoriosUsuario();
            cmbEscritorios.ValueMember = "desktop";
            cmbEscritorios.DisplayMember = "nombre";
            cmbEscritorios.DataSource = dt;

            if (_oWidget != null)
            {
                // Set after DataSource so the value can be matched against the "desktop" column of
                // the loaded rows.
                cmbEscritorios.SelectedValue = _nIdEscritorio;
                cmbEscritorios.Enabled = false; //Lo bloqueamos.
            }

            //Widget.
            if (_oWidget != null)
            {
                var lstWidgets = _oControlador._GetWidgets();

                cmbWidgets.Items.Clear();

                DataTable dtWidgets = new DataTable();
                dtWidgets.Columns.Add("idwidget");
                dtWidgets.Columns.Add("nombreObjeto");

                foreach (IElemento oIdWidget in lstWidgets)
                {
                    var cname = oIdWidget.GetType().Name;
                    // Readable name resolved from the widget's runtime type namespace and class
                    // name.
                    String nombreObjeto = FUNCTIONS._GetNombreObjeto(oIdWidget.GetType().Namespace, cname);
                    DataRow newrow = dtWidgets.NewRow();
                    newrow["idwidget"] = oIdWidget._NombreID;
                    // Shown as "id, name" while the id alone is the combo value.
                    newrow["nombreObjeto"] = oIdWidget._NombreID + ", " + nombreObjeto;
                    dtWidgets.Rows.Add(newrow);
                }

                cmbWidgets.ValueMember = "idwidget";
                cmbWidgets.DisplayMember = "nombreObjeto";
                cmbWidgets.DataSource = dtWidgets;

                IElemento oElem = (IElemento)_oWidget;
                cmbWidgets.SelectedValue = oElem._NombreID;
                cmbWidgets.Enabled = false;

                // Loaded only after the widget id is known, because the query is keyed on both
                // widget id and desktop.
                _dtAccesos = _oUserActual._GetAccesoWidgets(oElem._NombreID, _nIdEscritorio);
                _Filtro();
            }
        }

        void _Filtro()
        {
            DataTable dtDenegado;
            DataTable dtTotal;
            IEnumerable<DataRow> oRowsDenegado = null;
            IEnumerable<DataRow> oRowsTotal = null;

            // If the table is null or has no rows, the grids keep whatever DataSource they already
            // had.
            if ((_dtAccesos != null) && (_dtAccesos.Rows.Count > 0))
            {
                oRowsDenegado = from row in _dtAccesos.AsEnumerable()
                                where row.Field<String>("denegado") != String.Empty
                                orderby row.Field<String>("USUARIO")
                                select row;

                oRowsTotal = from row in _dtAccesos.AsEnumerable()
                             where row.Field<String>("denegado") == String.Empty
                             orderby row.Field<String>("USUARIO")
                             select row;

                // CopyToDataTable throws on an empty sequence, so an empty list gets a bare table
                // with only USUARIO.
                if (oRowsDenegado.Count() > 0)
                    dtDenegado = oRowsDenegado.CopyToDataTable();
                else
                {
                    dtDenegado = new DataTable();
                    dtDenegado.Columns.Add("USUARIO", typeof(String));
                }

                if (oRowsTotal.Count() > 0)
                    dtTotal = oRowsTotal.CopyToDataTable();
                else
                {
                    dtTotal = new DataTable();
                    dtTotal.Columns.Add("USUARIO", typeof(String));
                }

                // Columns come from the designer and bind by DataPropertyName, so generation stays
                // off.
                ewgridDenegado.AutoGenerateColumns = false;
                ewgridDenegado.DataSource = dtDenegado;
                ewgridTotal.AutoGenerateColumns = false;
                ewgridTotal.DataSource = dtTotal;
            }
        }

        #endregion Constructor etc

        /// <summary>
        /// Writes to cell index 1, the designer's "Sel." check column, in every row of the grid.
        /// </summary>
        void _SelTodosGrid(ewgrid toGrid, bool tlStatus)
        {
            foreach (DataGridViewRow dgvRow in toGrid.Rows)
            {
                //La columna del check es la 1.
                ((DataGridViewCheckBoxCell)dgvRow.Cells[1]).Value = tlStatus;
            }
        }

        #region Eventos
        private void ckSelTodosTotal_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridTotal, ckSelTodosTotal.Checked);
        }

        private void ckTodosDenegados_CheckedChanged(object sender, EventArgs e)
        {
            _SelTodosGrid(ewgridDenegado, ckTodosDenegados.Checked);
        }

        private void btTotal_Click(object sender, EventArgs e)
        {
            _EstablecerAcceso(true);
        }

        private void btDenegar_Click(object sender, EventArgs e)
        {
            _EstablecerAcceso(false);
        }
        #endregion Eventos

        /// <summary>
        /// true moves checked rows from the denied grid to allowed by clearing DENEGADO. false
        /// moves checked rows from the allowed grid to denied by copying USUARIO into DENEGADO.
        /// </summary>
        void _EstablecerAcceso(bool tlAcceso)
        {
            ewgrid oGrid;

            if (tlAcceso)
                oGrid = ewgridDenegado;
            else
                oGrid = ewgridTotal;
            
            for (int i = 0; i < oGrid.Rows.Count; i++)
            {
                // The DBNull test comes first because Convert.ToBoolean throws on DBNull.
                if (oGrid[1, i].Value != DBNull.Value && Convert.ToBoolean(oGrid.Rows[i].Cells[1].Value))
                {
                    // Grid rows are bound to copies, so the match is made back in _dtAccesos by
                    // USUARIO. Quotes are doubled so the filter stays valid, e.g. O'Neil becomes
                    // USUARIO = 'O''Neil'.
                    DataRow[] dataRow = _dtAccesos.Select(string.Format("USUARIO = '{0}'", Convert.ToString(((DataRowView)oGrid.Rows[i].DataBoundItem)["USUARIO"]).Replace("'", "''")));
                    if (dataRow.Length != 0)
                    {
                        foreach (DataRow oRow in dataRow)
                        {
                            //Si tlAcceso quitamos la denegación.
                            if (tlAcceso)
                                oRow["DENEGADO"] = String.Empty;
                            else
                                oRow["DENEGADO"] = oRow["USUARIO"];
                        }
                    }
                }
            }

            // Rebuilds both grids so the moved users change tabs.
            _Filtro();
        }

        /// <summary>
        /// Saves every row, changed or not. Desktop and widget come from the locked combos'
        /// selected values.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_dtAccesos != null)
            foreach (DataRow drw in _dtAccesos.Rows)
            {
                Usuario oUser = new Usuario(Convert.ToString(drw["USUARIO"]).Trim());
                // Access is granted when DENEGADO is null, empty or whitespace, and denied
                // otherwise.
                oUser._Acceso_Widgets(Convert.ToInt32(cmbEscritorios.SelectedValue), Convert.ToString(cmbWidgets.SelectedValue), String.IsNullOrWhiteSpace(Convert.ToString(drw["DENEGADO"])) ? true : false);
            }
        }
    }
}
