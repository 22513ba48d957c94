/*
 * Edits the detail lines of one Reposicion, listed in _lisDetalleRep, in an editable grid with
 * amount, currency, operator and selection columns. When the form is shown, it binds the date and
 * till fields to the record, builds the grid columns in code, binds the list and decides whether
 * editing is allowed. The grid's new-row event creates lines, which may take their amount from a
 * cash device. The delete event marks selected lines deleted, and editing a cell ticks that line's
 * selection. Accept validates and saves the record, then may open the drawer; any other close runs
 * the same validation silently so that leftover zero-amount or new lines are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using System.Data;
using brinoria.interficies;
using brinoria.tpv.Clases;
using System.Drawing;

namespace brinoria.tpv.Forms
{
    public partial class frmReposiDesglose : FormSatelite
    {
        /// <summary>
        /// Each grid column is named with one of these members' ToString(), and _PrepararFormulario
        /// copies that name into DataPropertyName, so ReposicionLinea must expose properties with
        /// exactly these names (for example "_Importe") for binding to work.
        /// </summary>
        public enum NomColsReposicion
        {            
            _Cambio,
            _Importe,
            _Linea,
            _Moneda,
            _NombreMoneda,
            _Operario,
            _NombreOperario,
            _Seleccionada,
            _SimboloDivisa,
        }

        /// <summary>
        /// Must be assigned before the form is shown: the Shown handler binds the date and till
        /// controls to it, and _ValidarSoloLectura calls a method on it without a null check.
        /// </summary>
        private Reposicion _oReposicion = null;
        public Reposicion _Reposicion
        {
            get
            {
                return _oReposicion;
            }
            set
            {
                _oReposicion = value;
            }
        }
        /// <summary>
        /// Browser and maintenance buttons that F4 and F5 open from the Operario column; they are
        /// configured in _PrepararFormulario.
        /// </summary>
        private brinoria.botones.btBrowser _btBrowOperario = new brinoria.botones.btBrowser();
        private brinoria.botones.btMante _btManteOperario = new brinoria.botones.btMante();

        private brinoria.botones.btBrowser _btBrowMoneda = new brinoria.botones.btBrowser();
        private brinoria.botones.btMante _btManteMoneda = new brinoria.botones.btMante();
        /// <summary>
        /// Read once when the form is built. When true, the currency column is visible and the
        /// constructor hooks the handlers that apply each line's own currency mask to its amount
        /// cell.
        /// </summary>
        private bool _lDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        /// <summary>
        /// Line built by the new-row handler and then appended to the Reposicion list.
        /// </summary>
        private ReposicionLinea _loReposiNova;
        /// <summary>
        /// Set by the new-row handler and cleared by _Grid_RowsAdded, which uses it to tell a row
        /// this form created from any other added row.
        /// </summary>
        private bool lNuevaLinea;
        /// <summary>
        /// Set when an amount cell is edited and never cleared afterwards; accept opens the drawer
        /// only if it is true.
        /// </summary>
        private bool llAbrirCajon;        
        /// <summary>
        /// Filled by Cash._GetICash in the new-row handler; it is used only when that call returns
        /// true.
        /// </summary>
        private ICash _oICash;


        /// <summary>
        /// The screen code and the shortcut flag are set after InitializeComponent. The grid
        /// handlers are hooked once here, and the three currency-mask handlers only when
        /// multi-currency sale is on.
        /// </summary>
        public frmReposiDesglose()
        {
            InitializeComponent();
            _Pantalla = "REPOS_TPV";
            _MostrarCrearAccesoDirecto = false;

            mantegrid1._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mantegrid1__DataSource_Row_New_Event);
            mantegrid1._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mantegrid1__DataSource_Row_Delete_Event);
            mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            mantegrid1._Grid.RowsAdded += new DataGridViewRowsAddedEventHandler(_Grid_RowsAdded);
            if (_lDivisa)
            {
                mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(ewgrid1_CellValueChanged);
                mantegrid1._Grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(ewgridFormaCobro_CellBeginEdit);
                mantegrid1._Grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(_Grid_DataBindingComplete);
            }
        }

        /// <summary>
        /// Validates with messages shown; on failure DialogResult.None keeps the dialog open. The
        /// save runs before the drawer opens, so the drawer opens only for a record that has just
        /// been saved.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            
            if (_ValidarDatos(true))
            {                
                _oReposicion._Save();

                if (llAbrirCajon)
                {
                    Terminal tterm = (Terminal)EW_GLOBAL._Terminal;
                    tterm._AbrirCaja();
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Builds every column in code, because AutoGenerateColumns is off. It is called once from
        /// Shown; a second call would add each column again.
        /// </summary>
        private void _PrepararFormulario()
        {
            if (_oReposicion == null)
                return;

            mantegrid1._Grid.AutoGenerateColumns = false;
            mantegrid1._RecuadroVisible = false;

            // The company currency's mask sets column-wide decimals and range; when multi-currency
            // is on, the row-level handlers override these per line.
            brinoria.ewbase.ewMascara tMascaraImporte =
                new Divisa(EW_GLOBAL._Empresa._Moneda)._MascaraImporte;
            brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn tColumnImporte = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            tColumnImporte.Name = NomColsReposicion._Importe.ToString();
            tColumnImporte.HeaderText = "Importe";
            tColumnImporte.ValueType = typeof(decimal);
            tColumnImporte.Visible = true;
            tColumnImporte._NoParar = false;
            tColumnImporte.ToolTipText = "Importe de la reposición.";
            tColumnImporte.ValueType = typeof(decimal);
            tColumnImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            tColumnImporte.DecimalPlaces = tMascaraImporte._Num_Decimales;
            tColumnImporte.Maximum = tMascaraImporte._Rango_Max;
            tColumnImporte.Minimum = tMascaraImporte._Rango_Min;
            tColumnImporte.Increment = 1;
            tColumnImporte.ThousandsSeparator = false;
            tColumnImporte._Tactil = mantegrid1._Tactil;
            mantegrid1._Grid.Columns.Add(tColumnImporte);


            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn tColumnMoneda = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn();
            tColumnMoneda.Name = NomColsReposicion._Moneda.ToString();
            tColumnMoneda.HeaderText = "Divisa";
            tColumnMoneda.ValueType = typeof(string);
            tColumnMoneda.Visible = _lDivisa;
            
            // Combo source with "index" as the stored currency code and "value" as the shown text.
            // Each entry of _ListaDivisas is split at its first "|", for example "EUR|Euro" gives
            // index "EUR" and text "Euro". An entry without "|" makes Substring throw.
            DataTable tDataTableCB = new DataTable();
            tDataTableCB.Columns.Add("index", typeof(String), "");
            tDataTableCB.Columns.Add("value", typeof(String), "");
            DataRow tDataRow;
            int nWidth = 0;
            int tMaxWidth = 0;
            ewcombobox tcbPepe = new ewcombobox();
            Graphics tgText = tcbPepe.CreateGraphics();
            Font tfText = new Font("Segoe UI", 9.50f);
            foreach (string oDivisa in Divisa._ListaDivisas())
            {
                tDataRow = tDataTableCB.NewRow();
                tDataRow[0] = oDivisa.Substring(0, oDivisa.IndexOf("|")).ToString().Trim();
                tDataRow[1] = oDivisa.Substring(oDivisa.IndexOf("|") + 1).ToString().Trim();
                tDataTableCB.Rows.Add(tDataRow);
                tMaxWidth = (int)tgText.MeasureString(tDataRow[1].ToString(), tfText).Width;
                if (nWidth < tMaxWidth)
                    nWidth = tMaxWidth;
            }

            tColumnMoneda.DisplayMember = "value";
            tColumnMoneda.ValueMember = "index";
            tColumnMoneda.DataSource = tDataTableCB;
            tColumnMoneda.DropDownWidth = 80;
            tColumnMoneda.Width = 80;
            tColumnMoneda._NoParar = false;
            mantegrid1._Grid.Columns.Add(tColumnMoneda);


            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn tColumnCodOperario = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            tColumnCodOperario.Name = NomColsReposicion._Operario.ToString();
            tColumnCodOperario.ValueType = typeof(string);
            tColumnCodOperario.HeaderText = "Operario";
            tColumnCodOperario.Visible = true;
            tColumnCodOperario._NoParar = false;
            // Operator codes are limited to two characters as typed.
            tColumnCodOperario.MaxInputLength = 2;
            tColumnCodOperario.ToolTipText = "Código operario.";
            mantegrid1._Grid.Columns.Add(tColumnCodOperario);
            _btBrowOperario._Campo_Predet = "CODIGO";
            _btBrowOperario._Campos = "CODIGO,NOMBRE";
            _btBrowOperario._Clave = "CODIGO";
            _btBrowOperario._Condicion = "";
            _btBrowOperario._DataBase = "COMUNES";
            _btBrowOperario._Tabla = "OPERARIO";
            _btBrowOperario._Titulo = "Listado de operarios";
            _btBrowOperario._Titulos_Campos = "Código,Nombre";
            // F4 on an operator cell opens a browser over OPERARIO in the COMUNES database keyed
            // by CODIGO; F5 opens the OPERARIOS maintenance form.
            mantegrid1._TeclaF4(NomColsReposicion._Operario.ToString(), _btBrowOperario);
            _btManteOperario._Form = "OPERARIOS";
            mantegrid1._TeclaF5(NomColsReposicion._Operario.ToString(), _btManteOperario);

            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn tColumnNombreOperario = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            tColumnNombreOperario.Name = NomColsReposicion._NombreOperario.ToString();
            tColumnNombreOperario.HeaderText = "Nombre operario";
            tColumnNombreOperario.ValueType = typeof(string);
            tColumnNombreOperario.Visible = true;
            tColumnNombreOperario._NoParar = false;
            tColumnNombreOperario.ToolTipText = "Nombre del operario.";
            mantegrid1._Grid.Columns.Add(tColumnNombreOperario);

            // Hidden column kept so the line number is carried by binding.
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn tColumnNLinea = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            tColumnNLinea.Name = NomColsReposicion._Linea.ToString();
            tColumnNLinea.HeaderText = "Linea";
            tColumnNLinea.ValueType = typeof(int);
            tColumnNLinea.Visible = false;
            tColumnNLinea._NoParar = true;
            mantegrid1._Grid.Columns.Add(tColumnNLinea);

            // Hidden column that binds the line's _Cambio value.
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn tColumnCambio = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            tColumnCambio.Name = NomColsReposicion._Cambio.ToString();
            tColumnCambio.HeaderText = "Cambio";
            tColumnCambio.ValueType = typeof(string);
            tColumnCambio.Visible = false;
            tColumnCambio._NoParar = true;
            mantegrid1._Grid.Columns.Add(tColumnCambio);

            // This tick box is how the delete and print actions know which lines to act on;
            // _Grid_CellValueChanged also ticks it automatically when another cell of the row is
            // edited.
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn tColumnSeleccionado = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            tColumnSeleccionado.Name = NomColsReposicion._Seleccionada.ToString();
            tColumnSeleccionado.HeaderText = "Sel.";
            tColumnSeleccionado.ValueType = typeof(bool);
            tColumnSeleccionado.Visible = true;
            tColumnSeleccionado._NoParar = false;
            tColumnSeleccionado.Width = 40;
            tColumnSeleccionado.ToolTipText = "Sirve para seleccionar los elementos con los que operar";
            mantegrid1._Grid.Columns.Add(tColumnSeleccionado);

            // The operator name column takes whatever width the other columns leave free.
            mantegrid1._Grid.Columns[NomColsReposicion._NombreOperario.ToString()].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            //Añadimos los datasource y el resto de atributos que faltan por definir.
            if (_oReposicion == null)
                return;

            // Binding happens only after every column exists, so the loop below can map each
            // column to the property of the same name.
            mantegrid1._Grid.DataSource = _oReposicion._lisDetalleRep;

            foreach (DataGridViewColumn column in mantegrid1._Grid.Columns)
            {
                column.DataPropertyName = column.Name;
            }

            // vemos si es pantalla táctil
            if (_TipoFormulario == _TiposFormulario.Tactil)
                mantegrid1._Tactil = true;
            else
                mantegrid1._Tactil = false;
            // Runs after binding, so the lock decision also sees the record's _Arqueo value.
            _BloquearControles();            
        }


        /// <summary>
        /// The grid is disabled when no till is configured in wc_CajaTPV, when the Sage 50 flag is
        /// set but the TPV module is not active, or when the record has a nonzero _Arqueo. The date
        /// and till fields are always disabled here because they only show the bound record.
        /// </summary>
        private void _BloquearControles()
        {
            bool lNoCajaTPV = false;

            string sCodCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
            bool bS50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
            lNoCajaTPV = string.IsNullOrWhiteSpace(sCodCaja) || (bS50 && !EW_GLOBAL._ModuloActivo("TPV"));

            lNoCajaTPV = lNoCajaTPV || _oReposicion._Arqueo != 0;

            ewdateTPV1.Enabled = false;            
            mantegrid1.Enabled = !lNoCajaTPV;

            txtCajasTpv1.Enabled = false;
        }

        /// <summary>
        /// After binding, each row's amount cell takes decimals, range and display format from its
        /// own line's currency. A line in a currency with 0 decimals therefore shows whole numbers
        /// even if the company currency has 2.
        /// </summary>
        private void _Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < mantegrid1._Grid.Rows.Count; i++)
            {
                ReposicionLinea oRepo = (ReposicionLinea)mantegrid1._Grid.Rows[i].DataBoundItem;
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell celdaimporte = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell)mantegrid1._Grid.Rows[i].Cells[NomColsReposicion._Importe.ToString()];
                celdaimporte.DecimalPlaces = oRepo._Divisa._MascaraImporte._Num_Decimales;
                celdaimporte.Maximum = oRepo._Divisa._MascaraImporte._Rango_Max;
                celdaimporte.Minimum = oRepo._Divisa._MascaraImporte._Rango_Min;
                celdaimporte.Style.Format = oRepo._Divisa._MascaraImporte._Mascara_Net;
            }            
        }

        /// <summary>
        /// When a row's currency changes, its amount cell gets the mask of the line's _Divisa, so
        /// limits and format follow the newly chosen currency.
        /// </summary>
        private void ewgrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {            
            if (mantegrid1._Grid.Columns[e.ColumnIndex].Name == NomColsReposicion._Moneda.ToString())
            {
                ReposicionLinea oRepo = (ReposicionLinea)mantegrid1._Grid.Rows[e.RowIndex].DataBoundItem;
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell celdaimporte = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell)mantegrid1._Grid.Rows[e.RowIndex].Cells[NomColsReposicion._Importe.ToString()];
                celdaimporte.DecimalPlaces = oRepo._Divisa._MascaraImporte._Num_Decimales;
                celdaimporte.Maximum = oRepo._Divisa._MascaraImporte._Rango_Max;
                celdaimporte.Minimum = oRepo._Divisa._MascaraImporte._Rango_Min;
                celdaimporte.Style.Format = oRepo._Divisa._MascaraImporte._Mascara_Net;
            }
        }

        /// <summary>
        /// The same mask is applied again just before an amount cell enters edit mode, so the
        /// editor enforces the current line's range and decimals.
        /// </summary>
        private void ewgridFormaCobro_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (mantegrid1._Grid.Columns[e.ColumnIndex].Name == NomColsReposicion._Importe.ToString())
            {
                ReposicionLinea oRepo = (ReposicionLinea)mantegrid1._Grid.Rows[e.RowIndex].DataBoundItem;
                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell celdaimporte = (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell)mantegrid1._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                celdaimporte.DecimalPlaces = oRepo._Divisa._MascaraImporte._Num_Decimales;
                celdaimporte.Maximum = oRepo._Divisa._MascaraImporte._Rango_Max;
                celdaimporte.Minimum = oRepo._Divisa._MascaraImporte._Rango_Min;
                celdaimporte.Style.Format = oRepo._Divisa._MascaraImporte._Mascara_Net;
            }
        }

        /// <summary>
        /// With tMostrarMensaje true (accept, print), this deletes zero-amount lines and reports
        /// currencies without cash. With false (closing without OK), it also deletes new lines and
        /// shows nothing. The result is false if any line fails _ValidaCuentaEfectivo, even when no
        /// message is shown.
        /// </summary>
        private bool _ValidarDatos(bool tMostrarMensaje = true)
        {

            bool llValidar = true;
            // si mostramos un mensaje es que no es toma el cash, por lo que no queremos borrar las líneas a importe 0 porque no se han tomado ni
            // las líneas que no son cash, por lo que sí que vamos a borrar las lines > que la 1.
            // Tenemos que borrar las lineas que sean a importe 0 para que las queland marcadas como borradas con lSave = true y no se insertarán
            if (_oReposicion._lisDetalleRep.Count() > 1)
            {
                // Index 0 is never visited, so the first line survives even with a zero amount.
                // With amounts [0, 5, 0], only index 2 is deleted.
                for (int i = _oReposicion._lisDetalleRep.Count() - 1; i > 0; i--)
                {
                    if (_oReposicion._lisDetalleRep[i]._Importe == 0)
                    {
                        _oReposicion._lisDetalleRep[i]._Delete();
                    }
                    else if (!tMostrarMensaje && _oReposicion._lisDetalleRep[i]._Nova)
                    {
                        _oReposicion._lisDetalleRep[i]._Delete();
                    }
                }
            }
            // Failing lines are grouped by currency code, so each currency appears once in the
            // message however many of its lines fail.
            if (_oReposicion._lisDetalleRep != null && _oReposicion._lisDetalleRep.Count > 0)
            {
                Dictionary<string, string> tLisDivisas = new Dictionary<string, string>();
                foreach (ReposicionLinea oReposLinea in _oReposicion._lisDetalleRep)
                {
                    if (!oReposLinea._ValidaCuentaEfectivo())
                    {
                        llValidar = false;
                        if (!tLisDivisas.ContainsKey(oReposLinea._Moneda))
                            tLisDivisas.Add(oReposLinea._Moneda, oReposLinea._NombreMoneda);
                    }
                }
                if (tMostrarMensaje && tLisDivisas.Count > 0)
                {
                    string sMensaje = "";
                    foreach (KeyValuePair<string, string> item in tLisDivisas)
                    {
                        if (!string.IsNullOrEmpty(sMensaje))
                        {
                            sMensaje += ", ";
                        }
                        sMensaje += item.Value;
                    }
                    // "{0}" adds the plural "s" to both "la" and "divisa" when more than one
                    // currency failed, and the names are joined with ", ".
                    _MessageBox(string.Format("Debe informar una forma de cobro en efectivo para la{0} divisa{0} ({1})",
                                        tLisDivisas.Count > 1 ? "s" : "", sMensaje),
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            return llValidar;
        }

        /// <summary>
        /// A new line is created only when the list is empty or its last line has a nonzero amount,
        /// so at most one zero-amount line waits at the end. Its currency and operator default to
        /// the wc_moneda and wc_operariotpv variables.
        /// </summary>
        private void mantegrid1__DataSource_Row_New_Event(int tnInsertLinea)
        {
            bool lDatosOk = false;

            if (_oReposicion._lisDetalleRep.Count > 0)
            {
                if (_oReposicion._lisDetalleRep[_oReposicion._lisDetalleRep.Count - 1]._Importe != 0)
                {
                    lNuevaLinea = true;
                    _loReposiNova = new ReposicionLinea(_oReposicion, null);
                    _loReposiNova._Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                    _loReposiNova._Operario = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
                    lDatosOk = true;
                }
            }
            else
            {
                lNuevaLinea = true;
                _loReposiNova = new ReposicionLinea(_oReposicion, null);
                _loReposiNova._Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _loReposiNova._Operario = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
                lDatosOk = true;
            }


            if (lDatosOk)
            {
                decimal lnImporte = 0;
                // The cash device is asked for an amount only if one is available and allows
                // withdrawals. A failed request shows its error and leaves the amount at 0.
                if (Cash._GetICash(out _oICash))
                {
                    if (_oICash._Permitir_Retiros)
                    {
                        if(_oICash._Reposicion(_oReposicion, lnImporte))
                        {
                            lnImporte = _oICash._Entrega;
                        }
                        else
                        {
                            _MessageBox(_oICash._Error_Message,
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                    }
                }

                _loReposiNova._Importe = lnImporte;

                // A line that received an amount from the device is saved at once. A zero line is
                // only appended, and _ValidarDatos deletes it later if it is still zero.
                if (lnImporte != 0)
                {
                    _loReposiNova._Save();
                }

                _oReposicion._lisDetalleRep.Add(_loReposiNova);

                Refresh();
            }
        }

        /// <summary>
        /// Acts only on a ticked row, after a confirmation whose default is No. The list item at
        /// the grid row's index is deleted, which relies on the grid rows being bound in list
        /// order.
        /// </summary>
        private void mantegrid1__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (Convert.ToBoolean(trRowDelete.Cells[NomColsReposicion._Seleccionada.ToString()].Value))
            {
                if (_oReposicion._lisDetalleRep.Count > 0 &&
                    _MessageBox("¿Desea borrar la reposición?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
                    DialogResult.No) == DialogResult.Yes)
                {
                    _oReposicion._lisDetalleRep[trRowDelete.Index]._Delete();
                    mantegrid1._Grid.Refresh();
                }
            }
            else
            {
                _MessageBox("Debe seleccionar la línea antes de operar con ella.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    DialogResult.None);
            }
        }

        /// <summary>
        /// An edit in any column other than the selection column highlights the row, shows the
        /// pending-changes label and ticks the row. It also returns EditMode to keystroke-or-F2,
        /// undoing the EditOnEnter set for a freshly created row.
        /// </summary>
        void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (mantegrid1._Grid.Columns[NomColsReposicion._Seleccionada.ToString()].Index != mantegrid1._Grid.CurrentCell.ColumnIndex)
            {
                mantegrid1._Grid.Rows[mantegrid1._Grid.CurrentCell.RowIndex].DefaultCellStyle.BackColor = Color.LightGreen;
                lblCambiosPendientes.Visible = true;
                int tcol_Seleccionada = mantegrid1._Grid.Columns[NomColsReposicion._Seleccionada.ToString()].Index;
                int trow = mantegrid1._Grid.CurrentCell.RowIndex;
                mantegrid1._Grid[tcol_Seleccionada, trow].Value = true;
                mantegrid1._Grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                // Only an amount edit arms the drawer opening that accept performs.
                if (mantegrid1._Grid.Columns[NomColsReposicion._Importe.ToString()].Index ==
                    mantegrid1._Grid.CurrentCell.ColumnIndex)
                {
                    llAbrirCajon = true;
                }
            }
        }

        /// <summary>
        /// A row created by the new-row handler starts in EditOnEnter so the user can type straight
        /// away; any other added row just returns focus to the grid.
        /// </summary>
        void _Grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (lNuevaLinea)
            {
                mantegrid1._Grid.EditMode = DataGridViewEditMode.EditOnEnter;
                lNuevaLinea = false;
            }
            else
            {
                mantegrid1._Grid.Focus();
            }
        }

        /// <summary>
        /// The date and till bindings are cleared and re-added so the controls show the current
        /// record. The grid is built before the read-only check so that _ReadOnly applies to the
        /// finished grid.
        /// </summary>
        private void frmReposiDesglose_Shown(object sender, EventArgs e)
        {
            ewdateTPV1.DataBindings.Clear();
            ewdateTPV1.DataBindings.Add("Text", this._oReposicion, "_Fecha", true);

            txtCajasTpv1.DataBindings.Clear();
            txtCajasTpv1.DataBindings.Add("_Codigo", _oReposicion, "_Caja", true);

            _PrepararFormulario();

            _ValidarSoloLectura();
        }

        /// <summary>
        /// A record that reports itself read-only gets a prefixed title, a read-only grid and a
        /// disabled accept button; printing stays available.
        /// </summary>
        private void _ValidarSoloLectura()
        {
            if (_Reposicion._Validar_Solo_Lectura())
            {
                this.Text = "(Sólo lectura) " + this.Text;
                txtCajasTpv1.Enabled = false;
                ewdateTPV1.Enabled = false;
                mantegrid1._ReadOnly = true;
                btDocAceptar1.Enabled = false;
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Any close that is not OK, whether cancel or the window's close box, runs the silent
        /// cleanup that deletes zero-amount and new lines beyond the first; its result is ignored.
        /// </summary>
        private void frmReposiDesglose_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                _ValidarDatos(false);
        }

        /// <summary>
        /// Validation runs first and may delete zero-amount lines. The selection is then read per
        /// list index from the grid, a null cell counts as unticked, and each ticked line is
        /// printed on its own.
        /// </summary>
        private void btImprimir_Click(object sender, EventArgs e)
        {
            bool lSeleccion = false;
            if (_oReposicion != null)
            {
                if (_ValidarDatos(true))
                {                    
                    int tcol_Seleccionada = mantegrid1._Grid.Columns[NomColsReposicion._Seleccionada.ToString()].Index;

                    for (int i = 0; i < _oReposicion._lisDetalleRep.Count(); i++)
                    {
                        bool lsel = ((bool?)mantegrid1._Grid[tcol_Seleccionada, i].Value) ?? false;
                        if (lsel)
                        {
                            _oReposicion._lisDetalleRep[i]._Print();
                            lSeleccion = true;
                        }
                    }

                    if (!lSeleccion)
                    {
                        _MessageBox("No se ha seleccionado ningún registro para imprimir.",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
        }
    }
}
