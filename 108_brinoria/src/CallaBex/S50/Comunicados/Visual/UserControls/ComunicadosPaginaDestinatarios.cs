/*
 * Edits the recipient page of a communication: a grid of recipients, two cascading combos that
 * choose where each recipient's email or postal destination comes from, a checkbox bound to
 * _ExcluirClientesBaja, and a colour legend. The page observes send-type and template
 * notifications, and each change resets the combos, reloads their lists and can rewrite the
 * destination column of every recipient through the entity's _ManteTRelDestinatarios object. The
 * combo handlers keep the previously committed value in the control's Tag: Enter stores it,
 * SelectedIndexChanged compares against it and updates it afterwards, and list reloads detach
 * handlers so rebinding is not taken as a user change. Row painting sets per-row text colours, and
 * each legend entry shows only once some row already carries its colour.
 */
using Microsoft.CSharp.RuntimeBinder;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;
using brinoria.botones;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    /// <summary>
    /// Builds on GridDestinatariosBase, which supplies mtgDestinatarios, ewcomboTipoDestinatarios
    /// and the import buttons used here, and receives CambioTipoEnvio and CambioPlantilla
    /// notifications through the two OnNext overloads.
    /// </summary>
    public class ComunicadosPaginaDestinatarios : GridDestinatariosBase, System.IObserver<CambioTipoEnvio>, System.IObserver<CambioPlantilla>
    {
        /// <summary>
        /// Designer container; Dispose disposes it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlblDestinoEnvioNivel1;
        /// <summary>
        /// Its caption is switched between "Tipo cargo:" and "Tipo dirección:" by
        /// visibilidadComboDestinoEnvio2.
        /// </summary>
        private ewlabel ewlblDestinoEnvioNivel2;
        /// <summary>
        /// Bound in _Binding to _ExcluirClientesBaja and shown only for Clientes and
        /// CuentasContables recipients.
        /// </summary>
        private ewcheckbox ewchExcluirDeBaja;
        /// <summary>
        /// First-level destination combo. Its values are the integer ids of the origin enums, and
        /// it is two-way bound to _DestinoEnvio1, so a new pick reaches the entity straight away.
        /// </summary>
        private ewcombobox ewcomboDestinoEnvioNivel1;
        /// <summary>
        /// Second-level combo. Its ValueMember is the name column, so _DestinoEnvio2 receives the
        /// cargo or address-type text rather than a number.
        /// </summary>
        private ewcombobox ewcomboDestinoEnvioNivel2;
        /// <summary>
        /// Legend swatch whose BackColor is both the colour painted on rows with a _FechaBaja and
        /// the colour searched for to decide whether this legend shows, so changing it changes both
        /// uses together.
        /// </summary>
        private Panel ShapeLeyendaCliBaja;
        protected ewlabel ewLblLeyendaCliBaja;
        protected ewlabel ewLblLeyendaFallido;
        /// <summary>
        /// Swatch whose BackColor is painted on rows that have a send date but no _Envio_Ok.
        /// </summary>
        private Panel ShapeLeyendaFallido;
        protected ewlabel ewLblLeyendaEnviado;
        /// <summary>
        /// Swatch whose BackColor is painted on rows that have a send date and _Envio_Ok.
        /// </summary>
        private Panel ShapeLeyendaEnviado;
        /// <summary>
        /// Lays out the four swatch/label legend pairs in one row along the bottom-left of the
        /// page.
        /// </summary>
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        /// <summary>
        /// Swatch for rows missing from the list configuration; it is used only with Listados
        /// templates.
        /// </summary>
        private Panel ShapeLeyendaNoListado;
        protected ewlabel ewLblLeyendaNoListado;

        /// <summary>
        /// Resets the first level to 1 and clears the second before storing the new send type, so
        /// the visibility check that follows sees level 1 at 1 and hides the second combo. Example:
        /// switching from EMail with level 1 at 2 to Impreso leaves level 1 at 1, hides the second
        /// combo, and reloads the first combo with the postal-address origins.
        /// </summary>
        public void OnNext(CambioTipoEnvio toCambioTipoEnvio)
        {
            _oComunicado._DestinoEnvio1 = 1;
            _oComunicado._DestinoEnvio2 = "";
            _oComunicado._TipoEnvio = toCambioTipoEnvio._TipoEnvio;
            // Visibility is decided from the reset values before the first-level list is rebuilt
            // for the new send type.
            this.visibilidadCombosDestinoEnvios();
            this.cargarComboDestinoEnvioPrimerNivel(toCambioTipoEnvio._TipoEnvio);
            // Retitles and resizes the _Destino column for the new send type.
            this.actualizarTituloColumnaDestino();

            // Destinations filled for the old send type no longer fit, so every recipient's
            // destination is cleared when at least one recipient exists. With no related object,
            // or with zero recipients, nothing is touched.
            if (_oComunicado._ManteTRelDestinatarios != null && _oComunicado._ManteTRelDestinatarios._NumeroDestinatarios > 0)
            {
                this.borrarDestinoTodosRegistros();
            }

            // Postal origin descriptions get a wider drop-down. With the designer width of 278, an
            // Impreso list opens at 348 while EMail keeps 278.
            ewcomboDestinoEnvioNivel1.DropDownWidth = toCambioTipoEnvio._TipoEnvio == TipoEnvioComunicados.EMail ? ewcomboDestinoEnvioNivel1.Width : ewcomboDestinoEnvioNivel1.Width + 70;
        }

        /// <summary>
        /// Completion and error notifications are ignored; only the OnNext overloads change the
        /// page.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Reacts to a template change only once the maintenance object, entity and form exist, and
        /// only while the record is being edited or entered new.
        /// </summary>
        public void OnNext(CambioPlantilla toCambioPlantilla)
        {
            if (_ewMante == null || _oEntidad == null || _oForm == null)
            {
                return;
            }

            if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                return;
            }

            // Read once; the three import buttons below are enabled only when this is false.
            bool llReadOnly = _oForm._ReadOnly;

            // Nothing happens unless the template change also changed the recipient type.
            if (toCambioPlantilla._CambioTipoDestinatarios)
            {
                // FicheroExterno recipients have no destination combos. The three import buttons
                // are enabled only when the form is writable and the entity's own
                // _TipoDestinatarios is also FicheroExterno, and the method stops there.
                if (_oComunicado._TipoDestinatarios == TipoDestinatarios.FicheroExterno)
                {
                    btImportar.Enabled = !llReadOnly && _oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno;
                    btElimRegImp.Enabled = !llReadOnly && _oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno;
                    btVerFichero.Enabled = !llReadOnly && _oEntidad._TipoDestinatarios == TipoDestinatarios.FicheroExterno;
                    return;
                }

                // Any other recipient type refreshes the checkbox, both combos' visibility, and
                // the first-level list for the current send type.
                this.visibilidadChkClientesBaja();
                this.visibilidadCombosDestinoEnvios();
                this.cargarComboDestinoEnvioPrimerNivel(_oComunicado._TipoEnvio);
            }
        }

        /// <summary>
        /// Casts the base maintenance object on every access. It yields null when _ewMante is null
        /// and throws an invalid cast if _ewMante holds another type.
        /// </summary>
        private Negocio.Clases.Comunicados _oComunicado
        {
            get { return (Negocio.Clases.Comunicados)this._ewMante; }
        }

        /// <summary>
        /// In the designer, where DesignMode is true, loading and event wiring are skipped.
        /// Otherwise both combos are loaded from the entity's current send and recipient types, and
        /// the combo handlers are attached.
        /// </summary>
        public ComunicadosPaginaDestinatarios()
        : base()
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                this.constructor();
                this.eventos();
            }
        }

        /// <summary>
        /// Passes the maintenance object and optional owning form to the base, then runs the same
        /// designer-aware setup as the parameterless constructor.
        /// </summary>
        public ComunicadosPaginaDestinatarios(ewMante toEntidad, FormBase toForm = null)
        : base(toEntidad, toForm)
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                this.constructor();
                this.eventos();
            }
        }

        /// <summary>
        /// Loads both combo levels from the entity's current send type, then replaces the designer
        /// legend colours. The row painter and legend visibility both read these BackColor values,
        /// so the row colours are defined here.
        /// </summary>
        private void constructor()
        {
            this.cargarComboDestinoEnvioPrimerNivel(_oComunicado._TipoEnvio);
            this.cargarComboDestinoEnvioSegundoNivel(_oComunicado._TipoEnvio);
            ShapeLeyendaEnviado.BackColor = Color.FromArgb(000, 138, 033);           // Verde
            ShapeLeyendaFallido.BackColor = Color.FromArgb(239, 103, 000);           // Naranja
            ShapeLeyendaCliBaja.BackColor = Color.FromArgb(205, 056, 075);           // Rojo
            ShapeLeyendaNoListado.BackColor = Color.FromArgb(000, 096, 167);         // Azul
        }

        /// <summary>
        /// Finalizer that unhooks the four combo handlers; Dispose does the same when disposing is
        /// true.
        /// </summary>
        ~ComunicadosPaginaDestinatarios()
        {
            this.liberarRecursos();
        }

        private void liberarRecursos()
        {
            // Each removal matches a subscription made in eventos.
            ewcomboDestinoEnvioNivel1.Enter -= new EventHandler(this.ewcomboDestinoEnvioNivel1_Enter);
            ewcomboDestinoEnvioNivel1.SelectedIndexChanged -= new EventHandler(this.ewcomboDestinoEnvioNivel1_SelectedIndexChanged);
            ewcomboDestinoEnvioNivel2.Enter -= new EventHandler(this.ewcomboDestinoEnvioNivel2_Enter);
            ewcomboDestinoEnvioNivel2.SelectedIndexChanged -= new EventHandler(this.ewcomboDestinoEnvioNivel2_SelectedIndexChanged);
        }

        /// <summary>
        /// After the base applies its lock, the two destination combos and the exclusion checkbox
        /// follow the maintenance state. They are editable (unless the pages are read-only) while
        /// editing or entering new, and disabled while waiting for a code or showing a record.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            base._BloquearControles(llReadOnlyPaginas);

            // Any state not listed keeps whatever enabling the base call left on these three
            // controls.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    ewcomboDestinoEnvioNivel1.Enabled = !llReadOnlyPaginas;
                    ewcomboDestinoEnvioNivel2.Enabled = !llReadOnlyPaginas;
                    ewchExcluirDeBaja.Enabled = !llReadOnlyPaginas;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    ewcomboDestinoEnvioNivel1.Enabled = !llReadOnlyPaginas;
                    ewcomboDestinoEnvioNivel2.Enabled = !llReadOnlyPaginas;
                    ewchExcluirDeBaja.Enabled = !llReadOnlyPaginas;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    ewcomboDestinoEnvioNivel1.Enabled = false;
                    ewcomboDestinoEnvioNivel2.Enabled = false;
                    ewchExcluirDeBaja.Enabled = false;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    ewcomboDestinoEnvioNivel1.Enabled = false;
                    ewcomboDestinoEnvioNivel2.Enabled = false;
                    ewchExcluirDeBaja.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Runs after the base binding. It refreshes visibility, reloads the combo lists for a
        /// saved record, binds or re-reads the combos and checkbox, and retitles the destination
        /// column.
        /// </summary>
        public override void _Binding()
        {
            base._Binding();

            this.visibilidadChkClientesBaja();
            this.visibilidadCombosDestinoEnvios();

            // The first combo applies to every recipient type except NoDefinido and
            // FicheroExterno; this is the same test as visibilidadComboDestinoEnvio1.
            bool llTipoDestToMostrarComboPorDefecto = (_oComunicado._TipoDestinatarios != TipoDestinatarios.NoDefinido &&
                                                       _oComunicado._TipoDestinatarios != TipoDestinatarios.FicheroExterno);

            // The second combo applies to Clientes, Proveedores and CuentasContables when EMail
            // uses first-level value 2 or Impreso uses value 3; this is the same test as
            // visibilidadComboDestinoEnvio2.
            bool llTipoDestToMostrarComboPorEligeirCargo = ((_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes ||
                                                             _oComunicado._TipoDestinatarios == TipoDestinatarios.Proveedores ||
                                                             _oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables) &&
                                                            ((_oComunicado._TipoEnvio == TipoEnvioComunicados.EMail && _oComunicado._DestinoEnvio1 == 2) ||
                                                             (_oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso && _oComunicado._DestinoEnvio1 == 3)));

            // Lists are reloaded only for a record that has a code and is in SinRegistro or
            // MostrandoRegistro. Saving and restoring _DestinoEnvio1 keeps the stored value in
            // case reassigning the DataSource moves the selection and the binding writes it back.
            if (llTipoDestToMostrarComboPorDefecto && !string.IsNullOrWhiteSpace(_oComunicado._Codigo))
            {
                if (_oComunicado._Estado == ewMante._EstadosMantenimiento.SinRegistro || _oComunicado._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    var l_DestinoEnvio1 = _oComunicado._DestinoEnvio1;
                    this.cargarComboDestinoEnvioPrimerNivel(_oComunicado._TipoEnvio);
                    _oComunicado._DestinoEnvio1 = l_DestinoEnvio1;
                }
            }

            // The same save-and-restore for the second level, whose list depends on the
            // first-level value restored just above.
            if (llTipoDestToMostrarComboPorEligeirCargo && !string.IsNullOrWhiteSpace(_oComunicado._Codigo))
            {
                if (_oComunicado._Estado == ewMante._EstadosMantenimiento.SinRegistro || _oComunicado._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    var l_DestinoEnvio2 = _oComunicado._DestinoEnvio2;
                    this.cargarComboDestinoEnvioSegundoNivel(_oComunicado._TipoEnvio);
                    _oComunicado._DestinoEnvio2 = l_DestinoEnvio2;
                }
            }

            // On later calls the binding already exists, so the entity value is pushed into the
            // control with ReadValue rather than added again. DataBindings refuses a second
            // binding to the same property. Index 0 is the only binding this page adds to the
            // combo.
            if (ewcomboDestinoEnvioNivel1.DataBindings["SelectedValue"] != null)
            {
                ewcomboDestinoEnvioNivel1.DataBindings[0].ReadValue();
            }
            else
            {
                // OnPropertyChanged pushes each selection straight into _DestinoEnvio1; the
                // level-one handler then reads the new choice from the entity, not from the combo.
                ewcomboDestinoEnvioNivel1.DataBindings.Add("SelectedValue", _ewMante, "_DestinoEnvio1", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            if (ewcomboDestinoEnvioNivel2.DataBindings["SelectedValue"] != null)
            {
                ewcomboDestinoEnvioNivel2.DataBindings[0].ReadValue();
            }
            else
            {
                // Binds the selected text, not an id, to _DestinoEnvio2, because the second
                // combo's ValueMember is the name column.
                ewcomboDestinoEnvioNivel2.DataBindings.Add("SelectedValue", _ewMante, "_DestinoEnvio2", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            // Done after binding so the header and width match the send type now shown.
            this.actualizarTituloColumnaDestino();

            if (ewchExcluirDeBaja.DataBindings["Checked"] != null) {
                ewchExcluirDeBaja.DataBindings[0].ReadValue();
            } else {
                // Bound like the combos, so toggling the box writes _ExcluirClientesBaja
                // immediately.
                ewchExcluirDeBaja.DataBindings.Add("Checked", _ewMante, "_ExcluirClientesBaja", true, DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        private void eventos()
        {
            // Each subscription here pairs with a removal in liberarRecursos.
            ewcomboDestinoEnvioNivel1.Enter += new EventHandler(this.ewcomboDestinoEnvioNivel1_Enter);
            ewcomboDestinoEnvioNivel1.SelectedIndexChanged += new EventHandler(this.ewcomboDestinoEnvioNivel1_SelectedIndexChanged);
            ewcomboDestinoEnvioNivel2.Enter += new EventHandler(this.ewcomboDestinoEnvioNivel2_Enter);
            ewcomboDestinoEnvioNivel2.SelectedIndexChanged += new EventHandler(this.ewcomboDestinoEnvioNivel2_SelectedIndexChanged);
        }

        /// <summary>
        /// Colours one row just before it paints, first from its send result and then from
        /// recipient-specific checks. The resulting ForeColor is what visibilidadChkClientesBaja
        /// searches for when showing legend entries.
        /// </summary>
        private void mtgDestinatarios__RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Skips header-row paints, which report a negative index, and paints that happen
            // before the entity exists.
            if (e.RowIndex < 0) return;
            if (_oComunicado == null) return;

            DataGridViewRow ldgvRow = mtgDestinatarios._Grid.Rows[e.RowIndex];  // La misma propiedad que grid en Mantegrid
            // obtiene la fila actual
            if (ldgvRow == null) return;

            bool llEnvioOk = false;
            bool llEnvioFallido = false;

            // extraer la fila (interface) del grid
            if (_oComunicado._TipoDestinatarios == TipoDestinatarios.FicheroExterno)
            {
                DestinatariosFicheroExterno.DestinatarioFicheroExterno loFila = (DestinatariosFicheroExterno.DestinatarioFicheroExterno)ldgvRow.DataBoundItem;
                llEnvioOk = loFila._FechaEnvio.HasValue && loFila._Envio_Ok;
                llEnvioFallido = loFila._FechaEnvio.HasValue && !loFila._Envio_Ok;
            }
            else
            {
                IDestinatario loFila = (IDestinatario)ldgvRow.DataBoundItem;
                llEnvioOk = loFila._FechaEnvio.HasValue && loFila._Envio_Ok;
                llEnvioFallido = loFila._FechaEnvio.HasValue && !loFila._Envio_Ok;
            }

            // A sent or failed row gets its legend colour and returns at once, so neither the
            // Listados check nor the legend refresh at the end runs for that row.
            if (llEnvioOk)                               // Si el destinatario si el destinatario tiene fecha de envio
            {                                            // y lo enviando correcto
                mtgDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = this.ShapeLeyendaEnviado.BackColor;     // Leyenda el color del destinatario 'Verde'
                return;
            }
            else if (llEnvioFallido)                     // Si el destinatario si el destinatario tiene fecha de envio
            {                                            // y lo enviando incorrecto
                mtgDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = this.ShapeLeyendaFallido.BackColor; // Leyenda el color del destinatario 'Naranja'
                return;
            }
            else
            {                                            // Si el destinatario no tiene fecha de envio

                // Unsent Clientes and CuentasContables rows are read dynamically for _FechaBaja.
                // Any value paints the row in the baja colour; otherwise it is black. Rows of
                // other types keep whatever ForeColor they already had.
                if (_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes || _oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables)                         // Si el tipo de destinatario es cliente
                {
                    dynamic loRow = ldgvRow.DataBoundItem;

                    if (loRow._FechaBaja != null)        // comprobar si el cliente tiene fecha de baja
                    {                                                               // leyenda el color del destinatario cliente de baja 'Rojo'
                        mtgDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = this.ShapeLeyendaCliBaja.BackColor;
                    }
                    else                                                            // si el cliente no tiene fecha de baja
                    {
                        // Row styles persist between paints, so resetting to black keeps a row
                        // from keeping the baja colour once its _FechaBaja is gone.
                        mtgDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                    }
                }
            }

            // For Listados templates only rows still black are checked further, so the baja colour
            // wins over the not-listed colour. A row that is not an IDestinatario, has a blank
            // code, or has a code present in the list configuration stays black; any other row
            // takes the not-listed colour.
            if (_oComunicado._TipoPlantilla == TipoPlantillaComunicados.Listados && IsBlack(mtgDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor)) {
                var loRow = ldgvRow.DataBoundItem as IDestinatario;
                if (loRow == null || string.IsNullOrEmpty(loRow._Codigo.Trim()) || _oComunicado._ConfiguracionComunicadosListados._ExisteDestinatarioListado(loRow._Codigo)) {
                    mtgDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                }
                else {
                    mtgDestinatarios._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = ShapeLeyendaNoListado.BackColor;
                }
            }

            // Re-evaluates legend visibility after each unsent row paints, so a newly coloured row
            // can reveal its legend entry.
            this.visibilidadChkClientesBaja();
        }

        /// <summary>
        /// Counts the system black, and also any colour whose Name is "0". That is the Name an
        /// unnamed colour with ARGB value zero, such as Color.Empty, reports, so a row whose
        /// ForeColor was never set also counts as black.
        /// </summary>
        private bool IsBlack(Color toColor) {
            return toColor == Color.Black || toColor.Name == "0";
        }

        /// <summary>
        /// Replaces the grid's F4 lookup with a two-item menu. The first item runs a new browser
        /// passed to the grid browser's _Clonar; the second opens the recipient-group browser.
        /// After cloning, the caller's browser reference is set to null through ref.
        /// </summary>
        private void mtgDestinatarios__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            // Only a Mantegrid sender is handled; any other sender leaves the caller's browser
            // untouched.
            if (sender == null || !(sender is Mantegrid))
            {
                return;
            }

            btBrowser loBrowser = new btBrowser();
            toBrowser._Clonar(loBrowser);
            toBrowser = null;

            string lcTipoDestinatarios = "";
            // The lower-case type name is used in the menu captions. Types not listed here, such
            // as FicheroExterno or NoDefinido, leave it empty.
            switch (_oComunicado._TipoDestinatarios)
            {
                case TipoDestinatarios.Clientes:
                    lcTipoDestinatarios = "clientes";
                    break;
                case TipoDestinatarios.Proveedores:
                    lcTipoDestinatarios = "proveedores";
                    break;
                case TipoDestinatarios.ClientesPotenciales:
                    lcTipoDestinatarios = "clientes potenciales";
                    break;
                case TipoDestinatarios.CuentasContables:
                    lcTipoDestinatarios = "cuentas contables";
                    break;
                case TipoDestinatarios.Vendedores:
                    lcTipoDestinatarios = "vendedores";
                    break;
                case TipoDestinatarios.Usuarios:
                    lcTipoDestinatarios = "usuarios";
                    break;
            }

            ewcontextmenustrip ldgvMenu = new ewcontextmenustrip();
            ldgvMenu.Items.Clear();

            // _Proper turns the type name into the first item's caption. The new browser is stored
            // in the item's Tag, where loMenuItemDest_Click picks it up.
            ldgvMenu.Items.Add(FUNCTIONS._Proper(lcTipoDestinatarios));     // Clientes:
            ldgvMenu.Items[0].Name = "Destinatarios";
            ldgvMenu.Items[0].ToolTipText = "Agregar destinatarios mediante consulta de " + lcTipoDestinatarios;
            ldgvMenu.Items[0].Tag = loBrowser;
            ldgvMenu.Items[0].Click += new EventHandler(loMenuItemDest_Click);
            // Selects the consult item so it is highlighted when the menu opens.
            ldgvMenu.Items[0].Select();

            ldgvMenu.Items.Add("Grupos destinatarios tipo " + lcTipoDestinatarios);
            ldgvMenu.Items[1].Name = "Grupos";
            ldgvMenu.Items[1].Click += new EventHandler(loMenuItemGrupoDest_Click);
            ldgvMenu.Items[1].ToolTipText = "Agregar destinarios de uno o más grupos de destinatarios de tipo '" + lcTipoDestinatarios + "'";

            // Opens at the mouse position; each item's Click handler does the actual adding.
            ldgvMenu.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// Allows the deletion by default and only vetoes it through tlOk; a null row is allowed.
        /// </summary>
        private void mtgDestinatarios__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            tlOk = true;

            if (tdgvRowDelete == null)
                return;

            bool llBorradoFilaNoPermitido = false;

            // FicheroExterno rows of a communication flagged _ComunicadoProcExterno can never be
            // deleted one by one, whether sent or not.
            if (_oComunicado._TipoDestinatarios == TipoDestinatarios.FicheroExterno)
            {
                if (_oComunicado._ComunicadoProcExterno)
                {
                    FUNCTIONS._MessageBox("Comunicado generado externamente." + Environment.NewLine +
                                          Environment.NewLine +
                                          "No está permitido eliminar registros individuales en un comunicado de este tipo."
                                         , "Comunicados");
                    tlOk = false;
                    return;
                }

                // Any row with a send date is protected. The FicheroExterno class is cast
                // directly, and other row types are read dynamically for the same property.
                if (((DestinatariosFicheroExterno.DestinatarioFicheroExterno)tdgvRowDelete.DataBoundItem)._FechaEnvio != null)
                {
                    llBorradoFilaNoPermitido = true;
                }
            }
            else
            {
                if (((dynamic)tdgvRowDelete.DataBoundItem)._FechaEnvio != null)
                {
                    llBorradoFilaNoPermitido = true;
                }
            }

            if (llBorradoFilaNoPermitido)
            {
                FUNCTIONS._MessageBox("No es posible borrar un destinatario al que ya se le ha enviado el comunicado.", "Borrar destinatario");
                tlOk = false;
            }
        }

        /// <summary>
        /// Skips header-row and header-column events, which report negative indices.
        /// </summary>
        private void mtgDestinatarios__Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            switch (mtgDestinatarios._Grid.Columns[e.ColumnIndex].Name)
            {
                // DBNull, DateTime.MinValue and the 1753-01-01 date are turned into an empty cell.
                // Writing null raises this event again; on that pass the value is null, so the
                // switch falls through to break. Example: a cell set to 1753-01-01 becomes null,
                // and the second event does nothing.
                case "_FechaEnvio":
                    Object loCellValue = mtgDestinatarios._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (loCellValue != null && (loCellValue == DBNull.Value || Convert.ToDateTime(loCellValue) == DateTime.MinValue || Convert.ToDateTime(loCellValue) == new DateTime(1753, 1, 1)))
                    {
                        mtgDestinatarios._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                        return;
                    }
                    break;
                // A changed recipient code can change which rows are coloured, so legend
                // visibility is recomputed.
                case "_Codigo":
                    this.visibilidadChkClientesBaja();
                    break;
            }
        }

        /// <summary>
        /// Runs the browser stored in the clicked item's Tag. It subscribes an after-click callback
        /// that captures this same browser, so the callback reads that browser's selection.
        /// </summary>
        private void loMenuItemDest_Click(System.Object sender, System.EventArgs e)
        {
            ToolStripItem ldgvItemClicked = (ToolStripItem)sender;

            if (ldgvItemClicked == null || ldgvItemClicked.Tag == null)
            {
                return;
            }

            btBrowser loBrowser = (btBrowser)ldgvItemClicked.Tag;
            loBrowser._Click_After -= delegate (bool ok) { this.evento_btBrowserDest_Click_After(ok, loBrowser); };
            loBrowser._Click_After += delegate (bool ok) { this.evento_btBrowserDest_Click_After(ok, loBrowser); };

            // PerformClick opens the browser; the chosen codes come back through the after-click
            // callback.
            loBrowser.PerformClick();
        }

        /// <summary>
        /// Adds every selected code (the keys of _Codigo_List) without looking at tlAceptar, then
        /// empties the list so a later run of the same browser does not add the codes again.
        /// </summary>
        private void evento_btBrowserDest_Click_After(bool tlAceptar, btBrowser toBrowser)
        {
            if (toBrowser._Codigo_List != null)
            {
                this.agregarDestinatarios(toBrowser._Codigo_List.Keys.ToList<string>());
                toBrowser._Codigo_List.Clear();
            }
            toBrowser = null;
        }

        /// <summary>
        /// Filters the group browser by "tipo=" plus the numeric recipient type, so only groups of
        /// the communication's type appear, and allows several to be picked.
        /// </summary>
        private void loMenuItemGrupoDest_Click(System.Object sender, System.EventArgs e)
        {
            btBrowGruposDestinatarios loBrowser = new btBrowGruposDestinatarios();
            loBrowser._Condicion = "tipo=" + Convert.ToString((int)_oComunicado._TipoDestinatarios);
            loBrowser._Seleccion_Multiple = true;

            loBrowser._Click_After -= delegate (bool ok) { this.evento_btBrowserGrupos_Click_After(ok, loBrowser); };
            loBrowser._Click_After += delegate (bool ok) { this.evento_btBrowserGrupos_Click_After(ok, loBrowser); };

            loBrowser.PerformClick();
        }

        /// <summary>
        /// Expands every selected group into its member codes, merging and de-duplicating before
        /// adding. Example: G1 with C1 and C2, and G2 with C2 and C3, give C1, C2, C3, so C2 is
        /// added once.
        /// </summary>
        private void evento_btBrowserGrupos_Click_After(bool tlAceptar, btBrowser toBrowser)
        {
            if (toBrowser._Codigo_List != null)
            {
                List<string> toDestinatarios = new List<string>();
                foreach (string lcCodGrupo in toBrowser._Codigo_List.Keys)
                {
                    GrupoDestComunicados loGrupo = new GrupoDestComunicados(lcCodGrupo);
                    List<string> loDestinatarios = loGrupo._ManteTRelDestinatarios._ListaCodigos();
                    toDestinatarios.AddRange(loDestinatarios);
                }
                toDestinatarios = toDestinatarios.Distinct().ToList();
                this.agregarDestinatarios(toDestinatarios);
                toBrowser._Codigo_List.Clear();
            }
            toBrowser = null;
        }

        /// <summary>
        /// Sets the _Destino column's header and width from the send type; it does nothing until
        /// the grid exists and has that column.
        /// </summary>
        private void actualizarTituloColumnaDestino()
        {
            if (mtgDestinatarios._Grid == null || _oComunicado == null)
            {
                return;
            }

            if (mtgDestinatarios._Grid.Columns.Count > 0 && mtgDestinatarios._Grid.Columns.Contains("_Destino"))
            {
                DataGridViewColumn loDgvColDestino = mtgDestinatarios._Grid.Columns["_Destino"];
                loDgvColDestino.HeaderText = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail ? "Email destino" : "Dirección destino";

                ewCampoTRel loCampoRelDestino = null;
                // The width is stored on the column definition as well as applied to the grid: 15
                // units for EMail and 25 otherwise, each multiplied by 15, giving 225 or 375
                // pixels.
                if (_oComunicado._ManteTRelDestinatarios != null && _oComunicado._ManteTRelDestinatarios != null &&
                    _oComunicado._ManteTRelDestinatarios._ListDefCampos.TryGetValue("_Destino", out loCampoRelDestino))
                {
                    loCampoRelDestino._AnchoColumna = _oComunicado._TipoEnvio == TipoEnvioComunicados.EMail ? 15 : 25;
                    loDgvColDestino.Width = Convert.ToInt16(loCampoRelDestino._AnchoColumna * 15);
                }
            }
        }

        /// <summary>
        /// Remembers the value in effect when the user enters the combo. SelectedIndexChanged
        /// treats a null Tag as "not yet entered" and ignores the change.
        /// </summary>
        private void ewcomboDestinoEnvioNivel1_Enter(object sender, System.EventArgs e)
        {
            ewcombobox loCbxCombo = (ewcombobox)sender;
            loCbxCombo.Tag = loCbxCombo.SelectedValue;
        }

        private void ewcomboDestinoEnvioNivel2_Enter(object sender, System.EventArgs e)
        {
            ewcombobox loCbxCombo = (ewcombobox)sender;
            loCbxCombo.Tag = loCbxCombo.SelectedValue;
        }

        /// <summary>
        /// Acts only while editing or entering new, and only on a real change against the
        /// remembered Tag, so reloads before the user has entered the combo are ignored.
        /// </summary>
        private void ewcomboDestinoEnvioNivel1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_oComunicado._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _oComunicado._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                return;
            }

            ewcombobox ldgvComboOrigenDestinatarios = (ewcombobox)sender;
            // Compared as integers, so a Tag holding the boxed id from any numeric type still
            // matches.
            if (ldgvComboOrigenDestinatarios.Tag == null || Convert.ToInt32(ldgvComboOrigenDestinatarios.SelectedValue) == Convert.ToInt32(ldgvComboOrigenDestinatarios.Tag))
            {
                return;
            }

            // The second-level list depends on the new first-level value, so it is shown or hidden
            // and reloaded first.
            this.visibilidadComboDestinoEnvio2();
            this.cargarComboDestinoEnvioSegundoNivel(_oComunicado._TipoEnvio);

            // When value 1 is chosen nothing is filled; the Tag is updated so the next change
            // compares against 1.
            if (_oComunicado._DestinoEnvio1 == 1)         // NoDefinido
            {
                ldgvComboOrigenDestinatarios.Tag = Convert.ToInt32(_oComunicado._DestinoEnvio1);
                return;
            }

            // For EMail, choosing value 2 on Clientes, Proveedores or CuentasContables waits for
            // the second combo to pick a cargo. Any other choice fills the destination column now,
            // telling the fill whether the previous choice (the Tag, still old here) was 2 or 4.
            if (_oComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
            {
                if ((_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes && _oComunicado._DestinoEnvio1 == 2) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.Proveedores && _oComunicado._DestinoEnvio1 == 2) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables && _oComunicado._DestinoEnvio1 == 2))      // Por cargo
                {
                    // No se hace nada para no rellenar aunque sea Cliente PorCargo y hayas eligido su Cargo
                }
                else                                          // Por defecto
                {
                    this.rellenarColumnaDestinoEmailNormal(Convert.ToInt32(ldgvComboOrigenDestinatarios.Tag) == 2 || Convert.ToInt32(ldgvComboOrigenDestinatarios.Tag) == 4);
                }
            }

            // For Impreso the waiting value is 3, and the fill is told whether the previous choice
            // was 3.
            if (_oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso)
            {
                if ((_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes && _oComunicado._DestinoEnvio1 == 3) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.Proveedores && _oComunicado._DestinoEnvio1 == 3) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables && _oComunicado._DestinoEnvio1 == 3))      // Por tipo
                {
                    // No se hace nada para no rellenar aunque sea Cliente PorTipo y hayas eligido su Tipo
                }
                else                                          // Por defecto
                {
                    this.rellenarColumnaDestinoDirPostalNormal(Convert.ToInt32(ldgvComboOrigenDestinatarios.Tag) == 3);
                }
            }

            // The Tag moves to the new value only here, after the fills above have read the old
            // one.
            ldgvComboOrigenDestinatarios.Tag = Convert.ToInt32(_oComunicado._DestinoEnvio1);
        }

        /// <summary>
        /// Uses the same guards as the first level, but compares the Tag as text, because this
        /// combo's values are names.
        /// </summary>
        private void ewcomboDestinoEnvioNivel2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_oComunicado._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _oComunicado._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                return;
            }

            ewcombobox ldgvComboOrigenDestinatarios = (ewcombobox)sender;
            if (ldgvComboOrigenDestinatarios.Tag == null || Convert.ToString(ldgvComboOrigenDestinatarios.SelectedValue) == Convert.ToString(ldgvComboOrigenDestinatarios.Tag))
            {
                return;
            }

            // With the first level at 1 there is nothing to fill.
            if (_oComunicado._DestinoEnvio1 == 1)         // NoDefinido
            {
                ldgvComboOrigenDestinatarios.Tag = Convert.ToInt32(_oComunicado._DestinoEnvio1);
                return;
            }

            // A second-level pick fills anything only in the two cases where the second combo is
            // shown. It passes _DestinoEnvio2, which the binding has already set, to the
            // related-recipients object.
            if (_oComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
            {
                if ((_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes && _oComunicado._DestinoEnvio1 == 2) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.Proveedores && _oComunicado._DestinoEnvio1 == 2) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables && _oComunicado._DestinoEnvio1 == 2))      // Por cargo
                {
                    this.rellenarColumnaDestinoEmailPorCargo();
                }
            }

            if (_oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso)
            {
                if ((_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes && _oComunicado._DestinoEnvio1 == 3) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.Proveedores && _oComunicado._DestinoEnvio1 == 3) ||
                    (_oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables && _oComunicado._DestinoEnvio1 == 3))      // Por tipo
                {
                    this.rellenarColumnaDestinoDirPostalPorTipo();
                }
            }

            // Stores the new name as the remembered value.
            ldgvComboOrigenDestinatarios.Tag = Convert.ToString(_oComunicado._DestinoEnvio2);
        }

        /// <summary>
        /// Clears the destination in the data first, then refreshes the grid so the cleared cells
        /// show.
        /// </summary>
        private void borrarDestinoTodosRegistros()
        {
            _oComunicado._ManteTRelDestinatarios._BorrarDestinoTodosRegistros();
            this.refrescarGrid();
        }

        /// <summary>
        /// Passes two flags: whether the current choice is value 4 on Clientes, and whether the
        /// previous first-level choice was 2 or 4.
        /// </summary>
        private void rellenarColumnaDestinoEmailNormal(bool tlEmailsPorCargoOFacturaEnGrid)
        {
            bool llEmailsPorCargoOFacturaEnClientes = _oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes && _oComunicado._DestinoEnvio1 == 4;
            _oComunicado._ManteTRelDestinatarios._RellenarColumnaEmailNormal(llEmailsPorCargoOFacturaEnClientes, tlEmailsPorCargoOFacturaEnGrid);
            this.refrescarGrid();
        }

        /// <summary>
        /// Fills postal destinations in the data, telling the fill whether the previous first-level
        /// choice was 3, then refreshes the grid.
        /// </summary>
        private void rellenarColumnaDestinoDirPostalNormal(bool tlDirsPorTipoEnGrid)
        {
            _oComunicado._ManteTRelDestinatarios._RellenarColumnaDirPostalNormal(tlDirsPorTipoEnGrid);
            this.refrescarGrid();
        }

        /// <summary>
        /// Fills emails for the cargo named in _DestinoEnvio2, then refreshes the grid.
        /// </summary>
        private void rellenarColumnaDestinoEmailPorCargo()
        {
            _oComunicado._ManteTRelDestinatarios._RellenarColumnaEmailPorCargo(_oComunicado._DestinoEnvio2, true, null, "");
            this.refrescarGrid();
        }

        /// <summary>
        /// Fills postal addresses for the address type named in _DestinoEnvio2, then refreshes the
        /// grid.
        /// </summary>
        private void rellenarColumnaDestinoDirPostalPorTipo()
        {
            _oComunicado._ManteTRelDestinatarios._RellenarColumnaDirPostalPorTipo(_oComunicado._DestinoEnvio2, true, null, "");
            this.refrescarGrid();
        }

        /// <summary>
        /// Refreshes the grid owned by the related-recipients object; any null in the chain skips
        /// the refresh.
        /// </summary>
        private void refrescarGrid()
        {
            ((Mantegrid)_oComunicado?._ManteTRelDestinatarios?._Grid)?._Grid.Refresh();
        }

        /// <summary>
        /// Checks a candidate group code only while editing or entering new; blank codes pass. It
        /// sets tlOk to false when no recipient type has been chosen, and when the group's type
        /// differs from the communication's.
        /// </summary>
        private void txtGrupoDestinatarios__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(tcValorCandidato))
            {
                return;
            }

            if (_oComunicado._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _oComunicado._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                return;
            }

            if (_oComunicado._TipoDestinatarios == TipoDestinatarios.NoDefinido)
            {
                FUNCTIONS._MessageBox("No es posible capturar destinatarios de un grupo sin haber declarado antes el tipo de destinatario."
                                    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                tlOk = false;
            }

            // Loads the candidate group by its code to compare its recipient type with the
            // communication's.
            GrupoDestComunicados loGrupoDest = new GrupoDestComunicados(tcValorCandidato);
            if (loGrupoDest._TipoDestinatarios != _oComunicado._TipoDestinatarios)
            {
                FUNCTIONS._MessageBox("El grupo de destinatarios seleccionado no es del tipo '" + System.Convert.ToString(_oComunicado._TipoDestinatarios) + "'"
                                    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                tlOk = false;
            }
        }

        /// <summary>
        /// The checkbox follows the recipient type, but each legend entry is visible only if some
        /// grid row already has that colour. RowPrePaint sets those colours, so before any row
        /// paints the legends stay hidden.
        /// </summary>
        private void visibilidadChkClientesBaja()
        {
            if (_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes || _oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables)
            {
                ewchExcluirDeBaja.Visible = true;
                // Scans every row for the exact baja colour; one chained assignment sets both the
                // label and the swatch.
                this.ewLblLeyendaCliBaja.Visible = this.ShapeLeyendaCliBaja.Visible = mtgDestinatarios._Grid != null ? mtgDestinatarios._Grid.Rows.Cast<DataGridViewRow>().Any(f => f.DefaultCellStyle.ForeColor == this.ShapeLeyendaCliBaja.BackColor) : false;
            }
            else
            {
                this.ewLblLeyendaCliBaja.Visible = this.ShapeLeyendaCliBaja.Visible = ewchExcluirDeBaja.Visible = false;
            }

            // The not-listed legend applies only to Listados templates with a grid present.
            if (_oComunicado._TipoPlantilla == TipoPlantillaComunicados.Listados && mtgDestinatarios._Grid != null) {
                this.ewLblLeyendaNoListado.Visible = this.ShapeLeyendaNoListado.Visible = mtgDestinatarios._Grid.Rows.Cast<DataGridViewRow>().Any(f => f.DefaultCellStyle.ForeColor == this.ShapeLeyendaNoListado.BackColor);
            }
            else {
                this.ewLblLeyendaNoListado.Visible = this.ShapeLeyendaNoListado.Visible = false;
            }
        }

        private void visibilidadCombosDestinoEnvios()
        {
            this.visibilidadComboDestinoEnvio1();
            this.visibilidadComboDestinoEnvio2();
        }

        /// <summary>
        /// The first-level combo and its label show for every recipient type except NoDefinido and
        /// FicheroExterno.
        /// </summary>
        private void visibilidadComboDestinoEnvio1()
        {
            bool llVisibilidad = _oComunicado._TipoDestinatarios != TipoDestinatarios.NoDefinido && _oComunicado._TipoDestinatarios != TipoDestinatarios.FicheroExterno;
            this.ewlblDestinoEnvioNivel1.Visible = llVisibilidad;
            this.ewcomboDestinoEnvioNivel1.Visible = llVisibilidad;
        }

        /// <summary>
        /// The second level shows only for Clientes, Proveedores and CuentasContables with EMail at
        /// value 2 or Impreso at value 3. Its label then names what it lists: cargo types or
        /// address types.
        /// </summary>
        private void visibilidadComboDestinoEnvio2()
        {
            bool llVisibilidad = (_oComunicado._TipoDestinatarios == TipoDestinatarios.Clientes || _oComunicado._TipoDestinatarios == TipoDestinatarios.Proveedores || _oComunicado._TipoDestinatarios == TipoDestinatarios.CuentasContables) &&
                                 ((_oComunicado._TipoEnvio == TipoEnvioComunicados.EMail && _oComunicado._DestinoEnvio1 == 2) ||
                                  (_oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso && _oComunicado._DestinoEnvio1 == 3));

            this.ewlblDestinoEnvioNivel2.Visible = llVisibilidad;
            this.ewcomboDestinoEnvioNivel2.Visible = llVisibilidad;

            if (llVisibilidad)
            {
                if (_oComunicado._TipoEnvio == TipoEnvioComunicados.EMail && _oComunicado._DestinoEnvio1 == 2)
                {
                    this.ewlblDestinoEnvioNivel2.Text = "Tipo cargo:";
                }
                if (_oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso && _oComunicado._DestinoEnvio1 == 3)
                {
                    this.ewlblDestinoEnvioNivel2.Text = "Tipo dirección:";
                }
            }
        }

        /// <summary>
        /// Builds a fresh id/name table for the send type and swaps it in as the first combo's
        /// source. A send type other than EMail or Impreso leaves the table empty.
        /// </summary>
        private void cargarComboDestinoEnvioPrimerNivel(TipoEnvioComunicados teTipoEnvio)
        {
            DataTable ldtComboDestinoEnvioNivel1 = new DataTable();
            ldtComboDestinoEnvioNivel1.Columns.Add("id", typeof(int));
            ldtComboDestinoEnvioNivel1.Columns.Add("nombre", typeof(string));

            switch (teTipoEnvio)
            {
                case TipoEnvioComunicados.EMail:
                    this.cargarComboDestinoPrimerNivelEnvioEmail(ldtComboDestinoEnvioNivel1);
                    break;
                case TipoEnvioComunicados.Impreso:
                    this.cargarComboDestinoPrimerNivelEnvioImpreso(ldtComboDestinoEnvioNivel1);
                    break;
            }

            // The recipient-type handler and this combo's handler are detached during the swap, so
            // selection moves caused by the new DataSource are not taken as user changes.
            ewcomboTipoDestinatarios.SelectedIndexChanged -= new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);
            ewcomboDestinoEnvioNivel1.SelectedIndexChanged -= new EventHandler(this.ewcomboDestinoEnvioNivel1_SelectedIndexChanged);
            ewcomboDestinoEnvioNivel1.DataSource = ldtComboDestinoEnvioNivel1;
            ewcomboDestinoEnvioNivel1.ValueMember = "id";
            ewcomboDestinoEnvioNivel1.DisplayMember = "nombre";
            ewcomboDestinoEnvioNivel1.SelectedIndexChanged += new EventHandler(this.ewcomboDestinoEnvioNivel1_SelectedIndexChanged);
            ewcomboTipoDestinatarios.SelectedIndexChanged += new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);
        }

        /// <summary>
        /// Adds one row per value of the recipient type's email-origin enum, with the integer as id
        /// and the enum description as text. Any other recipient type gets the single row 1 with
        /// empty text.
        /// </summary>
        private void cargarComboDestinoPrimerNivelEnvioEmail(DataTable tdtComboDestinoEnvioNivel1)
        {
            switch (_oComunicado._TipoDestinatarios)
            {
                case TipoDestinatarios.Clientes:
                    foreach (OrigenEmailClientes item in System.Enum.GetValues(typeof(OrigenEmailClientes)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.Proveedores:
                    foreach (OrigenEmailProveedores item in System.Enum.GetValues(typeof(OrigenEmailProveedores)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.ClientesPotenciales:
                    foreach (OrigenEmailClientesPotenciales item in System.Enum.GetValues(typeof(OrigenEmailClientesPotenciales)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.Vendedores:
                    foreach (OrigenEmailVendedores item in System.Enum.GetValues(typeof(OrigenEmailVendedores)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.CuentasContables:
                    foreach (OrigenEmailCuentasContables item in System.Enum.GetValues(typeof(OrigenEmailCuentasContables)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.Usuarios:
                    foreach (OrigenEmailUsuarios item in System.Enum.GetValues(typeof(OrigenEmailUsuarios)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                default:
                    tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { 1, "" });
                    break;
            }
        }

        /// <summary>
        /// Same as the email list, but taken from the postal-address origin enums.
        /// </summary>
        private void cargarComboDestinoPrimerNivelEnvioImpreso(DataTable tdtComboDestinoEnvioNivel1)
        {
            switch (_oComunicado._TipoDestinatarios)
            {
                case TipoDestinatarios.Clientes:
                    foreach (OrigenDirPostalClientes item in System.Enum.GetValues(typeof(OrigenDirPostalClientes)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.Proveedores:
                    foreach (OrigenDirPostalProveedores item in System.Enum.GetValues(typeof(OrigenDirPostalProveedores)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.ClientesPotenciales:
                    foreach (OrigenDirPostalClientesPotenciales item in System.Enum.GetValues(typeof(OrigenDirPostalClientesPotenciales)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.Vendedores:
                    foreach (OrigenDirPostalVendedores item in System.Enum.GetValues(typeof(OrigenDirPostalVendedores)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.CuentasContables:
                    foreach (OrigenDirPostalCuentasContables item in System.Enum.GetValues(typeof(OrigenDirPostalCuentasContables)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                case TipoDestinatarios.Usuarios:
                    foreach (OrigenDirPostalUsuarios item in System.Enum.GetValues(typeof(OrigenDirPostalUsuarios)))
                    {
                        tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { (int)item, FUNCTIONS._GetEnumDescription(item) });
                    }
                    break;
                default:
                    tdtComboDestinoEnvioNivel1.Rows.Add(new object[] { 1, "" });
                    break;
            }
        }

        /// <summary>
        /// Builds the second-level table for the send type. The name column serves as both value
        /// and text, so the ids are never the bound value.
        /// </summary>
        private void cargarComboDestinoEnvioSegundoNivel(TipoEnvioComunicados teTipoEnvio)
        {
            DataTable ldtComboDestinoEnvioNivel2 = new DataTable();
            ldtComboDestinoEnvioNivel2.Columns.Add("id", typeof(int));
            ldtComboDestinoEnvioNivel2.Columns.Add("nombre", typeof(string));

            switch (teTipoEnvio)
            {
                case TipoEnvioComunicados.EMail:
                    this.cargarComboDestinoSegundoNivelEnvioEmail(ldtComboDestinoEnvioNivel2);
                    break;
                case TipoEnvioComunicados.Impreso:
                    this.cargarComboDestinoSegundoNivelEnvioImpreso(ldtComboDestinoEnvioNivel2);
                    break;
            }

            ewcomboDestinoEnvioNivel2.SelectedIndexChanged -= new EventHandler(this.ewcomboDestinoEnvioNivel2_SelectedIndexChanged);
            ewcomboDestinoEnvioNivel2.DataSource = ldtComboDestinoEnvioNivel2;
            ewcomboDestinoEnvioNivel2.ValueMember = "nombre";
            ewcomboDestinoEnvioNivel2.DisplayMember = "nombre";
            ewcomboDestinoEnvioNivel2.SelectedIndexChanged += new EventHandler(this.ewcomboDestinoEnvioNivel2_SelectedIndexChanged);
        }

        /// <summary>
        /// Row 1 is always an empty entry; cargo names follow, with ids from 2, only when the first
        /// level is 2. Example: cargos A and B give rows (1, ""), (2, A), (3, B).
        /// </summary>
        private void cargarComboDestinoSegundoNivelEnvioEmail(DataTable tdtComboDestinoEnvioNivel2)
        {
            switch (_oComunicado._TipoDestinatarios)
            {
                case TipoDestinatarios.Clientes:
                case TipoDestinatarios.CuentasContables:
                    tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { 1, "" });
                    if ((_oComunicado._DestinoEnvio1) == 2)                                 // cargo
                    {
                        int i = 2;
                        foreach (string lcCargo in this.obtenerTiposCargo(_oComunicado._TipoDestinatarios))
                        {
                            tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { i, lcCargo });
                            i++;
                        }
                    }
                    break;
                case TipoDestinatarios.Proveedores:
                    tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { 1, "" });
                    if ((_oComunicado._DestinoEnvio1) == 2)                                 // cargo
                    {
                        int i = 2;
                        foreach (string lcCargo in this.obtenerTiposCargo(_oComunicado._TipoDestinatarios))
                        {
                            tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { i, lcCargo });
                            i++;
                        }
                    }
                    break;
                default:
                    tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { 1, "" });
                    break;
            }
        }

        /// <summary>
        /// Same layout with address types, which are listed only when the first level is 3.
        /// </summary>
        private void cargarComboDestinoSegundoNivelEnvioImpreso(DataTable tdtComboDestinoEnvioNivel2)
        {
            switch (_oComunicado._TipoDestinatarios)
            {
                case TipoDestinatarios.Clientes:
                case TipoDestinatarios.CuentasContables:
                    tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { 1, "" });
                    if ((_oComunicado._DestinoEnvio1) == 3)                                 // tipo
                    {
                        int i = 2;
                        foreach (string lcDireccion in obtenerTiposDireccion(_oComunicado._TipoDestinatarios))
                        {
                            tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { i, lcDireccion });
                            i++;
                        }
                    }
                    break;
                case TipoDestinatarios.Proveedores:
                    tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { 1, "" });
                    if ((_oComunicado._DestinoEnvio1) == 3)                                 // tipo
                    {
                        int i = 2;
                        foreach (string lcDireccion in obtenerTiposDireccion(_oComunicado._TipoDestinatarios))
                        {
                            tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { i, lcDireccion });
                            i++;
                        }
                    }
                    break;
                default:
                    tdtComboDestinoEnvioNivel2.Rows.Add(new object[] { 1, "" });
                    break;
            }
        }

        /// <summary>
        /// Returns the non-blank descriptions of the recipient type's cargo enum, followed by the
        /// extra cargos from _GetCargosNoStandar. That call gets 0 for Clientes, 2 for
        /// CuentasContables and 1 for Proveedores. Any other type gets an empty list.
        /// </summary>
        private List<string> obtenerTiposCargo(TipoDestinatarios toTipoDestinatarios)
        {
            List<string> loTipos = new List<string>();
            if (toTipoDestinatarios != TipoDestinatarios.Clientes && toTipoDestinatarios != TipoDestinatarios.Proveedores && toTipoDestinatarios != TipoDestinatarios.CuentasContables) return loTipos;
            string loReflexion = "";
            List<string> loListaCargosNoEstandar = new List<string>();
            switch (toTipoDestinatarios) {
                case TipoDestinatarios.Clientes:
                case TipoDestinatarios.CuentasContables:
                    foreach (brinoria.cliente.Cliente.ContacTelefs.TiposCargos item in System.Enum.GetValues(typeof(brinoria.cliente.Cliente.ContacTelefs.TiposCargos))) {
                        loReflexion = FUNCTIONS._GetEnumDescription(item);
                        if (!string.IsNullOrWhiteSpace(loReflexion)) {
                            loTipos.Add(loReflexion);
                        }
                    }
                    loListaCargosNoEstandar = FUNCTIONS._GetCargosNoStandar(toTipoDestinatarios == TipoDestinatarios.Clientes ? 0 : 2);
                    break;
                case TipoDestinatarios.Proveedores:
                    foreach (brinoria.docscompra.Proveedor.ContacTelefs.TiposCargos item in System.Enum.GetValues(typeof(brinoria.docscompra.Proveedor.ContacTelefs.TiposCargos))) {
                        loReflexion = FUNCTIONS._GetEnumDescription(item);
                        if (!string.IsNullOrWhiteSpace(loReflexion)) {
                            loTipos.Add(loReflexion);
                        }
                    }
                    loListaCargosNoEstandar = FUNCTIONS._GetCargosNoStandar(1);
                    break;
            }
            foreach (string lcCargoNoStandar in loListaCargosNoEstandar) {
                loTipos.Add(lcCargoNoStandar);
            }
            return loTipos;
        }

        /// <summary>
        /// Returns the upper-cased non-blank address-type descriptions, from the client enum for
        /// Clientes and CuentasContables and from the supplier enum for Proveedores. Other types
        /// get an empty list.
        /// </summary>
        private List<string> obtenerTiposDireccion(TipoDestinatarios toTipoDestinatarios)
        {
            List<string> loTipos = new List<string>();
            if (toTipoDestinatarios != TipoDestinatarios.Clientes && toTipoDestinatarios != TipoDestinatarios.Proveedores && toTipoDestinatarios != TipoDestinatarios.CuentasContables) return loTipos;
            string loReflexion = "";
            switch (toTipoDestinatarios) {
                case TipoDestinatarios.Proveedores:
                    foreach (brinoria.docscompra.Proveedor.Direcciones.TiposDirecciones item in System.Enum.GetValues(typeof(brinoria.docscompra.Proveedor.Direcciones.TiposDirecciones))) {
                        loReflexion = FUNCTIONS._GetEnumDescription(item).ToUpper();
                        if (!string.IsNullOrWhiteSpace(loReflexion)) {
                            loTipos.Add(loReflexion);
                        }
                    }
                    break;
                case TipoDestinatarios.Clientes:
                case TipoDestinatarios.CuentasContables:
                    foreach (brinoria.cliente.Cliente.Direcciones.TiposDirecciones item in System.Enum.GetValues(typeof(brinoria.cliente.Cliente.Direcciones.TiposDirecciones))) {
                        loReflexion = FUNCTIONS._GetEnumDescription(item).ToUpper();
                        if (!string.IsNullOrWhiteSpace(loReflexion)) {
                            loTipos.Add(loReflexion);
                        }
                    }
                    break;
            }
            return loTipos;
        }

        private void loMenuItemImpFichero_Click(System.Object sender, System.EventArgs e)
        {
            this.importarFichero();
        }

        /// <summary>
        /// Imports a saved FicheroExterno group only into a communication with no recipients yet.
        /// The browser runs through PerformClick and its _Codigo is read afterwards; an empty code
        /// means nothing was chosen, and an empty group is refused. On success the grid headings
        /// adopt the imported column titles and key field.
        /// </summary>
        private void loMenuItemImpGrupoFicheroExterno_Click(System.Object sender, System.EventArgs e)
        {
            if (_oEntidad._ManteTRelDestinatarios._NumeroDestinatarios > 0)
            {
                FUNCTIONS._MessageBox("Ya hay destinatarios declarados." + Environment.NewLine + Environment.NewLine +
                                      "No se puede realizar la importación." + Environment.NewLine + Environment.NewLine +
                                      "Para poder realizar importación de nuevos destinatarios no debe haber declarado ningún destinatario."
                                    , "Importación de grupo de destinatarios");
                return;
            }

            btBrowGruposDestinatarios loBrowser = new btBrowGruposDestinatarios();
            loBrowser._Condicion = "tipo=" + Convert.ToString((int)TipoDestinatarios.FicheroExterno);
            loBrowser._Titulo = "Seleccione un grupo de destinatarios a importar";
            loBrowser.PerformClick();

            if (!string.IsNullOrWhiteSpace(loBrowser._Codigo)) {
                GrupoDestComunicados loGrupoDest = new GrupoDestComunicados(loBrowser._Codigo);
                if (loGrupoDest._ManteTRelDestinatarios._NumeroDestinatarios == 0) {
                    FUNCTIONS._MessageBox("No hay destinatarios declarados en el grupo seleccionado." + Environment.NewLine + Environment.NewLine +
                                          "No se realizará la importación del grupo."
                                        , "Importar grupo");
                    return;
                }
                Negocio.Clases.Comunicados loComunicado = (Negocio.Clases.Comunicados)this._oEntidad;
                string lcError = "";
                // The entity performs the import itself and returns the failure text in lcError.
                if (!loComunicado._ImportarGrupoFicheroExterno(loBrowser._Codigo, out lcError)) {
                    FUNCTIONS._MessageBox(lcError, "Importar grupo");
                }
                else {
                    this.adaptarColTitGridFicheroExterno(loComunicado._Imp_TitulosColumnas, loComunicado._Imp_TituloCampoClave);
                }
            }
            loBrowser = null;
        }

        /// <summary>
        /// Attaches or detaches the four grid handlers alongside the base's. Calls with true and
        /// false must come in pairs; two true calls in a row would run each handler twice.
        /// </summary>
        protected override void eventosManteGrid(bool tlActivar)
        {
            base.eventosManteGrid(tlActivar);
            if (tlActivar)
            {
                mtgDestinatarios._F4_BeforeClick += new Mantegrid._F4_BeforeClick_Handler(this.mtgDestinatarios__F4_BeforeClick);

                mtgDestinatarios._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.mtgDestinatarios__RowPrePaint);
                mtgDestinatarios._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(this.mtgDestinatarios__Row_Delete_Before);
                mtgDestinatarios._Grid.CellValueChanged += new DataGridViewCellEventHandler(this.mtgDestinatarios__Grid_CellValueChanged);
            }
            else
            {
                mtgDestinatarios._F4_BeforeClick -= new Mantegrid._F4_BeforeClick_Handler(this.mtgDestinatarios__F4_BeforeClick);

                mtgDestinatarios._Grid.RowPrePaint -= new DataGridViewRowPrePaintEventHandler(this.mtgDestinatarios__RowPrePaint);
                mtgDestinatarios._Row_Delete_Before -= new Mantegrid._Row_Delete_Before_Handler(this.mtgDestinatarios__Row_Delete_Before);
                mtgDestinatarios._Grid.CellValueChanged -= new DataGridViewCellEventHandler(this.mtgDestinatarios__Grid_CellValueChanged);
            }
        }

        /// <summary>
        /// Ignores the change outside editing or entering new, and when the value equals the
        /// remembered Tag. The flag is set to true before the base runs; if it comes back false,
        /// the page leaves its own controls unchanged.
        /// </summary>
        protected override void ewcomboTipoDestinatarios_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_oComunicado._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _oComunicado._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                return;
            }

            ewcombobox ldgvComboOrigenDestinatarios = (ewcombobox)sender;

            if (ldgvComboOrigenDestinatarios.Tag != null && Convert.ToInt32(ldgvComboOrigenDestinatarios.SelectedValue) == Convert.ToInt32(ldgvComboOrigenDestinatarios.Tag))
            {
                return;
            }

            _lCambioTipoDestinatarioBasePermitido = true;
            base.ewcomboTipoDestinatarios_SelectedIndexChanged(sender, e);

            if (!_lCambioTipoDestinatarioBasePermitido)
            {
                return;
            }

            // The column title, checkbox, combo visibility and first-level list all follow the new
            // recipient type.
            this.actualizarTituloColumnaDestino();
            this.visibilidadChkClientesBaja();
            this.visibilidadCombosDestinoEnvios();
            this.cargarComboDestinoEnvioPrimerNivel(_oComunicado._TipoEnvio);
            // Remembers the accepted type for the next comparison and for the revert in
            // validacionesDocumentoCambioTipoDestinatario.
            ldgvComboOrigenDestinatarios.Tag = ldgvComboOrigenDestinatarios.SelectedValue;
        }

        /// <summary>
        /// Returns false to stop a recipient-type change. The user is asked to confirm when the new
        /// type differs from the template's type, and, for a new record, when recipients of the old
        /// type exist and would be lost.
        /// </summary>
        protected override bool validacionesDocumentoCambioTipoDestinatario(ewcombobox toCombo)
        {
            if (!string.IsNullOrWhiteSpace(_oComunicado._Plantilla))
            {
                // Loads the template by the communication's template code to read its recipient
                // type.
                PlantillasComunicados loPlantilla = new PlantillasComunicados(_oComunicado._Plantilla);

                // Choosing NoDefinido never conflicts with the template.
                if (Convert.ToInt32(toCombo.SelectedValue) != Convert.ToInt32(TipoDestinatarios.NoDefinido) &&
                    Convert.ToInt32(toCombo.SelectedValue) != Convert.ToInt32(loPlantilla._TipoDestinatarios))
                {
                    string lcTipoDestinatarioPlantilla = FUNCTIONS._GetEnumDescription(loPlantilla._TipoDestinatarios);
                    string lcTipoDestinatarioCombo = FUNCTIONS._GetEnumDescription((TipoDestinatarios)Convert.ToInt32(toCombo.SelectedValue));

                    if (FUNCTIONS._MessageBox("Atención, el tipo de destinatarios que ha seleccionado '" + lcTipoDestinatarioCombo + "' es diferente del tipo de destinatarios de la plantilla utilizada para el comunicado '" + lcTipoDestinatarioPlantilla + "'." +
                                              Environment.NewLine +
                                              Environment.NewLine +
                                              "¿Desea continuar con el cambio del tipo de destinatarios del comunicado a '" + lcTipoDestinatarioCombo + "'?"
                                            , "Destinatarios", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // On No, the handler is detached while the entity gets the old type back
                        // from the Tag and the binding pushes it into the combo, so restoring the
                        // old selection does not run this check again.
                        toCombo.SelectedIndexChanged -= new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);

                        _oEntidad._TipoDestinatarios = (TipoDestinatarios)Convert.ToInt32(toCombo.Tag);
                        if (toCombo.DataBindings.Count > 0)
                        {
                            toCombo.DataBindings[0].ReadValue();
                        }

                        // Tag reset to the restored type so a later selection is compared against
                        // it.
                        toCombo.Tag = Convert.ToInt32(_oEntidad._TipoDestinatarios);
                        toCombo.SelectedIndexChanged += new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);

                        return false;
                    }
                }
            }

            // Only new records with at least one recipient ask. The message treats the Tag as the
            // old type and the selection as the new one.
            if (_oComunicado._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && _oComunicado._ManteTRelDestinatarios != null && _oComunicado._ManteTRelDestinatarios._NumeroDestinatarios > 0)
            {
                string lcTipoDestinatarioActual = FUNCTIONS._GetEnumDescription((TipoDestinatarios)Convert.ToInt32(toCombo.Tag));
                string lcTipoDestinatarioNuevo = FUNCTIONS._GetEnumDescription((TipoDestinatarios)Convert.ToInt32(toCombo.SelectedValue));

                if (FUNCTIONS._MessageBox("Atención, está cambiando el tipo de destinatarios del comunicado de '" + lcTipoDestinatarioActual + "' a '" + lcTipoDestinatarioNuevo + "', y se ha detectado que ya existen en el comunicado destinatarios declarados del anterior tipo '" + lcTipoDestinatarioActual + "'." +
                                          Environment.NewLine +
                                          Environment.NewLine +
                                          "Si continúa con el cambio se perderán los destinatarios de tipo '" + lcTipoDestinatarioActual + "' que había introducido." +
                                          Environment.NewLine +
                                          Environment.NewLine +
                                          "¿Desea continuar con el cambio de tipo de destinatarios del comunicado a '" + lcTipoDestinatarioNuevo + "'?"
                                        , "Cambio de tipo de destinatarios", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    toCombo.SelectedIndexChanged -= new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);

                    _oComunicado._TipoDestinatarios = (TipoDestinatarios)Convert.ToInt32(toCombo.Tag);
                    if (toCombo.DataBindings.Count > 0)
                    {
                        toCombo.DataBindings[0].ReadValue();
                    }

                    toCombo.Tag = Convert.ToInt32(_oComunicado._TipoDestinatarios);
                    toCombo.SelectedIndexChanged += new EventHandler(this.ewcomboTipoDestinatarios_SelectedIndexChanged);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Refuses import for a communication flagged _ComunicadoProcExterno, or when recipients
        /// already exist; otherwise it offers file import or group import in a menu at the mouse
        /// position.
        /// </summary>
        protected override void btImportar_Click(object sender, EventArgs e)
        {
            if (_oComunicado._ComunicadoProcExterno)
            {
                FUNCTIONS._MessageBox("Comunicado generado externamente." + Environment.NewLine +
                                      Environment.NewLine + 
                                      "No está permitido importar fichero externo de destinatarios en un comunicado de este tipo."
                                     , "Comunicados");
                return;
            }

            if (_oEntidad._ManteTRelDestinatarios._NumeroDestinatarios > 0)
            {
                FUNCTIONS._MessageBox("Ya hay destinatarios declarados." + Environment.NewLine + Environment.NewLine +
                                      "No se puede realizar la importación." + Environment.NewLine + Environment.NewLine + 
                                      "Para poder realizar la importación de nuevos destinatarios no debe haber declarado ningún destinatario."
                                    , "Importación de fichero externo");            
                return;
            }

            ewcontextmenustrip ldgvMenu = new ewcontextmenustrip();
            ldgvMenu.Items.Clear();

            ldgvMenu.Items.Add("Importar fichero Excel, CSV, XML, JSON");
            ldgvMenu.Items[0].Name = "ImportarFichero";
            ldgvMenu.Items[0].Click += new EventHandler(loMenuItemImpFichero_Click);
            ldgvMenu.Items[0].ToolTipText = "Importar destinatarios a partir de un fichero externo Excel, CSV, XML, JSON";
            ldgvMenu.Items[0].Select();

            ldgvMenu.Items.Add(FUNCTIONS._Proper("Importar grupo destinatarios"));
            ldgvMenu.Items[1].Name = "ImportarGrupo";
            ldgvMenu.Items[1].Click += new EventHandler(loMenuItemImpGrupoFicheroExterno_Click);
            ldgvMenu.Items[1].ToolTipText = "Importar destinatarios a partir de un grupo de destinatarios de tipo 'Fichero externo'";

            ldgvMenu.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// Unhooks the combo handlers only for an explicit dispose, then disposes the designer
        /// container if one was created, and finally calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.liberarRecursos();
            }

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: repositions the base's controls, adds the destination combos, checkbox
        /// and legend, and brings each control to the front with SetChildIndex. The legend
        /// BackColors set here are replaced in constructor().
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlblDestinoEnvioNivel1 = new ewlabel();
            this.ewlblDestinoEnvioNivel2 = new ewlabel();
            this.ewchExcluirDeBaja = new ewcheckbox();
            this.ewcomboDestinoEnvioNivel1 = new ewcombobox();
            this.ewcomboDestinoEnvioNivel2 = new ewcombobox();
            this.ShapeLeyendaCliBaja = new System.Windows.Forms.Panel();
            this.ewLblLeyendaCliBaja = new ewlabel();
            this.ewLblLeyendaFallido = new ewlabel();
            this.ShapeLeyendaFallido = new System.Windows.Forms.Panel();
            this.ewLblLeyendaEnviado = new ewlabel();
            this.ShapeLeyendaEnviado = new System.Windows.Forms.Panel();
            this.ewFlowLayoutPanel1 = new ewFlowLayoutPanel();
            this.ShapeLeyendaNoListado = new System.Windows.Forms.Panel();
            this.ewLblLeyendaNoListado = new ewlabel();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlblTipoDestinatarios
            // 
            this.ewlblTipoDestinatarios.Location = new System.Drawing.Point(10, 14);
            // 
            // ewcomboTipoDestinatarios
            // 
            this.ewcomboTipoDestinatarios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoDestinatarios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoDestinatarios.Location = new System.Drawing.Point(128, 11);
            this.ewcomboTipoDestinatarios.Size = new System.Drawing.Size(278, 24);
            // 
            // btVerFichero
            // 
            this.btVerFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerFichero.Location = new System.Drawing.Point(968, 90);
            // 
            // btElimRegImp
            // 
            this.btElimRegImp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btElimRegImp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btElimRegImp.Location = new System.Drawing.Point(938, 90);
            // 
            // btImportar
            // 
            this.btImportar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImportar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImportar.Location = new System.Drawing.Point(700, 90);
            // 
            // mtgDestinatarios
            // 
            this.mtgDestinatarios.Location = new System.Drawing.Point(4, 87);
            this.mtgDestinatarios.Size = new System.Drawing.Size(993, 335);
            // 
            // ewlblDestinoEnvioNivel1
            // 
            this.ewlblDestinoEnvioNivel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDestinoEnvioNivel1.AutoSize = true;
            this.ewlblDestinoEnvioNivel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDestinoEnvioNivel1.Location = new System.Drawing.Point(10, 53);
            this.ewlblDestinoEnvioNivel1.Name = "ewlblDestinoEnvioNivel1";
            this.ewlblDestinoEnvioNivel1.Size = new System.Drawing.Size(109, 17);
            this.ewlblDestinoEnvioNivel1.TabIndex = 20;
            this.ewlblDestinoEnvioNivel1.Text = "Destino de envío:";
            // 
            // ewlblDestinoEnvioNivel2
            // 
            this.ewlblDestinoEnvioNivel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDestinoEnvioNivel2.AutoSize = true;
            this.ewlblDestinoEnvioNivel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDestinoEnvioNivel2.Location = new System.Drawing.Point(417, 53);
            this.ewlblDestinoEnvioNivel2.Name = "ewlblDestinoEnvioNivel2";
            this.ewlblDestinoEnvioNivel2.Size = new System.Drawing.Size(75, 17);
            this.ewlblDestinoEnvioNivel2.TabIndex = 21;
            this.ewlblDestinoEnvioNivel2.Text = "Tipo cargo:";
            // 
            // ewchExcluirDeBaja
            // 
            this.ewchExcluirDeBaja._DescripcionError = "";
            this.ewchExcluirDeBaja._DescripcionOpcional = null;
            this.ewchExcluirDeBaja._EditMode = false;
            this.ewchExcluirDeBaja._EsOpcionalConfigUser = false;
            this.ewchExcluirDeBaja._GuardarEnSettings = false;
            this.ewchExcluirDeBaja._OpcionConfiguracion = "";
            this.ewchExcluirDeBaja._PermitirConfigUser = true;
            this.ewchExcluirDeBaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchExcluirDeBaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchExcluirDeBaja._UsuarioPermiteConfigUser = false;
            this.ewchExcluirDeBaja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.ewchExcluirDeBaja.AutoSize = true;
            this.ewchExcluirDeBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchExcluirDeBaja.Location = new System.Drawing.Point(839, 11);
            this.ewchExcluirDeBaja.Name = "ewchExcluirDeBaja";
            this.ewchExcluirDeBaja.Size = new System.Drawing.Size(159, 21);
            this.ewchExcluirDeBaja.TabIndex = 23;
            this.ewchExcluirDeBaja.Text = "Excluir clientes de baja";
            this.ewchExcluirDeBaja.UseVisualStyleBackColor = true;
            // 
            // ewcomboDestinoEnvioNivel1
            // 
            this.ewcomboDestinoEnvioNivel1._DescripcionError = "";
            this.ewcomboDestinoEnvioNivel1._DescripcionOpcional = null;
            this.ewcomboDestinoEnvioNivel1._EditMode = false;
            this.ewcomboDestinoEnvioNivel1._ErrorValidation = false;
            this.ewcomboDestinoEnvioNivel1._EsOpcionalConfigUser = false;
            this.ewcomboDestinoEnvioNivel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboDestinoEnvioNivel1._PermitirConfigUser = true;
            this.ewcomboDestinoEnvioNivel1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboDestinoEnvioNivel1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboDestinoEnvioNivel1._UsuarioPermiteConfigUser = false;
            this.ewcomboDestinoEnvioNivel1.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboDestinoEnvioNivel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboDestinoEnvioNivel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboDestinoEnvioNivel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboDestinoEnvioNivel1.FormattingEnabled = true;
            this.ewcomboDestinoEnvioNivel1.Location = new System.Drawing.Point(128, 51);
            this.ewcomboDestinoEnvioNivel1.Name = "ewcomboDestinoEnvioNivel1";
            this.ewcomboDestinoEnvioNivel1.Size = new System.Drawing.Size(278, 24);
            this.ewcomboDestinoEnvioNivel1.TabIndex = 24;
            // 
            // ewcomboDestinoEnvioNivel2
            // 
            this.ewcomboDestinoEnvioNivel2._DescripcionError = "";
            this.ewcomboDestinoEnvioNivel2._DescripcionOpcional = null;
            this.ewcomboDestinoEnvioNivel2._EditMode = false;
            this.ewcomboDestinoEnvioNivel2._ErrorValidation = false;
            this.ewcomboDestinoEnvioNivel2._EsOpcionalConfigUser = false;
            this.ewcomboDestinoEnvioNivel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboDestinoEnvioNivel2._PermitirConfigUser = true;
            this.ewcomboDestinoEnvioNivel2._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboDestinoEnvioNivel2._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboDestinoEnvioNivel2._UsuarioPermiteConfigUser = false;
            this.ewcomboDestinoEnvioNivel2.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboDestinoEnvioNivel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboDestinoEnvioNivel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboDestinoEnvioNivel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboDestinoEnvioNivel2.FormattingEnabled = true;
            this.ewcomboDestinoEnvioNivel2.Location = new System.Drawing.Point(516, 51);
            this.ewcomboDestinoEnvioNivel2.Name = "ewcomboDestinoEnvioNivel2";
            this.ewcomboDestinoEnvioNivel2.Size = new System.Drawing.Size(271, 24);
            this.ewcomboDestinoEnvioNivel2.TabIndex = 25;
            // 
            // ShapeLeyendaCliBaja
            // 
            this.ShapeLeyendaCliBaja.BackColor = System.Drawing.Color.Red;
            this.ShapeLeyendaCliBaja.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ShapeLeyendaCliBaja.Location = new System.Drawing.Point(363, 3);
            this.ShapeLeyendaCliBaja.Name = "ShapeLeyendaCliBaja";
            this.ShapeLeyendaCliBaja.Size = new System.Drawing.Size(16, 17);
            this.ShapeLeyendaCliBaja.TabIndex = 29;
            // 
            // ewLblLeyendaCliBaja
            // 
            this.ewLblLeyendaCliBaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblLeyendaCliBaja.AutoSize = true;
            this.ewLblLeyendaCliBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblLeyendaCliBaja.Location = new System.Drawing.Point(385, 2);
            this.ewLblLeyendaCliBaja.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblLeyendaCliBaja.Name = "ewLblLeyendaCliBaja";
            this.ewLblLeyendaCliBaja.Size = new System.Drawing.Size(95, 17);
            this.ewLblLeyendaCliBaja.TabIndex = 28;
            this.ewLblLeyendaCliBaja.Text = "Cliente de baja";
            // 
            // ewLblLeyendaFallido
            // 
            this.ewLblLeyendaFallido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblLeyendaFallido.AutoSize = true;
            this.ewLblLeyendaFallido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblLeyendaFallido.Location = new System.Drawing.Point(184, 2);
            this.ewLblLeyendaFallido.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblLeyendaFallido.Name = "ewLblLeyendaFallido";
            this.ewLblLeyendaFallido.Size = new System.Drawing.Size(173, 17);
            this.ewLblLeyendaFallido.TabIndex = 27;
            this.ewLblLeyendaFallido.Text = "Comunicado con incidencias";
            // 
            // ShapeLeyendaFallido
            // 
            this.ShapeLeyendaFallido.BackColor = System.Drawing.Color.Orange;
            this.ShapeLeyendaFallido.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ShapeLeyendaFallido.Location = new System.Drawing.Point(162, 3);
            this.ShapeLeyendaFallido.Name = "ShapeLeyendaFallido";
            this.ShapeLeyendaFallido.Size = new System.Drawing.Size(16, 17);
            this.ShapeLeyendaFallido.TabIndex = 26;
            // 
            // ewLblLeyendaEnviado
            // 
            this.ewLblLeyendaEnviado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblLeyendaEnviado.AutoSize = true;
            this.ewLblLeyendaEnviado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblLeyendaEnviado.Location = new System.Drawing.Point(25, 2);
            this.ewLblLeyendaEnviado.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblLeyendaEnviado.Name = "ewLblLeyendaEnviado";
            this.ewLblLeyendaEnviado.Size = new System.Drawing.Size(131, 17);
            this.ewLblLeyendaEnviado.TabIndex = 31;
            this.ewLblLeyendaEnviado.Text = "Comunicado enviado";
            // 
            // ShapeLeyendaEnviado
            // 
            this.ShapeLeyendaEnviado.BackColor = System.Drawing.Color.Green;
            this.ShapeLeyendaEnviado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ShapeLeyendaEnviado.Location = new System.Drawing.Point(3, 3);
            this.ShapeLeyendaEnviado.Name = "ShapeLeyendaEnviado";
            this.ShapeLeyendaEnviado.Size = new System.Drawing.Size(16, 17);
            this.ShapeLeyendaEnviado.TabIndex = 30;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ShapeLeyendaEnviado);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLblLeyendaEnviado);
            this.ewFlowLayoutPanel1.Controls.Add(this.ShapeLeyendaFallido);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLblLeyendaFallido);
            this.ewFlowLayoutPanel1.Controls.Add(this.ShapeLeyendaCliBaja);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLblLeyendaCliBaja);
            this.ewFlowLayoutPanel1.Controls.Add(this.ShapeLeyendaNoListado);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewLblLeyendaNoListado);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(9, 424);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(743, 23);
            this.ewFlowLayoutPanel1.TabIndex = 32;
            // 
            // ShapeLeyendaNoListado
            // 
            this.ShapeLeyendaNoListado.BackColor = System.Drawing.Color.Blue;
            this.ShapeLeyendaNoListado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ShapeLeyendaNoListado.Location = new System.Drawing.Point(486, 3);
            this.ShapeLeyendaNoListado.Name = "ShapeLeyendaNoListado";
            this.ShapeLeyendaNoListado.Size = new System.Drawing.Size(16, 17);
            this.ShapeLeyendaNoListado.TabIndex = 34;
            // 
            // ewLblLeyendaNoListado
            // 
            this.ewLblLeyendaNoListado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblLeyendaNoListado.AutoSize = true;
            this.ewLblLeyendaNoListado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblLeyendaNoListado.Location = new System.Drawing.Point(508, 2);
            this.ewLblLeyendaNoListado.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.ewLblLeyendaNoListado.Name = "ewLblLeyendaNoListado";
            this.ewLblLeyendaNoListado.Size = new System.Drawing.Size(232, 17);
            this.ewLblLeyendaNoListado.TabIndex = 33;
            this.ewLblLeyendaNoListado.Text = "Sin información con los filtros actuales";
            // 
            // ComunicadosPaginaDestinatarios
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewcomboDestinoEnvioNivel2);
            this.Controls.Add(this.ewcomboDestinoEnvioNivel1);
            this.Controls.Add(this.ewchExcluirDeBaja);
            this.Controls.Add(this.ewlblDestinoEnvioNivel2);
            this.Controls.Add(this.ewlblDestinoEnvioNivel1);
            this.Name = "ComunicadosPaginaDestinatarios";
            this.Controls.SetChildIndex(this.ewlblTipoDestinatarios, 0);
            this.Controls.SetChildIndex(this.mtgDestinatarios, 0);
            this.Controls.SetChildIndex(this.ewcomboTipoDestinatarios, 0);
            this.Controls.SetChildIndex(this.btImportar, 0);
            this.Controls.SetChildIndex(this.btElimRegImp, 0);
            this.Controls.SetChildIndex(this.btVerFichero, 0);
            this.Controls.SetChildIndex(this.ewlblDestinoEnvioNivel1, 0);
            this.Controls.SetChildIndex(this.ewlblDestinoEnvioNivel2, 0);
            this.Controls.SetChildIndex(this.ewchExcluirDeBaja, 0);
            this.Controls.SetChildIndex(this.ewcomboDestinoEnvioNivel1, 0);
            this.Controls.SetChildIndex(this.ewcomboDestinoEnvioNivel2, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
