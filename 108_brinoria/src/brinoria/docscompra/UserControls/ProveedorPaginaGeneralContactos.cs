/*
 * Implements a supplier maintenance page that edits the supplier's Facebook and Twitter fields, a
 * contacts grid filtered by a type combo, and a sync check box, and reports edits to two separate
 * observer lists. Use the constructor that takes the maintained object: it wires the event
 * handlers, stores `_ewMante` and sets up the grid and combo, so `_oProveedor` is usable from then
 * on. `_Binding` is called afterwards to bind the controls and reset the filter. Social-media
 * observers are notified when a text box passes validation. Contact observers are notified when
 * the default flag changes, or when the phone or person of the default contact changes.
 */
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaGeneralContactos : PaginaManteBase, ITabMante, IObservable<CambioDatosSocialMediaProveedor>, IObservable<CambioDatosContactosProveedor>
    {
        /// <summary>
        /// Observers of social-media edits. `Subscribe` and `UnSubscribe` manage this list, and the
        /// `Validated` handlers walk it synchronously in subscription order.
        /// </summary>
        protected List<IObserver<CambioDatosSocialMediaProveedor>> _lisObservadoresCambioDatosSocialMediaProveedor = new List<IObserver<CambioDatosSocialMediaProveedor>>();
        /// <summary>
        /// Observers of contact edits, notified synchronously from the grid handlers with the
        /// supplier's whole contact collection, not just the changed row.
        /// </summary>
        protected List<IObserver<CambioDatosContactosProveedor>> _lisObservadoresCambioDatosContactosProveedor = new List<IObserver<CambioDatosContactosProveedor>>();
        /// <summary>
        /// When true, `_Binding` uses the rebinding helpers, and it attaches this grid to the
        /// contact collection if no grid is attached yet.
        /// </summary>
        public bool _FromCuentasContables = false;

        /// <summary>
        /// Adds the observer once; a repeat subscription overwrites the same slot, so the list
        /// never holds duplicates. `List&lt;T&gt;` does not implement `IDisposable`, so the `as`
        /// cast yields null, and callers detach through `UnSubscribe`.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioDatosSocialMediaProveedor> toObservador)
        {
            if (!_lisObservadoresCambioDatosSocialMediaProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosSocialMediaProveedor.Add(toObservador);
            else
                _lisObservadoresCambioDatosSocialMediaProveedor[_lisObservadoresCambioDatosSocialMediaProveedor.IndexOf(toObservador)] = toObservador;
            return _lisObservadoresCambioDatosSocialMediaProveedor as IDisposable;
        }

        /// <summary>
        /// Removing an observer that was never subscribed does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioDatosSocialMediaProveedor> toObservador)
        {
            if (_lisObservadoresCambioDatosSocialMediaProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosSocialMediaProveedor.Remove(toObservador);
        }

        /// <summary>
        /// Same rules as the social-media overload: no duplicates, and the returned value is the
        /// list under an `as IDisposable` cast.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioDatosContactosProveedor> toObservador)
        {
            if (!_lisObservadoresCambioDatosContactosProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosContactosProveedor.Add(toObservador);
            else
                _lisObservadoresCambioDatosContactosProveedor[_lisObservadoresCambioDatosContactosProveedor.IndexOf(toObservador)] = toObservador;
            return _lisObservadoresCambioDatosContactosProveedor as IDisposable;
        }

        public void UnSubscribe(IObserver<CambioDatosContactosProveedor> toObservador)
        {
            if (_lisObservadoresCambioDatosContactosProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosContactosProveedor.Remove(toObservador);
        }

        /// <summary>
        /// Casts the maintained object, so anything other than a `Proveedor` in `_ewMante` throws
        /// `InvalidCastException` here.
        /// </summary>
        public Proveedor _oProveedor => (Proveedor)_ewMante;

        public string _Proveedor => _ewMante._Codigo;

        /// <summary>
        /// Only builds the controls; no handlers are wired and `_ewMante` stays unset.
        /// </summary>
        public ProveedorPaginaGeneralContactos()
        {
            InitializeComponent();
        }

        public ProveedorPaginaGeneralContactos(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();
            // At design time the page stops after building its controls, before touching handlers
            // or data.
            if (DesignMode)
                return;
            // Handlers are wired before the data source is set, so the combo's own setup already
            // goes through `ewComboTipo_SelectedIndexChanged`.
            eventosControles();
            _ewMante = toProveedor;
            _oForm = loForm;
            // Needs `_ewMante` already stored, because it reads `_oProveedor`.
            constructorVarios();
        }

        private void constructorVarios()
        {
            // On screens at most 900 pixels tall the grid loses 45 pixels of height.
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
                mtgContactos.Height -= 45;
            Proveedor.ContacTelefs contacTelefs = _oProveedor._TRelContacTelefs;
            // An existing grid on the collection is kept; this page only claims it when none is
            // set.
            if (contacTelefs._Grid == null)
                contacTelefs._Grid = this.mtgContactos;
            mtgContactos._Grid.__AutoSizeColumnsMode();
            mtgContactos._Grid.Columns["_Cargo"].Width = 210;
            mtgContactos._Grid.Columns["_TipoCombo"].Width = 80;
            mtgContactos._Grid.Columns["_Telefono"].Width = 110;
            // Maps each enum value's description to the value. Two values with the same
            // description would make `Dictionary.Add` throw `ArgumentException`.
            Dictionary<string, Proveedor.ContacTelefs.Tipo> source = new Dictionary<string, Proveedor.ContacTelefs.Tipo>();
            foreach (Proveedor.ContacTelefs.Tipo obj in Enum.GetValues(typeof(Proveedor.ContacTelefs.Tipo)))
                source.Add(obj.__GetDescription(), obj);
            this.ewComboTipo.DisplayMember = "Key";
            this.ewComboTipo.ValueMember = "Value";
            this.ewComboTipo.DataSource = source.ToList<KeyValuePair<string, Proveedor.ContacTelefs.Tipo>>();
            // The sync check box stays visible only when `_EmpresaContact` accepts the current
            // company code read from the `wc_empresa` global variable.
            if (FUNCTIONS._EmpresaContact(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))))
                return;
            chkSyncContact.Visible = false;
        }

        protected override void eventosControles()
        {
            mtgContactos._Grid.DataError += new DataGridViewDataErrorEventHandler(ewGrid_DataError);
            mtgContactos._Grid.CellClick += new DataGridViewCellEventHandler(mtgContactos_CellClick);
            mtgContactos._Grid.CurrentCellDirtyStateChanged += new EventHandler(mtgContactos_CurrentCellDirtyStateChanged);
            mtgContactos._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgContactos_CellValueChanged);
            mtgContactos._Row_Delete_After += new Mantegrid._Row_Delete_After_Handler(mtgContactos__Row_Delete_After);
            ewComboTipo.SelectedIndexChanged += new EventHandler(ewComboTipo_SelectedIndexChanged);
            chkSyncContact.CheckedChanged += new EventHandler(chkSyncContact_CheckedChanged);
            // Each social-media notification carries the text box's current text and an empty
            // final argument.
            ewtxtFaceBook.Validated += (EventHandler)((sender, e2) => _lisObservadoresCambioDatosSocialMediaProveedor.ForEach((Action<IObserver<CambioDatosSocialMediaProveedor>>)(loEle => loEle.OnNext(new CambioDatosSocialMediaProveedor((object)this, CambioDatosSocialMediaProveedor.CampoActualizar.FaceBook, ((ewtextbox)sender).Text, "")))));
            ewtxtTwitter.Validated += (EventHandler)((sender, e2) => _lisObservadoresCambioDatosSocialMediaProveedor.ForEach((Action<IObserver<CambioDatosSocialMediaProveedor>>)(loEle => loEle.OnNext(new CambioDatosSocialMediaProveedor((object)this, CambioDatosSocialMediaProveedor.CampoActualizar.Twitter, ((ewtextbox)sender).Text, "")))));
        }

        private void chkSyncContact_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox ewcheckbox = (ewcheckbox)sender;
            // The notice appears only when the box is enabled, the record is being edited or
            // entered, and the box has just been unchecked. Checking it, or any change in display
            // mode, returns silently.
            if (!ewcheckbox.Enabled || _ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo || ewcheckbox.Checked)
                return;
            FUNCTIONS._MessageBox("Si no desea que los datos del contacto sean visibles desde Sage Apps debe reiniciar la sincronización mediante el botón situado en el apartado de Sage Apps del mantenimiento de Grupos de Empresa", "Reiniciar Sage Apps", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void ewComboTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshContactos();
        }

        private void mtgContactos__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            refreshContactos();
        }

        private void refreshContactos()
        {
            // Guards against a grid that has no inner grid yet.
            if (mtgContactos._Grid == null)
                return;
            Proveedor.ContacTelefs.Tipo selectedValue = (Proveedor.ContacTelefs.Tipo)ewComboTipo.SelectedValue;
            // A bound `DataGridView` row that holds the current cell cannot be made invisible, so
            // the current cell is cleared before rows are hidden.
            mtgContactos._Grid.CurrentCell = null;
            Proveedor.ContacTelefs.ContacTelef contacTelef;
            foreach (DataGridViewRow row in mtgContactos._Grid.Rows)
            {
                contacTelef = (Proveedor.ContacTelefs.ContacTelef)row.DataBoundItem;
                // The filter compares the contact's integer type with the enum's numeric value.
                // Todos shows every row, including those of unknown type.
                row.Visible = selectedValue == Proveedor.ContacTelefs.Tipo.Todos || contacTelef._Tipo == Convert.ToInt32(selectedValue);
            }
        }

        /// <summary>
        /// Keeps the supplier in step with the default contact. Checking `_Predet` clears the flag
        /// on every contact, sets it back on this one and copies this contact's email to the
        /// supplier. Observers are notified for any `_Predet` change, checked or unchecked.
        /// </summary>
        private void mtgContactos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Proveedor.ContacTelefs.ContacTelef dataBoundItem = (Proveedor.ContacTelefs.ContacTelef)mtgContactos._Grid.Rows[e.RowIndex].DataBoundItem;
            if (mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Predet")
            {
                // The list copies only references, so clearing `_Predet` through it changes the
                // contacts themselves, including this row, which is set again afterwards.
                List<Proveedor.ContacTelefs.ContacTelef> list = _oProveedor._TRelContacTelefs._Items.ToList<Proveedor.ContacTelefs.ContacTelef>();
                if (dataBoundItem._Predet)
                {
                    foreach (Proveedor.ContacTelefs.ContacTelef contacTelef in list)
                        contacTelef._Predet = false;
                    dataBoundItem._Predet = true;
                    _oProveedor._Email = dataBoundItem._Email;
                }
                _lisObservadoresCambioDatosContactosProveedor.ForEach((Action<IObserver<CambioDatosContactosProveedor>>)(loEle => loEle.OnNext(new CambioDatosContactosProveedor((object)this, _oProveedor._TRelContacTelefs))));
            }
            // Email, phone and person edits matter only on the default contact. For example,
            // changing `_Telefono` on a non-default row notifies no one.
            if (mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Email" && dataBoundItem._Predet)
                _oProveedor._Email = dataBoundItem._Email;
            if (mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Telefono" && dataBoundItem._Predet)
                _lisObservadoresCambioDatosContactosProveedor.ForEach((Action<IObserver<CambioDatosContactosProveedor>>)(loEle => loEle.OnNext(new CambioDatosContactosProveedor((object)this, _oProveedor._TRelContacTelefs))));
            if (!(mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Persona") || !dataBoundItem._Predet)
                return;
            _lisObservadoresCambioDatosContactosProveedor.ForEach((Action<IObserver<CambioDatosContactosProveedor>>)(loEle => loEle.OnNext(new CambioDatosContactosProveedor((object)this, _oProveedor._TRelContacTelefs))));
        }

        private void mtgContactos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with `RowIndex` -1 and are ignored. Links open only while the
            // record is displayed, not during editing.
            if (e.RowIndex < 0 || _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
                return;
            string name = ((ewgrid)sender).Columns[e.ColumnIndex].Name;
            if (!(name == "_Facebook"))
            {
                if (!(name == "_Twitter"))
                    return;
                // A null cell value is passed as an empty string.
                FUNCTIONS._ShowTwitter(Convert.ToString(((ewgrid)sender).Rows[e.RowIndex].Cells["_Twitter"].Value).Trim());
            }
            else
                FUNCTIONS._ShowFacebook(Convert.ToString(((ewgrid)sender).Rows[e.RowIndex].Cells["_Facebook"].Value).Trim());
        }

        /// <summary>
        /// Handles the `_Predet` check box as soon as it is clicked. If the committed value is
        /// already true, the click would uncheck it, so the edit is cancelled and the default
        /// contact cannot be unset this way. Otherwise `EndEdit` commits the value, which raises
        /// `CellValueChanged` and clears the other defaults; observers are then notified again and
        /// the page is rebound.
        /// </summary>
        private void mtgContactos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (mtgContactos._Grid.Columns[mtgContactos._Grid.CurrentCell.ColumnIndex].Name == "_Predet" && mtgContactos._Grid.IsCurrentCellDirty)
            {
                if (Convert.ToBoolean(mtgContactos._Grid.Rows[mtgContactos._Grid.CurrentCell.RowIndex].Cells[mtgContactos._Grid.CurrentCell.ColumnIndex].Value))
                {
                    mtgContactos._Grid.CancelEdit();
                }
                else
                {
                    mtgContactos._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);
                    _lisObservadoresCambioDatosContactosProveedor.ForEach((Action<IObserver<CambioDatosContactosProveedor>>)(loEle => loEle.OnNext(new CambioDatosContactosProveedor((object)this, _oProveedor._TRelContacTelefs))));
                    _Binding();
                    return;
                }
            }
            if (!(mtgContactos._Grid.Columns[mtgContactos._Grid.CurrentCell.ColumnIndex].Name == "_Cargo") || !mtgContactos._Grid.IsCurrentCellDirty)
                return;
            // Committing a dirty `_Cargo` cell at once makes `CellValueChanged` fire immediately
            // instead of when the user leaves the cell.
            mtgContactos._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void ewGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Every grid data error is swallowed rather than thrown.
            e.ThrowException = false;
        }

        /// <summary>
        /// Replaces the `_Twitter` and `_Facebook` cells of every row with text-and-image cells
        /// carrying the matching 16-pixel icon. It runs on each `_Binding`, so the cells are
        /// rebuilt every time.
        /// </summary>
        private void refreshSocialIconsContactos()
        {
            foreach (DataGridViewRow row in mtgContactos._Grid.Rows)
            {
                row.Cells["_Twitter"] = new Mantegrid.ewDataGridViewTextAndImageCell();
                ((Mantegrid.ewDataGridViewTextAndImageCell)row.Cells["_Twitter"]).Image = brinoria.images.Properties.Resources.twitter_16;
                row.Cells["_Facebook"] = new Mantegrid.ewDataGridViewTextAndImageCell();
                ((Mantegrid.ewDataGridViewTextAndImageCell)row.Cells["_Facebook"]).Image = brinoria.images.Properties.Resources.facebook_16;
            }
            // Processes pending window messages before returning.
            Application.DoEvents();
        }

        /// <summary>
        /// Read-only mode locks the text boxes and the grid and disables the sync box and the type
        /// filter, so the filter cannot be changed while locked.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewtxtFaceBook.ReadOnly = llReadOnlyPaginas;
            ewtxtTwitter.ReadOnly = llReadOnlyPaginas;
            mtgContactos._ReadOnly = llReadOnlyPaginas;
            chkSyncContact.Enabled = !llReadOnlyPaginas;
            ewComboTipo.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Binds the Facebook, Twitter and sync controls to the supplier's `_Facebook`, `_Twitter`
        /// and `_Sync_ctc` properties. The rebinding helpers are used when the page comes from the
        /// accounts path.
        /// </summary>
        public override void _Binding()
        {
            if (!_FromCuentasContables)
                bindearControlPropiedadMante(ewtxtFaceBook, _ewMante, "Text", "_Facebook");
            else
                ReBindearControlPropiedadMante(ewtxtFaceBook, _ewMante, "Text", "_Facebook");
            // Text box limits follow the maintained object's field lengths.
            ewtxtFaceBook.MaxLength = _ewMante._GetMaxLength("_Facebook");
            if (!_FromCuentasContables)
                bindearControlPropiedadMante(ewtxtTwitter, _ewMante, "Text", "_Twitter");
            else
                ReBindearControlPropiedadMante(ewtxtTwitter, _ewMante, "Text", "_Twitter");
            ewtxtTwitter.MaxLength = _ewMante._GetMaxLength("_Twitter");
            if (!_FromCuentasContables)
                bindearControlPropiedadMante(chkSyncContact, _ewMante, "Checked", "_Sync_ctc");
            else
                ReBindearControlPropiedadMante(chkSyncContact, _ewMante, "Checked", "_Sync_ctc");
            // Resets the filter to the first enum value in declaration order; an empty combo keeps
            // its state.
            if (ewComboTipo.Items.Count > 0)
                ewComboTipo.SelectedIndex = 0;
            refreshSocialIconsContactos();
            Proveedor.ContacTelefs contacTelefs = _oProveedor._TRelContacTelefs;
            // The grid is attached here only on the accounts path, and only when the collection
            // has none.
            if (!_FromCuentasContables || contacTelefs._Grid != null)
                return;
            contacTelefs._Grid = this.mtgContactos;
        }

        /// <summary>
        /// Returns null for every name, so this page exposes no data through this call.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }
    }
}
