/*
 * Shows and edits a customer's loyalty cards: one principal card in a text box, with its points,
 * and a grid of secondary cards bound to the list held by _TarjetasCliente. The constructors wire
 * the grid events and apply the subscription lock. _Binding then builds the grid columns, binds
 * the list and the principal card, and shows the points. Leaving the principal box validates the
 * card against the loyalty web service, creating it if needed, and reloads the secondaries through
 * _CargarTarjetas. Finishing a cell edit validates one new secondary card against the principal.
 * Both paths end by calling _TarjetasCliente._Save, and every handler dereferences
 * _TarjetasCliente, so it must be set before _Binding or any user input.
 */
using gardenix.fideliza.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.fideliza.Visual.UserControls
{
    /// <summary>
    /// Control para modificar las tarjetas de un cliente
    /// </summary>
    public partial class TarjetaCliente : UserControl, ITabMante
    {
        private ewMante _oewMante;

        /// <summary>
        /// Registro de manteExClienteFideliza
        /// </summary>
        public ManteExtCliente_Fideliza _TarjetasCliente = null;

        /// <summary>
        /// Flag para ocultar y no consultar las tarjetas secundarias
        /// </summary>
        private bool llTorbetro = false;

        /// <summary>
        /// Filas borradas
        /// </summary>
        private List<TarjetasClienteLinea> _FilasBorradas = new List<TarjetasClienteLinea>();

        /// <summary>
        /// Constructor
        /// </summary>
        public TarjetaCliente()
        {
            // InitializeComponent has to come first because _Initialize subscribes to events of
            // mtgSecundarias and its _Grid, which the designer code creates.
            InitializeComponent();
            _Initialize();

            //Traspasar bloqueos Suscripcion
            _BloquearControles(FIDELIZA._Get_Objeto_Fideliza()._BajaSuscripcion);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TarjetaCliente(ManteExtCliente_Fideliza toNegocio)
        {
            InitializeComponent();

            _Initialize();

            // The record is stored after the handlers are wired but before any can fire. With the
            // parameterless constructor, _TarjetasCliente stays null until the public field is
            // assigned, and _Binding or any grid event would fail before that.
            _TarjetasCliente = toNegocio;

            //Traspasar bloqueos Suscripcion
            _BloquearControles(FIDELIZA._Get_Objeto_Fideliza()._BajaSuscripcion);
        }

        #region Miembros de ITabMante

        /// <summary>
        /// Objeto de ewMante para tener acceso a los objetos ewTabControl, etc.
        /// </summary>
        public ewMante _ewMante { get => _oewMante; set => _oewMante = value; }
        #endregion

        /// <summary>
        /// Aplicar Binding de los objetos
        /// </summary>
        public new void _Binding()
        {
            // The columns are rebuilt before the data source is assigned. With AutoGenerateColumns
            // off, the grid then shows only the columns configured there.
            Form_Configurar_Grid();
            BindingSource objBinding = new BindingSource();

            // The grid gets a fresh BindingSource on each call. The cell and row-new handlers cast
            // the grid's DataSource back to BindingSource, so it must stay one.
            objBinding.DataSource = _TarjetasCliente._TarjetasPuntosLinea;

            mtgSecundarias._Grid.DataSource = objBinding;

            //Tarjeta Principal
            if (ewtxtTarjetaPrincipal.DataBindings["Text"] != null)
            {
                // Index 0 is read on the assumption that the Text binding is the only binding on
                // this box.
                ewtxtTarjetaPrincipal.DataBindings[0].ReadValue();
            }
            else
            {
                ewtxtTarjetaPrincipal.DataBindings.Add("Text", _TarjetasCliente, "_TarjetaPrincipal", true);
            }

            // Trims the padding from the bound value so the displayed card matches the trimmed
            // comparisons used in the handlers.
            ewtxtTarjetaPrincipal.Text = ewtxtTarjetaPrincipal.Text.Trim();
            ewtxtTarjetaPrincipal.Refresh();
            _Consultar_Puntos();
        }

        private void _Consultar_Puntos()
        {
            string lsTarjetaPrincipal;
            int totalPuntos = 0;

            if (_TarjetasCliente._TarjetaPrincipal != null)
            {
                // _PuntosAcumulados returns the card's total points and outputs the principal the
                // service reports for it. Only the total is used here. With no principal card, no
                // service call is made and the box shows 0.
                totalPuntos = _TarjetasCliente._ofideliza._FidelizaWS._PuntosAcumulados(_TarjetasCliente._TarjetaPrincipal, out lsTarjetaPrincipal);
            }

            ewtxtPuntos.Text = totalPuntos.ToString();
        }

        /// <summary>
        /// bloquea los controles de la tarjeta, según la propiedad de bloqueo
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            // The principal box and the secondary grid are locked or unlocked together by the same
            // flag.
            ewtxtTarjetaPrincipal.ReadOnly = tlReadOnly;
            mtgSecundarias._ReadOnly = tlReadOnly;
        }

        private void _Initialize()
        {
            // New-row, cell-enter, cell-end-edit, row-accept and row-delete events of the grid are
            // all routed to the handlers below.
            mtgSecundarias._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mtgSecundarias__DataSource_Row_New_Event);
            mtgSecundarias._Grid.CellEnter += new DataGridViewCellEventHandler(_Grid_CellEnter);
            mtgSecundarias._Grid.CellEndEdit += new DataGridViewCellEventHandler(_Grid_CellEndEdit);
            mtgSecundarias._Row_Ok += new Mantegrid._Row_Ok_Handler(mtgSecundarias__Row_Ok);
            mtgSecundarias._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mtgSecundarias__DataSource_Row_Delete_Event);
        }

        private void mtgSecundarias__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (trRowDelete != null && trRowDelete.DataBoundItem != null)
            {
                // The deleted row is matched in the record only by its card number.
                string ldTarjeta = (trRowDelete.DataBoundItem as TarjetasClienteLinea)._Tarjeta;

                _TarjetasCliente._EliminarTarjetaSecundaria(ldTarjeta);
                mtgSecundarias.Refresh();
            }
        }

        private void mtgSecundarias__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            // Any new secondary row is rejected while the record has no principal card, even if a
            // card number was typed.
            if (string.IsNullOrWhiteSpace(_TarjetasCliente._TarjetaPrincipal))
            {
                FUNCTIONS._MessageBox("Debe informar primero la tarjeta principal antes de entrar las secundarias.", _TarjetasCliente._ofideliza._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                tlOk = false;
                return;
            }

            if (tdgvRowLastInsert != null && tdgvRowLastInsert.DataBoundItem != null)
            {
                string ldTarjeta = (tdgvRowLastInsert.DataBoundItem as TarjetasClienteLinea)._Tarjeta;
                // Otherwise the row is accepted only when its card number is not blank. If the row
                // or its bound item is null, tlOk keeps the value the grid passed in.
                tlOk = !string.IsNullOrWhiteSpace(ldTarjeta);
            }
        }

        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Works on the BindingSource's current item, which is taken to be the line just
            // edited.
            TarjetasClienteLinea ldTarjetaFideliZa = (mtgSecundarias._Grid.DataSource as BindingSource).Current as TarjetasClienteLinea;

            // Only lines with a blank _Cliente are checked. Stamping _Cliente below marks a line
            // as accepted, and _Grid_CellEnter then locks it.
            if (string.IsNullOrWhiteSpace(ldTarjetaFideliZa._Cliente))
            {
                // The service must load with the configured URL, store mode and store code. If it
                // does not, the typed card is blanked and nothing is saved.
                if (!_TarjetasCliente._ofideliza._FidelizaWS._Load(_TarjetasCliente._ofideliza._Configuracion._Url, _TarjetasCliente._ofideliza._Configuracion._MultiplesTiendas, _TarjetasCliente._ofideliza._Configuracion._CodigoTienda))
                {
                    FUNCTIONS._MessageBox("No se ha configurado el Addon.", _TarjetasCliente._ofideliza._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    ldTarjetaFideliZa._Tarjeta = "";
                    return;
                }


                // Anything null, non-numeric or equal to the principal in the box skips validation
                // and is blanked in the else branch.
                if (ldTarjetaFideliZa._Tarjeta != null && ldTarjetaFideliZa._Tarjeta.__IsNumber() && ldTarjetaFideliZa._Tarjeta.Trim() != ewtxtTarjetaPrincipal.Text.Trim())
                {
                    string lsTarjetaPrincipal;

                    // Asks the service which principal this card belongs to. Example: the box
                    // holds "1000" and the user types "2000". If the service reports "2000", the
                    // card is itself a principal and is rejected. If it reports "1000", the card
                    // passes both checks.
                    _TarjetasCliente._ofideliza._FidelizaWS._PuntosAcumulados(ldTarjetaFideliZa._Tarjeta, out lsTarjetaPrincipal);

                    if (lsTarjetaPrincipal != string.Empty && lsTarjetaPrincipal.Trim() == ldTarjetaFideliZa._Tarjeta)
                    {
                        FUNCTIONS._MessageBox("No se permite entrar como tarjeta secundaria una tarjeta definida como principal.", _TarjetasCliente._ofideliza._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        ldTarjetaFideliZa._Tarjeta = "";
                        return;
                    }

                    // Rejects any card whose reported principal is not the principal in the box,
                    // including an empty report.
                    if (ldTarjetaFideliZa._Tarjeta != null && ldTarjetaFideliZa._Tarjeta.__IsNumber() && lsTarjetaPrincipal != ewtxtTarjetaPrincipal.Text.Trim())
                    {
                        FUNCTIONS._MessageBox("El código de tarjeta entrado no pertenece a la tarjeta principal", _TarjetasCliente._ofideliza._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        ldTarjetaFideliZa._Tarjeta = "";
                        return;
                    }

                    ldTarjetaFideliZa._Cliente = _TarjetasCliente._Cliente;
                    ldTarjetaFideliZa._TarjetaPrincipal = ewtxtTarjetaPrincipal.Text.Trim();

                    //alta/actualizacion de la tarjeta y de la tarjeta principal.
                    if (!_TarjetasCliente._ofideliza._FidelizaWS._ExisteTarjeta(1, ldTarjetaFideliZa._Tarjeta))
                    {
                        _TarjetasCliente._ofideliza._FidelizaFuncs._AltaTarjetaFideliza(ldTarjetaFideliZa._Cliente, ldTarjetaFideliZa._Tarjeta, ldTarjetaFideliZa._TarjetaPrincipal);

                        if (!_TarjetasCliente._ofideliza._FidelizaWS._ExisteTarjeta(1, ldTarjetaFideliZa._Tarjeta))
                        {
                            ldTarjetaFideliZa._Tarjeta = "";
                        }
                    }
                    else
                    {
                        // A card that already exists is refreshed against the principal typed in
                        // the box.
                        _TarjetasCliente._ofideliza._FidelizaFuncs._ConsultaTarjetaFideliza(ldTarjetaFideliZa._Tarjeta, ewtxtTarjetaPrincipal.Text);                        
                    }
                }
                else
                {
                    ldTarjetaFideliZa._Tarjeta = "";
                }

                // Reached after a successful validation or after the else branch blanked the card.
                // The early returns above skip saving.
                _TarjetasCliente._Save();
            }
        }

        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // No DataSource yet means no binding has happened, so there is no current line to
            // inspect.
            if(mtgSecundarias._Grid.DataSource!=null)
            { 
                TarjetasClienteLinea ldTarjetaFideliZa = (mtgSecundarias._Grid.DataSource as BindingSource).Current as TarjetasClienteLinea;

                if (!string.IsNullOrWhiteSpace(ldTarjetaFideliZa._Cliente))
                {
                    // Cells of an accepted line, one with a customer stamped, become read-only.
                    // Only a new line's cells stay editable.
                    mtgSecundarias._Grid.CurrentCell.ReadOnly = true;
                    return;
                }

                mtgSecundarias._Grid.CurrentCell.ReadOnly = false;
            }
        }

        private void mtgSecundarias__DataSource_Row_New_Event(int tnInsertLinea)
        {
            TarjetasClienteLinea ldTarjetaFideliZa = new TarjetasClienteLinea();
            BindingSource laListado = (BindingSource)mtgSecundarias._Grid.DataSource;

            // Mover el cursor al final para evitar inserción de nuevas filas cuando ya hay una en blanco al final
            laListado.MoveLast();

            // After MoveLast, Current is the last line, or null when the list is empty.
            TarjetasClienteLinea ldUltimaLinea = (TarjetasClienteLinea)laListado.Current;

            // Example: lines [A, blank] give no new line, while lines [A, B] or an empty list get
            // a blank line appended. This keeps at most one trailing blank line.
            if (ldUltimaLinea == null || !string.IsNullOrWhiteSpace(ldUltimaLinea._Tarjeta))
                laListado.Add(ldTarjetaFideliZa);

            mtgSecundarias.Refresh();
        }

        private void Form_Configurar_Grid()
        {
            // When llTorbetro is set, the secondary section is hidden and secondaries are never
            // queried. In this class it is only ever false.
            if (!llTorbetro)
            {
                mtgSecundarias._Grid.AutoGenerateColumns = false;
                mtgSecundarias._RecuadroVisible = false;

                int lnAnchoGrid = mtgSecundarias._Grid.Width;
                int lnMaxLongCampo = 13;
                int lnAncho1Carac = System.Convert.ToInt16((this.CreateGraphics().MeasureString("A", mtgSecundarias._Grid.Font).Width));

                // Clearing first lets _Binding run again without duplicating columns.
                mtgSecundarias._Grid.Columns.Clear();

                // Fill mode stretches the visible columns across the grid. With the principal
                // column hidden, the card column takes the width.
                mtgSecundarias._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                using (ewDataGridViewTextBoxColumn lctxLineaEspecial_Tarjeta = new ewDataGridViewTextBoxColumn())
                {
                    lctxLineaEspecial_Tarjeta.Name = "_Tarjeta";
                    lctxLineaEspecial_Tarjeta.HeaderText = "Tarjeta";
                    lctxLineaEspecial_Tarjeta.ValueType = typeof(string);
                    // Typed secondary card numbers are capped at 13 characters.
                    lctxLineaEspecial_Tarjeta.MaxInputLength = lnMaxLongCampo;
                    lctxLineaEspecial_Tarjeta.Width = lnMaxLongCampo * 12;
                    lctxLineaEspecial_Tarjeta.DataPropertyName = "_Tarjeta";
                    lctxLineaEspecial_Tarjeta.ToolTipText = "Tarjeta secundaria";
                    lctxLineaEspecial_Tarjeta.Visible = true;
                    mtgSecundarias._Grid.Columns.Add(lctxLineaEspecial_Tarjeta);
                }

                using (ewDataGridViewTextBoxColumn lctxLineaEspecial_Principal = new ewDataGridViewTextBoxColumn())
                {
                    lctxLineaEspecial_Principal.Name = "_TarjetaPrincipal";
                    lctxLineaEspecial_Principal.HeaderText = "TarjetaPrincipal";
                    lctxLineaEspecial_Principal.ValueType = typeof(string);
                    lctxLineaEspecial_Principal.MaxInputLength = lnMaxLongCampo;
                    lctxLineaEspecial_Principal.Width = lnMaxLongCampo * 12;
                    lctxLineaEspecial_Principal.DataPropertyName = "_TarjetaPrincipal";
                    lctxLineaEspecial_Principal.ToolTipText = "Tarjeta principal";
                    // The principal column is hidden. It carries each line's _TarjetaPrincipal
                    // through the binding without being shown.
                    lctxLineaEspecial_Principal.Visible = false;
                    lctxLineaEspecial_Principal._NoParar = true;
                    mtgSecundarias._Grid.Columns.Add(lctxLineaEspecial_Principal);
                }

                //Buscan columnas y asignan campo de bd
                foreach (DataGridViewColumn loGc in mtgSecundarias._Grid.Columns)
                {
                    // Each column's Name equals a TarjetasClienteLinea property, so binding by
                    // name maps the column to that property.
                    loGc.DataPropertyName = loGc.Name;
                }
            }
            else
            {
                this.ewFlowTarjetaSecundaria.Visible = false;
            }
        }

        private void ewtxtTarjetaPrincipal_Leave(object sender, EventArgs e)
        {
            // Tag holds the text captured on Enter, so leaving the box without changing the card
            // does nothing.
            if (Convert.ToString(ewtxtTarjetaPrincipal.Tag) == ewtxtTarjetaPrincipal.Text)
            {
                //Codigo sin cambios
                return;
            }

            if (ewtxtTarjetaPrincipal.ReadOnly)
            {
                return;
            }

            if (_TarjetasCliente._ofideliza._BajaSuscripcion)
            {
                return;
            }

            // If the service cannot be loaded, the typed card is wiped.
            if (!_TarjetasCliente._ofideliza._FidelizaWS._Load(_TarjetasCliente._ofideliza._Configuracion._Url, _TarjetasCliente._ofideliza._Configuracion._MultiplesTiendas, _TarjetasCliente._ofideliza._Configuracion._CodigoTienda))
            {
                FUNCTIONS._MessageBox("No se ha configurado el Addon.", _TarjetasCliente._ofideliza._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                ewtxtTarjetaPrincipal.Text = string.Empty;

                return;
            }

            #region Lógica para validar la tarjeta una vez informada.
            //Si la tarjeta existe, update/alta la tarjeta, los puntos y los movimientos.
            if (_TarjetasCliente._ofideliza._FidelizaWS._ExisteTarjeta(1, ewtxtTarjetaPrincipal.Text))
            {
                // An existing card is refreshed with an empty principal argument, that is, as a
                // principal.
                _TarjetasCliente._ofideliza._FidelizaFuncs._ConsultaTarjetaFideliza(ewtxtTarjetaPrincipal.Text,"");

                string lsPrincipalDeLaTarjeta = string.Empty;
                _TarjetasCliente._ofideliza._FidelizaWS._PuntosAcumulados(ewtxtTarjetaPrincipal.Text, out lsPrincipalDeLaTarjeta);

                // The grid and points are reloaded only when the card differs from the one already
                // stored on the record. Re-entering the same existing card only refreshes it in
                // the service. A card linked to another principal is not loaded.
                if (ewtxtTarjetaPrincipal.Text != _TarjetasCliente._TarjetaPrincipal && ewtxtTarjetaPrincipal.Text == lsPrincipalDeLaTarjeta)
                {
                    _CargarTarjetas();
                }
            }
            //Si la tarjeta no existe, se da de alta la tarjeta.
            else if (!string.IsNullOrWhiteSpace(ewtxtTarjetaPrincipal.Text))
            {
                // An unknown, non-blank card is created as a principal for this customer. Its
                // secondaries are loaded only if the service then reports that the card exists.
                _TarjetasCliente._ofideliza._FidelizaFuncs._AltaTarjetaFideliza(_TarjetasCliente._Cliente, ewtxtTarjetaPrincipal.Text, "");

                if (_TarjetasCliente._ofideliza._FidelizaWS._ExisteTarjeta(1, ewtxtTarjetaPrincipal.Text))
                {
                    _CargarTarjetas();
                }
            }
            //Si no hay tarjeta no se cargan los datos así que borramos el grid
            else
            {
                // An emptied box drops the secondary lines from the record.
                _TarjetasCliente._InicializarListaSecundarias();
            }

            //Comprobar que el usuario no metiera una tarjeta secundaria como principal
            string lsTarjetaPrincipal = string.Empty;
            // This check runs after every branch above. By this point a new card may already have
            // been created and the record saved. Example: the user types "2000" and the service
            // reports principal "1000", so the box is cleared with a warning.
            _TarjetasCliente._ofideliza._FidelizaWS._PuntosAcumulados(ewtxtTarjetaPrincipal.Text, out lsTarjetaPrincipal);

            //Si la tarjeta principal es distinta de la entrada, entraron una secundaria como principal
            if (ewtxtTarjetaPrincipal.Text != lsTarjetaPrincipal)
            {
                FUNCTIONS._MessageBox("No se permite entrar como tarjeta principal una tarjeta definida como secundaria.", _TarjetasCliente._ofideliza._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                ewtxtTarjetaPrincipal.Text = string.Empty;
            }
            #endregion
        }

        private void _CargarTarjetas()
        {
            string lsTarjetaPrincipal;
            int totalPuntos = 0;
            DataTable tabla = null;

            // The previous principal's lines are dropped before the new principal is stored on the
            // record and queried.
            _TarjetasCliente._TarjetasPuntosLinea.Clear();
            _TarjetasCliente._TarjetaPrincipal = ewtxtTarjetaPrincipal.Text;

            totalPuntos = _TarjetasCliente._ofideliza._FidelizaWS._PuntosAcumulados(ewtxtTarjetaPrincipal.Text, out lsTarjetaPrincipal);

            ewtxtPuntos.Text = totalPuntos.ToString();

            TarjetasClienteLinea ldsTarjetaPrincipalLin = new TarjetasClienteLinea();

            //SE MIRAN LAS TARJETAS SECUNDARIAS
            if (!llTorbetro)
            {
                // Secondaries are listed only when the service reports no principal for the card,
                // or reports the card itself. A card that belongs to another principal leaves the
                // table null and the grid empty.
                if (string.IsNullOrWhiteSpace(lsTarjetaPrincipal) || ewtxtTarjetaPrincipal.Text.Trim() == lsTarjetaPrincipal)
                {
                    tabla = _TarjetasCliente._ofideliza._FidelizaWS._ListarSecundarias(ewtxtTarjetaPrincipal.Text.Trim());
                }
            }

            _TarjetasCliente._InicializarListaSecundarias();

            TarjetasClienteLinea ldTarjetaFidelizaLinea = new TarjetasClienteLinea();

            //Cargamos los datos
            if (tabla != null && tabla.Rows.Count > 0)
            {
                DataColumn dataColumn = tabla.Columns.Add("puntos", typeof(System.Int32));
                dataColumn.DefaultValue = 0;

                foreach (System.Data.DataRow fila in tabla.Rows)
                {
                    ldTarjetaFidelizaLinea = new TarjetasClienteLinea();

                    ldTarjetaFidelizaLinea._Cliente = _TarjetasCliente._Cliente;
                    // The service rows are read by their "tarjeta" column. Each value is trimmed
                    // before being compared with the trimmed principal elsewhere.
                    ldTarjetaFidelizaLinea._Tarjeta = Convert.ToString(fila["tarjeta"]).Trim();
                    ldTarjetaFidelizaLinea._TarjetaPrincipal = ewtxtTarjetaPrincipal.Text.Trim();
                    // Every line shows the principal's total, not its own points. Example: a
                    // principal with 350 points and two secondaries gives two lines showing "350".
                    ldTarjetaFidelizaLinea._Puntos = totalPuntos.ToString();

                    _TarjetasCliente._TarjetasPuntosLinea.Add(ldTarjetaFidelizaLinea);
                }               
            }

            // The rebuilt list and the new principal are saved here, so the reload persists even
            // if the caller goes no further.
            _TarjetasCliente._Save();
        }

        private void ewtxtTarjetaPrincipal_Enter(object sender, EventArgs e)
        {
            // Remembers the card as it was on entry, so the Leave handler can tell whether it
            // changed.
            ewtxtTarjetaPrincipal.Tag = ewtxtTarjetaPrincipal.Text;
        }
    }
}
