/*
 * Shows the tickets read by an ImportarXDiarioFactuCert importer in a grid and checks them before
 * import. Assigning a new importer starts a short one-shot timer, and its tick reads the tickets,
 * fills the "Mostrar" combo and builds the grid. All of this shares the _oTickets list: the combo
 * filters it into the grid and _Save counts its errors. Problems reach the caller only through
 * _ErrorMessage, never as exceptions.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.UserControls
{

    public partial class AsistenteImportacionValidacionFactuCertTickets : UserControl
    {
        /// <summary>
        /// Holds the most recent timer; a new one is created each time a different importer is
        /// assigned.
        /// </summary>
        private Timer loTimer = null;

        public string _ErrorMessage
        {
            get
            {
                return _cErrorMessage;
            }
            set
            {
                _cErrorMessage = value;
            }
        }
        /// <summary>
        /// Holds either the read error copied from the importer or the confirmation question set by
        /// _Save; it starts empty.
        /// </summary>
        private string _cErrorMessage = "";
        private ImportarXDiarioFactuCert _oImportaXDiarioFactuCert = null;
        public ImportarXDiarioFactuCert _ImportaXDiarioFactuCert
        {
            get
            {
                return _oImportaXDiarioFactuCert;
            }
            set
            {
                // Reassigning the same instance does nothing, so tickets are read only once per
                // importer.
                if (_oImportaXDiarioFactuCert != value)
                {
                    _oImportaXDiarioFactuCert = value;
                    loTimer = new Timer();
                    loTimer.Interval = 100;
                    loTimer.Tick += this.LoTimer_Tick;
                    loTimer.Start();
                }
            }
        }
        /// <summary>
        /// Stays null until a successful read runs ConfigurarGrid; _Save returns false while it is
        /// null.
        /// </summary>
        private BindingList<ResultadoFacturaTicket> _oTickets = null;

        public AsistenteImportacionValidacionFactuCertTickets()
            : base()
        {
            InitializeComponent();
            imgError.Image = brinoria.images.Properties.Resources.error_warning_red_16;
        }

       
        /// <summary>
        /// Returns false with a question in _ErrorMessage when any ticket has the Error result; the
        /// caller decides whether to go on. While the tickets are not read (_oTickets is only filled
        /// by ConfigurarGrid), it returns false and keeps the stored read error.
        /// </summary>
        public Boolean _Save()
        {
            if (_oTickets == null)
            {
                return false;
            }
            _cErrorMessage = "";
            Boolean llResultado = true;
            // SI EXISTE ALGÚN ERROR DE VALIDACIÓN, AVISA QUE NO SE PODRÁ IMPORTAR
            if (_oTickets.Count(x => x._Resultado == TipoValidacion.Error) > 0)
            {
                _cErrorMessage = "Existen tickets marcados como error que no se importarán.";
                _cErrorMessage = _cErrorMessage + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
                return false;
            }
            return llResultado;
        }

        private void LoTimer_Tick(object sender, EventArgs e)
        {
            // TIMER PARA REALIZAR LA LECTURA DE TICKETS DE FORMA AUTOMÁTICA DE FORMA ÚNICA
            // YA QUE AL HACERLO EN EL EVENTO AL DOCKEARLO SE EJECUTA TRES VECES
            Timer timer = (System.Windows.Forms.Timer)sender;
            // The timer is stopped and disposed before reading, so the tick runs only once even if
            // the read fails.
            timer.Stop();
            timer.Dispose();

            // If the read fails, the combo and grid stay unconfigured, so the user sees an empty
            // list and the caller gets the importer's message.
            if (!_oImportaXDiarioFactuCert._LeerTickets())
            {
                _cErrorMessage = _oImportaXDiarioFactuCert._ErrorMessage;
                return;
            }

            // The combo must be set up before the grid, because its handler is attached only after
            // binding; the initial selection therefore does not fire while _oTickets is still
            // null.
            ConfigurarCombos();
            ConfigurarGrid();
        }

        private void ConfigurarCombos()
        {
            // CARGAR COMBO DE ELEMENTOS A MOSTRAR
            Dictionary<string, string> loResultados = new Dictionary<string, string>();
            // The keys "1", "2" and "3" must match the cases in
            // EwComboMostrar_SelectedIndexChanged.
            loResultados.Add("1", "Todos los tickets");
            loResultados.Add("2", "Tickets con errores");
            loResultados.Add("3", "Tickets sin errores");

            ewComboMostrar.DataSource = new BindingSource(loResultados, null);
            ewComboMostrar.DisplayMember = "Value";
            ewComboMostrar.ValueMember = "Key";
            ewComboMostrar.SelectedIndexChanged += EwComboMostrar_SelectedIndexChanged;
        }

        private void EwComboMostrar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each item is a KeyValuePair because the BindingSource lists the dictionary's
            // entries.
            String lcCodigo = ((KeyValuePair<string, string>)this.ewComboMostrar.SelectedItem).Key;
            switch (lcCodigo)
            {
                case "1":
                    gridResultados.DataSource = _oTickets;
                    break;
                case "2":
                    // Filtering builds a new list on each change, so a sort on the filtered view
                    // does not reorder _oTickets.
                    gridResultados.DataSource = new BindingList<ResultadoFacturaTicket>(_oTickets.Where(x => x._Resultado == TipoValidacion.Error).ToList());
                    break;
                default:
                    // Key "3" and any other key show only tickets whose result is Correcto.
                    gridResultados.DataSource = new BindingList<ResultadoFacturaTicket>(_oTickets.Where(x => x._Resultado == TipoValidacion.Correcto).ToList());
                    break;
            }
        }

        private void ConfigurarGrid()
        {
            // _oTickets is replaced on every successful read, so later filters and _Save use the
            // newest tickets.
            _oTickets = new BindingList<ResultadoFacturaTicket>(_oImportaXDiarioFactuCert._Tickets);

            // Turning off column generation means only the columns added below are shown.
            gridResultados.AutoGenerateColumns = false;

            gridResultados.DataSource = _oTickets;

            // If an earlier read already built the columns, rebinding is enough; adding them again
            // would throw because the column names would repeat.
            if (gridResultados.Columns.Contains("_Resultado"))
            {
                return;
            }

            // The grid is editable as a whole, but each column added here is marked read-only.
            gridResultados.ReadOnly = false;
            gridResultados._FiltrarPorColumna = true;

            ewDataGridViewTextAndImageColumn colResultado = new ewDataGridViewTextAndImageColumn();
            colResultado.Name = "_Resultado";
            colResultado.HeaderText = "Resultado";
            // The image keys are the text of the result values, so each cell shows the icon for
            // its own result.
            colResultado._ListImages = new Dictionary<string, System.Drawing.Image>();
            colResultado._ListImages.Add("Error", brinoria.images.Properties.Resources.error_warning_red_16);
            colResultado._ListImages.Add("Correcto", brinoria.images.Properties.Resources.Form_Ok_16x16);

            colResultado.Width = 90;
            colResultado.Visible = true;
            colResultado.ReadOnly = true;
            colResultado.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colResultado.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colResultado.SortMode = DataGridViewColumnSortMode.Automatic;
            colResultado.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colResultado.DataPropertyName = "_Resultado";
            gridResultados.Columns.Add(colResultado);

            // COLUMNAS
            CrearColumnaText("_Ticket", "Ticket", "_Ticket", 120, false, true, true);
            CrearColumnaText("_Fecha", "Fecha", "_Fecha", 90, false, true, true);
            CrearColumnaText("_FicheroXML", "Fichero XML", "_FicheroXML", 120, false, true, true);
            // Only "Motivo del error" fills the remaining width; the other columns keep their
            // fixed widths.
            CrearColumnaText("_Error", "Motivo del error", "_Error", 120, true, true, true);

        }

        /// <summary>
        /// Adds one text column bound to tcDataProperty; by default it is visible, editable and not
        /// filled.
        /// </summary>
        private void CrearColumnaText(string tcName, string tcHeader, string tcDataProperty, int tnWidth, Boolean tlFill = false, Boolean tlVisible = true, Boolean tlReadOnly = false)
        {
            // The column is owned by the grid once it has been added.
            var colTexto = new ewDataGridViewTextBoxColumn();
            {
                colTexto.Name = tcName;
                colTexto.HeaderText = tcHeader;
                colTexto.ValueType = typeof(String);
                colTexto.Width = tnWidth;
                colTexto.Visible = tlVisible;
                colTexto.ReadOnly = tlReadOnly;
                colTexto.DataPropertyName = tcDataProperty;
                if (tlFill)
                {
                    colTexto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                gridResultados.Columns.Add(colTexto);
            }
        }
    }
}
