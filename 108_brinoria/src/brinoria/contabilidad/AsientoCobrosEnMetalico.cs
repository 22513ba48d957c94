/*
 * Shows and edits the breakdown of cash collections for one accounting entry. Assigning _Asiento
 * starts a single load. The entry's movement type is checked first. Then a Metalico object is
 * created, given the entry number and loaded, and the header boxes and a three-column grid (year,
 * NIF, amount) are bound to its breakdown lines. Grid events pass added and deleted rows to the
 * breakdown, and block leaving the NIF column after Metalico reports an error. The host can call
 * _Valid and _Save, which both return true when no breakdown was loaded.
 */
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.contabilidad.Clases;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class AsientoCobrosEnMetalico : UserControl
    {
        /// <summary>
        /// Built once on first read and then cached: every year from 2008 up to the global "wc_any"
        /// value, inclusive, as strings. For example, a wc_any of 2010 gives "2008", "2009" and
        /// "2010". A value below 2008 gives an empty list, and a non-numeric value makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private List<string> Ejercicios
        {
            get
            {
                if (lstEjercicios is null)
                {
                    var maxYear = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));

                    lstEjercicios = [];

                    for (int i = 2008; i <= maxYear; i++)
                    {
                        lstEjercicios.Add(Convert.ToString(i));
                    }
                }

                return lstEjercicios;
            }
        }

        /// <summary>
        /// The setter loads the breakdown only while _oMetalico is null. A load that stops at the
        /// movement-type check leaves it null, so a later assignment tries again. After a
        /// successful load, assigning another entry does not reload.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public IAsientos _Asiento
        {
            get
            {
                return _oAsiento;
            }

            set
            {
                _oAsiento = value;

                if (_oMetalico is null)
                {
                    LoadMetalico();
                }
            }
        }



        /// <summary>
        /// Created in LoadMetalico and cast to Metalico in several places, so it must stay that
        /// concrete type.
        /// </summary>
        private IMetalico _oMetalico = null;
        private IAsientos _oAsiento = null;
        private List<string> lstEjercicios = null;
        /// <summary>
        /// Cached from the entry by ReadOnlyControls so that VisibleChanged can reapply read-only
        /// mode without the entry.
        /// </summary>
        private bool _lReadOnly = default;
        /// <summary>
        /// One-shot flag. CellValueChanged clears it after a NIF error, and BeforeColChange uses it
        /// up by cancelling one column change.
        /// </summary>
        private bool _lProximaColumna = true;
        /// <summary>
        /// Starts true and only CloseForm sets it to false, so the host can tell that the entry
        /// cannot have a breakdown.
        /// </summary>
        private bool _lAsientoConCuentasMetalico = true;
        protected internal bool _AsientoConCuentasMetalico
        {
            get { return _lAsientoConCuentasMetalico; }
        }
        /// <summary>
        /// Default caption for message boxes. It is replaced by the host form's text only when the
        /// host is a FormBase, which happens after the movement-type warning has already been
        /// shown.
        /// </summary>
        private string _cCaption = "Desglose de cobros en metálico del asiento contable";

        /// <summary>
        /// Amount mask from the global mask dictionary. It supplies the .NET format, decimal places
        /// and range for both the header total and the Importe column.
        /// </summary>
        private ewMascara _oMascaraImporte = new(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_grantotal));
        /// <summary>
        /// Browser attached to F4 on the NIF column. ConfigurarForm sets its key to "CIF".
        /// </summary>
        private btBrowCliente _obtBrowCliente = new();


        #region Constructor & Inicialite

        /// <summary>
        /// Subscribes to VisibleChanged only outside design mode.
        /// </summary>
        public AsientoCobrosEnMetalico()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                SuscripcionEventos();
            }
        }

        private void SuscripcionEventos()
        {
            this.VisibleChanged += new EventHandler(AsientoCobrosEnMetalico_VisibleChanged);
        }

        private void CancelarSuscripcionEventos()
        {
            this.VisibleChanged -= new EventHandler(AsientoCobrosEnMetalico_VisibleChanged);
        }


        /// <summary>
        /// Reapplies read-only mode each time the control becomes visible. Before the first
        /// ReadOnlyControls call, _lReadOnly is false, so nothing happens.
        /// </summary>
        private void AsientoCobrosEnMetalico_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && _lReadOnly)
            {
                ReadOnlyControls();
            }
        }

        /// <summary>
        /// Hides the host form by setting its opacity to 0 and does not close it. The flag is
        /// cleared even when there is no form.
        /// </summary>
        private void CloseForm(System.Windows.Forms.Form toForm)
        {
            _lAsientoConCuentasMetalico = false;

            if (toForm is null)
            {
                return;
            }

            toForm.Opacity = 0;
        }

        #endregion

        #region Metodos privados

        /// <summary>
        /// The host form is looked up first so that both early exits can hide it. FindForm gives
        /// null if the control is not yet parented, and then CloseForm only clears the flag. A null
        /// _oAsiento throws inside ValidTipoMovimientoAsiento.
        /// </summary>
        private void LoadMetalico()
        {
            var loForm = this.FindForm();

            if (!ValidTipoMovimientoAsiento())
            {
                CloseForm(loForm);
                return;
            }

            _oMetalico = new Metalico(TipoConsultaMetalico.Asientos);

            if (loForm is FormBase loFormBase)
            {
                ((Metalico)_oMetalico)._Form = loFormBase;
                _cCaption = loForm.Text;
            }

            // The entry number must be set before _Load, which reads the breakdown for that entry.
            _oMetalico._Asiento = _oAsiento._Numero;

            var lcOk = _oMetalico._Load(null);

            // Checked before the load result, so an entry without cash accounts only shows this
            // warning and the grid is never configured.
            if (!((Metalico)_oMetalico)._AsientoConCuentasMetalico)
            {
                CloseForm(loForm);

                FUNCTIONS._MessageBox("El asiento actual no dispone de cobros en metálico.", _cCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                return;
            }

            // A failed load that still has cash accounts shows its error but continues, so the
            // form and grid are set up with whatever was loaded.
            if (!lcOk && !string.IsNullOrWhiteSpace(_oMetalico._Mensaje_Error))
            {
                FUNCTIONS._MessageBox(_oMetalico._Mensaje_Error, _cCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }

            ConfigurarForm();
            ConfigurarGrid();
        }

        /// <summary>
        /// Rejects five movement types: closing, opening, exchange differences, regularisation and
        /// stock regularisation. It shows the warning itself. Any other type leaves the text empty
        /// and returns true.
        /// </summary>
        private bool ValidTipoMovimientoAsiento()
        {
            var lcTextTipoMovimiento = string.Empty;
            var lcOk = true;

            if (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.Cierre)
            {
                lcTextTipoMovimiento = "cierre";
            }
            else if (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.Apertura)
            {
                lcTextTipoMovimiento = "apertura";
            }
            else if (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioBancoCaja)
            {
                lcTextTipoMovimiento = "diferencias de cambio";
            }
            else if (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.Regularizacion)
            {
                lcTextTipoMovimiento = "regularización";
            }
            else if (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.RegularizacionExistencias)
            {
                lcTextTipoMovimiento = "regularización de existencias";
            }

            if (!string.IsNullOrWhiteSpace(lcTextTipoMovimiento))
            {
                FUNCTIONS._MessageBox("Un asiento de " + lcTextTipoMovimiento + " no dispone de cobros en metálico.", _cCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                lcOk = false;
            }

            return lcOk;
        }

        /// <summary>
        /// Fills the read-only header: the trimmed entry number and the entry's cash total,
        /// formatted with the amount mask.
        /// </summary>
        private void ConfigurarForm()
        {
            ewtextboxNumero.Text = Convert.ToString(_oAsiento._Numero).Trim();

            ewtextboxImporteEnMetalico.Text = ((Metalico)_oMetalico)._ImporteCobrosAsiento.ToString(_oMascaraImporte._Mascara_Net);

            _obtBrowCliente._Clave = "CIF";

            ReadOnlyControls();
        }

        /// <summary>
        /// The header boxes are always disabled. The grid is only switched to read-only when the
        /// entry is read-only, and is never switched back here.
        /// </summary>
        private void ReadOnlyControls()
        {
            _lReadOnly = ((Asientos)_oAsiento)._Solo_Lectura;

            if (_lReadOnly)
            {
                mantegridCobrosEnMetalico._ReadOnly = true;
            }

            ewtextboxNumero.Enabled = false;
            ewtextboxImporteEnMetalico.Enabled = false;
        }

        /// <summary>
        /// Unsubscribes first so that a second call does not attach the handlers twice.
        /// AutoGenerateColumns is false, so only the columns added next appear, each bound through
        /// its DataPropertyName.
        /// </summary>
        private void ConfigurarGrid()
        {
            CancelarSubscripcionEventosMantegrid();

            mantegridCobrosEnMetalico._Grid.Columns.Clear();
            mantegridCobrosEnMetalico._Grid.AutoGenerateColumns = false;
            mantegridCobrosEnMetalico._Grid.AllowUserToResizeRows = false;
            mantegridCobrosEnMetalico._Grid.AllowUserToOrderColumns = false;
            mantegridCobrosEnMetalico._Grid.DataSource = _oMetalico._DesgloseCobrosEnMetalico._Lineas;

            mantegridCobrosEnMetalico._MostrarBrowMante = false;

            ConfigurarColumnasGrid();

            SubscripcionEventosMantegrid();
        }

        /// <summary>
        /// The call order sets the column order on screen: Ejercicio, NIF, Importe.
        /// </summary>
        private void ConfigurarColumnasGrid()
        {
            ConfigurarColumnasGridEjercicio();
            ConfigurarColumnasGridNIF();
            ConfigurarColumnasGridImporte();
        }

        /// <summary>
        /// Combo column whose choices come from Ejercicios. It binds the _Ejercicio string of each
        /// line.
        /// </summary>
        private void ConfigurarColumnasGridEjercicio()
        {
            using var ewDataGridViewComboBoxColumn = new ewDataGridViewComboBoxColumn
            {
                Name = "Ejercicio",
                DataPropertyName = "_Ejercicio",
                HeaderText = "Ejercicio",
                FlatStyle = FlatStyle.Flat,
                Width = 100,
                Visible = true,
                _NoParar = false,
                ReadOnly = false,

                Resizable = DataGridViewTriState.True,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DataSource = Ejercicios,
                ValueType = typeof(string)
            };

            mantegridCobrosEnMetalico._Grid.Columns.Add(ewDataGridViewComboBoxColumn);
        }

        /// <summary>
        /// Text column bound to _NIF. F4 in this column opens the client browser, which uses the
        /// CIF key.
        /// </summary>
        private void ConfigurarColumnasGridNIF()
        {
            using var ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn
            {
                Name = "NIF",
                DataPropertyName = "_NIF",
                HeaderText = "NIF",
                ValueType = typeof(string),
                Width = 210,
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Resizable = DataGridViewTriState.True
            };

            mantegridCobrosEnMetalico._Grid.Columns.Add(ewDataGridViewTextBoxColumn);

            mantegridCobrosEnMetalico._TeclaF4("NIF", _obtBrowCliente);
        }

        /// <summary>
        /// Numeric column bound to _Importe. Its decimals, display format, maximum and minimum come
        /// from the amount mask, and the arrows step by 1.
        /// </summary>
        private void ConfigurarColumnasGridImporte()
        {
            using var ewDataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn
            {
                Name = "Importe",
                DataPropertyName = "_Importe",
                HeaderText = "Importe ",
                Width = 70,
                Visible = true,
                _NoParar = false,
                ValueType = typeof(decimal),
                ReadOnly = false
            };

            ewDataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewDataGridViewNumericUpDownColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewDataGridViewNumericUpDownColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            ewDataGridViewNumericUpDownColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            ewDataGridViewNumericUpDownColumn.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            ewDataGridViewNumericUpDownColumn.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            ewDataGridViewNumericUpDownColumn.Maximum = _oMascaraImporte._Rango_Max;
            ewDataGridViewNumericUpDownColumn.Minimum = _oMascaraImporte._Rango_Min;
            ewDataGridViewNumericUpDownColumn.Increment = 1M;
            ewDataGridViewNumericUpDownColumn.ThousandsSeparator = false;

            ewDataGridViewNumericUpDownColumn.Resizable = DataGridViewTriState.True;
            // Overrides the earlier None, so this column takes the width the two fixed columns
            // leave.
            ewDataGridViewNumericUpDownColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            mantegridCobrosEnMetalico._Grid.Columns.Add(ewDataGridViewNumericUpDownColumn);
        }

        /// <summary>
        /// Must attach the same five handlers that CancelarSubscripcionEventosMantegrid detaches.
        /// </summary>
        private void SubscripcionEventosMantegrid()
        {
            mantegridCobrosEnMetalico._DataSource_Row_New_Event += MantegridCobrosEnMetalico__DataSource_Row_New_Event;
            mantegridCobrosEnMetalico._DataSource_Row_Delete_Event += MantegridCobrosEnMetalico__DataSource_Row_Delete_Event;
            mantegridCobrosEnMetalico._Grid.DataError += MantegridCobrosEnMetalico_DataError;
            mantegridCobrosEnMetalico._Grid.CellValueChanged += MantegridCobrosEnMetalico_CellValueChanged;
            mantegridCobrosEnMetalico._BeforeColChange += MantegridCobrosEnMetalico__BeforeColChange;
        }

        private void CancelarSubscripcionEventosMantegrid()
        {
            mantegridCobrosEnMetalico._DataSource_Row_New_Event -= MantegridCobrosEnMetalico__DataSource_Row_New_Event;
            mantegridCobrosEnMetalico._DataSource_Row_Delete_Event -= MantegridCobrosEnMetalico__DataSource_Row_Delete_Event;
            mantegridCobrosEnMetalico._Grid.DataError -= MantegridCobrosEnMetalico_DataError;
            mantegridCobrosEnMetalico._Grid.CellValueChanged -= MantegridCobrosEnMetalico_CellValueChanged;
            mantegridCobrosEnMetalico._BeforeColChange -= MantegridCobrosEnMetalico__BeforeColChange;
        }

        #endregion

        #region Events

        /// <summary>
        /// Ignores trRowDelete and deletes the line bound to the current cell's row. The question
        /// defaults to No, and only Yes removes the line from the breakdown. Nothing happens when
        /// there is no current cell.
        /// </summary>
        private void MantegridCobrosEnMetalico__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            ILineaDesgloseCobroEnMetalico lineaDesgloseCobroEnMetalico = null;

            if (mantegridCobrosEnMetalico._Grid.CurrentRow != null)
            {
                var cellActual = mantegridCobrosEnMetalico._Grid.CurrentCell;

                if (cellActual != null)
                {
                    lineaDesgloseCobroEnMetalico = (ILineaDesgloseCobroEnMetalico)cellActual.OwningRow.DataBoundItem;

                    if (DialogResult.Yes == FUNCTIONS._MessageBox("¿Seguro que desea borrar la línea seleccionada?", _cCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null))
                    {
                        _oMetalico._DesgloseCobrosEnMetalico._DeleteLinea(lineaDesgloseCobroEnMetalico);
                    }
                }
            }
        }

        /// <summary>
        /// Always appends a line to the breakdown and ignores tnInsertLinea. The grid shows the new
        /// line through its bound list.
        /// </summary>
        private void MantegridCobrosEnMetalico__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _oMetalico._DesgloseCobrosEnMetalico._AddLinea();
        }

        /// <summary>
        /// Reads the grid's current cell rather than e. Only in the NIF column, and only when
        /// Metalico has an error message, does it show that message, clear it, and block the next
        /// column change.
        /// </summary>
        private void MantegridCobrosEnMetalico_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var cell = mantegridCobrosEnMetalico._Grid.CurrentCell;

            if (cell is null) { return; }

            var lineaDesgloseCobroEnMetalico = (ILineaDesgloseCobroEnMetalico)cell.OwningRow.DataBoundItem;

            if (cell.OwningColumn.Name == "NIF" && !string.IsNullOrWhiteSpace(_oMetalico._Mensaje_Error))
            {
                FUNCTIONS._MessageBox(_oMetalico._Mensaje_Error, _cCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);

                _oMetalico._Mensaje_Error = string.Empty;
                _lProximaColumna = false;
            }
        }

        /// <summary>
        /// Cancels one column change and then resets the flag, so the user's next attempt is
        /// allowed.
        /// </summary>
        private void MantegridCobrosEnMetalico__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (!_lProximaColumna)
            {
                tlOk = false;
                _lProximaColumna = true;
            }
        }

        /// <summary>
        /// Having a handler attached stops DataGridView from showing its default data-error dialog.
        /// </summary>
        private void MantegridCobrosEnMetalico_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion

        #region Botones

        /// <summary>
        /// Builds the text for the info button, starting with two empty paragraphs. It runs each
        /// time the control's handle is created.
        /// </summary>
        private void PopulateBotonInfometalico()
        {
            var info = new TextoInformacion();

            info._Titulo = "Desglose de cobros en metálico";
            var parrafos = new List<string>();

            parrafos.Add("");
            parrafos.Add("");
            parrafos.Add("La especificación detallada del desglose del cobro en la contabilidad es requerida exclusivamente en asientos contables que involucran dos o más cuentas de clientes, junto con diversas formas de cobro, incluyendo al menos una que no sea en efectivo.");
            parrafos.Add("");
            parrafos.Add("En situaciones donde el asiento refleje una única cuenta de cliente o cuando implica una cuenta de efectivo con múltiples clientes distintos, no se considera necesario proporcionar el desglose correspondiente.");

            info._TextoParrafos = parrafos;

            btInfoMetalico._TextoInformacion = info;
        }

        #endregion

        #region Métodos protected

        /// <summary>
        /// Returns true when nothing was loaded. Otherwise the amount check runs first and can fail
        /// on its own, and only then are the lines validated.
        /// </summary>
        protected internal bool _Valid()
        {
            if (_oMetalico is null || _oMetalico._DesgloseCobrosEnMetalico is null) { return true; }

            if (!((DesgloseCobrosEnMetalico)_oMetalico._DesgloseCobrosEnMetalico)._ValidImporte())
            {
                return false;
            }

            return _oMetalico._DesgloseCobrosEnMetalico._Valid();
        }

        /// <summary>
        /// Returns true when nothing was loaded. A failed save shows an error only if Metalico has
        /// a message, and the result is passed back either way.
        /// </summary>
        protected internal bool _Save()
        {
            if (_oMetalico is null || _oMetalico._DesgloseCobrosEnMetalico is null) { return true; }

            var lcOk = _oMetalico._DesgloseCobrosEnMetalico._Save();

            if (!lcOk && !string.IsNullOrWhiteSpace(_oMetalico._Mensaje_Error))
            {
                FUNCTIONS._MessageBox(_oMetalico._Mensaje_Error, _cCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }

            return lcOk;
        }

        #endregion


        #region Codigo generado por el Diseñador

        /// <summary>
        /// Fills the info button once the handle exists. If the handle is recreated, this runs
        /// again and replaces the text.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            PopulateBotonInfometalico();
        }

        /// <summary>
        /// Detaches both sets of handlers before disposing the Metalico object and the designer
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSuscripcionEventos();
                CancelarSubscripcionEventosMantegrid();

                _oMascaraImporte = null;

                if (_oMetalico is not null)
                {
                    ((Metalico)_oMetalico).Dispose();
                }

                _oMetalico = null;

                if (components is not null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Designer code

        /// <summary>
        /// Layout: a one-column table with a 100-pixel header row holding the entry number, the
        /// cash total and the info button, and a grid that fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            ewtablelayoutpanelMetalico = new ewtablelayoutpanel();
            mantegridCobrosEnMetalico = new Mantegrid();
            ewpanelCabecera = new ewpanel();
            ewPanelTitulo = new ewPanelTitulo();
            ewtextboxImporteEnMetalico = new ewtextbox();
            ewtextboxNumero = new ewtextbox();
            ewlabel2 = new ewlabel();
            ewlabelAsiento = new ewlabel();
            btInfoMetalico = new btInfo();
            ewtablelayoutpanelMetalico.SuspendLayout();
            ewpanelCabecera.SuspendLayout();
            ewPanelTitulo.SuspendLayout();
            SuspendLayout();
            // 
            // ewtablelayoutpanelMetalico
            // 
            ewtablelayoutpanelMetalico.ColumnCount = 1;
            ewtablelayoutpanelMetalico.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            ewtablelayoutpanelMetalico.Controls.Add(mantegridCobrosEnMetalico, 0, 1);
            ewtablelayoutpanelMetalico.Controls.Add(ewpanelCabecera, 0, 0);
            ewtablelayoutpanelMetalico.Dock = DockStyle.Fill;
            ewtablelayoutpanelMetalico.Font = new Font("Segoe UI", 9.5F);
            ewtablelayoutpanelMetalico.Location = new Point(0, 0);
            ewtablelayoutpanelMetalico.Margin = new Padding(0);
            ewtablelayoutpanelMetalico.Name = "ewtablelayoutpanelMetalico";
            ewtablelayoutpanelMetalico.RowCount = 2;
            ewtablelayoutpanelMetalico.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            ewtablelayoutpanelMetalico.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ewtablelayoutpanelMetalico.Size = new Size(596, 466);
            ewtablelayoutpanelMetalico.TabIndex = 0;
            // 
            // mantegridCobrosEnMetalico
            // 
            mantegridCobrosEnMetalico._Anadir_Location = new Point(0, 0);
            mantegridCobrosEnMetalico._Anadir_Text = "Añadir";
            mantegridCobrosEnMetalico._Anadir_Tooltip = "";
            mantegridCobrosEnMetalico._Borrar_Location = new Point(82, 221);
            mantegridCobrosEnMetalico._Borrar_Text = "Borrar";
            mantegridCobrosEnMetalico._Borrar_Tooltip = "";
            mantegridCobrosEnMetalico._CurrentCel = null;
            mantegridCobrosEnMetalico._Insertar_Text = "Insertar";
            mantegridCobrosEnMetalico._Insertar_Tooltip = "";
            mantegridCobrosEnMetalico._InsertarConIntro = true;
            mantegridCobrosEnMetalico._ManteTRel = null;
            mantegridCobrosEnMetalico._MostrarBrowMante = false;
            mantegridCobrosEnMetalico._PrintTitle = null;
            mantegridCobrosEnMetalico._ReadOnly = false;
            mantegridCobrosEnMetalico._RecuadroVisible = true;
            mantegridCobrosEnMetalico._Tactil = false;
            mantegridCobrosEnMetalico._Texto_Borrar_Registro = "";
            mantegridCobrosEnMetalico.Dock = DockStyle.Fill;
            mantegridCobrosEnMetalico.Location = new Point(3, 103);
            mantegridCobrosEnMetalico.Name = "mantegridCobrosEnMetalico";
            mantegridCobrosEnMetalico.Size = new Size(590, 360);
            mantegridCobrosEnMetalico.TabIndex = 0;
            // 
            // ewpanelCabecera
            // 
            ewpanelCabecera.Controls.Add(btInfoMetalico);
            ewpanelCabecera.Controls.Add(ewPanelTitulo);
            ewpanelCabecera.Controls.Add(ewtextboxImporteEnMetalico);
            ewpanelCabecera.Controls.Add(ewtextboxNumero);
            ewpanelCabecera.Controls.Add(ewlabel2);
            ewpanelCabecera.Controls.Add(ewlabelAsiento);
            ewpanelCabecera.Dock = DockStyle.Fill;
            ewpanelCabecera.Font = new Font("Segoe UI", 9.5F);
            ewpanelCabecera.Location = new Point(3, 3);
            ewpanelCabecera.Name = "ewpanelCabecera";
            ewpanelCabecera.Size = new Size(590, 94);
            ewpanelCabecera.TabIndex = 1;
            // 
            // ewPanelTitulo
            // 
            // 
            // ewPanelTitulo._Panel
            // 
            ewPanelTitulo._Panel.AllowDrop = true;
            ewPanelTitulo._Panel.Dock = DockStyle.Fill;
            ewPanelTitulo._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTitulo._Panel.Location = new Point(0, 0);
            ewPanelTitulo._Panel.Margin = new Padding(4);
            ewPanelTitulo._Panel.Name = "_Panel";
            ewPanelTitulo._Panel.Size = new Size(589, 27);
            ewPanelTitulo._Panel.TabIndex = 1;
            ewPanelTitulo._Titulo = "Desglose de cobros en metálico";
            ewPanelTitulo.AllowDrop = true;
            ewPanelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTitulo.BackColor = SystemColors.Control;
            ewPanelTitulo.Font = new Font("Sage UI", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTitulo.Location = new Point(1, 1);
            ewPanelTitulo.Margin = new Padding(0);
            ewPanelTitulo.Name = "ewPanelTitulo";
            ewPanelTitulo.Size = new Size(589, 27);
            ewPanelTitulo.TabIndex = 4;
            // 
            // ewtextboxImporteEnMetalico
            // 
            ewtextboxImporteEnMetalico._CanChangeStyle = false;
            ewtextboxImporteEnMetalico._DescripcionError = "";
            ewtextboxImporteEnMetalico._DescripcionOpcional = null;
            ewtextboxImporteEnMetalico._EditMode = false;
            ewtextboxImporteEnMetalico._ErrorValidation = false;
            ewtextboxImporteEnMetalico._EsOpcionalConfigUser = false;
            ewtextboxImporteEnMetalico._NoMostrarTecladoTactil = false;
            ewtextboxImporteEnMetalico._PasswordChar = '\0';
            ewtextboxImporteEnMetalico._PermitirConfigUser = true;
            ewtextboxImporteEnMetalico._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextboxImporteEnMetalico._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxImporteEnMetalico._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextboxImporteEnMetalico._SoloNumeros = false;
            ewtextboxImporteEnMetalico._Tactil_Teclat_Numeric = false;
            ewtextboxImporteEnMetalico._Tooltip = "";
            ewtextboxImporteEnMetalico._UsuarioPermiteConfigUser = false;
            ewtextboxImporteEnMetalico.Font = new Font("Segoe UI", 9.5F);
            ewtextboxImporteEnMetalico.Location = new Point(148, 66);
            ewtextboxImporteEnMetalico.Name = "ewtextboxImporteEnMetalico";
            ewtextboxImporteEnMetalico.ReadOnly = true;
            ewtextboxImporteEnMetalico.Size = new Size(121, 24);
            ewtextboxImporteEnMetalico.TabIndex = 3;
            ewtextboxImporteEnMetalico.TextAlign = HorizontalAlignment.Right;
            // 
            // ewtextboxNumero
            // 
            ewtextboxNumero._CanChangeStyle = false;
            ewtextboxNumero._DescripcionError = "";
            ewtextboxNumero._DescripcionOpcional = null;
            ewtextboxNumero._EditMode = false;
            ewtextboxNumero._ErrorValidation = false;
            ewtextboxNumero._EsOpcionalConfigUser = false;
            ewtextboxNumero._NoMostrarTecladoTactil = false;
            ewtextboxNumero._PasswordChar = '\0';
            ewtextboxNumero._PermitirConfigUser = true;
            ewtextboxNumero._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextboxNumero._SoloNumeros = false;
            ewtextboxNumero._Tactil_Teclat_Numeric = false;
            ewtextboxNumero._Tooltip = "";
            ewtextboxNumero._UsuarioPermiteConfigUser = false;
            ewtextboxNumero.Font = new Font("Segoe UI", 9.5F);
            ewtextboxNumero.Location = new Point(147, 36);
            ewtextboxNumero.Name = "ewtextboxNumero";
            ewtextboxNumero.ReadOnly = true;
            ewtextboxNumero.Size = new Size(121, 24);
            ewtextboxNumero.TabIndex = 2;
            ewtextboxNumero.TextAlign = HorizontalAlignment.Right;
            // 
            // ewlabel2
            // 
            ewlabel2._Localizacion = interficies.LocalizacionOpcion.Bottom;
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new Font("Segoe UI", 9.5F);
            ewlabel2.Location = new Point(14, 68);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new Size(128, 17);
            ewlabel2.TabIndex = 1;
            ewlabel2.Text = "Importe en metálico:";
            // 
            // ewlabelAsiento
            // 
            ewlabelAsiento._Localizacion = interficies.LocalizacionOpcion.Bottom;
            ewlabelAsiento.AutoSize = true;
            ewlabelAsiento.Font = new Font("Segoe UI", 9.5F);
            ewlabelAsiento.Location = new Point(83, 39);
            ewlabelAsiento.Name = "ewlabelAsiento";
            ewlabelAsiento.Size = new Size(54, 17);
            ewlabelAsiento.TabIndex = 0;
            ewlabelAsiento.Text = "Asiento:";
            // 
            // btInfoMetalico
            // 
            btInfoMetalico._NavegadorExterno = false;
            btInfoMetalico._UrlMasInformacion = null;
            btInfoMetalico._UrlWeb = null;
            btInfoMetalico.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btInfoMetalico.Location = new Point(556, 36);
            btInfoMetalico.Margin = new Padding(0);
            btInfoMetalico.Name = "btInfoMetalico";
            btInfoMetalico.Size = new Size(27, 27);
            btInfoMetalico.TabIndex = 5;
            // 
            // AsientoCobrosEnMetalico
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtablelayoutpanelMetalico);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "AsientoCobrosEnMetalico";
            Size = new Size(596, 466);
            ewtablelayoutpanelMetalico.ResumeLayout(false);
            ewpanelCabecera.ResumeLayout(false);
            ewpanelCabecera.PerformLayout();
            ewPanelTitulo.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanelMetalico;
        private Mantegrid mantegridCobrosEnMetalico;
        private ewpanel ewpanelCabecera;
        private ewtextbox ewtextboxImporteEnMetalico;
        private ewtextbox ewtextboxNumero;
        private ewlabel ewlabel2;
        private ewlabel ewlabelAsiento;
        private ewPanelTitulo ewPanelTitulo;
        private btInfo btInfoMetalico;
        #endregion

        #endregion
    }
}
