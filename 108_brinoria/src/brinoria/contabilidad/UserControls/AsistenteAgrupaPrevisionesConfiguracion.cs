/*
 * Edits the configuration step of a grouping wizard on a shared DatosAgrupaPrevisiones object:
 * issue and operation dates, how due dates are calculated, how differing bank accounts and
 * mandates are resolved, the payment method, two options and a grid of due dates. Assigning
 * _DatosAgrupa binds the controls to that object, builds the due-date grid over its list and
 * attaches the handlers, and Load fills the three combos from enum descriptions. The handlers push
 * changed values to the object and call _InsertarVencimientosFPago so it can regenerate the due
 * dates. While a payment method is entered and "Vencimientos según giros" is checked, the grid
 * refuses adds, deletes and edits. _ValidaSiguiente decides whether the wizard may move past this
 * step.
 */
using log4net;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static brinoria.contabilidad.DatosAgrupaPrevisiones;

namespace brinoria.contabilidad.UserControls
{
    public partial class AsistenteAgrupaPrevisionesConfiguracion : DatosAsiententeAgrupaPrevisiones, IDatosAgrupaPrevisiones
    {
        #region propiedades

        /// <summary>
        /// The setter's order matters: the new object is stored first, because every later step
        /// reads _oDatosAgrupa.
        /// </summary>
        public override DatosAgrupaPrevisiones _DatosAgrupa
        {
            get => _oDatosAgrupa;
            set
            {
                _oDatosAgrupa = value;

                // Bindings are cleared before being added again, because WinForms throws when a
                // second binding is added for a control property that is already bound.
                _RemoveBinding();
                AddBinding();

                // This runs before DefinirEventos, so the seed due date that GridVencimientos may
                // add is created while none of this control's grid handlers are attached yet.
                GridVencimientos();

                DefinirEventos();
            }

        }

        #endregion

        #region constructor
        public AsistenteAgrupaPrevisionesConfiguracion()
        {
            InitializeComponent();
        }

        #endregion

        #region metodos

        /// <summary>
        /// It must clear every control that AddBinding binds, so these two lists have to stay in
        /// step.
        /// </summary>
        public override void _RemoveBinding()
        {
            ewFechaEmision.DataBindings.Clear();
            ewFechaOperacion.DataBindings.Clear();
            ewCmbVencimientos.DataBindings.Clear();
            ewCmbAsignarCuenta.DataBindings.Clear();
            ewCmbAsignarMandato.DataBindings.Clear();
            chkVencimientosFPago.DataBindings.Clear();
            chkMesesCompletos.DataBindings.Clear();
            txtFormaPago.DataBindings.Clear();
        }

