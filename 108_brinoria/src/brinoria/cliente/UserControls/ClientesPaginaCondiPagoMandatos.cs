/*
 * Drives the customer's mandates page: a Mantegrid is attached to the customer's mandate relation
 * (_TRelMandatos), and the buttons and grid events around it act on the record bound to the
 * current row. Construction wires events, attaches the grid if no other page has done so, sizes
 * its columns and builds the revise/duplicate menu; _Binding later rebuilds the grid when the
 * relation has lost it or asks for a refresh. New mandates are filled by the relation's
 * _RellenarRegistroNuevoMandato, using the code format chosen with the three creation radio
 * buttons. Duplicating a mandate rewrites the documents that used the old one and hands the
 * changed tables to subscribed observers. The print/email button checks the record, copies
 * customer and company data into it, saves it and sends the communication through
 * SepaComunicadosManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.cliente.Forms;
using brinoria.objetos.UserControls;
using brinoria.contabilidad;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaCondiPagoMandatos : PaginaManteBase, ITabMante, IObservable<CambioMandatosDocumentos>
    {
        /// <summary>
        /// The page's maintenance object is treated as a Cliente; any other ewMante type makes this
        /// cast throw.
        /// </summary>
        public Cliente _oCliente { get { return (Cliente)_ewMante; } }
        public string _Cliente { get { return (_ewMante._Codigo); } }

        /// <summary>
        /// True only when the hosting form is named "frmCuentasContables"; constructorVarios uses
        /// it to pick how far to shrink the layout.
        /// </summary>
        public bool _FromCuentasContables
        {
            get { return (_oForm != null && _oForm.Name == "frmCuentasContables"); }
        }

        #region Observable

        /// <summary>
        /// Observers told when duplicating a mandate rewrites mandate references in existing
        /// documents; opcRevision_Duplicar is the only place that notifies them.
        /// </summary>
        protected List<IObserver<CambioMandatosDocumentos>> _lisObservadoresCambioMandatosDocumentos = new List<IObserver<CambioMandatosDocumentos>>();

        /// <summary>
        /// Adds the observer once; subscribing an observer that is already in the list leaves the
        /// list the same size, only reassigning the same slot.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioMandatosDocumentos> toObservador)
        {
            if (!_lisObservadoresCambioMandatosDocumentos.Contains(toObservador))
            {
                _lisObservadoresCambioMandatosDocumentos.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambioMandatosDocumentos[_lisObservadoresCambioMandatosDocumentos.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioMandatosDocumentos as IDisposable;
        }

        /// <summary>
        /// Removes the observer if present; unknown observers are ignored.
        /// </summary>
        public void UnSubscribe(IObserver<CambioMandatosDocumentos> toObservador)
        {
            if (_lisObservadoresCambioMandatosDocumentos.Contains(toObservador))
            {
                _lisObservadoresCambioMandatosDocumentos.Remove(toObservador);
            }
        }

        #endregion

        #region Variables globales

        /// <summary>
        /// Read once, when the page is built: whether mandates are managed per company. It shows or
        /// hides the Empresas button and decides which remittance check a delete runs.
        /// </summary>
        bool _lMandEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mandemp"));
        /// <summary>
        /// Company currency, also read at construction, compared in mtgMandatos__Row_New_Before
        /// against the customer's currency.
        /// </summary>
        string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        /// <summary>
        /// Context menu opened by the "Revisión mandato" button; its two entries are added in
        /// configurarMenuReviDupli.
        /// </summary>
        ewcontextmenustrip _oMenuRevision = new ewcontextmenustrip();

        #endregion

        #region Constructores, destructores y inicializadores

        /// <summary>
        /// Designer-only path: builds the controls but wires no events and leaves _ewMante unset,
        /// so the members that read _oCliente cannot run on an instance made this way.
        /// </summary>
        public ClientesPaginaCondiPagoMandatos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runtime path. Events are wired first, then the customer and host form are stored, and
        /// only then does constructorVarios run, because it reads _oCliente and
        /// _FromCuentasContables.
        /// </summary>
        public ClientesPaginaCondiPagoMandatos(ewMante toCliente, FormBase loForm = null)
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

        /// <summary>
        /// Adjusts layout for small screens or the accounts host, then attaches the grid to the
        /// customer's mandates and configures the template picker and the revise/duplicate menu.
        /// </summary>
        private void constructorVarios()
        {
            // Only the primary screen's height is checked, whatever monitor the form ends up on.
            int lnWindowsHeight = Screen.PrimaryScreen.Bounds.Height;
            if (lnWindowsHeight <= 900 || _FromCuentasContables)
            {
                // Worked values: any host on a screen 900 px high or less shrinks by 85; the
                // accounts form on a taller screen (say 1080) shrinks by 45; other hosts on taller
                // screens skip this block.
                int lnHeightChange = !_FromCuentasContables ? 85 : lnWindowsHeight <= 900 ? 85 : 45;

                // The grid loses the height and every control below it moves up by the same
                // amount, so the gaps between sections stay as designed.
                mtgMandatos.Height -= lnHeightChange;
                ewlblMandatoPorEmpresa.Top -= lnHeightChange;
                ewPanelTituloOpcCreacionNuevosMandatos.Top -= lnHeightChange;
                ewpanelOpcCreacionNuevosMandatos.Top -= lnHeightChange;
                ewPanelTituloCartaAutorizacion.Top -= lnHeightChange;
                ewPanelCartaAutorizacion.Top -= lnHeightChange;
            }

            ewbtEmpresas.Visible = _lMandEmp;
            // Limits what can be typed into the mandate search box to 35 characters.
            ewtxtBusquedaMandato.MaxLength = 35;
            // Attach the grid and the message handlers only if the relation has no grid yet; when
            // it already has one, _Binding takes care of replacing it.
            if (_oCliente._TRelMandatos._Grid == null)
            {
                _oCliente._TRelMandatos._Grid = mtgMandatos;
                _oCliente._TRelMandatos._Error_Message_LineaMandato_After += new Cliente.MandatosCliente._Error_Message_LineaMandato_After_Handler(mandatosCliente_Error_Message_LineaMandato_After);
                _oCliente._TRelMandatos._Warning_Message_LineaMandato_After += new Cliente.MandatosCliente._Warning_Message_LineaMandato_After_Handler(mandatosCliente_Warning_Message_LineaMandato_After);
            }

            ajustesGrid();
            configurarBrowserTxtPlantillas();
            configurarMenuReviDupli();
        }

        /// <summary>
        /// Subscribes button, search box, template and visibility handlers; the grid handlers live
        /// in eventosMantegrid because recrearMantegridMandatos has to subscribe them again on each
        /// new grid instance.
        /// </summary>
        protected override void eventosControles()
        {
            ewbtDatosAdicionales.Click += ewbtDatosAdicionales_Click;
            ewbtEmpresas.Click += ewbtEmpresas_Click;
            ewbtRevisionMandato.Click += ewbtRevisionMandato_Click;
            ewbtImprimirEnviar.Click += ewbtImprimirEnviar_Click;
            ewtxtBusquedaMandato.Enter += ewtxtBusquedaMandato_Enter;
            ewtxtBusquedaMandato.LostFocus += ewtxtBusquedaMandato_LostFocus;
            eventosMantegrid();
            txtPlantillaComunicado._Codigo_Cambiado += txtPlantillaComunicado__Codigo_Cambiado;
            VisibleChanged += clientesPaginaMandatos_VisibleChanged;
        }

        /// <summary>
        /// Hooks the Mantegrid's row lifecycle events and the inner DataGridView events. It must be
        /// called again whenever mtgMandatos is replaced, since a new instance carries no handlers.
        /// </summary>
        private void eventosMantegrid()
        {
            mtgMandatos._RowChange += mtgMandatos__RowChange;
            mtgMandatos._Row_New_Before += mtgMandatos__Row_New_Before;
            mtgMandatos._Row_New_After += mtgMandatos__Row_New_After;
            mtgMandatos._Row_Delete_Before += mtgMandatos__Row_Delete_Before;
            mtgMandatos._Grid.CellContentClick += mtgMandatos_CellContentClick;
            mtgMandatos._Grid.CellClick += mtgMandatos_CellClick;
            mtgMandatos._Grid._Event_CalendarCell_a_Null += _Grid__Event_CalendarCell_a_Null;
            mtgMandatos._Grid.EditingControlShowing += mtgMandatos__Grid_EditingControlShowing;
            mtgMandatos._Grid.RowPrePaint += mtgMandatos__Grid_RowPrePaint;
            mtgMandatos._Grid.DataError += mtgMandatos__Grid_DataError;
        }

        /// <summary>
        /// When the page becomes visible the grid takes focus, and a queued Tab followed by
        /// Shift+Tab moves focus away and straight back, so the grid ends up focused after one
        /// leave/enter cycle.
        /// </summary>
        private void clientesPaginaMandatos_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                mtgMandatos._Grid.Focus();
                SendKeys.Send("{TAB}");
                SendKeys.Send("+{TAB}");
            }
        }

        #endregion

        #region Métodos auxiliares

        /// <summary>
        /// Sets the two delivery radio buttons from the chosen template's tipo_envio: 2 checks
        /// Email, 3 checks Impreso, any other value clears both. An empty code leaves them
        /// untouched.
        /// </summary>
        private void txtPlantillaComunicado__Codigo_Cambiado()
        {
            if (!string.IsNullOrEmpty(txtPlantillaComunicado._Codigo))
            {
                DataRow ldrRegPlantilla = FUNCTIONS._ObtenerRegPlantillaComunicado(txtPlantillaComunicado._Codigo);

                switch (Convert.ToInt32(ldrRegPlantilla["tipo_envio"]))
                {
                    case 2:
                        ewrdbEmail.Checked = true;
                        ewrdbImpreso.Checked = false;
                        break;
                    case 3:
                        ewrdbEmail.Checked = false;
                        ewrdbImpreso.Checked = true;
                        break;
                    default:
                        ewrdbEmail.Checked = false;
                        ewrdbImpreso.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The template browser is given a custom table of communication templates and filtered to
        /// tipo_envio 2 or 3, which are the two values the delivery radio buttons react to. It also
        /// opens the PLTCOMU maintenance.
        /// </summary>
        private void configurarBrowserTxtPlantillas()
        {
            txtPlantillaComunicado._btBrowser._DatatablePersonalizado = FUNCTIONS._ObtenerDtPlantillasComunicados();

            txtPlantillaComunicado._Browser_Titulos_Campos = "Código, Nombre, Tipo envío, Asunto";
            txtPlantillaComunicado._Browser_Condicion = "tipo_envio = 2 or tipo_envio = 3";
            txtPlantillaComunicado._Mante = "PLTCOMU";
            txtPlantillaComunicado._Mostrar_Mante = true;
            txtPlantillaComunicado._btBrowser.NombreMantenimiento = "";

            txtPlantillaComunicado._Mante_Click_After += txtPlantillaComunicado__Mante_Click_After;
        }

        /// <summary>
        /// After the template maintenance closes, the browser table is loaded again so templates
        /// created or edited there show up in the list.
        /// </summary>
        private void txtPlantillaComunicado__Mante_Click_After()
        {
            txtPlantillaComunicado._btBrowser._DatatablePersonalizado = FUNCTIONS._ObtenerDtPlantillasComunicados();
        }

        /// <summary>
        /// Each entry is added and then configured through Items[Count - 1], which is the item just
        /// added; its Name can later be used to find it.
        /// </summary>
        private void configurarMenuReviDupli()
        {
            _oMenuRevision.Items.Add("Revisar");
            _oMenuRevision.Items[_oMenuRevision.Items.Count - 1].Name = "revisar";
            _oMenuRevision.Items[_oMenuRevision.Items.Count - 1].Click += opcRevision_Revisar;
            _oMenuRevision.Items[_oMenuRevision.Items.Count - 1].Visible = true;

            _oMenuRevision.Items.Add("Duplicar");
            _oMenuRevision.Items[_oMenuRevision.Items.Count - 1].Name = "duplicar";
            _oMenuRevision.Items[_oMenuRevision.Items.Count - 1].Click += opcRevision_Duplicar;
            _oMenuRevision.Items[_oMenuRevision.Items.Count - 1].Visible = true;
        }

        /// <summary>
        /// Applies the shared Mantegrid column setup first, then fixed widths. Each column name
        /// must exist in the grid, or the indexer returns null and setting Width throws.
        /// </summary>
        private void ajustesGrid()
        {
            mantegridAjustesColumnas(mtgMandatos);

            mtgMandatos._Grid.Columns["_Mandato"].Width = 240;
            // Freezing the mandate column keeps the code in view while the wide columns scroll
            // horizontally.
            mtgMandatos._Grid.Columns["_Mandato"].Frozen = true;
            mtgMandatos._Grid.Columns["_Banc_CliVisual"].Width = 280;
            mtgMandatos._Grid.Columns["_Defecto"].Width = 115;
            mtgMandatos._Grid.Columns["_FechaFin"].Width = 125;
            mtgMandatos._Grid.Columns["_TipoPagoVisual"].Width = 120;
            mtgMandatos._Grid.Columns["_TipoMandatoVisual"].Width = 120;
            mtgMandatos._Grid.Columns["_FechaCarta"].Width = 100;
            mtgMandatos._Grid.Columns["_Carta"].Width = 500;
            mtgMandatos._Grid.Columns["_FechaFirma"].Width = 100;
            mtgMandatos._Grid.Columns["_PoblacionFirma"].Width = 300;
            mtgMandatos._Grid.Columns["_CliBicCtaBancaria"].Width = 200;
            mtgMandatos._Grid.Columns["_PersPago"].Width = 300;
            mtgMandatos._Grid.Columns["_Concepto"].Width = 100;
            mtgMandatos._Grid.Columns["_NombreConcepto"].Width = 300;
            mtgMandatos._Grid.Columns["_NumEfectos"].Width = 80;
            mtgMandatos._Grid.Columns["_NumEfectosPro"].Width = 150;
            mtgMandatos._Grid.Columns["_Procesado"].Width = 80;

            // Column order and sizes are fixed, so the widths set above stay as they are.
            mtgMandatos._Grid.AllowUserToOrderColumns = false;
            mtgMandatos._Grid.AllowUserToResizeColumns = false;
            mtgMandatos._Grid.AllowUserToResizeRows = false;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Remembers the text present on entry so LostFocus can tell whether the user actually
        /// changed it.
        /// </summary>
        private void ewtxtBusquedaMandato_Enter(object sender, EventArgs e)
        {
            ewtextbox loEwtxt = (ewtextbox)sender;
            loEwtxt.Tag = loEwtxt.Text;
        }

        /// <summary>
        /// Searches for the first mandate whose code contains the typed text and selects its row.
        /// Blank or unchanged text does nothing.
        /// </summary>
        private void ewtxtBusquedaMandato_LostFocus(object sender, EventArgs e)
        {
            ewtextbox loEwtxt = (ewtextbox)sender;

            if (string.IsNullOrWhiteSpace(loEwtxt.Text))
            {
                return;
            }

            string lcValorTxt = loEwtxt.Text;
            if (lcValorTxt == Convert.ToString(loEwtxt.Tag)) // no hay cambios en el txt
            {
                return;
            }

            int lnRegMandato = 0;
            bool llEncontrado = false;
            // Substring match, first hit wins: typing "0012" selects a record "ABC00123" if no
            // earlier record contains "0012". The loop counter is used as the grid row index, so
            // this relies on the grid rows being in the same order as the relation.
            foreach (ILinTRel loReg in _oCliente._TRelMandatos)
            {
                if (((Cliente.MandatosCliente.MandatoCliente)loReg)._Mandato.Contains(lcValorTxt))
                {
                    llEncontrado = true;
                    break;
                }
                lnRegMandato++;
            }

            if (!llEncontrado)
            {
                FUNCTIONS._MessageBox("No se ha localizado ningún mandato con el texto introducido.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.No);
                return;
            }

            mtgMandatos._Grid.CurrentCell = mtgMandatos._Grid.Rows[lnRegMandato].Cells[0];
        }

        /// <summary>
        /// Revise: after confirmation, and after asking for a manual code when "Código libre" is
        /// checked, it appends a new mandate filled from the current one and selects it.
        /// </summary>
        private void opcRevision_Revisar(object sender, EventArgs e)
        {
            string lcMandatoLibre = "";

            DataGridViewRow ldgvFila = mtgMandatos._Grid.CurrentCell.OwningRow;
            if (ldgvFila == null)
            {
                return;
            }

            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)ldgvFila.DataBoundItem;
            // Rows without a mandate code cannot be used as the source of a revision, so the menu
            // does nothing on them.
            if (string.IsNullOrWhiteSpace(loRegMandato._Mandato))
            {
                return;
            }

            if (FUNCTIONS._MessageBox("¿Está seguro de generar un nuevo mandato a partir del mandato en el que está situado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) != DialogResult.Yes)
            {
                return;
            }

            //  Comprobar el formato del nº de mandato elegido por el usuario.
            if (ewrdbCreaMandatoCodLibre.Checked)
            {
                if (FUNCTIONS._MessageBox(
                    "Ha seleccionado 'Código libre' para la introducción del código del nuevo mandato." + Environment.NewLine + Environment.NewLine +
                    "A continuación se le solicitará que introduzca manualmente el código del nuevo mandato." + Environment.NewLine + Environment.NewLine +
                    "¿Desea continuar?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) != DialogResult.Yes)
                {
                    return;
                }
                // The free-code dialog receives the customer's mandates; an empty code or any
                // result other than OK cancels the whole operation.
                frmMandatosIntroMandatoLibre lfrmIntroMandatoLibre = new frmMandatosIntroMandatoLibre(_oCliente._TRelMandatos);
                lfrmIntroMandatoLibre._ShowDialog();
                if (lfrmIntroMandatoLibre.DialogResult != DialogResult.OK)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(lfrmIntroMandatoLibre._Mandato))
                {
                    return;
                }
                lcMandatoLibre = lfrmIntroMandatoLibre._Mandato;
            }

            // The new record is created in the same relation that owns the source record.
            Cliente.MandatosCliente loMandatosCliente = (Cliente.MandatosCliente)loRegMandato._Parent;

            // antes de generar nuevo mandato, miro si hay un registro blanco de mandato asociado a un cobro de emisión de recibos sin mandato
            borrarRegMandatoBlanco(loMandatosCliente);

            // _NewItem adds the record, and _RellenarRegistroNuevoMandato fills it from the source
            // record with the chosen code format; lcMandatoLibre is used only in the free-code
            // case and stays "" otherwise.
            Cliente.MandatosCliente.MandatoCliente loItem = loMandatosCliente._NewItem();
            loMandatosCliente._RellenarRegistroNuevoMandato(
                Cliente.MandatosCliente.MandatosFormasCreacion.RevisionMandatoOrigen, 
                formatoCreaMandatoSeleccionado(), 
                loRegMandato, 
                lcMandatoLibre);

            // Selects the last grid row, on the assumption that the record just added is shown
            // there. The code cell can be edited only when the free-code option is checked.
            mtgMandatos._Grid.CurrentCell = mtgMandatos._Grid.Rows[mtgMandatos._Grid.Rows.Count - 1].Cells[0];
            mtgMandatos._Grid.CurrentCell.ReadOnly = !ewrdbCreaMandatoCodLibre.Checked;
        }

        /// <summary>
        /// Duplicate: like revise, but the source mandate is marked processed first, and document
        /// references to the old code and bank are moved to the new mandate.
        /// </summary>
        private void opcRevision_Duplicar(object sender, EventArgs e)
        {
            string lcMandatoLibre = "";

            DataGridViewRow ldgvFila = mtgMandatos._Grid.CurrentCell.OwningRow;
            if (ldgvFila == null)
            {
                return;
            }

            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)ldgvFila.DataBoundItem;
            if (string.IsNullOrWhiteSpace(loRegMandato._Mandato))
            {
                return;
            }

            if (FUNCTIONS._MessageBox("¿Está seguro de generar un nuevo mandato a partir del mandato en el que está situado, copiar las fechas y marcar el mandato original como procesado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) != DialogResult.Yes)
            {
                return;
            }

            //  Comprobar el formato del nº de mandato elegido por el usuario.
            if (ewrdbCreaMandatoCodLibre.Checked)
            {
                if (FUNCTIONS._MessageBox(
                    "Ha seleccionado 'Código libre' para la introducción del código del nuevo mandato." + Environment.NewLine + Environment.NewLine +
                    "A continuación se le solicitará que introduzca manualmente el código del nuevo mandato." + Environment.NewLine + Environment.NewLine +
                    "¿Desea continuar?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) != DialogResult.Yes)
                {
                    return;
                }
                frmMandatosIntroMandatoLibre lfrmIntroMandatoLibre = new frmMandatosIntroMandatoLibre(_oCliente._TRelMandatos);
                lfrmIntroMandatoLibre._ShowDialog();
                if (lfrmIntroMandatoLibre.DialogResult != DialogResult.OK)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(lfrmIntroMandatoLibre._Mandato))
                {
                    return;
                }
                lcMandatoLibre = lfrmIntroMandatoLibre._Mandato;
            }

            // The source is flagged processed and also recorded as originally processed with no
            // pending change, before the new record is created from it.
            loRegMandato._Procesado = true;

            loRegMandato._ProcesadoOriginal = true;
            loRegMandato._CambioProcesado = false;
            // Code and bank of the source are captured here, before any new record is created, so
            // the document update gets the values to replace.
            string lcMandatoOriginal = loRegMandato._Mandato;
            int lnBancoOriginal = loRegMandato._Banc_Cli;

            Cliente.MandatosCliente loMandatosCliente = (Cliente.MandatosCliente)loRegMandato._Parent;

            // antes de generar nuevo mandato, compruebo si hay un registro blanco de mandato asociado a un cobro de emisión de recibos sin mandato
            borrarRegMandatoBlanco(loMandatosCliente);

            Cliente.MandatosCliente.MandatoCliente loNuevoRegMandato = loMandatosCliente._NewItem();
            loMandatosCliente._RellenarRegistroNuevoMandato(
                Cliente.MandatosCliente.MandatosFormasCreacion.DuplicadoMandatoOrigen, 
                formatoCreaMandatoSeleccionado(),
                loRegMandato, 
                lcMandatoLibre);

            // Actualizamos los mandatos en los documentos existentes.
            Dictionary<string, DataTable> ldctActualizaciones = new Dictionary<string, DataTable>();
            // Fills ldctActualizaciones with a DataTable per updated set of documents, replacing
            // the original mandate and bank with those of the new record.
            SEPA._Actualizar_Mandatos_Documentos(
                _oCliente, ldctActualizaciones,
                lcMandatoOriginal, lnBancoOriginal,
                loNuevoRegMandato._Mandato, loNuevoRegMandato._Banc_Cli);

            if(ldctActualizaciones.Count > 0)
            {
                // Observers receive the changed tables synchronously in OnNext. They must copy
                // what they need there, because the tables are disposed right after the loop.
                _lisObservadoresCambioMandatosDocumentos.ForEach(loEle => loEle.OnNext(new CambioMandatosDocumentos(this, ldctActualizaciones)));

                // Eliminamos las referencias en memoria.
                foreach (KeyValuePair<string, DataTable> lldxActualizacion in ldctActualizaciones)
                {
                    if (lldxActualizacion.Value != null && lldxActualizacion.Value != null)
                    {
                        FUNCTIONS._DisposeDatatable(lldxActualizacion.Value);
                    }
                }
                ldctActualizaciones.Clear();
                ldctActualizaciones = null;
            }

            mtgMandatos._Grid.CurrentCell = mtgMandatos._Grid.Rows[mtgMandatos._Grid.Rows.Count - 1].Cells[0];
            mtgMandatos._Grid.CurrentCell.ReadOnly = !ewrdbCreaMandatoCodLibre.Checked;
        }

        /// <summary>
        /// Only the first record with a blank code is deleted; any further blank records are kept.
        /// </summary>
        private void borrarRegMandatoBlanco(Cliente.MandatosCliente toMandatosCliente)
        {
            // antes de generar nuevo mandato, compruebo si hay un registro blanco de mandato asociado a un cobro de emisión de recibos sin mandato
            Cliente.MandatosCliente.MandatoCliente loRegBlanco = toMandatosCliente._Items.
                Where(x => string.IsNullOrWhiteSpace(x._Mandato)).
                FirstOrDefault();

            // si existe regsitro blanco de mandato, lo elimino
            if (loRegBlanco != null)
            {
                toMandatosCliente._DeleteItem(loRegBlanco);
            }
        }

        /// <summary>
        /// Opens the additional-data dialog for the mandate on the current row; a row without a
        /// mandate code does nothing and shows no message.
        /// </summary>
        private void ewbtDatosAdicionales_Click(object sender, EventArgs e)
        {
            if (mtgMandatos._Grid.CurrentCell == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            DataGridViewRow ldgvFila = mtgMandatos._Grid.CurrentCell.OwningRow;
            if (ldgvFila == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)ldgvFila.DataBoundItem;

            if (!string.IsNullOrWhiteSpace(loRegMandato._Mandato))
            {
                frmMandatosDatosAdic lfrmMandatosDatosAdic = new frmMandatosDatosAdic(_oCliente, loRegMandato._Mandato);
                lfrmMandatosDatosAdic._ShowDialog();
            }
        }

        /// <summary>
        /// Edits the companies a mandate applies to, then refreshes the per-company label and
        /// clears the default flag when the company check fails.
        /// </summary>
        private void ewbtEmpresas_Click(object sender, EventArgs e)
        {
            if (mtgMandatos._Grid.CurrentCell == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            DataGridViewRow ldgvFila = mtgMandatos._Grid.CurrentCell.OwningRow;
            if (ldgvFila == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)ldgvFila.DataBoundItem;
            if (string.IsNullOrWhiteSpace(loRegMandato._Mandato))
            {
                return;
            }

            // The flag handed to the companies dialog is the opposite of the grid's read-only
            // state, and it is forced to false when the host form only has read-only access.
            bool llReadOnly = !mtgMandatos._ReadOnly;
            if (_oForm != null && _oForm._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                llReadOnly = false;
            }

            frmMandatosEmpresas lfrmMandatosEmpresas = new frmMandatosEmpresas(loRegMandato._Mandato, loRegMandato._TRelEmpresasMandato, llReadOnly);
            lfrmMandatosEmpresas._ShowDialog();

            // The label appears only if per-company mandates are on and SEPA reports this mandate
            // as per-company after the edit.
            visibilidadLabelMandatoPorEmpresa(_lMandEmp && SEPA._EsMandatoPorEmpresa(_oCliente, loRegMandato._Mandato));

            // A default mandate that fails _ControlMandato_Defecto_Empresas (called with 3) loses
            // its default flag; the grid is refreshed so the checkbox shows the change.
            if (loRegMandato._Defecto &&!loRegMandato._ControlMandato_Defecto_Empresas(loRegMandato._Mandato, loRegMandato._Banc_Cli, 3))
            {
                loRegMandato._Defecto = false;
                mtgMandatos._Grid.Refresh();
            }

            mtgMandatos._Grid.Focus();
        }

        /// <summary>
        /// Rejects a missing current cell or row, then shows the revise/duplicate menu at the mouse
        /// position; both menu handlers work on the row that is current at that moment.
        /// </summary>
        private void ewbtRevisionMandato_Click(object sender, EventArgs e)
        {
            if (mtgMandatos._Grid.CurrentCell == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            if (mtgMandatos._Grid.CurrentCell.OwningRow == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            _oMenuRevision.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// Prints or emails the authorisation letter for the current mandate. The checks run in
        /// order (row, code, company, template, IBAN, IBAN prefix, confirmation), and the first one
        /// that fails stops everything with a message.
        /// </summary>
        private void ewbtImprimirEnviar_Click(object sender, EventArgs e)
        {
            if (mtgMandatos._Grid.CurrentCell == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            DataGridViewRow ldgvFila = mtgMandatos._Grid.CurrentCell.OwningRow;
            if (ldgvFila == null)
            {
                FUNCTIONS._MessageBox("No está situado sobre un registro de mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)ldgvFila.DataBoundItem;
            
            if (string.IsNullOrWhiteSpace(loRegMandato._Mandato))
            {
                FUNCTIONS._MessageBox("No se ha detectado el código de mandato en el registro seleccionado.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // Blocks sending when SEPA says the mandate is not valid for the company currently in
            // use; the message names that company and the delivery mode that was chosen.
            if (!SEPA._MandatoValidoParaEmpresa(loRegMandato._Mandato, _cEmpresa))
            {
                string lcEmpresaNombre = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));
                FUNCTIONS._MessageBox("Tiene activado trabajar con mandatos por empresa, pero el mandato seleccionado no tiene definido trabajar con la empresa en la que está situado (" + _cEmpresa + " - " + lcEmpresaNombre.Trim() + ")." + Environment.NewLine + Environment.NewLine +
                    (ewrdbEmail.Checked ? "Para enviar el email" : "Para imprimir la carta") + " deberá situarse en la empresa en la que está activo el mandato.", "Mandatos por cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // antes de iniciar el proceso de impresión de carta o envío de email, compruebo que el mandato tenga 
            // la plantilla de comunicado informada

            if (string.IsNullOrWhiteSpace(loRegMandato._Plantilla))
            {
                FUNCTIONS._MessageBox("El mandato sobre el que está situado no tiene declarado código de plantilla de comunicado.", "Mandatos por cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // avisos si es necesario...
            if (string.IsNullOrWhiteSpace(loRegMandato._CliIbanCtaBancaria))
            {
                FUNCTIONS._MessageBox("El mandato sobre el que está situado no tiene declarado cuenta bancaria IBAN.", "Mandatos por cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // IBAN numbers start with a two-letter country code, so "ES91..." passes and "0049..."
            // is rejected. Strings shorter than two characters skip this check.
            if (!string.IsNullOrWhiteSpace(loRegMandato._CliIbanCtaBancaria) && loRegMandato._CliIbanCtaBancaria.Trim().Length >= 2)
            {
                char lcPrimerDigito = Convert.ToChar(loRegMandato._CliIbanCtaBancaria.Trim().Substring(0, 1));
                char lcSegundoDigito = Convert.ToChar(loRegMandato._CliIbanCtaBancaria.Trim().Substring(1, 1));

                if (!char.IsLetter(lcPrimerDigito) || !char.IsLetter(lcSegundoDigito))
                {
                    FUNCTIONS._MessageBox("El nº de cuenta bancaria (IBAN) no parece estar bien constituido. Los dos primeros dígitos deberían ser las siglas del país." + Environment.NewLine + Environment.NewLine + loRegMandato._CliIbanCtaBancaria, "Mandatos por cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    return;
                }
            }

            // The confirmation is YesNo, so only an explicit No cancels.
            if (FUNCTIONS._MessageBox("¿Está seguro de iniciar el proceso de generación y envío del comunicado?", "Mandatos por cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) == DialogResult.No)
            {
                return;
            }

            // Ahora valorar cargar datos

            loRegMandato._CliNombre = _oCliente._Nombre;
            // The customer's current name, address, tax id and country are copied into the mandate
            // record, so the letter uses what is on screen now.
            loRegMandato._CliDireccion = _oCliente._Direccion;
            loRegMandato._CliCodPos = _oCliente._CodPost;
            loRegMandato._CliPoblacion = _oCliente._Poblacion;
            loRegMandato._CliProvincia = _oCliente._Provincia;
            loRegMandato._CliNif = _oCliente._NIF;
            loRegMandato._CliPais = _oCliente._Pais;

            // Company data comes from global variables of the company the user is working in,
            // which the earlier check has already confirmed the mandate is valid for.
            loRegMandato._EmpNombre = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));
            loRegMandato._EmpNombre2 = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre2"));
            loRegMandato._EmpDireccion = Convert.ToString(EW_GLOBAL._GetVariable("wc_empdireccion"));
            loRegMandato._EmpCodPos = Convert.ToString(EW_GLOBAL._GetVariable("wc_empcodpos"));
            loRegMandato._EmpPoblacion = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppoblacion"));
            loRegMandato._EmpProvincia = Convert.ToString(EW_GLOBAL._GetVariable("wc_empprovincia"));

            string lcEmpPais = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais"));

            // An empty company country falls back to the fixed code "034" for the record.
            if (!string.IsNullOrWhiteSpace(lcEmpPais))
            {
                loRegMandato._EmpPais = lcEmpPais;
            }
            else
            {
                loRegMandato._EmpPais = "034";
            }

            string lcEmpCif = Convert.ToString(EW_GLOBAL._GetVariable("wc_empcif"));
            // The creditor identifier is derived from the company country variable and CIF, and is
            // stored in the record's _EmpNif.
            string lcEmpAcreedorSepaCampo = SEPA._CodAcreedorSepaEmpresa(lcEmpPais, lcEmpCif);

            loRegMandato._EmpNif = lcEmpAcreedorSepaCampo;

            // Actualizamos la tabla de mandatos con los datos cargados hasta ahora
            if (loRegMandato._Linia < 0)
            {
                _oCliente._TRelMandatos._SaveItem(loRegMandato);
            }
            else
            {
                _oCliente._TRelMandatos._Actualizar_Registro_Tabla(loRegMandato);
            }

            // Llamar al método refactorizado de genera el comunicado
            brinoria.interficies.IRespuestaComunicado loComunicResultado = emitirComunicadoSepaMandato(loRegMandato._Mandato, loRegMandato._Plantilla);
            // On failure the error from the response is shown, or a generic text if it has none;
            // the send date stays unchanged.
            if (!loComunicResultado._Ejecutado)
            {
                string lcError = loComunicResultado._MessageError;
                if (string.IsNullOrWhiteSpace(lcError))
                {
                    lcError = "No se ha podido realizar el comunicado.";
                }
                FUNCTIONS._MessageBox(lcError, "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // Actualiza la fecha de carta, que es donde está la fecha del envío.
            if (!ewrdbEmail.Checked)
            {
                if (FUNCTIONS._MessageBox("¿Se imprimió correctamente la carta sin incidencias?" + Environment.NewLine + Environment.NewLine + "Si responde SI, se actualizará la fecha de envío en el mandato.", "Mandatos por cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) == DialogResult.Yes)
                {
                    loRegMandato._FechaCarta = DateTime.Today;
                }
            }
            else
            {
                if (FUNCTIONS._MessageBox("¿Se envió el email correctamente sin incidencias?" + Environment.NewLine + Environment.NewLine + "Si responde SI, se actualizará la fecha de envío en el mandato.", "Mandatos por cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) == DialogResult.Yes)
                {
                    loRegMandato._FechaCarta = DateTime.Today;
                }
            }
        }

        /// <summary>
        /// Runs when the current row changes: updates the per-company label, rebinds the template
        /// box to the new record and sets whether its code cell can be edited.
        /// </summary>
        private void mtgMandatos__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            if (tdgvCurrentRow == null)
            {
                return;
            }

            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)tdgvCurrentRow.DataBoundItem;
            visibilidadLabelMandatoPorEmpresa(_lMandEmp && SEPA._EsMandatoPorEmpresa(_oCliente, loRegMandato._Mandato));

            // para que el control de plantilla se actualice y muestre...
            txtPlantillaComunicado.DataBindings.Clear();
            // formattingEnabled is true, and the binding follows the record's _Plantilla, so
            // picking a template writes it straight into the current mandate.
            Binding lbIndexPlantilla = new Binding("_Codigo", loRegMandato, "_Plantilla", true);
            txtPlantillaComunicado.DataBindings.Add(lbIndexPlantilla);

            // The column itself is read-only (see _BloquearControles); this cell is opened only
            // for free-entry mandates when the grid is editable.
            tdgvCurrentRow.Cells["_Mandato"].ReadOnly = mtgMandatos._ReadOnly || !loRegMandato._MandatoEntradaLibre;
        }

        /// <summary>
        /// Button column: with no letter attached, an editable grid lets the user pick a Word/PDF
        /// file and stores its path; with a path already stored, the file is opened through the
        /// shell, or an error is shown if it no longer exists.
        /// </summary>
        private void mtgMandatos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid == null)
            {
                return;
            }
            // Header clicks have RowIndex -1 and are ignored.
            if (e == null || e.RowIndex < 0)
            {
                return;
            }

            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
            {
                Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)grid.Rows[e.RowIndex].DataBoundItem;
                // Rows without a mandate code ignore the button.
                if (!string.IsNullOrWhiteSpace(loRegMandato._Mandato))
                {
                    if (string.IsNullOrWhiteSpace(loRegMandato._Carta))
                    {
                        if (mtgMandatos._ReadOnly)
                        {
                            return;
                        }

                        OpenFileDialog fileDialog = new OpenFileDialog();
                        fileDialog.Filter = "Archivos Word (*.doc,*.docx)|*.doc;*.docx|Archivos Pdf (*.pdf)|*.pdf|Todos los archivos (*.*)|*.*";
                        fileDialog.FilterIndex = 0;
                        fileDialog.RestoreDirectory = true;

                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrWhiteSpace(fileDialog.FileName))
                            {
                                loRegMandato._Carta = fileDialog.FileName;
                            }
                        }
                    }
                    else
                    {
                        // Si ya existe, debemos mostrar el archivo
                        if (File.Exists(loRegMandato._Carta.Trim()))
                        {
                            Process.Start(loRegMandato._Carta.Trim());
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("El archivo '" + loRegMandato._Carta.Trim() + "' no existe en la ruta indicada.", "Mandatos cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// En el primer click, cuando la celda se ha quedado en 'Selected' hacemos que tambien se marque como 'Editing' quitando el CurrentCell.ReadOnly = true.
        /// Eso no se consigue de otro modo, ya que por defecto machaca las opciones 'ReadOnly' que nosotros introducimos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtgMandatos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid == null)
            {
                return;
            }
            if (e == null || e.RowIndex < 0)
            {
                return;
            }

            if (mtgMandatos._ReadOnly)
            {
                return;
            }

            // Works on the bound record rather than the cell value, so the _Defecto setter's own
            // rules decide the result.
            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)grid.Rows[e.RowIndex].DataBoundItem;

            if (grid.Columns[e.ColumnIndex].Name == "_Defecto")
            {
                // A blank-code record may not be made default; the cell is forced back to false
                // through a begin/set/end edit so the checkbox matches the record.
                if (string.IsNullOrWhiteSpace(loRegMandato._Mandato) && !loRegMandato._Defecto)
                {
                    FUNCTIONS._MessageBox("No se permite marcar como mandato por defecto un registro que no tiene declarado mandato.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    mtgMandatos._Grid.BeginEdit(false);
                    mtgMandatos._Grid.CurrentCell.Value = false;
                    mtgMandatos._Grid.EndEdit();
                    return;
                }

                // Toggle worked through: if the record was false, the setter is asked for true;
                // when it refuses, the value read back is still false and the cell is reset to
                // false, undoing the click the grid had already shown.
                bool llVal = loRegMandato._Defecto;
                loRegMandato._Defecto = !loRegMandato._Defecto;
                if (loRegMandato._Defecto == llVal)
                {
                    mtgMandatos._Grid.BeginEdit(false);
                    mtgMandatos._Grid.CurrentCell.Value = llVal;
                    mtgMandatos._Grid.EndEdit();
                }
            }
        }

        /// <summary>
        /// Called when a calendar cell is empty and needs a starting date: signature date starts
        /// from the letter date if one exists, otherwise today; every other date column starts from
        /// today. The date is also written into the cell, formatted with the global custom date
        /// format.
        /// </summary>
        private void _Grid__Event_CalendarCell_a_Null(object sender, ref DateTime tdData)
        {
            if (sender == null)
            {
                return;
            }

            // The sender is expected to be the text-box cell that raised the event; any other cell
            // type makes the cast throw.
            DataGridViewTextBoxCell lgvCell = (DataGridViewTextBoxCell)sender;
            
            if (lgvCell.ColumnIndex == mtgMandatos._Grid.Columns["_FechaFirma"].Index)
            {
                Cliente.MandatosCliente.MandatoCliente loRegMandato  = (Cliente.MandatosCliente.MandatoCliente)lgvCell.OwningRow.DataBoundItem;

                if (loRegMandato._FechaCarta.HasValue)
                {
                    tdData = Convert.ToDateTime(loRegMandato._FechaCarta);
                }
                else
                {
                    tdData = DateTime.Today;
                }
            }
            else
            {
                tdData = DateTime.Today;    
            }

            lgvCell.Value = tdData.ToString(EW_GLOBAL._CustomFormatDate);
        }

        /// <summary>
        /// After a row is inserted, the relation fills the new record as a plain new mandate (no
        /// source, no free code), using the chosen code format, which also refreshes its IBAN and
        /// SEPA creditor data from the bank.
        /// </summary>
        private void mtgMandatos__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            if (tdgvRowLastInsert == null)
            {
                return;
            }

            Cliente.MandatosCliente.MandatoCliente loRowMandato = (Cliente.MandatosCliente.MandatoCliente)tdgvRowLastInsert.DataBoundItem;

            // refrescamos los valores de cuentaIban y codigo acreedor sepa de la nueva fila, en base al código del banco, que es clave
            ((Cliente.MandatosCliente)loRowMandato._Parent)._RellenarRegistroNuevoMandato(
                Cliente.MandatosCliente.MandatosFormasCreacion.NuevoMandato,
                formatoCreaMandatoSeleccionado(),
                null,
                "");

            visibilidadLabelMandatoPorEmpresa(_lMandEmp && SEPA._EsMandatoPorEmpresa(_oCliente, loRowMandato._Mandato));

            // The new mandate's code can be typed only when "Código libre" is checked; in the
            // other modes the relation generates it.
            tdgvRowLastInsert.Cells["_Mandato"].ReadOnly = !ewrdbCreaMandatoCodLibre.Checked;
        }

        /// <summary>
        /// Each rule is checked on its own, so a customer breaking several of them sees one message
        /// per rule before the insert is refused.
        /// </summary>
        private void mtgMandatos__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = true;

            // A blank customer currency counts as the company currency; only a different, explicit
            // currency blocks the insert.
            if (!string.IsNullOrWhiteSpace(_oCliente._Moneda) && _oCliente._Moneda != _cMonedaEmpresa)
            {
                FUNCTIONS._MessageBox("No se pueden añadir mandatos a un cliente que tiene asignada una divisa (" + _oCliente._Moneda + ") diferente de la divisa de la empresa (" + _cMonedaEmpresa + ").", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                tlOk = false;
            }

            // At least one bank account with an IBAN is required, because new mandates take their
            // account from the customer's bank data.
            if (_oCliente._TRelDatosBancarios._Items.Where(x => !string.IsNullOrWhiteSpace(x._CuentaIban)).Count() == 0)
            {
                FUNCTIONS._MessageBox("No se pueden añadir mandatos a un cliente que no tiene cuentas bancarias con nº de cuenta declarado en el apartado 'Datos bancarios'." + Environment.NewLine + Environment.NewLine + "Debe declarar al menos una cuenta bancaria con el nº de cuenta correspondiente en dicho apartado.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                tlOk = false;
            }

            if (!string.IsNullOrWhiteSpace(_oCliente._ClienteFactura))
            {
                FUNCTIONS._MessageBox("No se puede añadir mandatos a un cliente que tiene asignado un cliente factura.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                tlOk = false;
            }
        }

        /// <summary>
        /// A null row leaves tlOk as the caller set it. Blank-code rows may always be deleted;
        /// otherwise processed mandates, remitted mandates and the user's answer about linked
        /// documents decide.
        /// </summary>
        private void mtgMandatos__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete == null)
            {
                return;
            }

            tlOk = true;

            Cliente.MandatosCliente.MandatoCliente loRowMandato = (Cliente.MandatosCliente.MandatoCliente)tdgvRowDelete.DataBoundItem;

            if(string.IsNullOrWhiteSpace(loRowMandato._Mandato))
            {
                return;
            }

            // Any collection processed in a remittance (_NumEfectosPro greater than 0) or the
            // processed flag blocks deletion.
            if(loRowMandato._NumEfectosPro > 0 || loRowMandato._Procesado)
            {
                FUNCTIONS._MessageBox("Este nº de mandato ya contiene adeudos que fueron procesados en una remesa." + Environment.NewLine + Environment.NewLine + "No se puede eliminar el mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                tlOk = false;
                return;
            }

            // Without per-company mandates, or when this mandate lists no companies, one
            // remittance check covers the customer; otherwise each listed company is checked on
            // its own.
            if(!_lMandEmp || _lMandEmp && loRowMandato._TRelEmpresasMandato._Items.Count == 0)
            {
                if (SEPA._MandatoRemesado(_oCliente._Codigo, loRowMandato._Mandato))
                {
                    FUNCTIONS._MessageBox("Este mandato está incluido en alguna previsión de cobro remesada." + Environment.NewLine + Environment.NewLine + "No se puede eliminar el mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    tlOk = false;
                    return;
                }
            }
            else
            {
                string lcEmpresasMandato = "";
                int lnEmpresasMandato = 0;
                int lnEmpresasMandato2 = 0;

                // Counts non-blank companies and collects those other than the current one.
                // Example with the current company A: [A, B] gives total 2, others 1 and the list
                // "B"; [A] gives 1 and 0 with no warning; [B] gives 1 and 1 with a warning.
                foreach(Cliente.EmpresasMandato.EmpresaMandato loRegEmpMand in loRowMandato._TRelEmpresasMandato._Items)
                {
                    if(!string.IsNullOrWhiteSpace(loRegEmpMand._Empresa))
                    {
                        if(SEPA._MandatoRemesado(_oCliente._Codigo, loRowMandato._Mandato, loRegEmpMand._Empresa))
                        {
                            FUNCTIONS._MessageBox("Este mandato está incluido en alguna previsión de cobro remesada en la empresa '" + loRegEmpMand._Empresa + "'." + Environment.NewLine + Environment.NewLine + "No se puede eliminar el mandato.", "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                            tlOk = false;
                            return;
                        }

                        lnEmpresasMandato ++;
                        if(loRegEmpMand._Empresa != _cEmpresa)
                        {
                            lnEmpresasMandato2 ++;
                        }
                        if(loRegEmpMand._Empresa != _cEmpresa)
                        {
                            lcEmpresasMandato += loRegEmpMand._Empresa + ", ";
                        }
                    }
                }

                bool llMostrarMensaje = false;
                if (lnEmpresasMandato > 1)
                {
                    llMostrarMensaje = true;
                }
                else if (lnEmpresasMandato == 1 && lnEmpresasMandato2 > 0)
                {
                    llMostrarMensaje = true;
                }

                if (llMostrarMensaje)
                {
                    if (!string.IsNullOrWhiteSpace(lcEmpresasMandato))
                    {
                        // Removes the trailing ", " left after the last company name.
                        lcEmpresasMandato = lcEmpresasMandato.Substring(0, lcEmpresasMandato.Length - 2);
                    }
                    // This warning does not block the delete; it only tells the user which other
                    // companies lose the mandate too.
                    FUNCTIONS._MessageBox("!Atención! Está situado en la empresa '" + _cEmpresa + "'." + Environment.NewLine + Environment.NewLine + "Debe saber que al eliminar este mandato lo está eliminando también de las empresas siguientes: " + lcEmpresasMandato, "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                }
            }

            // comprobar si el mandato que se quiere eliminar está referenciado a algún documento de venta, previsión de cobro o cuota de cliente
            if (SEPA._MandatoEnAlgunDocumento(_oCliente._Codigo, loRowMandato._Mandato, true))
            {
                if (FUNCTIONS._MessageBox("El mandato que desea borrar está asociado a algún albarán de venta, previsión de cobro o cuota de cliente." + Environment.NewLine + Environment.NewLine + "Si se borra el mandato se eliminará la referencia del mandato en los documentos en los que esté declarada." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", "Mandatos de cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) == DialogResult.No)
                {
                    tlOk = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Hooks the bank combo so a selection is applied at once, and trims the mandate code text
        /// when that cell starts editing.
        /// </summary>
        private void mtgMandatos__Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ewgrid lgdvMandato = (ewgrid)sender;
            if (lgdvMandato.CurrentCell == null)
            {
                return;
            }

            if (lgdvMandato.Columns[lgdvMandato.CurrentCell.ColumnIndex].Name == "_Banc_CliVisual")
            {
                // para poder detectar el cambio/selección del código de banco
                DataGridViewComboBoxEditingControl cmbComboVisual = e.Control as DataGridViewComboBoxEditingControl;
                if (cmbComboVisual != null)
                {
                    // DataGridView reuses its editing controls, so the handler is detached before
                    // being attached to avoid running it several times for one selection.
                    cmbComboVisual.SelectionChangeCommitted -= new EventHandler(comboBancoVisual_SelectedIndexChanged);
                    cmbComboVisual.SelectionChangeCommitted += new EventHandler(comboBancoVisual_SelectedIndexChanged);
                }
            }

            if (lgdvMandato.Columns[lgdvMandato.CurrentCell.ColumnIndex].Name == "_Mandato")
            {
                DataGridViewTextBoxEditingControl cellMandato = e.Control as DataGridViewTextBoxEditingControl;
                cellMandato.Text = cellMandato.Text.Trim();
            }
        }

        /// <summary>
        /// Rows holding a free-entry mandate are drawn with a green background so they stand out
        /// from generated codes.
        /// </summary>
        private void mtgMandatos__Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            ewgrid lgdvMandato = mtgMandatos._Grid;
            Cliente.MandatosCliente.MandatoCliente loRegMandato = (Cliente.MandatosCliente.MandatoCliente)lgdvMandato.Rows[e.RowIndex].DataBoundItem;

            if (loRegMandato._MandatoEntradaLibre)
            {
                lgdvMandato.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 255, 0x9C);
            }
        }

        /// <summary>
        /// Having any handler here stops the DataGridView from showing its default error dialog;
        /// the errors are not acted on.
        /// </summary>
        private void mtgMandatos__Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
        }

        #endregion

        #region Eventos personales

        /// <summary>
        /// Copies the combo text into the record as soon as the user commits a selection, instead
        /// of waiting for the cell to lose focus.
        /// </summary>
        private void comboBancoVisual_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mtgMandatos._Grid.Columns[mtgMandatos._Grid.CurrentCell.ColumnIndex].Name != "_Banc_CliVisual")
            {
                return;
            }

            // Esto para el caso de ComboBoxCells, al hacer cambio en la celda para poder capturar el cambio hasta que ésta pierda el foco.
            DataGridViewComboBoxEditingControl loCellComboBanc = (DataGridViewComboBoxEditingControl)sender;
            if (loCellComboBanc != null)
            {
                Cliente.MandatosCliente.MandatoCliente loRowMandato = (Cliente.MandatosCliente.MandatoCliente)mtgMandatos._Grid.CurrentRow.DataBoundItem;
                if (loRowMandato != null)
                {
                    loRowMandato._Banc_CliVisual = loCellComboBanc.Text;
                    
                    // para evitar que un combo mal cargado me muestre lo que no es
                    if (loRowMandato._Banc_CliVisual != loCellComboBanc.Text)
                    {
                        loCellComboBanc.Text = loRowMandato._Banc_CliVisual;
                    }
                }
            }
        }

        /// <summary>
        /// Errors raised by the mandates relation are shown only outside loading and while the
        /// customer is new or being edited; after being shown the pending message is cleared. When
        /// they are not shown, the message is kept as it is.
        /// </summary>
        private void mandatosCliente_Error_Message_LineaMandato_After(string tcMissatge)
        {
            if (string.IsNullOrWhiteSpace(tcMissatge))
            {
                return;
            }

            if (!_oCliente._TRelMandatos._bIsLoading)
            {
                if (_oCliente._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || _oCliente._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    FUNCTIONS._MessageBox(tcMissatge, "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    _oCliente._TRelMandatos._Error_Message_LineaMandato = "";
                }
            }
        }

        /// <summary>
        /// Same rule as the error handler, shown as a warning and clearing the pending warning
        /// text.
        /// </summary>
        private void mandatosCliente_Warning_Message_LineaMandato_After(string tcMissatge)
        {
            if (string.IsNullOrWhiteSpace(tcMissatge))
            {
                return;
            }

            if (!_oCliente._TRelMandatos._bIsLoading)
            {
                if (_oCliente._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || _oCliente._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    FUNCTIONS._MessageBox(tcMissatge, "Mandatos de cliente", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    _oCliente._TRelMandatos._Warning_Message_LineaMandato = "";
                }
            }
        }

        #endregion

        #region Rutinas de envío de comunicado SEPA

        /// <summary>
        /// Builds a request for one customer and one mandate with the given template, tagged with
        /// the origin "mandatos", and returns the manager's response unchanged.
        /// </summary>
        private IRespuestaComunicado emitirComunicadoSepaMandato(string tcMandato, string tcPlantilla)
        {
            SepaSolicitudComunicado ldtoSolicitud = new SepaSolicitudComunicado();
            ldtoSolicitud._NombreOrigen = "mandatos";
            ldtoSolicitud._CodigoPlantilla = tcPlantilla;
            ldtoSolicitud._Mantenimientos = new List<Cliente> { this._oCliente };
            ldtoSolicitud._TypeMante = _oCliente.GetType();
            ldtoSolicitud._Mandatos = new List<string> { tcMandato };

            SepaComunicadosManager loComunicado = new SepaComunicadosManager();
            return loComunicado._EnviarComunicado(ldtoSolicitud);
        }

        #endregion

        #region Propiedades y métodos personales

        /// <summary>
        /// Maps the checked creation option to a code format; CodigoEstandar is the result when no
        /// option is checked.
        /// </summary>
        private Cliente.MandatosCliente.MandatosFormatosCodigo formatoCreaMandatoSeleccionado()
        {
            Cliente.MandatosCliente.MandatosFormatosCodigo loFormatoCodigo = Cliente.MandatosCliente.MandatosFormatosCodigo.CodigoEstandar;
            
            if (ewrdbCreaMandatoCodStandar.Checked)
            {
                loFormatoCodigo = Cliente.MandatosCliente.MandatosFormatosCodigo.CodigoEstandar;
            }
            else if (ewrdbCreaMandatoCodCliente.Checked)
            {
                loFormatoCodigo = Cliente.MandatosCliente.MandatosFormatosCodigo.UtilizarCodCli;
            }
            else if (ewrdbCreaMandatoCodLibre.Checked)
            {
                loFormatoCodigo = Cliente.MandatosCliente.MandatosFormatosCodigo.CodigoLibre;
            }

            return loFormatoCodigo;
        }

        /// <summary>
        /// Makes room for the red label by shortening the creation-options title. Example: a 954 px
        /// letter title and a 179 px label leave 775 px for the title while the label is shown.
        /// </summary>
        private void visibilidadLabelMandatoPorEmpresa(bool tlVisible)
        {
            if (tlVisible)
            {
                ewPanelTituloOpcCreacionNuevosMandatos.Width = ewPanelTituloCartaAutorizacion.Width - ewlblMandatoPorEmpresa.Width;
            }
            else
            {
                ewPanelTituloOpcCreacionNuevosMandatos.Width = ewPanelTituloCartaAutorizacion.Width;
            }

            ewlblMandatoPorEmpresa.Visible = tlVisible;
        }

        /// <summary>
        /// Replaces the grid with a fresh Mantegrid that has the designer settings and the old
        /// layout, and resets the creation option and the search text.
        /// </summary>
        private void recrearMantegridMandatos()
        {
            ewrdbCreaMandatoCodStandar.Checked = true;
            ewrdbCreaMandatoCodCliente.Checked = false;
            ewrdbCreaMandatoCodLibre.Checked = false;

            ewtxtBusquedaMandato.Text = "";

            // The old grid's position, size, anchoring, docking and spacing are kept so the new
            // one occupies the same place.
            Point loPoint = mtgMandatos.Location;
            Size loSise = mtgMandatos.Size;
            AnchorStyles loAnchor = mtgMandatos.Anchor;
            DockStyle loDock = mtgMandatos.Dock;
            Padding loPadding = mtgMandatos.Padding;
            Padding loMargin = mtgMandatos.Margin;

            if (ewPanelMandatos.Controls.Contains(mtgMandatos))
            {
                ewPanelMandatos.Controls.Remove(mtgMandatos);
            }

            mtgMandatos = new Mantegrid();
            ewPanelMandatos.Controls.Add(mtgMandatos);
            mtgMandatos._Anadir_Location = new Point(0, 0);
            mtgMandatos._Anadir_Text = "&Añadir";
            mtgMandatos._Anadir_Tooltip = "Insertar un nuevo mandato";
            mtgMandatos._Borrar_Location = new Point(82, 221);
            mtgMandatos._Borrar_Text = "&Borrar";
            mtgMandatos._Borrar_Tooltip = "Eliminar el mandato seleccionado";
            mtgMandatos._CurrentCel = null;
            mtgMandatos._Insertar_Text = "Insertar";
            mtgMandatos._Insertar_Tooltip = "";
            mtgMandatos._InsertarConIntro = true;
            mtgMandatos._ManteTRel = null;
            mtgMandatos._MostrarBrowMante = false;
            // A new grid is read-only while the customer is only being shown or a code is being
            // awaited.
            mtgMandatos._ReadOnly = _oCliente._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _oCliente._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo;
            mtgMandatos._RecuadroVisible = false;
            mtgMandatos._Tactil = false;
            mtgMandatos._Texto_Borrar_Registro = "¿ Desea borrar el mandato ?";

            mtgMandatos.Location = loPoint;
            mtgMandatos.Size = loSise;
            mtgMandatos.Margin = loMargin;
            mtgMandatos.Padding = loPadding;
            mtgMandatos.Anchor = loAnchor;
            mtgMandatos.Dock = loDock;

            mtgMandatos.Name = "mtgMandatos";
            mtgMandatos.TabIndex = 0;

            // The new instance has no handlers yet, so the grid events are subscribed again here.
            eventosMantegrid();
        }
        
        #endregion

        #region Métodos generales

        /// <summary>
        /// Read-only host access overrides the caller's flag. Search, additional data and the
        /// Empresas button follow their own rules, and the delivery radio buttons are never
        /// user-editable because only the template's tipo_envio sets them.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            if(_oForm != null)
            {
                if (_oForm._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
                {
                    llReadOnlyPaginas = true;
                }
            }
            
            ewtxtBusquedaMandato.Enabled = true;

            // The grid becomes read-only either by _lTorbetro or by page-wide read-only mode.
            mtgMandatos._ReadOnly = _lTorbetro || llReadOnlyPaginas;
            ((DataGridViewTextBoxColumn)mtgMandatos._Grid.Columns["_Mandato"]).ReadOnly = true;
            ewrdbCreaMandatoCodStandar.Enabled = !llReadOnlyPaginas;
            ewrdbCreaMandatoCodCliente.Enabled = !llReadOnlyPaginas;
            ewrdbCreaMandatoCodLibre.Enabled = !llReadOnlyPaginas;

            ewbtEmpresas.Enabled = _lMandEmp;
            ewbtDatosAdicionales.Enabled = true;
            ewbtRevisionMandato.Enabled = !llReadOnlyPaginas;
            ewbtImprimirEnviar.Enabled = !llReadOnlyPaginas;

            txtPlantillaComunicado._ReadOnly = llReadOnlyPaginas;
            ewrdbEmail.Enabled = false;
            ewrdbImpreso.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the grid when the relation has none attached or has asked for a refresh after
        /// bank account changes, then resets the page for an empty customer code.
        /// </summary>
        public override void _Binding()
        {
            if (_oCliente._TRelMandatos._Grid == null || _oCliente._TRelMandatos._RefrescarCuentasBancarias)
            {
                // The refresh request is reset before rebuilding, so it is handled only once.
                if (_oCliente._TRelMandatos._RefrescarCuentasBancarias)
                {
                    _oCliente._TRelMandatos._RefrescarCuentasBancarias = false;
                }

                // The form is locked while the grid is replaced and reattached, then unlocked
                // again.
                FUNCTIONS._BloquearFormulario(_oForm, true);

                recrearMantegridMandatos();
                // The relation's grid is cleared before the new one is assigned, so the relation
                // attaches to the new instance rather than keeping the replaced grid.
                _oCliente._TRelMandatos._Grid = null;
                _oCliente._TRelMandatos._Grid = mtgMandatos;
                ajustesGrid();

                FUNCTIONS._BloquearFormulario(_oForm, false);
                // Each handler is detached and attached again so that calling _Binding more than
                // once leaves exactly one subscription.
                _oCliente._TRelMandatos._Error_Message_LineaMandato_After -= mandatosCliente_Error_Message_LineaMandato_After;
                _oCliente._TRelMandatos._Error_Message_LineaMandato_After += mandatosCliente_Error_Message_LineaMandato_After;

                _oCliente._TRelMandatos._Warning_Message_LineaMandato_After -= mandatosCliente_Warning_Message_LineaMandato_After;
                _oCliente._TRelMandatos._Warning_Message_LineaMandato_After += mandatosCliente_Warning_Message_LineaMandato_After;
            }

            // With no customer code, template, creation option and per-company label return to
            // their defaults.
            if (string.IsNullOrWhiteSpace(_oCliente._Codigo))
            {
                txtPlantillaComunicado._Codigo = "";
                ewrdbCreaMandatoCodStandar.Checked = true;
                visibilidadLabelMandatoPorEmpresa(false);
            }

            if (_oCliente._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                mtgMandatos._Grid.Focus();
            }
        }
        #endregion

    }
}
