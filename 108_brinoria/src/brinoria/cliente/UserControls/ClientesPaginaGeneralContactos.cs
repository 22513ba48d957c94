/*
 * A client-maintenance tab that edits the client's Facebook and Twitter fields, a Microsoft 365
 * sync flag, and the client's contact list in the mtgContactos grid, which is attached to the
 * client's contact relation. The constructor wires the handlers, stores the maintenance object and
 * form, then sizes and filters the grid. _Binding binds the text boxes and check box, resets the
 * type filter and redraws the social icons. Changes are pushed to two observer lists: social media
 * observers when a text box is validated, and contact observers when the default contact, or its
 * phone or person, changes. With _lTorbetro the social media block, the sync option and the type
 * filter are hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using brinoria.objetos;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos.UserControls;
using brinoria.cliente.Forms;


namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaGeneralContactos : PaginaManteBase, ITabMante, IObservable<CambioDatosSocialMediaCliente>,IObservable<CambioDatosContactosCliente>
    {
        

        /// <summary>
        /// When true, _Binding calls ReBindearControlPropiedadMante instead of
        /// bindearControlPropiedadMante. It also attaches the grid to the contact relation if the
        /// grid is not attached yet.
        /// </summary>
        public bool _FromCuentasContables = false;
        /// <summary>
        /// Filled by Subscribe and emptied by UnSubscribe. It is read by the Validated handlers of
        /// the two social media text boxes.
        /// </summary>
        protected List<IObserver<CambioDatosSocialMediaCliente>> _lisObservadoresCambioDatosSocialMediaCliente = new List<IObserver<CambioDatosSocialMediaCliente>>();
        /// <summary>
        /// Each observer is stored at most once. Subscribing the same observer again leaves the
        /// count unchanged and only writes the same reference back into its existing slot.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioDatosSocialMediaCliente> toObservador)
        {
            if (!_lisObservadoresCambioDatosSocialMediaCliente.Contains(toObservador))
            {
                _lisObservadoresCambioDatosSocialMediaCliente.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioDatosSocialMediaCliente[_lisObservadoresCambioDatosSocialMediaCliente.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioDatosSocialMediaCliente as IDisposable;
        }
        /// <summary>
        /// Removing an observer that was never subscribed does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioDatosSocialMediaCliente> toObservador)
        {
            if (_lisObservadoresCambioDatosSocialMediaCliente.Contains(toObservador))
            {
                _lisObservadoresCambioDatosSocialMediaCliente.Remove(toObservador);
            }
        }
        /// <summary>
        /// Contact observers, notified from the _Predet commit in the dirty-state handler and from
        /// cell value changes on the default contact.
        /// </summary>
        protected List<IObserver<CambioDatosContactosCliente>> _lisObservadoresCambioDatosContactosCliente = new List<IObserver<CambioDatosContactosCliente>>();
        public IDisposable Subscribe(IObserver<CambioDatosContactosCliente> toObservador)
        {
            if (!_lisObservadoresCambioDatosContactosCliente.Contains(toObservador))
            {
                _lisObservadoresCambioDatosContactosCliente.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioDatosContactosCliente[_lisObservadoresCambioDatosContactosCliente.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioDatosContactosCliente as IDisposable;
        }
        public void UnSubscribe(IObserver<CambioDatosContactosCliente> toObservador)
        {
            if (_lisObservadoresCambioDatosContactosCliente.Contains(toObservador))
            {
                _lisObservadoresCambioDatosContactosCliente.Remove(toObservador);
            }
        }

        /// <summary>
        /// This is an explicit cast, so it throws InvalidCastException when _ewMante holds a
        /// maintenance object that is not a Cliente.
        /// </summary>
        public Cliente _oCliente { get { return (Cliente)_ewMante; } }
        public string _Cliente { get { return _ewMante._Codigo; } }

        /// <summary>
        /// Builds the controls only. No handlers are attached and _ewMante is not assigned here.
        /// </summary>
        public ClientesPaginaGeneralContactos() { InitializeComponent(); }

        /// <summary>
        /// Order matters: eventosControles does not read _ewMante, but constructorVarios reads
        /// _oCliente, so it must run after _ewMante is assigned.
        /// </summary>
        public ClientesPaginaGeneralContactos(ewMante toCliente, FormBase loForm = null)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toCliente;
                _oForm = loForm;
                constructorVarios();
            }
        }

        void constructorVarios()
        {
            // With _lTorbetro the social media block, sync option and type filter are hidden, and the
            // grid grows by their height to fill the gap.
            if (_lTorbetro)
            {
                ewFlowPanelDatosContactoSocialMedia.Visible = false;
                chkSyncContact.Visible = false;
                ewlabelTipoContacto.Visible = false;
                ewComboTipo.Visible = false;
                // With the designer sizes, the grid grows by 105 (social media panel) plus 21
                // (check box), so its height goes from 323 to 449.
                mtgContactos.Height += ewFlowPanelDatosContactoSocialMedia.Height + chkSyncContact.Height;
            }
            else
            {
                // Maps each enum value's description to the value itself. Dictionary.Add throws
                // ArgumentException if two values share a description. The combo then receives
                // KeyValuePair items, so "Key" is shown and "Value" is the enum that
                // refreshContactos casts back from SelectedValue.
                Dictionary<string, Cliente.ContacTelefs.Tipo> lDicTipo = new Dictionary<string, Cliente.ContacTelefs.Tipo>();
                foreach (Cliente.ContacTelefs.Tipo lTipo in Enum.GetValues(typeof(Cliente.ContacTelefs.Tipo)))
                {
                    lDicTipo.Add(lTipo.__GetDescription(), lTipo);
                }
                ewComboTipo.DisplayMember = "Key";
                ewComboTipo.ValueMember = "Value";
                ewComboTipo.DataSource = lDicTipo.ToList();
            }
            // The grid is linked to the relation only once. If a grid is already set, the
            // DataError handler is not added a second time.
            Cliente.ContacTelefs lTRel = _oCliente._TRelContacTelefs;
            if (lTRel._Grid == null)
            {
                lTRel._Grid = mtgContactos;
                mtgContactos._Grid.DataError += new DataGridViewDataErrorEventHandler(ewGrid_DataError);

            }
            // With _lTorbetro the type column, notes and social columns are not sized, as that mode
            // shows only the basic contact columns.
            if (_lTorbetro)
            {
                // Each name must match a grid column. The string indexer returns null for an
                // unknown name, and setting Width on null then throws.
                mtgContactos._Grid.Columns["_Predet"].Width = 60;
                mtgContactos._Grid.Columns["_Persona"].Width = 240;
                mtgContactos._Grid.Columns["_Cargo"].Width = 130;
                mtgContactos._Grid.Columns["_Telefono"].Width = 110;
                mtgContactos._Grid.Columns["_Email"].Width = 300;
            }
            else
            {
                mtgContactos._Grid.Columns["_TipoCombo"].Width = 80;
                mtgContactos._Grid.Columns["_Predet"].Width = 60;
                mtgContactos._Grid.Columns["_Persona"].Width = 150;
                mtgContactos._Grid.Columns["_Cargo"].Width = 130;
                mtgContactos._Grid.Columns["_Telefono"].Width = 110;
                mtgContactos._Grid.Columns["_Observa"].Width = 105;
                mtgContactos._Grid.Columns["_Email"].Width = 250;
                mtgContactos._Grid.Columns["_Facebook"].Width = 350;
                mtgContactos._Grid.Columns["_Twitter"].Width = 350;
            }
            mantegridAjustesColumnas(mtgContactos);
            //Ajustem la pantalla en resolucio inferior a 1024x900
            Rectangle resolution = Screen.PrimaryScreen.Bounds;
            // For example, a primary screen 768 pixels high qualifies, so the grid loses 45 pixels
            // and the check box moves up 45. In _lTorbetro mode the grid goes 323 → 449 → 404. The
            // primary screen is measured, not the screen the form is shown on.
            if (resolution.Height <= 900)
            {
                mtgContactos.Height -= 45;
                chkSyncContact.Top -= 45;
            }
            // The Microsoft 365 option is hidden unless the current company (wc_empresa) passes
            // _EmpresaContact, whatever _lTorbetro says.
            if (!FUNCTIONS._EmpresaContact(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))))
            {
                chkSyncContact.Visible = false;
            }
        }

        /// <summary>
        /// The type filter and sync check box handlers are attached only when those controls are
        /// shown. The grid handlers are always attached.
        /// </summary>
        protected override void eventosControles()
        {
            if (!_lTorbetro)
            {
                ewComboTipo.SelectedIndexChanged += new EventHandler(ewComboTipo_SelectedIndexChanged);
                chkSyncContact.CheckedChanged += new EventHandler(chkSyncContact_CheckedChanged);
            }
            mtgContactos._Grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgContactos_CellClick);
            mtgContactos._Grid.CurrentCellDirtyStateChanged += new EventHandler(mtgContactos_CurrentCellDirtyStateChanged);
            mtgContactos._Grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.mtgContactos_CellValueChanged);
            mtgContactos._Row_Delete_After += new Mantegrid._Row_Delete_After_Handler(mtgContactos__Row_Delete_After);

            // Validated fires after focus leaves the box and validation passes. Observers
            // therefore get the whole new text once per edit, not on each keystroke.
            ewtxtFaceBook.Validated += (object sender, EventArgs e2) => {
                    _lisObservadoresCambioDatosSocialMediaCliente.ForEach(
                        delegate (IObserver<CambioDatosSocialMediaCliente> loEle)
                        {
                            loEle.OnNext(new CambioDatosSocialMediaCliente(this, CambioDatosSocialMediaCliente.CampoActualizar.FaceBook, ((ewtextbox)sender).Text, ""));
                        });
            };
            // Same as the Facebook handler, tagged with the Twitter field.
            ewtxtTwitter.Validated += (object sender, EventArgs e2) => {
                    _lisObservadoresCambioDatosSocialMediaCliente.ForEach(
                        delegate (IObserver<CambioDatosSocialMediaCliente> loEle)
                        {
                            loEle.OnNext(new CambioDatosSocialMediaCliente(this, CambioDatosSocialMediaCliente.CampoActualizar.Twitter, ((ewtextbox)sender).Text, ""));
                        });
            };
        }




        /// <summary>
        /// Only in _lSage50 without _lTorbetro the Twitter and Facebook cells are swapped for
        /// text-and-image cells so each link shows its icon. DoEvents lets the grid repaint the new
        /// cells.
        /// </summary>
        void refreshSocialIconsContactos()
        {
            if (_lSage50 && !_lTorbetro)
            {
                foreach (DataGridViewRow lRow in mtgContactos._Grid.Rows)
                {
                    // This runs on every _Binding, so every row's cells are replaced again each
                    // time the page is rebound.
                    lRow.Cells["_Twitter"] = new Mantegrid.ewDataGridViewTextAndImageCell();
                    ((Mantegrid.ewDataGridViewTextAndImageCell)lRow.Cells["_Twitter"]).Image = global::brinoria.images.Properties.Resources.twitter_16;
                    lRow.Cells["_Facebook"] = new Mantegrid.ewDataGridViewTextAndImageCell();
                    ((Mantegrid.ewDataGridViewTextAndImageCell)lRow.Cells["_Facebook"]).Image = global::brinoria.images.Properties.Resources.facebook_16;
                }
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Reapplies the row filter for the newly chosen type.
        /// </summary>
        void ewComboTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshContactos();
        }

        /// <summary>
        /// _BloquearControles disables the check box in read-only mode, so the warning never shows
        /// then. The state test keeps the warning from appearing when a record is only being shown
        /// and the binding sets Checked.
        /// </summary>
        private void chkSyncContact_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox lcheck = (ewcheckbox)sender;
            if (lcheck.Enabled)
            {
                //El usuario esta en el proceso de añadir o modificar un contacto. Solo mostramos el mensaje si quita el check de la sincronización
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (!lcheck.Checked)
                    {
                        FUNCTIONS._MessageBox("Si no desea que los datos del contacto sean visibles desde Sage Apps debe" +
                                              " reiniciar la sincronización mediante el botón situado en el apartado de Sage Apps" +
                                              " del mantenimiento de Grupos de Empresa", "Reiniciar Sage Apps", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Setting ThrowException to false stops the grid from raising the formatting or parsing
        /// exception, so a bad cell value does not interrupt the user.
        /// </summary>
        void ewGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView lDataGridView = (DataGridView)sender;
            e.ThrowException = false;
        }

        /// <summary>
        /// Clicks on header rows (row index -1) are ignored. Links open only while a record is
        /// being shown, so clicking a Facebook or Twitter cell while editing just edits it.
        /// </summary>
        protected void mtgContactos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    string lsColumn = ((ewgrid)sender).Columns[e.ColumnIndex].Name;
                    switch (lsColumn)
                    {
                        case "_Facebook":
                            FUNCTIONS._ShowFacebook(((ewgrid)sender).Rows[e.RowIndex].Cells["_Facebook"].Value.ToString().Trim());
                            break;
                        case "_Twitter":
                            FUNCTIONS._ShowTwitter(((ewgrid)sender).Rows[e.RowIndex].Cells["_Twitter"].Value.ToString().Trim());
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// While a check box cell is being edited, its Value still holds the committed value. If
        /// that value is true, the user is unchecking the default contact, and the edit is
        /// cancelled. The default can only move by checking another row.
        /// </summary>
        void mtgContactos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //si ha cambiado la columna predeterminado
            if (mtgContactos._Grid.Columns[mtgContactos._Grid.CurrentCell.ColumnIndex].Name == "_Predet" && mtgContactos._Grid.IsCurrentCellDirty)
            {
                if (Convert.ToBoolean(mtgContactos._Grid.Rows[mtgContactos._Grid.CurrentCell.RowIndex].Cells[mtgContactos._Grid.CurrentCell.ColumnIndex].Value))
                {
                    mtgContactos._Grid.CancelEdit();
                }
                else
                {
                    // Committing at once makes CellValueChanged fire immediately. Without it, a
                    // check box change would wait until the cell is left. _Binding then refreshes
                    // the bound controls.
                    mtgContactos._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);
                    _lisObservadoresCambioDatosContactosCliente.ForEach(
                    delegate (IObserver<CambioDatosContactosCliente> loEle)
                    {
                        loEle.OnNext(new CambioDatosContactosCliente(this, _oCliente._TRelContacTelefs));
                    });
                    _Binding();
                }
            }
            // Commits a dirty _Cargo value straight away so the bound item gets it without the
            // user leaving the cell.
            if (mtgContactos._Grid.CurrentCell != null && mtgContactos._Grid.Columns[mtgContactos._Grid.CurrentCell.ColumnIndex].Name == "_Cargo" && mtgContactos._Grid.IsCurrentCellDirty)
            {
                mtgContactos._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Example: contacts A (default) and B. Checking B commits through the dirty-state handler
        /// and arrives here with B._Predet true. Every contact is cleared, B is set again, the
        /// client's email becomes B's email, and contact observers are notified.
        /// </summary>
        void mtgContactos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            Cliente.ContacTelefs.ContacTelef lEle = (Cliente.ContacTelefs.ContacTelef)mtgContactos._Grid.Rows[e.RowIndex].DataBoundItem;
            if (mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Predet")
            {
                // A snapshot of the relation's items. Only their _Predet flags change, not the
                // collection.
                List<Cliente.ContacTelefs.ContacTelef> contactos = _oCliente._TRelContacTelefs._Items.ToList();

                if (lEle._Predet)
                {
                    foreach (Cliente.ContacTelefs.ContacTelef oEle in contactos)
                    {
                        oEle._Predet = false;
                    }
                    lEle._Predet = true;
                    _oCliente._Email = lEle._Email;
                }
                _lisObservadoresCambioDatosContactosCliente.ForEach(
                delegate (IObserver<CambioDatosContactosCliente> loEle)
                {
                    loEle.OnNext(new CambioDatosContactosCliente(this, _oCliente._TRelContacTelefs));
                }); 
            }

            // Keeps the client's email in step with the email of the default contact.
            if (mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Email" && lEle._Predet)
            {
                _oCliente._Email = lEle._Email;
            }

            // Phone and person changes are reported only for the default contact. Edits to other
            // rows notify no one.
            if (mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Telefono" && lEle._Predet)
            {
                _lisObservadoresCambioDatosContactosCliente.ForEach(
               delegate (IObserver<CambioDatosContactosCliente> loEle)
               {
                   loEle.OnNext(new CambioDatosContactosCliente(this, _oCliente._TRelContacTelefs));
               });
            }
            if (mtgContactos._Grid.Columns[e.ColumnIndex].Name == "_Persona" && lEle._Predet)
            {
                _lisObservadoresCambioDatosContactosCliente.ForEach(
               delegate (IObserver<CambioDatosContactosCliente> loEle)
               {
                   loEle.OnNext(new CambioDatosContactosCliente(this, _oCliente._TRelContacTelefs));
               });
            }
        }

        /// <summary>
        /// After a delete, the type filter is reapplied so the remaining rows keep the visibility
        /// the filter sets. It is skipped in _lTorbetro, where the combo has no data source.
        /// </summary>
        void mtgContactos__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            if (!_lTorbetro)
                refreshContactos();
        }

        void refreshContactos()
        {
            if (mtgContactos._Grid != null)
            {
                Cliente.ContacTelefs.Tipo lType = (Cliente.ContacTelefs.Tipo)ewComboTipo.SelectedValue;
                mtgContactos._Grid.CurrentCell = null;
                foreach (DataGridViewRow lRow in mtgContactos._Grid.Rows)
                {
                    Cliente.ContacTelefs.ContacTelef lEle = (Cliente.ContacTelefs.ContacTelef)lRow.DataBoundItem;
                    lRow.Visible = (lType == Cliente.ContacTelefs.Tipo.Todos) || (lEle._Tipo == Convert.ToInt32(lType));
                }
            }
        }

        /// <summary>
        /// Text boxes and grid become read-only while the check box and filter are disabled,
        /// keeping both sets in step.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewtxtFaceBook.ReadOnly = llReadOnlyPaginas;
            ewtxtTwitter.ReadOnly = llReadOnlyPaginas;
            mtgContactos._ReadOnly = llReadOnlyPaginas;
            chkSyncContact.Enabled = !llReadOnlyPaginas;
            ewComboTipo.Enabled = !llReadOnlyPaginas;
            if (!_lTorbetro && ewComboTipo.Items.Count > 0)
            {
                if (llReadOnlyPaginas)
                {
                    // Selecting index 0 raises SelectedIndexChanged, which reruns
                    // refreshContactos, so a locked page lists every contact.
                    ewComboTipo.SelectedIndex = 0; //todos
                }
            }
        }

        /// <summary>
        /// Each of the three controls is bound on the first load, or rebound in the cuentas
        /// contables case.
        /// </summary>
        public override void _Binding()
        {
            if (!_FromCuentasContables)
            {
                bindearControlPropiedadMante(ewtxtFaceBook, _ewMante, "Text", "_Facebook");
            }
            else
            {
                ReBindearControlPropiedadMante(ewtxtFaceBook, _ewMante, "Text", "_Facebook");
            }
            // The text box limits come from the maintenance object's field lengths, so longer
            // input is cut at entry.
            ewtxtFaceBook.MaxLength = _ewMante._GetMaxLength("Facebook");

            if (!_FromCuentasContables)
            {
                bindearControlPropiedadMante(ewtxtTwitter, _ewMante, "Text", "_Twitter");
            }
            else
            {
                ReBindearControlPropiedadMante(ewtxtTwitter, _ewMante, "Text", "_Twitter");
            }
            ewtxtTwitter.MaxLength = _ewMante._GetMaxLength("Twitter");
            if (!_FromCuentasContables)
            {
                bindearControlPropiedadMante(chkSyncContact, _ewMante, "Checked", "_Sync_ctc");
            }
            else
            {
                ReBindearControlPropiedadMante(chkSyncContact, _ewMante, "Checked", "_Sync_ctc");
            }
            if (!_lTorbetro && ewComboTipo.Items.Count > 0)
            {
                // This also fires SelectedIndexChanged, so the rows are refiltered to show all
                // contacts after each bind.
                ewComboTipo.SelectedIndex = 0; //todos
            }
            refreshSocialIconsContactos();

            Cliente.ContacTelefs lTRel = _oCliente._TRelContacTelefs;
            // In the cuentas contables case the grid may not be linked yet. This links it once,
            // with the same DataError handler constructorVarios adds.
            if (_FromCuentasContables && lTRel._Grid == null)
            {
                lTRel._Grid = mtgContactos;
                mtgContactos._Grid.DataError += new DataGridViewDataErrorEventHandler(ewGrid_DataError);
            }
        }
        

    }

}