        /// <summary>
        /// The checks run in order: with no due dates and no payment method, only the due-date
        /// message is set. On failure, _cErrorMessage holds the text and the method returns false.
        /// </summary>
        public override bool _ValidaSiguiente()
        {
            if (_oDatosAgrupa._listaVencimientos.Count == 0)
            {
                _cErrorMessage = "Para continuar se debe introducir un vencimiento.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_oDatosAgrupa._FiltroFPago))
            {
                _cErrorMessage = "Para continuar se debe introducir la forma de pago.";
                return false;
            }

            return true;
        }
        #endregion

        #region eventos control

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        private void AsistenteAgrupaPrevisionesConfiguracion_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The combos get their items here, after the handlers may already be attached. The date
        /// handlers cast ewCmbVencimientos.SelectedValue, which depends on this list.
        /// </summary>
        private void AsistenteAgrupaPrevisionesConfiguracion_Load(object sender, EventArgs e)
        {
            ComboVencimientos();
            ComboCuentas();
            ComboMandatos();
        }

        #endregion

        #region data binding
        /// <summary>
        /// The data-source properties are named by string and resolved at runtime, so renaming one
        /// of them is not caught by the compiler.
        /// </summary>
        private void AddBinding()
        {
            ewFechaEmision.DataBindings.Add("Value", _oDatosAgrupa, "_FiltroFechaEmision");
            ewFechaOperacion.DataBindings.Add("Value", _oDatosAgrupa, "_FiltroFechaOperacion");
            ewCmbVencimientos.DataBindings.Add("SelectedValue", _oDatosAgrupa, "_FiltroTipoCalculoVencim");
            ewCmbAsignarCuenta.DataBindings.Add("SelectedValue", _oDatosAgrupa, "_FiltroTipoAsignarCuenta");
            ewCmbAsignarMandato.DataBindings.Add("SelectedValue", _oDatosAgrupa, "_FiltroTipoAsignarMandato");
            chkVencimientosFPago.DataBindings.Add("Checked", _oDatosAgrupa, "_FiltroVencimientosFPago");
            chkMesesCompletos.DataBindings.Add("Checked", _oDatosAgrupa, "_FiltroMesesCompletos");
            txtFormaPago.DataBindings.Add("_Codigo", _oDatosAgrupa, "_FiltroFPago");
        }

        #endregion

        #region metodos

        /// <summary>
        /// Columns are defined by hand with AutoGenerateColumns off, so only the editable date and
        /// the read-only order show, even if the bound items have more properties.
        /// </summary>
        private void GridVencimientos()
        {
            mantegridVencimientos._Grid.Columns.Clear();
            mantegridVencimientos._Grid.AutoGenerateColumns = false;
            mantegridVencimientos._Grid.AllowUserToResizeRows = false;
            mantegridVencimientos._Grid.AllowUserToResizeColumns = false;

            CalendarColumn cal = new CalendarColumn();
            {
                cal.DataPropertyName = "_Fecha";
                cal.Name = "Fecha";
                cal.HeaderText = "Vencimiento";
                cal.ValueType = typeof(DateTime);
                cal.Visible = true;
                cal._NoParar = false;
                cal.ReadOnly = false;
                cal.Width = 100;
                cal.ToolTipText = "Vencimiento";
            }
            mantegridVencimientos._Grid.Columns.Add(cal);


            ewDataGridViewTextBoxColumn id = new ewDataGridViewTextBoxColumn();
            {
                id.DataPropertyName = "_Orden";
                id.Name = "Linia";
                id.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                id.HeaderText = "Orden";
                id.ValueType = typeof(int);
                id.Visible = true;
                id._NoParar = true;
                id.ReadOnly = true;
                id.Width = 67;
                id.ToolTipText = "Orden";
            }
            mantegridVencimientos._Grid.Columns.Add(id);

            // The DataSource is set after the columns exist, so their DataPropertyName values map
            // onto the list items.
            mantegridVencimientos._Grid.DataSource = _oDatosAgrupa._listaVencimientos;

            // Seeding one due date when the list is empty lets the delete handler's rule of never
            // removing the last row hold from the start.
            if (_oDatosAgrupa._listaVencimientos.Count == 0)
            {
                _oDatosAgrupa._AddVencimiento();
            }
        }

        private void DefinirEventos()
        {
            mantegridVencimientos._DataSource_Row_New_Event += mantegridVencimientos__DataSource_Row_New_Event;
            mantegridVencimientos._Row_Delete_Before += mantegridVencimientos__Row_Delete_Before;
            mantegridVencimientos._Row_New_Before += mantegridVencimientos__Row_New_Before;
            mantegridVencimientos._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            chkVencimientosFPago.Click += ChkVencimientosFPago_Click;
            chkMesesCompletos.Click += ChkMesesCompletos_Click;
            ewCmbVencimientos.SelectedValueChanged += EwCmbVencimientos_SelectedValueChanged;
            txtFormaPago._Codigo_Cambiado += TxtFormaPago__Codigo_Cambiado;
            ewFechaEmision.ValueChanged += EwFechaEmision_ValueChanged;
            ewFechaOperacion.ValueChanged += EwFechaOperacion_ValueChanged;
        }



        /// <summary>
        /// The date is copied into the object explicitly before regenerating. A default binding
        /// pushes it only on validation, so without this copy _InsertarVencimientosFPago would
        /// still see the old date. Dates are regenerated only when the calculation type is
        /// Operacion.
        /// </summary>
        private void EwFechaOperacion_ValueChanged(object sender, EventArgs e)
        {
            if ((TipoCalculoVencim)ewCmbVencimientos.SelectedValue == TipoCalculoVencim.Operacion)
            {
                _oDatosAgrupa._FiltroFechaOperacion = ewFechaOperacion.Value;
                _oDatosAgrupa._InsertarVencimientosFPago();
            }
        }


        /// <summary>
        /// The same explicit copy is made as for the operation date, but only when the calculation
        /// type is Emision.
        /// </summary>
        private void EwFechaEmision_ValueChanged(object sender, EventArgs e)
        {
            if ((TipoCalculoVencim)ewCmbVencimientos.SelectedValue == (int)TipoCalculoVencim.Emision)
            {
                _oDatosAgrupa._FiltroFechaEmision = ewFechaEmision.Value;
                _oDatosAgrupa._InsertarVencimientosFPago();
            }
        }

        /// <summary>
        /// The code is copied and the dates regenerated only in the "giros de la forma de pago"
        /// mode. Either way, Meses completos is reset to the default for the new code and written
        /// to the object here. Setting Checked from code does not raise Click, so
        /// ChkMesesCompletos_Click and its checks do not run.
        /// </summary>
        private void TxtFormaPago__Codigo_Cambiado()
        {
            if (chkVencimientosFPago.Checked)
            {
                _oDatosAgrupa._FiltroFPago = txtFormaPago._Codigo;
                _oDatosAgrupa._InsertarVencimientosFPago();
            }

            chkMesesCompletos.Checked = _oDatosAgrupa.ObtenerMesesCompletosPorDefecto(txtFormaPago._Codigo);
            _oDatosAgrupa._FiltroMesesCompletos = chkMesesCompletos.Checked;
        }

        /// <summary>
        /// The handler returns when SelectedValue is null or is not a TipoCalculoVencim, which can
        /// happen while the combo's DataSource is being assigned. This avoids an invalid cast.
        /// </summary>
        private void EwCmbVencimientos_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!(ewCmbVencimientos.SelectedValue is TipoCalculoVencim))
                return;
            _oDatosAgrupa._FiltroTipoCalculoVencim = (TipoCalculoVencim)ewCmbVencimientos.SelectedValue;
            _oDatosAgrupa._InsertarVencimientosFPago();
        }

