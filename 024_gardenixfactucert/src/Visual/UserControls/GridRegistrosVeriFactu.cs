/*
 * Shows certification records in an ewgrid and lets the user open the documents and XML files
 * behind each row. The constructor that takes a path stores the XML root folder and wires the grid
 * events. DefinicionColumnasGrid then builds the columns for one tab and selection mode, and
 * LoadData binds the rows and calls revisarIconosFilasGrid to set the file icons and clear the
 * state columns of non-VERI*FACTU rows. The same icon pass runs again after sorting, after a cell
 * is left and after the filter panel applies filters, and RowPrePaint colors rows by
 * administration state. The Ver* methods read the hidden idtiporeg of the current row to choose
 * which form to open, and CopiarFichero copies the XML files of the rows in view and records an
 * export event.
 */
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.functions;
using CallaBex.S50.Modelos.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.UserControls
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class GridRegistrosVeriFactu : UserControl
    {

        #region obtener variables

        /// <summary>
        /// Root folder for the XML files. The click handler appends "\C_E\" for sent files and
        /// "\ENVIO\Respuesta\" for responses. Only the constructor that takes a path sets it, so it
        /// stays empty when the other constructor is used.
        /// </summary>
        private string _cRutaRaizFicherosXml = string.Empty;

        /// <summary>
        /// Read once, when the control is created, from the global variable "wc_any". It is passed
        /// as the year argument to every lookup of invoices, annulled invoices and autoinvoices
        /// below, so a later change to that variable is not seen by a control that already exists.
        /// </summary>
        private readonly string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        #endregion

        #region Enumeraciones

        /// <summary>
        /// The member names are matched against the text of the Sistema column once spaces and
        /// asterisks are removed, so "NO VERI*FACTU" must end up as "NOVERIFACTU". The description
        /// attributes are not read anywhere in this code.
        /// </summary>
        enum EstadoSistema
        {
            [DescriptionAttribute("VERI*FACTU")]
            VERIFACTU = 0,
            [DescriptionAttribute("NO VERI*FACTU")]
            NOVERIFACTU,
        }

        /// <summary>
        /// The numeric values must match the idestadoadm codes in the data, because RowPrePaint
        /// turns that code into its digits and parses them into this enum.
        /// </summary>
        enum EstadoAdministracion
        {
            [DescriptionAttribute("Pendiente")]
            Pendiente = 0,
            [DescriptionAttribute("Aceptada")]
            Aceptada = 1,
            [DescriptionAttribute("Aceptada con errores")]
            AceptadaConErrores = 2,
            [DescriptionAttribute("Rechazada")]
            Rechazada = 3,
        }

        #endregion

        #region Variables

        /// <summary>
        /// A plain DataGridView that the path constructor creates and adds to the control next to
        /// ewgridDatos. SizeChanged keeps it the size of the control. Data and columns go to
        /// ewgridDatos, not to this grid.
        /// </summary>
        public DataGridView DataGridView { get; private set; }

        /// <summary>
        /// Data-access object that VerAsiento uses to ask whether an invoice is an autoinvoice.
        /// Both constructors create it.
        /// </summary>
        private ICertificationDA _accesoDatos;
        
        #region Propiedades

        /// <summary>
        /// Returns the bound table only when the grid's source is itself a DataTable. After
        /// LoadData with any other kind of source, for example a DataView, it returns null.
        /// </summary>
        public DataTable _dtRegistros
        {
            get
            {
                if( this.ewgridDatos.DataSource is DataTable)
                {
                    return (DataTable)this.ewgridDatos.DataSource;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Exposes the inner grid so a host form can reach its filter panel and other ewgrid
        /// settings.
        /// </summary>
        public ewgrid _ewgridDatos { get { return ewgridDatos; } }

        /// <summary>
        /// Empty table that SetData and DefinicionColumnasGrid bind, so the grid has a source
        /// before real data arrives. LoadData replaces that binding and leaves this table
        /// unchanged.
        /// </summary>
        public DataTable _dt = new DataTable();
        /// <summary>
        /// Amount mask keyed on wc_total. Its format, decimal count and range are copied into both
        /// amount columns.
        /// </summary>
        private ewMascara _oMascaraImporte = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);

        /// <summary>
        /// Row text colors that RowPrePaint applies to VERI*FACTU rows by administration state. If
        /// a color is never set it stays Color.Empty, and the row text then takes its color from
        /// the inherited style.
        /// </summary>
        public System.Drawing.Color ColorAceptadas { get; set; }
        public System.Drawing.Color ColorAceptErrores { get; set; }
        public System.Drawing.Color ColorRechazadas { get; set; }

        #endregion

        #endregion

        #region Constructores

        /// <summary>
        /// Creates only the data-access object. InitializeComponent, the extra DataGridView, the
        /// root path and the grid handlers are set up only by the constructor that takes a path.
        /// </summary>
        public GridRegistrosVeriFactu()
        {
            _accesoDatos = new CertificationDA();
        }

        public GridRegistrosVeriFactu(string cRutaRaizFicherosXml)
        {
            // Must run first, because it creates ewgridDatos, whose events are wired further down.
            InitializeComponent();

            // Sized from the control's current size, which at this point is the designer size of
            // 663 by 248.
            DataGridView = new DataGridView
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(0, 0),
                Size = new Size(this.Width, this.Height)
            };
            this.Controls.Add(DataGridView);
            
            _cRutaRaizFicherosXml = cRutaRaizFicherosXml;
            
            // Keeps the extra DataGridView the same size as the control on every resize.
            this.SizeChanged += new EventHandler(GridRegistrosVeriFactu_SizeChanged);

            // Handler roles: RowPrePaint colors rows, CellClick opens the XML files, and CellLeave
            // and Sorted rerun the icon pass. Each handler is attached once per control, because
            // only this constructor attaches them.
            ewgridDatos.RowPrePaint += EwgridDatos_RowPrePaint;
            ewgridDatos.CellClick += EwgridDatos_CellClick;
            ewgridDatos.CellMouseEnter += EwgridDatos_CellMouseEnter;
            ewgridDatos.CellLeave += EwgridDatos_CellLeave;
            ewgridDatos.Sorted += EwgridDatos_Sorted;

            _accesoDatos = new CertificationDA();
        }

        #endregion

        #region Eventos
        
        /// <summary>
        /// Ignores the list of rows it receives and rechecks every grid row, because applying a
        /// filter changes which rows the grid shows.
        /// </summary>
        private void _PanelFiltrosColumnas__AplicarFiltrosRealizado( List<DataGridViewRow> lstDataGridViewRows )
        {
            revisarIconosFilasGrid();         
        }

        private void GridRegistrosVeriFactu_SizeChanged( object sender, EventArgs e )
        {
            //Cambiar el tamaño del DataGridView cuando el User Control cambia de tamaño
            DataGridView.Size = new Size(this.Width, this.Height);
        }

        void MyUserControl_SizeChanged(object sender, EventArgs e)
        {
            DataGridView.Size = new Size(this.Width, this.Height);
        }


        #endregion

        #region Metodos

        #region Ewgrid

        /// <summary>
        /// Clears the rows of the shared table, keeping its columns, and binds it again, so the
        /// grid shows an empty list with its column layout intact.
        /// </summary>
        public void SetData()
        {
            _dt.Clear();
            ewgridDatos.DataSource = _dt;
        }

        //Evento para engancharse los eventos de la Grid creada en el ewform
        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad(e);
            EnlazarEventos();
        }

        private void EnlazarEventos()
        {
        }

        //Usar este metodo para desenlazar eventos
        private void DesEnlazarEventos()
        {

        }
        
        /// <summary>
        /// Builds the whole column layout for one tab and returns the grid. tabIndex is stored in
        /// Tag and controls visibility: Estado, Estadoadm, Incidencia, Csv, Proveedor,
        /// NombreProveedor and the response icon column show only for tabs 0 and 2, Sistema only
        /// for tab 2, and RowPrePaint does no coloring when Tag is 1. Call this before LoadData,
        /// because AutoGenerateColumns is off and data shows only in the columns made here.
        /// </summary>
        public object DefinicionColumnasGrid(int tabIndex, frmRegFactVerifactu.TipoSeleccion tlTipoSeleccion = frmRegFactVerifactu.TipoSeleccion.Normal)
        {
            ewgridDatos.Tag = tabIndex;
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // In Normal mode the whole grid is read-only. In any other mode the grid is editable,
            // but every column except sel, Sistema and the two image columns is read-only on its
            // own.
            ewgridDatos.ReadOnly = tlTipoSeleccion == frmRegFactVerifactu.TipoSeleccion.Normal;
            ewgridDatos.AutoGenerateColumns = false;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;
            // Clearing first lets the method run again for another tab without duplicating
            // columns.
            ewgridDatos.Columns.Clear();

            // Checkbox column, visible only in SeleccionNoVeriFactu mode. In that mode the
            // handlers attached at the end of this method commit its edits at once.
            using( ewDataGridViewCheckBoxColumn dgvCheckColSel = new ewDataGridViewCheckBoxColumn()
            {
                Name = "sel",
                HeaderText = " ",
                _ColumnHeaderImageAlign = HorizontalAlignment.Center,
                _SelectionColumn = true,
                ValueType = typeof(bool),
                Visible = tlTipoSeleccion == frmRegFactVerifactu.TipoSeleccion.SeleccionNoVeriFactu,
                ReadOnly = false,
                Width = 30,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                SortMode = DataGridViewColumnSortMode.NotSortable,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DataPropertyName = "sel"
            } )
            {
                ewgridDatos.Columns.Add(dgvCheckColSel);
            }
            
            //columna a ocultar
            ewDataGridViewTextBoxColumn dgvSistema = new ewDataGridViewTextBoxColumn
            {
                DataPropertyName = "Sistema",
                Name = "Sistema",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                HeaderText = "Sistema",
                ValueType = typeof(bool),
                Visible = tabIndex == 2,
                _NoParar = true,
                ReadOnly = false,
                DisplayIndex = 0,
                Width = 100,
                Frozen = true
            };
            // Sistema is frozen and first in display order. Its text is what
            // revisarIconosFilasGrid parses into EstadoSistema to decide whether a row is
            // VERI*FACTU.
            ewgridDatos.Columns.Add(dgvSistema);

            ewDataGridViewTextBoxColumn dgvEstado = new ewDataGridViewTextBoxColumn();
            dgvEstado.Name = "Estado";
            dgvEstado.DataPropertyName = "Estado";
            dgvEstado.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvEstado.HeaderText = "Estado";
            dgvEstado.ValueType = typeof(string);
            // Visible only in tabs 0 and 2. The columns that follow repeat the same rule or are
            // visible in every tab.
            dgvEstado.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvEstado._NoParar = false;
            dgvEstado.ReadOnly = true;
            dgvEstado.Width = 85;
            ewgridDatos.Columns.Add(dgvEstado);

            ewDataGridViewTextBoxColumn dgvEstadoAdm = new ewDataGridViewTextBoxColumn();
            dgvEstadoAdm.Name = "Estadoadm";
            dgvEstadoAdm.DataPropertyName = "Estadoadm";
            dgvEstadoAdm.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvEstadoAdm.HeaderText = "Estado administr.";
            dgvEstadoAdm.ValueType = typeof(string);            
            dgvEstadoAdm.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvEstadoAdm._NoParar = false;
            dgvEstadoAdm.ReadOnly = true;
            dgvEstadoAdm.Width = 140;
            ewgridDatos.Columns.Add(dgvEstadoAdm);

            ewDataGridViewTextBoxColumn dgvIncidecnia = new ewDataGridViewTextBoxColumn();
            dgvIncidecnia.Name = "Incidencia";
            dgvIncidecnia.DataPropertyName = "Incidencia";
            dgvIncidecnia.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvIncidecnia.HeaderText = "Incidencia";
            dgvIncidecnia.ValueType = typeof(string);
            dgvIncidecnia.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvIncidecnia._NoParar = false;
            dgvIncidecnia.ReadOnly = true;
            dgvIncidecnia.Width = 160;
            ewgridDatos.Columns.Add(dgvIncidecnia);

            // The type, number, invoice number, terminal, date, time, customer, name, amount and
            // currency columns are visible in every tab.
            ewDataGridViewTextBoxColumn dgvTipoReg = new ewDataGridViewTextBoxColumn();
            dgvTipoReg.Name = "Tiporeg";
            dgvTipoReg.DataPropertyName = "Tiporeg";
            dgvTipoReg.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvTipoReg.HeaderText = "Tipo registro";
            dgvTipoReg.ValueType = typeof(string);
            dgvTipoReg.Visible = true;
            dgvTipoReg._NoParar = false;
            dgvTipoReg.ReadOnly = true;
            dgvTipoReg.Width = 110;
            ewgridDatos.Columns.Add(dgvTipoReg);

            ewDataGridViewTextBoxColumn dgvNumero = new ewDataGridViewTextBoxColumn();
            dgvNumero.Name = "Letranumero";
            dgvNumero.DataPropertyName = "Letranumero";
            dgvNumero.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvNumero.HeaderText = "Número";
            dgvNumero.ValueType = typeof(string);
            dgvNumero.Visible = true;                         
            dgvNumero._NoParar = false;
            dgvNumero.ReadOnly = true;
            dgvNumero.Width = 85;
            ewgridDatos.Columns.Add(dgvNumero);

            ewDataGridViewTextBoxColumn dgvNumeroSimple = new ewDataGridViewTextBoxColumn();
            dgvNumeroSimple.Name = "Numfraexp";
            // This binding name is replaced by the loop further down, which sets every
            // DataPropertyName to the column Name, so this column binds to "Numfraexp".
            dgvNumeroSimple.DataPropertyName = "numfraexp";
            dgvNumeroSimple.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvNumeroSimple.HeaderText = "Nº factura exped.";
            dgvNumeroSimple.ValueType = typeof(string);
            dgvNumeroSimple.Visible = true;
            dgvNumeroSimple._NoParar = false;
            dgvNumeroSimple.ReadOnly = true;
            dgvNumeroSimple.Width = 140;
            ewgridDatos.Columns.Add(dgvNumeroSimple);

            ewDataGridViewTextBoxColumn dgvTerminal = new ewDataGridViewTextBoxColumn();
            dgvTerminal.Name = "Terminal";
            dgvTerminal.DataPropertyName = "Terminal";
            dgvTerminal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvTerminal.HeaderText = "Terminal";
            dgvTerminal.ValueType = typeof(string);
            dgvTerminal.Visible = true;
            dgvTerminal._NoParar = false;
            dgvTerminal.ReadOnly = true;
            dgvTerminal.Width = 150;
            ewgridDatos.Columns.Add(dgvTerminal);

            ewDataGridViewTextBoxColumn dgvFecha = new ewDataGridViewTextBoxColumn();
            dgvFecha.Name = "Fecha";
            dgvFecha.DataPropertyName = "Fecha";
            dgvFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvFecha.HeaderText = "Fecha";            
            dgvFecha.ValueType = typeof(string);
            dgvFecha.Visible = true;
            dgvFecha._NoParar = false;
            dgvFecha.ReadOnly = true;
            dgvFecha.Width = 80;
            ewgridDatos.Columns.Add(dgvFecha);

            ewDataGridViewTextBoxColumn dgvHora = new ewDataGridViewTextBoxColumn();
            dgvHora.Name = "Hora";
            dgvHora.DataPropertyName = "Hora";
            dgvHora.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvHora.HeaderText = "Hora";
            dgvHora.ValueType = typeof(string);
            dgvHora.Visible = true;
            dgvHora._NoParar = false;
            dgvHora.ReadOnly = true;
            dgvHora.Width = 100;
            ewgridDatos.Columns.Add(dgvHora);

            ewDataGridViewTextBoxColumn dgvCodCliente = new ewDataGridViewTextBoxColumn();
            dgvCodCliente.Name = "Cliente";
            dgvCodCliente.DataPropertyName = "Cliente";
            dgvCodCliente.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvCodCliente.HeaderText = "Cliente";
            dgvCodCliente.ValueType = typeof(string);
            dgvCodCliente.Visible = true;
            dgvCodCliente._NoParar = false;
            dgvCodCliente.ReadOnly = true;
            dgvCodCliente.Width = 85;
            ewgridDatos.Columns.Add(dgvCodCliente);

            ewDataGridViewTextBoxColumn dgvNombre = new ewDataGridViewTextBoxColumn();
            dgvNombre.Name = "Nombre";
            dgvNombre.DataPropertyName = "Nombre";
            dgvNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvNombre.HeaderText = "Nombre";
            dgvNombre.ValueType = typeof(string);
            dgvNombre.Visible = true;
            dgvNombre._NoParar = false;
            dgvNombre.ReadOnly = true;
            dgvNombre.Width = 300;
            ewgridDatos.Columns.Add(dgvNombre);

            // Shows the amount with the mask's net format and number of decimals. Minimum and
            // Maximum come from the mask's range, and there is no thousands separator.
            DataGridViewNumericUpDownColumn dgvImporte = new DataGridViewNumericUpDownColumn();
            dgvImporte.Name = "Totaldoc";
            dgvImporte.DataPropertyName = "Totaldoc";
            dgvImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvImporte.HeaderText = "Importe";
            dgvImporte.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvImporte.ValueType = typeof(decimal);
            dgvImporte.Visible = true;
            dgvImporte._NoParar = false;
            dgvImporte.ReadOnly = true;
            dgvImporte.Width = 100;
            dgvImporte.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            dgvImporte.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            dgvImporte.Maximum = _oMascaraImporte._Rango_Max;
            dgvImporte.Minimum = _oMascaraImporte._Rango_Min;
            dgvImporte.Increment = 1;
            dgvImporte.ThousandsSeparator = false;
            ewgridDatos.Columns.Add(dgvImporte);

            ewDataGridViewTextBoxColumn dgvDivisa = new ewDataGridViewTextBoxColumn();
            dgvDivisa.Name = "Divisa";
            // Later replaced by the column Name, so this column ends up bound to a field called
            // "Divisa".
            dgvDivisa.DataPropertyName = "Montexto";
            dgvDivisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvDivisa.HeaderText = "Divisa";
            dgvDivisa.ValueType = typeof(string);
            dgvDivisa.Visible = true;
            dgvDivisa._NoParar = false;
            dgvDivisa.ReadOnly = true;
            dgvDivisa.Width = 70;
            ewgridDatos.Columns.Add(dgvDivisa);

            DataGridViewNumericUpDownColumn dgvImpDivisa = new DataGridViewNumericUpDownColumn();
            dgvImpDivisa.Name = "Totaldiv";
            dgvImpDivisa.DataPropertyName = "Totaldiv";
            dgvImpDivisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvImpDivisa.HeaderText = "Importe divisa";
            dgvImpDivisa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvImpDivisa.ValueType = typeof(decimal);
            dgvImpDivisa.Visible = true;
            dgvImpDivisa._NoParar = false;
            dgvImpDivisa.ReadOnly = true;
            dgvImpDivisa.Width = 120;
            dgvImpDivisa.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            dgvImpDivisa.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            dgvImpDivisa.Maximum = _oMascaraImporte._Rango_Max;
            dgvImpDivisa.Minimum = _oMascaraImporte._Rango_Min;
            dgvImpDivisa.Increment = 1;
            dgvImpDivisa.ThousandsSeparator = false;
            ewgridDatos.Columns.Add(dgvImpDivisa);

            ewDataGridViewTextBoxColumn dgvXmlEnvio = new ewDataGridViewTextBoxColumn();
            dgvXmlEnvio.Name = "XmlEnvio";
            dgvXmlEnvio.DataPropertyName = "xmlenvio";
            dgvXmlEnvio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvXmlEnvio.HeaderText = "Xml envío";
            dgvXmlEnvio.ValueType = typeof(string);
            dgvXmlEnvio.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvXmlEnvio._NoParar = false;
            dgvXmlEnvio.ReadOnly = true;
            dgvXmlEnvio.Width = 100;
            // This last assignment wins, so XmlEnvio is hidden in every tab. It holds the file
            // name that drives the Fichero icon and the path opened on click.
            dgvXmlEnvio.Visible = false;
            ewgridDatos.Columns.Add(dgvXmlEnvio);

            // Image column. revisarIconosFilasGrid puts an eye icon in it when the row has a sent
            // XML file name, and clicking the icon opens that file.
            ewDataGridViewImageColumn dgvXmlEnvioImg = new ewDataGridViewImageColumn();
            dgvXmlEnvioImg.Name = "XmlEnvioImg";
            dgvXmlEnvioImg.HeaderText = "Fichero";
            dgvXmlEnvioImg.ValueType = typeof(ewbutton);
            dgvXmlEnvioImg.Width = 125;
            dgvXmlEnvioImg.Visible = true;
            dgvXmlEnvioImg._NoParar = false;
            dgvXmlEnvioImg.ReadOnly = false;
            // A NullValue of null keeps rows without a file from showing the column's default
            // placeholder image.
            dgvXmlEnvioImg.DefaultCellStyle.NullValue = null;
            ewgridDatos.Columns.Add(dgvXmlEnvioImg);

            ewDataGridViewTextBoxColumn dgvXmlResp = new ewDataGridViewTextBoxColumn();
            dgvXmlResp.Name = "XmlResp";
            dgvXmlResp.DataPropertyName = "Xmlresp";
            dgvXmlResp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvXmlResp.HeaderText = "Xml resp.";
            dgvXmlResp.ValueType = typeof(string);
            dgvXmlResp.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvXmlResp._NoParar = false;
            dgvXmlResp.ReadOnly = true;
            dgvXmlResp.Width = 100;
            // Hidden in every tab, like XmlEnvio. It holds the response file name that the icon
            // pass and the click handler read.
            dgvXmlResp.Visible = false;
            ewgridDatos.Columns.Add(dgvXmlResp);

            // Response icon column, visible only in tabs 0 and 2.
            ewDataGridViewImageColumn dgvXmlRespImg = new ewDataGridViewImageColumn();
            dgvXmlRespImg.Name = "XmlRespImg";
            dgvXmlRespImg.HeaderText = "Respuesta";
            dgvXmlRespImg.ValueType = typeof(ewbutton);
            dgvXmlRespImg.Width = 90;            
            dgvXmlRespImg.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvXmlRespImg._NoParar = false;
            dgvXmlRespImg.ReadOnly = false;
            dgvXmlRespImg.DefaultCellStyle.NullValue = null;
            ewgridDatos.Columns.Add(dgvXmlRespImg);

            ewDataGridViewTextBoxColumn dgvcsv = new ewDataGridViewTextBoxColumn();
            dgvcsv.Name = "Csv";
            dgvcsv.DataPropertyName = "Csv";
            dgvcsv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvcsv.HeaderText = "CSV respuesta";
            dgvcsv.ValueType = typeof(string);
            dgvcsv.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvcsv._NoParar = false;
            dgvcsv.ReadOnly = true;
            dgvcsv.Width = 150;
            ewgridDatos.Columns.Add(dgvcsv);

            ewDataGridViewTextBoxColumn dgvproveedor = new ewDataGridViewTextBoxColumn();
            dgvproveedor.Name = "Proveedor";
            dgvproveedor.DataPropertyName = "Proveedor";
            dgvproveedor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvproveedor.HeaderText = "Proveedor";
            dgvproveedor.ValueType = typeof(string);
            dgvproveedor.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvproveedor._NoParar = false;
            dgvproveedor.ReadOnly = true;
            dgvproveedor.Width = 85;
            ewgridDatos.Columns.Add(dgvproveedor);

            ewDataGridViewTextBoxColumn dgvnombreproveedor = new ewDataGridViewTextBoxColumn();
            dgvnombreproveedor.Name = "NombreProveedor";
            dgvnombreproveedor.DataPropertyName = "Nombreproveedor";
            dgvnombreproveedor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvnombreproveedor.HeaderText = "Nombre proveedor";
            dgvnombreproveedor.ValueType = typeof(string);
            dgvnombreproveedor.Visible = (tabIndex == 0 || tabIndex == 2) ? true : false;
            dgvnombreproveedor._NoParar = false;
            dgvnombreproveedor.ReadOnly = true;
            dgvnombreproveedor.Width = 300;
            ewgridDatos.Columns.Add(dgvnombreproveedor);

            // Turns on filtering by column. After a filter is applied, the handler attached by
            // SuscribirEventos reruns the icon pass.
            ewgridDatos._FiltrarPorColumna = true;

            // The shared empty table is bound only after all columns exist.
            ewgridDatos.DataSource = _dt;
            DataGridViewColumn dgvCol = ewgridDatos.Columns["sel"];
            ewDataGridViewCheckBoxColumn dgvCheckCol = null;
            if (dgvCol is ewDataGridViewCheckBoxColumn)
            {
                dgvCheckCol = (ewDataGridViewCheckBoxColumn)dgvCol;
            }

            if (dgvCheckCol != null)
            {
                // The header image and the Tag "checked" mark the header of the selection column
                // as checked.
                dgvCheckCol._ColumnHeaderImage = brinoria.images.Properties.Resources._checked;
                dgvCheckCol.Tag = "checked";
            }

            // Sets each column's binding name to its Name and replaces the values given above. For
            // example, Divisa binds to "Divisa", XmlEnvio to "XmlEnvio", and the image columns to
            // "XmlEnvioImg" and "XmlRespImg". A column whose name matches no field of the source
            // shows no bound value.
            foreach (DataGridViewColumn gcs in ewgridDatos.Columns)
            {
                gcs.DataPropertyName = gcs.Name;
            }

            // The commit handlers are attached only in this mode. Each call adds them again, so
            // running this method twice in this mode attaches them twice.
            if (tlTipoSeleccion == frmRegFactVerifactu.TipoSeleccion.SeleccionNoVeriFactu)
            {
                ewgridDatos.CurrentCellDirtyStateChanged += ewgridDatos_CurrentCellDirtyStateChanged;
                ewgridDatos._Event_ToggleSeleccionCheck += EwgridDatos__Event_ToggleSeleccionCheck;
                
            }

            return ewgridDatos;
        }

        /// <summary>
        /// Raised by the grid when the selection header toggles the checks. Committing makes the
        /// new check values reach the data source.
        /// </summary>
        private void EwgridDatos__Event_ToggleSeleccionCheck( bool tlEstado )
        {
            Commit(ewgridDatos);
        }

        /// <summary>
        /// Commits a checkbox as soon as it becomes dirty, not when the cell is left, so the data
        /// source sees the new value at once.
        /// </summary>
        private void ewgridDatos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            Commit(ewgridDatos);
        }

        /// <summary>
        /// Commits and ends the edit only when the current row or cell has pending changes. Any
        /// exception thrown by either call is caught and ignored.
        /// </summary>
        private void Commit(ewgrid toEwGrid)
        {
            try
            {
                if (toEwGrid.IsCurrentRowDirty || toEwGrid.IsCurrentCellDirty)
                {
                    toEwGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    toEwGrid.EndEdit();
                }
            }
            catch 
            {
            }
        }

        private void Ewgrid_DataError( object sender, DataGridViewDataErrorEventArgs e )
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Binds whatever source the caller gives, then sets the icons and clears the state columns
        /// of non-VERI*FACTU rows. It needs the columns that DefinicionColumnasGrid creates.
        /// </summary>
        public void LoadData( object dataSource )
        {
            ewgridDatos.DataSource = dataSource;

            revisarIconosFilasGrid();

        }
        #endregion

        /// <summary>
        /// Call after DefinicionColumnasGrid. It does nothing while the grid has no filter panel.
        /// Pair it with CancelarEventos, because each call adds the handler once more.
        /// </summary>
        public void SuscribirEventos()
        {
            if( ewgridDatos._PanelFiltrosColumnas != null )
            {
                ewgridDatos._PanelFiltrosColumnas._AplicarFiltrosRealizado += _PanelFiltrosColumnas__AplicarFiltrosRealizado;
            }   
        }

        /// <summary>
        /// Removes the handler that SuscribirEventos adds. It also does nothing when there is no
        /// filter panel.
        /// </summary>
        public void CancelarEventos()
        {
            if( ewgridDatos._PanelFiltrosColumnas != null )
            {
                ewgridDatos._PanelFiltrosColumnas._AplicarFiltrosRealizado -= _PanelFiltrosColumnas__AplicarFiltrosRealizado;
            }
        }


        /// <summary>
        /// Walks every row. A row whose Sistema reads "NO VERI*FACTU" gets its Estado, Estadoadm,
        /// Incidencia and Csv cells blanked and its response icon removed. Any other row shows the
        /// response icon only when XmlResp holds text. In both cases the Fichero icon follows
        /// XmlEnvio. Rows whose Sistema cell is null are left untouched.
        /// </summary>
        private void revisarIconosFilasGrid()
        {
            foreach( DataGridViewRow dgvr in ewgridDatos.Rows )
            {
                if( dgvr.Cells[ "sistema" ].Value != null )
                {
                    // Example: "NO VERI*FACTU" loses its space and asterisk and becomes
                    // "NOVERIFACTU", which matches NOVERIFACTU, and "VERI*FACTU" becomes
                    // "VERIFACTU". Any other text makes Enum.Parse throw.
                    if( (EstadoSistema)Enum.Parse(typeof(EstadoSistema), Convert.ToString(dgvr.Cells[ "sistema" ].Value).Replace(" ", "").Replace("*","")) == EstadoSistema.NOVERIFACTU )
                    {
                        dgvr.Cells[ "Estado" ].Value = string.Empty;
                        dgvr.Cells[ "EstadoAdm" ].Value = string.Empty;
                        dgvr.Cells[ "Incidencia" ].Value = string.Empty;
                        dgvr.Cells[ "XmlRespImg" ].Value = null;
                        dgvr.Cells[ "CSV" ].Value = string.Empty;
                    }
                    else
                    {
                        // Convert.ToString turns both null and DBNull into empty text, so both
                        // count as "no response file".
                        if( !string.IsNullOrWhiteSpace(Convert.ToString(dgvr.Cells[ "XmlResp" ].Value)) )
                        {
                            dgvr.Cells[ "XmlRespImg" ].Value = brinoria.images.Properties.Resources.icon_eye16;
                        }
                        else
                        {
                            dgvr.Cells[ "XmlRespImg" ].Value = null;
                        }
                    }

                    if( !string.IsNullOrWhiteSpace(Convert.ToString(dgvr.Cells[ "XmlEnvio" ].Value)) )
                    {
                        dgvr.Cells[ "XmlEnvioImg" ].Value = brinoria.images.Properties.Resources.icon_eye16;
                    }
                    else
                    {
                        dgvr.Cells[ "XmlEnvioImg" ].Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// Devuelve un datatable con los datos necesarios para imprimir
        /// </summary>
        public DataTable VerImprimir()
        {
            // Needs a current cell on a data row. It returns the whole bound table, not just the
            // current row, and returns null when the source is not a DataTable.
            if( ewgridDatos.CurrentCell != null && ewgridDatos.CurrentCell.RowIndex >= 0 )
            {
                var result = ewgridDatos.DataSource as DataTable;
                if( result != null ) return result;
            }
            return null;
        }

        /// <summary>
        /// Ver el asiento
        /// </summary>
        public void VerAsiento()
        {
            // Precondition: the grid has a current cell. The row is then read through its
            // DataRowView, so the source must be a DataTable or DataView.
            if( ewgridDatos.CurrentCell.RowIndex >= 0 )
            {
                // Hidden fields such as idtiporeg, empresa and numero are read from the bound row,
                // not from the grid cells.
                DataRow dataRow = ( (DataRowView)ewgridDatos.Rows[ ewgridDatos.CurrentCell.RowIndex ].DataBoundItem ).Row;

                int tiporeg = Convert.ToInt32(dataRow[ "idtiporeg" ]);
                // Only invoice types 0 to 3 and the autoinvoice type 8 have an accounting entry to
                // look for. Any other type does nothing.
                if( (tiporeg >= 0 && tiporeg <= 3) || tiporeg == 8 )
                {
                    string lcEmpresa = dataRow[ "empresa" ].ToString();
                    string lcNumero = dataRow[ "numero" ].ToString();
                    string lcEjercicio = _lcAny;

                    if( string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcNumero) )
                    {
                        FUNCTIONS._MessageBox("No se ha detectado el nº de la factura.",
                                              System.Windows.Forms.MessageBoxButtons.OK,
                                              System.Windows.Forms.MessageBoxIcon.Exclamation,
                                              System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                              DialogResult.OK,
                                              true);
                        return;
                    }

                    // Both checks use the year held in _lcAny. The entry is opened only when the
                    // invoice is neither annulled nor an autoinvoice.
                    bool esFacturaAnulada = FunctionsFactuCert._EsFacturaAnulada(lcEmpresa, lcNumero, lcEjercicio);
                    bool esAutofactura = _accesoDatos.EsFraAutofactura(lcEmpresa, lcNumero, lcEjercicio);

                    if( !esFacturaAnulada && !esAutofactura )
                    {
                        using( brinoria.docsven.obveVanFRA doc = new brinoria.docsven.obveVanFRA() )
                        {
                            doc._Load(lcEmpresa, lcNumero);

                            // The invoice's _Asi value identifies the accounting entry. When it is
                            // blank, the user is told that no entry was found.
                            string lcAsi = doc._Asi;
                            if( !string.IsNullOrWhiteSpace(lcAsi) )
                            {
                                using( brinoria.contabilidad.Asientos asientos = new brinoria.contabilidad.Asientos(lcAsi) )
                                {
                                    asientos._Show();
                                }
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("No se ha detectado el asiento de la factura.",
                                              System.Windows.Forms.MessageBoxButtons.OK,
                                              System.Windows.Forms.MessageBoxIcon.Exclamation,
                                              System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                              DialogResult.OK,
                                              true);
                            }
                        }
                    }
                    else
                    {
                        string lcMensaje = string.Empty;
                        // Message choice: type 8 gives "...de la autofactura.", types 2 and 3 give
                        // "...de la factura anulada.", and types 0 and 1, whose invoice turned out
                        // to be annulled or an autoinvoice, give the general text about an
                        // annulled invoice.
                        if( tiporeg == 2 || tiporeg == 3 || tiporeg == 8 )
                        {
                            lcMensaje = "No existe asiento contable de la " + ( tiporeg == 8 ? "autofactura." : "factura anulada." );
                        }
                        else
                        {
                            lcMensaje = "No existe asiento contable de una factura que ha sido anulada.";
                        }

                        FUNCTIONS._MessageBox(lcMensaje,
                                              System.Windows.Forms.MessageBoxButtons.OK,
                                              System.Windows.Forms.MessageBoxIcon.Exclamation,
                                              System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                              DialogResult.OK,
                                              true);
                    }
                }
            }            
        }

        /// <summary>
        /// Ver el cliente
        /// </summary>
        public void VerCliente()
        {
            // Precondition: a current cell on a data row. The customer code is read from the
            // visible Cliente cell, not from the bound row.
            if( ewgridDatos.CurrentCell.RowIndex >= 0 )
            {
                string lcCodigoCliente = ewgridDatos.Rows[ ewgridDatos.CurrentCell.RowIndex ].Cells[ "Cliente" ].Value.ToString();

                brinoria.cliente.Cliente cli = new brinoria.cliente.Cliente();
                cli._Codigo = lcCodigoCliente;
                cli._Show();
            }
        }

        /// <summary>
        /// Ver el registro de la factura/ticket (no existe en autofactura)
        /// </summary>
        public void VerDocumento()
        {
            if( ewgridDatos.CurrentCell.RowIndex >= 0 )
            {
                // Chooses by idtiporeg: 0 to 3 are invoices, 4 to 7 are tickets (only when the TPV
                // module is active), and 8 is an autoinvoice. Any other value, or a ticket without
                // TPV, opens nothing.
                DataRow dataRow = ( (DataRowView)ewgridDatos.Rows[ ewgridDatos.CurrentCell.RowIndex ].DataBoundItem ).Row;

                int tiporeg = Convert.ToInt32(dataRow[ "idtiporeg" ]);
                if( tiporeg >= 0 && tiporeg <= 3 )
                {
                    #region Factura

                    string lcEmpresa = dataRow[ "empresa" ].ToString();
                    string lcNumero = dataRow[ "numero" ].ToString();

                    // Types 2 and 3 open the annulled-invoice view. Types 0 and 1 open the invoice
                    // through the collection forecast, unless the invoice has been annulled.
                    if( tiporeg == 2 || tiporeg == 3 )
                    {
                        verFacturaAnulada(lcNumero, _lcAny);
                    }
                    else
                    {
                        if( !FunctionsFactuCert._EsFacturaAnulada(lcEmpresa, lcNumero, _lcAny) )
                        {
                            using( brinoria.cliente.PrevisionCobro pc = new brinoria.cliente.PrevisionCobro() )
                            {
                                pc._Empresa = lcEmpresa;
                                pc._Factura = lcNumero;
                                pc._Show_Factura();
                            }
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("Imposible visualizar una factura que ha sido anulada.",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation,
                                                MessageBoxDefaultButton.Button1,
                                                DialogResult.OK,
                                                true);
                        }
                    }

                    #endregion
                }
                else if( EW_GLOBAL._ModuloActivo("TPV") &&
                         ( tiporeg >= 4 && tiporeg <= 7 ) )
                {
                    #region Ticket

                    string lcEmpresa = dataRow[ "empresa" ].ToString();
                    string lcNumero = dataRow[ "numero" ].ToString();
                    // Ticket rows also carry a letra field, which is passed to the load together
                    // with the mode text "GESTION".
                    string lcLetra = dataRow[ "letra" ].ToString();

                    frmDocVentaTpv frm;

                    // A non-blank wc_cajatpv global opens the TPV sale form. Otherwise the
                    // delivery-note form is assigned to the same frmDocVentaTpv variable, so it
                    // shares that form's _Documento and _ShowDialog members.
                    if( !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString()) )
                    {
                        frm = new frmDocVentaTpv(true);
                    }
                    else
                    {
                        frm = new brinoria.docsven.Forms.frmDocVentaAlbaran();
                    }

                    frm._Mantener_Ejecucion = true;

                    frm._Documento._Load(lcEmpresa, lcNumero, lcLetra, "GESTION");

                    frm._ShowDialog();

                    #endregion
                }
                else if( tiporeg == 8 )
                {
                    #region Autofactura

                    string lcEmpresa = dataRow[ "empresa" ].ToString();
                    string lcNumero = dataRow[ "numero" ].ToString();

                    // verAutoFactura takes the company from the wc_empresa global, not from this
                    // row.
                    verAutoFactura(lcNumero, _lcAny);

                    #endregion
                }
            }
        }

        /// <summary>
        /// Ver el registro de la factura anulada
        /// </summary>
        private void verFacturaAnulada(string tcNumDoc, string tcEjerDoc)
        {
            // Loads into the form's own document object, so a successful load is exactly what the
            // form then shows.
            var frm = new frmDocVentaFraAnulada();
            obveVanFraAnulada doc = frm._Documento;
            // The stored number is split: its first two characters are passed on their own, and
            // the rest is trimmed and left-padded with spaces to 8 characters. Example: "AB123"
            // gives "AB" and "     123". A number shorter than two characters makes Substring
            // throw.
            if(
                doc._Load(
                    Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                    tcNumDoc.Substring(2).Trim().PadLeft(8),
                    tcNumDoc.Substring(0, 2),
                    tcEjerDoc
                )
            )
            {
                frm._Mantener_Ejecucion = true;
                frm._Show();
            }
            else
            {
                // A failed load with no error text shows nothing at all.
                if( !string.IsNullOrEmpty(doc._Mensaje_Error) )
                {
                    FUNCTIONS._MessageBox(doc._Mensaje_Error, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Ver el registro de la autofactura
        /// </summary>
        private void verAutoFactura(string tcNumDoc, string tcEjerDoc)
        {
            // Same split of the number, same company from wc_empresa and same error handling as
            // verFacturaAnulada, but it opens the autoinvoice form.
            var frm = new brinoria.docsven.Forms.frmDocVentaFraAutoFactura();
            brinoria.docsven.obveVanFraAutoFactura doc = frm._Documento;
            if(
                doc._Load(
                    Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")),
                    tcNumDoc.Substring(2).Trim().PadLeft(8),
                    tcNumDoc.Substring(0, 2),
                    tcEjerDoc
                )
            )
            {
                frm._Mantener_Ejecucion = true;
                frm._Show();
            }
            else
            {
                if( !string.IsNullOrEmpty(doc._Mensaje_Error) )
                {
                    FUNCTIONS._MessageBox(doc._Mensaje_Error, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Controlar cambios de anchos en columnas (usado cuando redimensiona la ventana principal)
        /// </summary>
        public void _CambiosAnchosColumnas(bool tlFormMaximized)
        {
            // When maximized, Nombre fills the remaining width. Otherwise it goes back to the
            // fixed width of 300 set by DefinicionColumnasGrid.
            if( tlFormMaximized )
            {
                ewgridDatos.Columns[ "Nombre" ].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else
            {
                ewgridDatos.Columns[ "Nombre" ].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ewgridDatos.Columns[ "Nombre" ].Width = 300;
            }

        }

        /// <summary>
        /// Ver los datos de la certificación
        /// </summary>
        public void VerDatosCertif()
        {
            // Uses the same type ranges as VerDocumento, but each branch loads the document object
            // itself and hands it to btOpcionesFacturaTicket to show its certification data. A
            // failed load shows a message that names the kind of document.
            if(ewgridDatos.CurrentCell.RowIndex >= 0)
            {
                DataRow dataRow = ((DataRowView)ewgridDatos.Rows[ewgridDatos.CurrentCell.RowIndex].DataBoundItem).Row;

                int tiporeg = Convert.ToInt32(dataRow["idtiporeg"]);
                string lcEmpresa = Convert.ToString(dataRow["empresa"]);

                if ((tiporeg >= 0 && tiporeg <= 3) || tiporeg == 8)
                {
                    string lcNumero = dataRow["numero"].ToString();

                    // Invoices need both company and number before anything is loaded. Tickets
                    // check these inside their own branch.
                    if( string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcNumero) )
                    {
                        FUNCTIONS._MessageBox("No se han podido detectar todos los datos que identifican a la factura (empresa/numero).", 
                                              MessageBoxButtons.OK, 
                                              MessageBoxIcon.Exclamation, 
                                              MessageBoxDefaultButton.Button1, 
                                              DialogResult.OK, 
                                              true);
                        return;
                    }

                    #region Factura

                    if( tiporeg == 2 || tiporeg == 3 || tiporeg == 8 )
                    {
                        if( tiporeg == 8 ) // Autofactura
                        {
                            using( brinoria.docsven.obveVanFraAutoFactura doc = new brinoria.docsven.obveVanFraAutoFactura() )
                            {
                                // The number is split as in verFacturaAnulada, but here the
                                // company comes from the row, not from wc_empresa.
                                if( doc._Load(lcEmpresa,
                                               lcNumero.Substring(2).Trim().PadLeft(8),
                                               lcNumero.Substring(0, 2),
                                               _lcAny) )
                                {
                                    btOpcionesFacturaTicket btOpciones = new btOpcionesFacturaTicket();
                                    btOpciones._Documento = doc;
                                    btOpciones._ShowDatosCertificacion();
                                }
                                else
                                {
                                    FUNCTIONS._MessageBox("No se ha podido cargar la autofactura.",
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Exclamation,
                                                          MessageBoxDefaultButton.Button1,
                                                          DialogResult.OK,
                                                          true);
                                }                             
                            }
                        }
                        else  // Factura anulada
                        { 
                            // The annulled invoice is loaded with the class from this product's
                            // business layer, while the autoinvoice branch uses the docsven class.
                            using( gardenix.factucert.Negocio.Clases.obveVanFraAnulada doc = new gardenix.factucert.Negocio.Clases.obveVanFraAnulada() )
                            {
                                if( doc._Load(lcEmpresa,
                                               lcNumero.Substring(2).Trim().PadLeft(8),
                                               lcNumero.Substring(0, 2),
                                               _lcAny) )
                                {
                                    btOpcionesFacturaTicket btOpciones = new btOpcionesFacturaTicket();
                                    btOpciones._Documento = doc;
                                    btOpciones._ShowDatosCertificacion();
                                }
                                else
                                {
                                    FUNCTIONS._MessageBox("No se ha podido cargar la factura anulada.",
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Exclamation,
                                                          MessageBoxDefaultButton.Button1,
                                                          DialogResult.OK,
                                                          true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For types 0 and 1, an annulled invoice is refused. Otherwise the invoice
                        // is loaded by company and number only, with no year.
                        if( !FunctionsFactuCert._EsFacturaAnulada(lcEmpresa, lcNumero, _lcAny) )
                        {
                            using( brinoria.docsven.obveVanFRA doc = new brinoria.docsven.obveVanFRA() )
                            {
                                if( doc._Load(lcEmpresa, lcNumero) )
                                {
                                    btOpcionesFacturaTicket btOpciones = new btOpcionesFacturaTicket();
                                    btOpciones._Documento = doc;
                                    btOpciones._ShowDatosCertificacion();
                                }
                                else
                                {
                                    FUNCTIONS._MessageBox("No se ha podido cargar la factura.",
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Exclamation,
                                                          MessageBoxDefaultButton.Button1,
                                                          DialogResult.OK,
                                                          true);
                                }
                            }
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("Imposible visualizar los datos de certificación de una factura que ha sido anulada.",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Exclamation,
                                                  MessageBoxDefaultButton.Button1,
                                                  DialogResult.OK,
                                                  true);
                        }
                    }

                    #endregion
                }
                else if (EW_GLOBAL._ModuloActivo("TPV") &&
                         (tiporeg >= 4 && tiporeg <= 7))
                {
                    #region Ticket

                    // The ticket object is created before the empty-field check, and the using
                    // block disposes it on the early return as well.
                    using( brinoria.docventatpv.obveVanTPV documentoTicket = new brinoria.docventatpv.obveVanTPV() )
                    {
                        string lcNumero = dataRow["numero"].ToString();
                        string lcLetra = dataRow["letra"].ToString();

                        if( string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcNumero) )                    
                        {
                            FUNCTIONS._MessageBox("No se ha detectado el nº del ticket.",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Exclamation,
                                                  MessageBoxDefaultButton.Button1,
                                                  DialogResult.OK,
                                                  true);
                            return;
                        }

                        if( documentoTicket._Load(lcEmpresa, lcNumero, lcLetra, "GESTION") )
                        {
                            btOpcionesFacturaTicket btOpciones = new btOpcionesFacturaTicket();
                            btOpciones._Documento = documentoTicket;
                            btOpciones._ShowDatosCertificacion();
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("No se ha podido cargar el ticket.",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Exclamation,
                                                  MessageBoxDefaultButton.Button1,
                                                  DialogResult.OK,
                                                  true);
                        }
                    }

                    #endregion
                }
            }
        }

        #region Copiar ficheros XML registros certificados

        /// <summary>
        /// Copiar XML de registros de facturación certificados
        /// </summary>
        /// 
        public void CopiarFichero(string _cRutaRaizFicherosXml, DateTime dtFechaDesde, DateTime dtFechaHasta)
        {
            // When both settings are on, the method returns at once and shows no message.
            if( FACTUCERT._FactuCertConfig._SistemaCertificacionRequerido && FACTUCERT._FactuCertConfig._BajaNV )
            {
                return;
            }

            // The source folder is the C_E subfolder of the root passed in. This parameter hides
            // the field of the same name.
            string lcRutaOrigen = Path.Combine(_cRutaRaizFicherosXml, "C_E");

            int htableCount = 0;

            // A source that is not a DataTable makes the cast throw. The catch leaves the count at
            // 0, so the "no records" message is shown.
            try
            {
                htableCount = ((DataTable)ewgridDatos.DataSource).Rows.Count;
            } catch { }

            if( htableCount > 0 )
            {
                frmCopiarXmlRegCertVerifactu frm = new frmCopiarXmlRegCertVerifactu();
                frm.Text = "Copiar XML de registros certificados";
                frm._Informacion = "Indique la ruta para copiar los ficheros XML de los registros de facturación certificados.";
                frm._PanelAgrupacion = "Copiar XML de registros certificados ";

                // The dialog is shown before any work is done, but its result is checked only
                // after the first row has been read.
                var lcResult = frm.ShowDialog();

                // ToTable on the default view copies the rows in their current filter and sort
                // order. The export therefore covers what the view shows, and "first" and "last"
                // follow that order.
                DataTable dt = ((DataTable)ewgridDatos.DataSource).DefaultView.ToTable();

                DataRow dtRowIni = null;
                DataRow dtRowFin = null;

                Dictionary<string, object> lDatosEvento = new Dictionary<string, object>();

                // Counters for the event: how many records are of alta type and how many of
                // annulment type, plus the quota and amount totals summed over the alta records
                // only.
                int numAltas = 0;
                int numAnul = 0;
                decimal sumaCuotaTotalAlta = 0;
                decimal sumaImporteTotalAlta = 0;

                CertificationDA accesoDatos = new CertificationDA();
                EstvericerDTO estvericerIniDto = null;
                EstvericerDTO estvericerFinDto = null;

                if( dt.Rows.Count > 0 )
                {
                    // The first row of the view becomes the start record even if its file is
                    // skipped later.
                    dtRowIni = dt.Rows[ 0 ];
                    estvericerIniDto = accesoDatos.ObtenerRegistroEstvericert_Guid_id(dtRowIni["ev_guid_id"].ToString());
                }

                // Cancel, or an empty path, skips the copying and creates no event.
                if( lcResult == DialogResult.OK && !string.IsNullOrWhiteSpace(frm._Ruta) )
                {
                    foreach( DataRow row in dt.Rows )
                    {

                        string nombreFichero = row[ "XmlEnvio" ].ToString();
                        if( string.IsNullOrWhiteSpace(nombreFichero) || !File.Exists(Path.Combine(lcRutaOrigen, nombreFichero)) )
                        {
                            continue;
                        }
                        EstvericerDTO estvericerDTO = accesoDatos.ObtenerRegistroEstvericert_Guid_id(row[ "ev_guid_id" ].ToString());

                        // The file is copied before its state record is checked. Rows without a
                        // file name or source file are skipped and not counted.
                        RealizarCopiarFichero(nombreFichero, lcRutaOrigen, frm._Ruta);

                        // Worked example: three copied rows with TipoReg 0, 2 and 5 give numAltas
                        // 2 and numAnul 1, and the sums add the CuotaTotal and ImporteTotal of the
                        // first and third rows only. A row with a type outside 0 to 7 is copied
                        // but counted in neither group.
                        int tipoReg = Convert.ToInt16(estvericerDTO.TipoReg);

                        if( tipoReg == 0 || tipoReg == 1 || tipoReg == 4 || tipoReg == 5 ) // ALTA/ALTA ANULACIÓN/DUPLICADO/DUPLICADO...
                        {
                            numAltas++;

                            sumaCuotaTotalAlta += Convert.ToDecimal(estvericerDTO.CuotaTotal);
                            sumaImporteTotalAlta += Convert.ToDecimal(estvericerDTO.ImporteTotal);
                        }
                        if( tipoReg == 2 || tipoReg == 3 || tipoReg == 6 || tipoReg == 7 ) // ANULACIÓN/ANULADA/DUPLICADO ANULACIÓN/DUPLICADO...
                        {
                            numAnul++;
                        }

                        // The last row whose file was copied becomes the end record. If no file
                        // was copied, both end values stay null.
                        dtRowFin = row;
                        estvericerFinDto = estvericerDTO;

                    }

                    // These keys are the names under which the event generator receives the date
                    // range, the first and last rows and state records, and the counts and totals.
                    lDatosEvento.Add("fechaIni", dtFechaDesde); // ini
                    lDatosEvento.Add("fechaFin", dtFechaHasta); // fin

                    lDatosEvento.Add("rowIni", dtRowIni); // ini
                    lDatosEvento.Add("rowFin", dtRowFin); // fin

                    lDatosEvento.Add("registroEstvericertIni", estvericerIniDto);
                    lDatosEvento.Add("registroEstvericertFin", estvericerFinDto);

                    lDatosEvento.Add("NumeroDeRegistrosFacturacionAltaExportados", numAltas);
					lDatosEvento.Add("NumeroDeRegistrosFacturacionAnulacionExportados", numAnul);
                    lDatosEvento.Add("SumaCuotaTotalAlta", sumaCuotaTotalAlta);
                    lDatosEvento.Add("SumaImporteTotalAlta", sumaImporteTotalAlta);
					
					// Creates event Item08 from this data. On failure it shows the generator's
					// error text and returns.
					if (!GeneradorEventosNoVerifactu._CrearEvento(CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.TipoEventoEnum.Item08, lDatosEvento))
                    {
                        FUNCTIONS._MessageBox(
                                "No se pudo generar correctamente el evento NO VERIFACTU 08 Exportación de registros de facturación."
                                + Environment.NewLine
                                + Environment.NewLine
                                + "Mensaje de error: "
                                + Environment.NewLine
                                + Environment.NewLine
                                + GeneradorEventosNoVerifactu._MensajeError, 
                                "Atención", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error, 
                                MessageBoxDefaultButton.Button1
                            );

                        return;
                    }
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No hay registros certificados para copiar sus ficheros.",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation,
                                      MessageBoxDefaultButton.Button1,
                                      DialogResult.OK,
                                      true);

                return;
            }       
        }

        /// <summary>
        /// Creates the destination folder when it is missing, then copies the file under the same
        /// name, overwriting any file already there. File.Copy throws when the source is missing,
        /// which CopiarFichero checks before calling this.
        /// </summary>
        public void RealizarCopiarFichero(string fileName, string lcRutaOrigen, string lcRutaDestino)
        {
            if ( !Directory.Exists(lcRutaDestino))
            {
                Directory.CreateDirectory(lcRutaDestino);
            }

            string fichOrigen = Path.Combine(lcRutaOrigen, fileName);
            string fichDestino = Path.Combine(lcRutaDestino, fileName);

            File.Copy(fichOrigen, fichDestino, true);
        }

        #endregion

        #region Grid

        private void EwgridDatos_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Runs the icon pass again each time a cell is left.
            revisarIconosFilasGrid();
        }

        private void EwgridDatos_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows, so the icons and the cleared state cells are set again
            // from each row's own values.
            revisarIconosFilasGrid();
        }

        /// <summary>
        /// Acts only on data rows whose current cell is in one of the two icon columns. An existing
        /// file opens in a modal viewer titled with its kind and full path, and a missing file
        /// gives an error message.
        /// </summary>
        private void EwgridDatos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string fichero = string.Empty;

            if( e.RowIndex >= 0 )
            {
                if( ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns[ "XmlEnvioImg" ].Index ||
                    ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns[ "XmlRespImg" ].Index )
                {
                    // hay que visualizar fichero respuesta
                    if( ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns[ "XmlEnvioImg" ].Index )
                    {
                        // With root R and XmlEnvio value f.xml the path is R\C_E\f.xml. For
                        // responses it is R\ENVIO\Respuesta\ followed by the XmlResp value.
                        fichero = _cRutaRaizFicherosXml + "\\C_E\\" + ewgridDatos.Rows[ ewgridDatos.CurrentCell.RowIndex ].Cells[ "XmlEnvio" ].Value.ToString();
                    }
                    else if( ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns[ "XmlRespImg" ].Index )
                    {
                        fichero = _cRutaRaizFicherosXml + "\\ENVIO\\Respuesta\\" + ewgridDatos.Rows[ ewgridDatos.CurrentCell.RowIndex ].Cells[ "XmlResp" ].Value.ToString();
                    }

                    // The path stays empty only when neither icon column matched, so no dialog is
                    // shown.
                    if( !string.IsNullOrWhiteSpace(fichero) )
                    {
                        if( File.Exists(fichero) )
                        {
                            string lcTitulo = string.Empty;

                            if( ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns[ "XmlEnvioImg" ].Index )
                            {
                                lcTitulo = "Fichero XML";
                            }
                            else if( ewgridDatos.CurrentCell.ColumnIndex == ewgridDatos.Columns[ "XmlRespImg" ].Index )
                            {
                                lcTitulo = "Fichero XML respuesta";
                            }

                            lcTitulo = lcTitulo + " - " + fichero;

                            // The viewer is opened with _ShowDialog, so it is modal.
                            FormXMLRespuesta frm = new FormXMLRespuesta();
                            frm._TextoBotonCancelar = "&Salir";
                            frm._Titulo = lcTitulo;
                            frm._FicheroXML = fichero;
                            frm._ShowDialog();
                        }
                        else
                        {
                            FUNCTIONS._MessageBox("No se ha encontrado el fichero XML " + fichero,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error,
                                                  MessageBoxDefaultButton.Button1,
                                                  DialogResult.None,
                                                  true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colors only VERI*FACTU rows (idsistema 2), on every tab except 1, according to
        /// idestadoadm.
        /// </summary>
        private void EwgridDatos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if( e.RowIndex < 0 )
            {
                return;
            }

            // Tag holds the tab index stored by DefinicionColumnasGrid. Rows on tab 1 keep their
            // default colors.
            if( ewgridDatos.Tag != null && ( int )ewgridDatos.Tag == 1 )
            {
                return;
            }

            if (ewgridDatos.Rows[e.RowIndex] == null)
            {
                return;
            }

            // Reads hidden fields through the bound DataRowView, so the source must be a DataTable
            // or DataView that contains idsistema and idestadoadm.
            DataRow row =  ( (DataRowView)ewgridDatos.Rows[ e.RowIndex ].DataBoundItem ).Row;
            if( Convert.ToInt32(row[ "idsistema" ]) == 2 ) // si el sistema es VERI*FACTU
            {
                // The code is turned into its digits and parsed. For example 3 becomes "3", which
                // is Rechazada. A numeric string outside 0 to 3 parses to an undefined value and
                // falls to default, which leaves the color as it is.
                switch( (EstadoAdministracion)Enum.Parse(typeof(EstadoAdministracion), Convert.ToString(Convert.ToInt32(row[ "idestadoadm" ]))) )
                {
                    // Pendiente leaves the row's text color as it already is.
                    case EstadoAdministracion.Pendiente:
                        break;
                    case EstadoAdministracion.Aceptada:
                        ewgridDatos.Rows[ e.RowIndex ].DefaultCellStyle.ForeColor = ColorAceptadas;
                        break;
                    case EstadoAdministracion.AceptadaConErrores:
                        ewgridDatos.Rows[ e.RowIndex ].DefaultCellStyle.ForeColor = ColorAceptErrores;
                        break;
                    case EstadoAdministracion.Rechazada:
                        ewgridDatos.Rows[ e.RowIndex ].DefaultCellStyle.ForeColor = ColorRechazadas;
                        break;
                    default:
                        break;
                }
            }
        }

        private void EwgridDatos_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
   
        #endregion

        #endregion

    }
}
