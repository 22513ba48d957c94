/*
 * A user control that lists saved named configurations from a DataTable with id, nombre, publico
 * and defecto columns, and lets the user select, save, delete, clear and filter them while leaving
 * persistence to the handlers of its events. _LoadConfiguracions binds the table to the list box
 * and either selects a row by id or clears the fields. Picking a row copies its name and flags
 * into the text box and check boxes and locks the name for editing. The host can veto a change of
 * selection or a clear through _ValidaCambioConfiguracion, and _oSelDataRow keeps the last
 * accepted row so a vetoed change can be put back.
 */
using brinoria.functions;
using brinoria.images;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class PanelGuardarExpresiones : UserControl
    {
        /// <summary>
        /// Last row whose data was copied into the fields; null after a clear, and compared against
        /// the list selection to spot real changes.
        /// </summary>
        private DataRowView _oSelDataRow;
        private DataTable _lLista;
        private ImprimirExportar _oParent;

        public string _Nombre
        {
            get { return ewtxtBuscarGuardar.Text; }
        }

        public DataTable _Lista
        {
            get { return _lLista; }
            set
            {
                // Reloads when no table is loaded yet or a different table instance is assigned;
                // assigning the same table again does nothing.
                if (_lLista == null || (_lLista != null && _lLista != value))
                {
                    _LoadConfiguracions(value, 0);
                }
            }
        }

        [Browsable(false)]
        public ImprimirExportar _Parent
        {
            get { return _oParent; }
            set { _oParent = value; }
        }

        /// <summary>
        /// Binds the table and selects the row with the given id, or clears the fields without
        /// raising _Click_Limpiar when the id is zero or less; always returns true.
        /// </summary>
        public bool _LoadConfiguracions(DataTable toConfiguraciones, int tnIdSelected = 0)
        {
            _lLista = toConfiguraciones;

            // Detached while binding and selecting so that the selection changes made by
            // DataSource and _SelectById do not go through validation or raise _Click_Seleccionar.
            ewlistboxBuscar.SelectedIndexChanged -= new EventHandler(ewlistboxBuscar_SelectedIndexChanged);
            ewlistboxBuscar.DisplayMember = _lLista.Columns["nombre"].ToString();
            ewlistboxBuscar.DataSource = _lLista;

            if (tnIdSelected > 0)
            {
                _SelectById(Convert.ToInt32(tnIdSelected));
            }
            else
            {
                _Limpiar(false);
            }

            ewlistboxBuscar.SelectedIndexChanged += new EventHandler(ewlistboxBuscar_SelectedIndexChanged);

            return true;
        }

        /// <summary>
        /// Returns whether a row with this id exists; when it does, the row becomes the list
        /// selection and its data fills the fields without raising _Click_Seleccionar.
        /// </summary>
        private bool _SelectById(int tnId)
        {
            DataTable lFollowUpData = (DataTable)ewlistboxBuscar.DataSource;
            // For tnId 7 the filter is "id = 7", so the table must have an id column.
            DataRow[] lSelectedDataRow = lFollowUpData.Select(string.Format("id = {0}", tnId));

            if (lSelectedDataRow.Count() > 0)
            {
                // The row's position in Rows is used as its position in DefaultView, so this holds
                // while the view has no sort or row filter.
                ewlistboxBuscar.SelectedItem = lFollowUpData.DefaultView[lFollowUpData.Rows.IndexOf(lSelectedDataRow[0])];
                _EstablecerDatos((DataRowView)ewlistboxBuscar.SelectedItem,false);
            }

            return lSelectedDataRow.Count() > 0;
        }

        /// <summary>
        /// Copies nombre, publico and defecto into the fields; tlSeleecionar decides whether
        /// _Click_Seleccionar is raised.
        /// </summary>
        private void _EstablecerDatos(DataRowView toRow, bool tlSeleecionar)
        {
            string lcNombre = Convert.ToString(toRow["nombre"]);
            ewcbPublico.Checked = Convert.ToBoolean(toRow["publico"]);
            ewcbDefecto.Checked = Convert.ToBoolean(toRow["defecto"]);

            _oSelDataRow = toRow;

            // A blank name leaves the text box editable with its old text and raises no selection
            // event, though the flags and _oSelDataRow are still updated.
            if (!string.IsNullOrWhiteSpace(lcNombre))
            {
                ewtxtBuscarGuardar.ReadOnly = true;

                ewtxtBuscarGuardar.Text = lcNombre.Trim();

                if (tlSeleecionar && _Click_Seleccionar != null)
                {
                    // Passes the list's current item, which in both callers is the row just given
                    // as toRow.
                    _Click_Seleccionar((DataRowView)ewlistboxBuscar.SelectedItem);
                }
            }

            ewPanelInfo.Visible = false;
        }

        public DataRowView _SelectedItem
        {
            get { return (DataRowView)ewlistboxBuscar.SelectedItem; }
            // Looks the row up by its id in the bound table; ignored while nothing is bound.
            set { if (ewlistboxBuscar.DataSource != null) { _SelectById(Convert.ToInt32(value["id"])); } }
        }

        public int _SelectedIndex
        {
            get { return ewlistboxBuscar.SelectedIndex; }
        }

        public bool FiltrarRegistros
        {
            get { return ewcbBuscarFiltrar.Checked; }
            set { ewcbBuscarFiltrar.Checked = value; }
        }
        public bool _Defecto
        {
            get { return ewcbDefecto.Checked; }
            set { ewcbDefecto.Checked = value; }
        }
        public bool _Publico
        {
            get { return ewcbPublico.Checked; }
            set { ewcbPublico.Checked = value; }
        }
        
        /// <summary>
        /// Evento Seleccion
        /// </summary>
        [Category("Varios")]
        [Description("Evento Seleccion")]
        [Localizable(false)]
        [Browsable(true)]
        public event _Click_EventoSeleccionar _Click_Seleccionar;
        /// <summary>
        /// Evento ValidaCambioConfiguracion
        /// </summary>
        [Browsable(false)]
        public event _EventoValidaCambioConfiguracion _ValidaCambioConfiguracion;
        /// <summary>
        /// Evento Guardar
        /// </summary>
        [Category("Varios")]
        [Description("Evento Guardar")]
        [Localizable(false)]
        [Browsable(true)]
        public event _Click_EventoGuardar _Click_Guardar;
        /// <summary>
        /// Evento Borrar
        /// </summary>
        [Category("Varios")]
        [Description("Evento Borrar")]
        [Localizable(false)]
        [Browsable(true)]
        public event _Click_EventoBorrar _Click_Borrar;
        /// <summary>
        /// Evento Limpiar
        /// </summary>
        [Category("Varios")]
        [Description("Evento Limpiar")]
        [Localizable(false)]
        [Browsable(true)]
        public event _Click_EventoLimpiar _Click_Limpiar;
        /// <summary>
        /// Evento Filtrar
        /// </summary>
        [Category("Varios")]
        [Description("Evento Filtrar")]
        [Localizable(false)]
        [Browsable(true)]
        public event _Click_EventoFiltrar _Click_Filtrar;

        [Browsable(false)]
        public event _EnventoPublicoCheckedChange _PublicoCheckedChange;


        public delegate void _Click_EventoSeleccionar(DataRowView toDataRowView);

        /// <summary>
        /// Returning false cancels the change; receives the name of the row about to be chosen, or
        /// an empty string when the fields are about to be cleared.
        /// </summary>
        public delegate bool _EventoValidaCambioConfiguracion(string tcNewSeleccionado = "");

        /// <summary>
        /// Returning true tells the panel the save succeeded, which restores the selection and
        /// shows the info message.
        /// </summary>
        public delegate bool _Click_EventoGuardar(DataRowView toDataRowView, string tcNombre, bool tlPublico = false);

        public delegate void _Click_EventoBorrar(DataRowView toDataRowView);

        public delegate void _Click_EventoLimpiar();

        public delegate void _Click_EventoFiltrar(bool tlChecked);

        public delegate void _EnventoPublicoCheckedChange(bool tlChecked);

        public PanelGuardarExpresiones()
        {
            InitializeComponent();

            // Outside the designer, the three buttons get their icons and a flat borderless look
            // with the custom styling turned off.
            if (!this.DesignMode)
            {
                btBuscarBorrar.Image = Resources.mant_delete_16;
                btBuscarBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
                btBuscarBorrar.FlatStyle = FlatStyle.Flat;
                btBuscarBorrar.FlatAppearance.BorderSize = 0;

                btBuscarLimpiar.Image = Resources.mant_new_16;
                btBuscarLimpiar._PropiedadesDeEstilos._AplicarEstilos = false;
                btBuscarLimpiar.FlatStyle = FlatStyle.Flat;
                btBuscarLimpiar.FlatAppearance.BorderSize = 0;

                btBuscarGuardar.Image = Resources.mant_accept_16;
                btBuscarGuardar._PropiedadesDeEstilos._AplicarEstilos = false;
                btBuscarGuardar.FlatStyle = FlatStyle.Flat;
                btBuscarGuardar.FlatAppearance.BorderSize = 0;
            }
        }

        private void ewlistboxBuscar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection comes through here with a null item and is ignored.
            if (ewlistboxBuscar.SelectedItem == null)
                return;

            DataRowView loSelectedItem = (DataRowView)ewlistboxBuscar.SelectedItem;
            // Reselecting the row already shown does nothing, which also makes the revert below a
            // no-op when it fires this handler again.
            if (_oSelDataRow != loSelectedItem)
            {
                string lcNombre = Convert.ToString(loSelectedItem.Row["nombre"]);
                // With no subscriber every change is accepted.
                if ((_ValidaCambioConfiguracion != null && _ValidaCambioConfiguracion(lcNombre)) || _ValidaCambioConfiguracion == null)
                {
                    _EstablecerDatos(loSelectedItem, true);
                }
                else
                {
                    // A vetoed change puts the list back on the previously accepted row.
                    ewlistboxBuscar.SelectedItem = _oSelDataRow;
                }
            }
        }

        private void btBuscarGuardar_Click(object sender, EventArgs e)
        {
            // A blank name stops the save with a message and no event.
            if (string.IsNullOrWhiteSpace(ewtxtBuscarGuardar.Text))
            {
                FUNCTIONS._MessageBox("Debe especificar el nombre del registro a guardar.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The index is taken before the event so the same position can be reselected once the
            // handler returns true.
            int lnIndex = ewlistboxBuscar.SelectedIndex;
            string lcNombre = ewtxtBuscarGuardar.Text;

            if (_Click_Guardar != null && _Click_Guardar((DataRowView)ewlistboxBuscar.SelectedItem, lcNombre, ewcbPublico.Checked))
            {
                if (lnIndex >= 0)
                {
                    ewlistboxBuscar.SelectedIndex = lnIndex;
                }
                else if (lnIndex == -1)
                {
                    // An index of -1 means a new record, so it is found again by name. FindStringExact
                    // returns -1 when there is no match, which leaves nothing selected.
                    ewlistboxBuscar.SelectedIndex = ewlistboxBuscar.FindStringExact(lcNombre);
                }
                else if (ewlistboxBuscar.Items.Count >= 0)
                {
                    ewlistboxBuscar.SelectedIndex = ewlistboxBuscar.Items.Count - 1;
                }

                // Once a row is selected after saving, the name is locked as it is for any
                // selected row.
                if (ewlistboxBuscar.SelectedIndex >= 0)
                {
                    ewtxtBuscarGuardar.ReadOnly = true;
                }

                ewLabelInfo._CanChangeStyle = true; //bug que no se cambia el estilo en el show
                ewLabelInfo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.DarkOrange;
                // Shows the reminder panel that selecting a row or clearing hides again.
                ewPanelInfo.Visible = true;
            }
        }

        private void btBuscarBorrar_Click(object sender, EventArgs e)
        {
            // Deleting needs a selected row; otherwise only a message is shown.
            if (ewlistboxBuscar.SelectedItem == null)
            {
                FUNCTIONS._MessageBox("Debe seleccionar un registro de la lista para poder borrarlo.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string lcValor = Convert.ToString(((DataRowView)ewlistboxBuscar.SelectedItem)["nombre"]);
            // Unlocked before the event so the name can be typed again after the record is gone.
            ewtxtBuscarGuardar.ReadOnly = false;

            if (_Click_Borrar != null)
            {
                _Click_Borrar((DataRowView)ewlistboxBuscar.SelectedItem);
            }

            // When the deleted row had a name, clearing goes through the Limpiar button path, so
            // validation and _Click_Limpiar apply as for a manual clear.
            if (!string.IsNullOrWhiteSpace(lcValor))
            {
                btBuscarLimpiar_Click(null, null);
            }
        }

        private void btBuscarLimpiar_Click(object sender, EventArgs e)
        {
            _Limpiar();
        }

        /// <summary>
        /// Asks the host with an empty name whether leaving the current configuration is allowed,
        /// then clears only when there is something to clear; tbRefresh false skips _Click_Limpiar.
        /// </summary>
        private void _Limpiar(bool tbRefresh = true)
        {
            if ((_ValidaCambioConfiguracion != null && _ValidaCambioConfiguracion("")) || _ValidaCambioConfiguracion == null)
            {
                if (hayDebeLimiar())
                    hacerLimpieza(tbRefresh);

            }
        }

        private bool hayDebeLimiar()
        {
            // Any one condition is enough, so a list with at least one item always counts as
            // needing a clear.
            return ewtxtBuscarGuardar.ReadOnly || ewcbBuscarFiltrar.Checked || !string.IsNullOrWhiteSpace(ewtxtBuscarGuardar.Text) || (ewlistboxBuscar != null && ewlistboxBuscar.Items.Count > 0);
        }

        private void hacerLimpieza(bool tbRefresh = true)
        {
            // Unchecking the filter and public boxes raises their CheckedChanged handlers, so
            // _Click_Filtrar(false) and _PublicoCheckedChange(false) reach the host when they were
            // checked.
            ewtxtBuscarGuardar.ReadOnly = false;
            ewcbBuscarFiltrar.Checked = false;
            ewtxtBuscarGuardar.Text = "";
            // Leaves the list with no selection; the resulting SelectedIndexChanged sees a null
            // item and returns.
            ewlistboxBuscar.ClearSelected();
            ewcbPublico.Checked = false;
            ewcbDefecto.Checked = false;

            ewPanelInfo.Visible = false;

            // Reset so that picking the same row again after a clear counts as a change.
            _oSelDataRow = null;

            if (tbRefresh)
                _Click_Limpiar?.Invoke();
        }

        private void ewcbBuscarFiltrar_CheckedChanged(object sender, EventArgs e)
        {
            if (_Click_Filtrar != null)
            {
                _Click_Filtrar(((ewcheckbox)sender).Checked);
            }
        }

        /// <summary>
        /// Item whose name the tooltip shows; -1 until the pointer first lands on an item.
        /// </summary>
        private int _lHoveredIndex = -1;

        private void ewlistbox_MouseMove(object sender, MouseEventArgs e)
        {
            ewlistbox lListBox = (ewlistbox)sender;
            var lnIndex = lListBox.IndexFromPoint(e.Location);
            // The tooltip is only set again on moving to a different item; over empty space the
            // index is -1 and the last text stays.
            if (_lHoveredIndex != lnIndex && lnIndex > -1)
            {
                _lHoveredIndex = lnIndex;
                // Shows the item's trimmed nombre, for a name too long for the list width.
                toolTip1.SetToolTip((ewlistbox)sender, ((DataRowView)lListBox.Items[lnIndex])["nombre"].ToString().Trim());
            }
        }

        /// <summary>
        /// Gives the title panel and the outer layout the control's back color once it loads.
        /// </summary>
        private void PanelGuardarExpresiones_Load(object sender, EventArgs e)
        {
            ewPanelTitulo1._ColorFondoTitulo = this.BackColor;
            ewPanelTitulo1._ColorFondo = this.BackColor;
            ewPanelTitulo1.BackColor = this.BackColor;
            ewtablelayoutpanel1.BackColor = this.BackColor;
        }

        /// <summary>
        /// Forwards the public box state to the host, including changes made by hacerLimpieza and
        /// _EstablecerDatos.
        /// </summary>
        private void ewcbPublico_CheckedChanged(object sender, EventArgs e)
        {
            if (_PublicoCheckedChange != null)
            {
                _PublicoCheckedChange(((ewcheckbox)sender).Checked);
            }
        }
    }
}