        /// <summary>
        /// Click fires after the checkbox toggles, so Checked already holds the new state. Checking
        /// it with no payment code shows a warning and unchecks the box. Any other outcome, checked
        /// or unchecked, regenerates the due dates.
        /// </summary>
        private void ChkVencimientosFPago_Click(object sender, EventArgs e)
        {
            _oDatosAgrupa._FiltroVencimientosFPago = chkVencimientosFPago.Checked;
            if (chkVencimientosFPago.Checked && string.IsNullOrWhiteSpace(txtFormaPago._Codigo))
            {
                brinoria.functions.FUNCTIONS._MessageBox($"Es necesario tener forma de pago informada.", _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                chkVencimientosFPago.Checked = false;
            }
            else
            {
                _oDatosAgrupa._InsertarVencimientosFPago();
            }
        }
        /// <summary>
        /// Meses completos can only be checked when a payment code exists and the giros mode is on.
        /// Otherwise the box is reverted and the object is not updated.
        /// </summary>
        private void ChkMesesCompletos_Click(object sender, EventArgs e)
        {
            if (chkMesesCompletos.Checked && (string.IsNullOrWhiteSpace(txtFormaPago._Codigo) || !chkVencimientosFPago.Checked))
            {
                brinoria.functions.FUNCTIONS._MessageBox($"Es necesario tener forma de pago informada y marcada la opción de 'Vencimientos según giros de la forma de pago'.", _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                chkMesesCompletos.Checked = false;
            }
            else
            {
                _oDatosAgrupa._FiltroMesesCompletos = chkMesesCompletos.Checked;
            }
        }

        /// <summary>
        /// Returns the FiltroVencimientos behind the current cell's row, or null when there is no
        /// current cell. The cast assumes the grid is bound to _listaVencimientos.
        /// </summary>
        private FiltroVencimientos ObtenerLineaVencimiento()
        {
            FiltroVencimientos oLinia = null;
            if (mantegridVencimientos._Grid.CurrentCell != null)
            {
                DataGridViewCell dgvCurrentCel = mantegridVencimientos._Grid.CurrentCell;

                if (dgvCurrentCel != null)
                    oLinia = (FiltroVencimientos)dgvCurrentCel.OwningRow.DataBoundItem;

            }

            return oLinia;
        }

        /// <summary>
        /// The keys are enum descriptions, so two values with the same description would make
        /// Dictionary.Add throw. ToList yields KeyValuePair items, which is why DisplayMember and
        /// ValueMember are "Key" and "Value".
        /// </summary>
        private void ComboVencimientos()
        {
            var dictionary = new Dictionary<string, TipoCalculoVencim>();
            foreach (TipoCalculoVencim enumValue in Enum.GetValues(typeof(TipoCalculoVencim)))
                dictionary.Add(FUNCTIONS._GetEnumDescription(enumValue), enumValue);

            ewCmbVencimientos.DisplayMember = "Key";
            ewCmbVencimientos.ValueMember = "Value";

            ewCmbVencimientos.DataSource = dictionary.ToList();

        }

        /// <summary>
        /// Uses the same description-to-value pattern as ComboVencimientos.
        /// </summary>
        private void ComboCuentas()
        {
            var dictionary = new Dictionary<string, TipoAsignarCuenta>();

            foreach (TipoAsignarCuenta enumValue in Enum.GetValues(typeof(TipoAsignarCuenta)))
                dictionary.Add(FUNCTIONS._GetEnumDescription(enumValue), enumValue);

            ewCmbAsignarCuenta.DisplayMember = "Key";
            ewCmbAsignarCuenta.ValueMember = "Value";

            ewCmbAsignarCuenta.DataSource = dictionary.ToList();
        }

        /// <summary>
        /// Uses the same description-to-value pattern as ComboVencimientos.
        /// </summary>
        private void ComboMandatos()
        {
            var dictionary = new Dictionary<string, TipoAsignarMandato>();

            foreach (TipoAsignarMandato enumValue in Enum.GetValues(typeof(TipoAsignarMandato)))
                dictionary.Add(FUNCTIONS._GetEnumDescription(enumValue), enumValue);

            ewCmbAsignarMandato.DisplayMember = "Key";
            ewCmbAsignarMandato.ValueMember = "Value";

            ewCmbAsignarMandato.DataSource = dictionary.ToList();
        }

        #endregion

        /// <summary>
        /// A new grid row is created through the data object, which adds the due date to the bound
        /// list, instead of the grid adding it.
        /// </summary>
        private void mantegridVencimientos__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _oDatosAgrupa._AddVencimiento();

        }

        /// <summary>
        /// Setting tlOk to false cancels the delete. The checks run in order: generated mode blocks
        /// every delete, then the last remaining due date is protected. Otherwise the row under the
        /// current cell, not tdgvRowDelete, is removed through the data object.
        /// </summary>
        private void mantegridVencimientos__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (!string.IsNullOrWhiteSpace(txtFormaPago._Codigo) && chkVencimientosFPago.Checked)
            {
                brinoria.functions.FUNCTIONS._MessageBox($"No se pueden eliminar vencimientos con la forma de pago ya informada.", _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
            }
            else if (_oDatosAgrupa._listaVencimientos.Count == 1)
            {
                brinoria.functions.FUNCTIONS._MessageBox($"No se pueden eliminar todos los vencimientos.", _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
            }

            else if (mantegridVencimientos._Grid.CurrentCell != null)
            {
                FiltroVencimientos oLinia = ObtenerLineaVencimiento();
                if (oLinia != null)
                    _oDatosAgrupa._DeleteVencimiento(oLinia);
            }
        }

        /// <summary>
        /// In generated mode, both appending and inserting are refused. tlInsert does not change
        /// the outcome.
        /// </summary>
        private void mantegridVencimientos__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (!string.IsNullOrWhiteSpace(txtFormaPago._Codigo) && chkVencimientosFPago.Checked)
            {
                brinoria.functions.FUNCTIONS._MessageBox($"No se pueden añadir vencimientos con la forma de pago ya informada.", _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
            }
        }

        /// <summary>
        /// Cancelling the edit keeps generated due dates from being hand-edited, so in that mode
        /// they change only when the data object regenerates them.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtFormaPago._Codigo) && chkVencimientosFPago.Checked)
            {
                brinoria.functions.FUNCTIONS._MessageBox($"No se pueden modificar los vencimientos con la forma de pago ya informada.", _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }
    }
}
