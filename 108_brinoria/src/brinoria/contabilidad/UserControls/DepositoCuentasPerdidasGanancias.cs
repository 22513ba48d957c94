/*
 * A Windows Forms tab page that shows and edits the profit-and-loss balance held by a
 * DepositoCuentas maintenance object in a grid. _Binding rebuilds the grid columns, loads and
 * binds the balance selector, loads the row list if none is held, and then RefrescarGrid rebinds
 * the grid to that list. The cell handlers share the _lRecursiu guard and _nOldValue. Entering or
 * starting to edit an amount records its prior value and read-only state, and a committed change
 * is confirmed, flagged as manual, recalculated and rebound. RowPrePaint paints flagged amounts
 * red. The page subscribes to its form and rebinds whenever the report type changes.
 */
using System.Collections.Generic;
using brinoria.ewbase;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

using System;

using System.ComponentModel;

using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.formul.UserControls;
using brinoria.formul;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// Observes CambioTipoInforme notifications so the grid follows the report type chosen on the
    /// owning form.
    /// </summary>
    public class DepositoCuentasPerdidasGanancias : PaginaManteBase, ITabMante, IObserver<CambioTipoInforme>
    {
        /// <summary>
        /// Re-entrancy guard for the cell handlers. Their own writes, such as restoring _nOldValue
        /// or setting a colour flag, raise grid events again, and this flag makes those nested
        /// calls return at once.
        /// </summary>
        bool _lRecursiu = false;
        /// <summary>
        /// Amount a cell held when it was entered or began editing. CellValueChanged restores it
        /// when a change is refused.
        /// </summary>
        decimal _nOldValue = 0;
        /// <summary>
        /// Supplies the display format, decimal places and allowed range for both amount columns.
        /// </summary>
        ewMascara _oMascaraImporte = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
        /// <summary>
        /// Both year texts are computed once when the instance is created, so later changes to
        /// wc_any don't reach the column headers.
        /// </summary>
        String _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Previous-year header text: wc_any as an integer minus one, turned back into text.
        /// </summary>
        String _lcAnterior = Convert.ToString(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) - 1);
        /// <summary>
        /// Normal cell text colour, captured at the end of ConfigurarGrid and used to paint amounts
        /// that carry no manual flag.
        /// </summary>
        Color _oForeColor = Color.Black;

        #region Rebre

        /// <summary>
        /// Called by the form's notifications; rebuilds columns and rebinds, because the report
        /// type can change the selector contents and the IS column.
        /// </summary>
        public void OnNext(CambioTipoInforme tcCambioTipoInforme)
        {
            this.Refresh();
            _Binding();
        }

        public void OnError(Exception error)
        {

        }

        public void OnCompleted()
        {

        }
        #endregion

        #region Construcción/Destrucción

        /// <summary>
        /// Parameterless constructor, used by the designer; it leaves the page unbound.
        /// </summary>
        public DepositoCuentasPerdidasGanancias()
        {
            InitializeComponent();
        }

        public DepositoCuentasPerdidasGanancias(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();

            // Event wiring and binding are skipped in design mode, where no maintenance object
            // exists.
            if (!this.DesignMode)
            {
                eventosControles();

                // _ewMante and _oForm must be assigned before ConstructorVarios, which casts
                // _oForm to frmDepositoCuentas in order to subscribe.
                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                ConstructorVarios();
            }
        }
        #endregion

        #region Inherited Class
        /// <summary>
        /// In read-only mode it disables the selector and both buttons, makes the grid read-only,
        /// hides the red-colour notice and then rebinds.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtFiltroBalance.Enabled = !llReadOnlyPaginas;
            ewcmdGenerar.Enabled = !llReadOnlyPaginas;
            ewcmdPDF.Enabled = !llReadOnlyPaginas;
            ewgridPerdidasGanancias.ReadOnly = llReadOnlyPaginas;
            ewlabelAviso.Visible= !llReadOnlyPaginas;
            RefrescarGrid();
        }

        /// <summary>
        /// Columns are cleared and rebuilt on every call, so this can run repeatedly, as from
        /// OnNext or _Cancelar.
        /// </summary>
        public override void _Binding()
        {
            ConfigurarGrid();

            // Fills the selector using the current report type and the balance file held in
            // _Fitxer_PYG.
            txtFiltroBalance._CargarDatos("P", ((DepositoCuentas)_ewMante)._Tipo_Informe, ((DepositoCuentas)_ewMante)._Fitxer_PYG);

            // Binds the selector's _Codigo to _Fitxer_PYG on the maintenance object.
            ReBindearControlPropiedadMante(txtFiltroBalance, _ewMante,
                                          "_Codigo",
                                          "_Fitxer_PYG");

            // The rows are loaded only when no list is held, so edits kept in memory survive a
            // rebind; _Cancelar clears the list to force a reload.
            if (((DepositoCuentas)_ewMante)._DepositoCuentasPerdidasGanancias == null)
            {
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasPerdidasGanancias();
            }

            RefrescarGrid();
        }

        /// <summary>
        /// Drops the in-memory row list so that _Binding loads it again instead of reusing the
        /// edited one.
        /// </summary>
        public void _Cancelar()
        {
            ((DepositoCuentas)_ewMante)._DepositoCuentasPerdidasGanancias = null;

            _Binding();
        }
        #endregion

        /// <summary>
        /// Each column's DataPropertyName is set to its Name, so every column binds to the
        /// DepositoCuentas_PYG property of the same name. This is why ConfigurarGrid names columns
        /// after those properties.
        /// </summary>
        void RefrescarGrid()
        {
            ewgridPerdidasGanancias.DataSource = ((DepositoCuentas)_ewMante)._DepositoCuentasPerdidasGanancias;

            foreach (DataGridViewColumn oColumn in ewgridPerdidasGanancias.Columns)
            {
                oColumn.DataPropertyName = oColumn.Name;
            }

            //No habia manera de refrescar color de las lineas
            ewgridPerdidasGanancias.Refresh();
        }

        /// <summary>
        /// Built by hand with AutoGenerateColumns off, so only these eight columns appear. For
        /// example, with _MostrarImpuestoSociedades true, the 60-pixel IS column is shown and the
        /// definition column shrinks from 480 to 420, keeping the total width the same.
        /// </summary>
        void ConfigurarGrid()
        {
            ewgridPerdidasGanancias.Columns.Clear();

            ewgridPerdidasGanancias.AutoGenerateColumns = false;

            ewgridPerdidasGanancias.AllowUserToAddRows = false;

            ewgridPerdidasGanancias.ScrollBars = ScrollBars.Vertical;

            ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn();
            oColumn.Name = "_Definicion";
            oColumn.HeaderText = "Definición";
            oColumn.ValueType = typeof(string);
            oColumn.Visible = true;
            oColumn._NoParar = true;
            oColumn.ReadOnly = true;
            oColumn.Width = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades ? 420 : 480;
            oColumn.Frozen = true;

            ewgridPerdidasGanancias.Columns.Add(oColumn);

            ewDataGridViewTextBoxColumn oColumn2 = new ewDataGridViewTextBoxColumn();
            oColumn2.Name = "_CodigoDepositoCuentas";
            oColumn2.HeaderText = "";
            oColumn2.ValueType = typeof(string);
            oColumn2.Visible = true;
            oColumn2._NoParar = true;
            oColumn2.ReadOnly = true;
            oColumn2.Width = 60;
            oColumn2.Frozen = false;

            ewgridPerdidasGanancias.Columns.Add(oColumn2);

            ewDataGridViewTextBoxColumn oColumn8 = new ewDataGridViewTextBoxColumn();
            oColumn8.Name = "_CodigoImpuestoSociedades";
            oColumn8.HeaderText = "IS";
            oColumn8.ValueType = typeof(string);
            oColumn8.Visible = ((DepositoCuentas)_ewMante)._MostrarImpuestoSociedades;
            oColumn8._NoParar = true;
            oColumn8.ReadOnly = true;
            oColumn8.Width = 60;
            oColumn8.Frozen = false;
            oColumn8.ToolTipText = "Código Impuesto Sociedades";

            ewgridPerdidasGanancias.Columns.Add(oColumn8);

            ewDataGridViewTextBoxColumn oColumn9 = new ewDataGridViewTextBoxColumn();
            oColumn9.Name = "_Memoria";
            oColumn9.HeaderText = "Notas memoria";
            oColumn9.ValueType = typeof(string);
            oColumn9.Visible = true;
            oColumn9._NoParar = true;
            oColumn9.ReadOnly = false;
            // The notes column is the only editable text column, and Fill makes it take whatever
            // width is left.
            oColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            oColumn9.Frozen = false;

            ewgridPerdidasGanancias.Columns.Add(oColumn9);

            // Both amount columns use numeric up-down cells whose format, decimals and range come
            // from _oMascaraImporte, and both stay editable here. Per-row read-only state is
            // applied later in CellEnter and CellBeginEdit.
            DataGridViewNumericUpDownColumn oColumn3 = new DataGridViewNumericUpDownColumn();
            oColumn3.Name = "_SaldoActual";
            oColumn3.HeaderText = "      Ejercicio " + _lcAny;
            oColumn3.ValueType = typeof(decimal);
            oColumn3.Visible = true;
            oColumn3._NoParar = false;
            oColumn3.ReadOnly = false;
            oColumn3.Width = 160;
            oColumn3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oColumn3.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            oColumn3.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            oColumn3.Maximum = _oMascaraImporte._Rango_Max;
            oColumn3.Minimum = _oMascaraImporte._Rango_Min;
            oColumn3.Increment = 1;
            oColumn3.ThousandsSeparator = false;

            ewgridPerdidasGanancias.Columns.Add(oColumn3);

            DataGridViewNumericUpDownColumn oColumn4 = new DataGridViewNumericUpDownColumn();
            oColumn4.Name = "_SaldoAnterior";
            oColumn4.HeaderText = "      Ejercicio " + _lcAnterior;
            oColumn4.ValueType = typeof(decimal);
            oColumn4.Visible = true;
            oColumn4._NoParar = false;
            oColumn4.ReadOnly = false;
            oColumn4.Width = 160;
            oColumn4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oColumn4.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            oColumn4.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            oColumn4.Maximum = _oMascaraImporte._Rango_Max;
            oColumn4.Minimum = _oMascaraImporte._Rango_Min;
            oColumn4.Increment = 1;
            oColumn4.ThousandsSeparator = false;

            ewgridPerdidasGanancias.Columns.Add(oColumn4);
            
            // Hidden flag columns bound to _ColorActual and _ColorAnterior. CellValueChanged sets
            // them through the grid to mark an amount as manually changed, and RowPrePaint reads
            // them.
            ewDataGridViewCheckBoxColumn oColumn5 = new ewDataGridViewCheckBoxColumn();
            oColumn5.Name = "_ColorActual";
            oColumn5.ValueType = typeof(bool);
            oColumn5.Visible = false;
            oColumn5._NoParar = false;

            ewgridPerdidasGanancias.Columns.Add(oColumn5);
            
            ewDataGridViewCheckBoxColumn oColumn6 = new ewDataGridViewCheckBoxColumn();
            oColumn6.Name = "_ColorAnterior";
            oColumn6.ValueType = typeof(bool);
            oColumn6.Visible = false;
            oColumn6._NoParar = false;

            ewgridPerdidasGanancias.Columns.Add(oColumn6);

            // Read after the columns exist so that RowPrePaint can restore the grid's default
            // colour on rows that have no flag.
            _oForeColor = ewgridPerdidasGanancias.DefaultCellStyle.ForeColor;
        }

        /// <summary>
        /// Wires the grid, selector and button handlers and subscribes to the form; it runs once
        /// per instance from the full constructor.
        /// </summary>
        void ConstructorVarios()
        {

            ewgridPerdidasGanancias.CellValueChanged += new DataGridViewCellEventHandler(EwgridPerdidasGanancias_CellValueChanged);

            ewgridPerdidasGanancias.CellEnter += new DataGridViewCellEventHandler(EwgridPerdidasGanancias_CellEnter);

            ewgridPerdidasGanancias.CellBeginEdit += new DataGridViewCellCancelEventHandler(EwgridPerdidasGanancias_CellBeginEdit);

            // RowPrePaint applies the red colouring on every repaint, so the colours follow the
            // flags after each recalculation and rebind.
            ewgridPerdidasGanancias.RowPrePaint += EwgridPerdidasGanancias_RowPrePaint;

            txtFiltroBalance._Codigo_Cambiado_Before += TxtFiltroBalance__Codigo_Cambiado_Before;

            txtFiltroBalance._Codigo_Cambiado += TxtFiltroBalance__Codigo_Cambiado;

            ewcmdGenerar.Image = brinoria.images.Properties.Resources._16_data_management;

            ewcmdPDF.Image = brinoria.images.Properties.Resources._16_doc_pdf;
            // The PDF button starts hidden.
            ewcmdPDF.Visible = false;

            ((frmDepositoCuentas)_oForm).Subscribe(this);
        }

        /// <summary>
        /// Runs after the selector accepts a new code, and only while a record is being edited. It
        /// first clears the old balance, then stores the new file code, reloads the rows and
        /// rebinds, in that order.
        /// </summary>
        void TxtFiltroBalance__Codigo_Cambiado()
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                ((DepositoCuentas)_ewMante).ForzarBorradoBalancePerdidasGanancias();
                
                ((DepositoCuentas)_ewMante)._Fitxer_PYG = txtFiltroBalance._Codigo;

                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasPerdidasGanancias();

                RefrescarGrid();
            }
        }

        /// <summary>
        /// Runs before the code change. Setting tlOk to false cancels it. The question appears only
        /// while editing and only when balance data already exists, and No is the default button.
        /// </summary>
        void TxtFiltroBalance__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (((DepositoCuentas)_ewMante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                if (((DepositoCuentas)_ewMante).ExistenDatosPerdidasGanancias())
                {
                    if (FUNCTIONS._MessageBox("Si desea cambiar el balance de perdidas y ganancias tendrá que generar el nuevo balance seleccionado. ¿Desea continuar? ",
                                              "Balance de perdidas y ganancias",
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button2) == DialogResult.No)
                        tlOk = false;
                }
        }

        /// <summary>
        /// Casts the row's bound item to DepositoCuentas_PYG, so every grid row must come from that
        /// list.
        /// </summary>
        private void EwgridPerdidasGanancias_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DepositoCuentas_PYG oRelacionCuentas = (DepositoCuentas_PYG)ewgridPerdidasGanancias.Rows[e.RowIndex].DataBoundItem;

            if (oRelacionCuentas._ColorActual)
            {
                ewgridPerdidasGanancias.Rows[e.RowIndex].Cells["_SaldoActual"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridPerdidasGanancias.Rows[e.RowIndex].Cells["_SaldoActual"].Style.ForeColor = _oForeColor;
            }

            if (oRelacionCuentas._ColorAnterior)
            {
                ewgridPerdidasGanancias.Rows[e.RowIndex].Cells["_SaldoAnterior"].Style.ForeColor = Color.Red;
            }
            else
            {
                ewgridPerdidasGanancias.Rows[e.RowIndex].Cells["_SaldoAnterior"].Style.ForeColor = _oForeColor;
            }
        }

        /// <summary>
        /// CurrentCell is used rather than the event's column, so only edits made through the
        /// current cell are acted on. Edits to the notes column only pass through the guard.
        /// </summary>
        void EwgridPerdidasGanancias_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
            {
                return;
            }

            if (oCell == null)
            {
                return;
            }

            _lRecursiu = true;

            // Previous-year amounts are always accepted, but current-year amounts only when
            // SePuedeModificarPerdidasGanancias allows it.
            if ((oCell.OwningColumn.Name == "_SaldoActual" && ((DepositoCuentas)_ewMante).SePuedeModificarPerdidasGanancias()) || oCell.OwningColumn.Name == "_SaldoAnterior")
            {
                DialogResult lresult = DialogResult.None;

                // Setting an amount to zero needs confirmation. No puts back _nOldValue and leaves
                // the flag unset. Yes, or any non-zero value, sets the flag. For example, changing
                // 150 to 0 and answering No restores 150.
                if (Convert.ToDecimal(oCell.Value) == 0)
                {
                    lresult = FUNCTIONS._MessageBox("¿Desea dejar sin importe el epígrafe actual?", "Balance de perdidas y ganancias", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2);

                    if (lresult == DialogResult.No)
                    {
                        oCell.Value = _nOldValue;
                    }
                }

                if (lresult != DialogResult.No)
                {
                    if (oCell.OwningColumn.Name == "_SaldoActual")
                    {
                        ewgridPerdidasGanancias.Rows[e.RowIndex].Cells["_ColorActual"].Value = true;
                    }
                    else
                    {
                        ewgridPerdidasGanancias.Rows[e.RowIndex].Cells["_ColorAnterior"].Value = true;
                    }
                }

                ((DepositoCuentas)_ewMante).CalcularFormulasPerdidasGanancias();

                // Recalculation runs even after a refused zero, and the rebind then repaints the
                // formula results and flags.
                RefrescarGrid();
            }
            else if (oCell.OwningColumn.Name == "_SaldoActual")
            {
                // A current-year edit that isn't allowed is reverted to the value recorded on
                // entry.
                oCell.Value = _nOldValue;
            }


            // Cleared only on the path that passed the early returns, because only that path set
            // it.
            _lRecursiu = false;
        }

        /// <summary>
        /// Cancels the edit when the bound row is read-only, and also records the starting value
        /// for CellValueChanged.
        /// </summary>
        void EwgridPerdidasGanancias_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell oCell = ((ewgrid)sender).CurrentCell;

            if (_lRecursiu)
            {
                return;
            }

            if (oCell == null)
            {
                return;
            }

            _lRecursiu = true;

            if (oCell.OwningColumn.Name == "_SaldoActual" || oCell.OwningColumn.Name == "_SaldoAnterior")
            {
                // The grid row index is used directly as the index into the bound list.
                oCell.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasPerdidasGanancias[oCell.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(oCell.Value);
                if (oCell.ReadOnly)
                {
                    e.Cancel = true;
                }
            }

            _lRecursiu = false;

        }

        /// <summary>
        /// Applies the same per-row read-only state as CellBeginEdit and records _nOldValue as soon
        /// as an amount cell is entered.
        /// </summary>
        void EwgridPerdidasGanancias_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCell = ((ewgrid)sender).CurrentCell;
            if (_lRecursiu)
            {
                return;
            }

            if (oCell == null)
            {
                return;
            }

            _lRecursiu = true;

            if (oCell.OwningColumn.Name == "_SaldoActual" || oCell.OwningColumn.Name == "_SaldoAnterior")
            {
                oCell.ReadOnly = ((DepositoCuentas)_ewMante)._DepositoCuentasPerdidasGanancias[oCell.RowIndex]._ReadOnly;
                _nOldValue = Convert.ToDecimal(oCell.Value);
            }

            _lRecursiu = false;
        }

        /// <summary>
        /// Regenerates the balance on the maintenance object, then rebinds to show the new rows.
        /// </summary>
        private void ewcmdGenerar_Click(object sender, EventArgs e)
        {
            ((DepositoCuentas)_ewMante)._GenerarPerdidasGanancias();

            RefrescarGrid();
        }

        /// <summary>
        /// The status message is shown before the PDF is generated and cleared afterwards.
        /// </summary>
        private void ewcmdPDF_Click(object sender, EventArgs e)
        {
            ((frmDepositoCuentas)_oForm).creacionDinamicaContenidoPagina(true);

            ((frmDepositoCuentas)_oForm)._MensajeEstado = "Un momento por favor, generando PDF ...";
            // Lets the status message paint before the PDF generation blocks the UI thread.
            Application.DoEvents();

            ((DepositoCuentas)_ewMante)._GenerarPDF();

            ((frmDepositoCuentas)_oForm)._MensajeEstado = "";
            Application.DoEvents();
        }

#region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;
        private ewPanelTitulo panelBalancePerdidasGanancias;
        private ewbutton ewcmdPDF;
        private ewgrid ewgridPerdidasGanancias;
        private ewbutton ewcmdGenerar;
        private ewlabel ewlabelAviso;
        private txtFiltroBalance txtFiltroBalance;

        /// <summary>
        /// Disposes the designer's component container and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a titled panel that holds the selector, the red-colour notice, the two
        /// buttons and the grid anchored on all sides. The selector's code list is loaded from the
        /// page's resources.
        /// </summary>
        void InitializeComponent()
        {
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DepositoCuentasPerdidasGanancias));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            panelBalancePerdidasGanancias = new ewPanelTitulo();
            txtFiltroBalance = new txtFiltroBalance();
            ewlabelAviso = new ewlabel();
            ewgridPerdidasGanancias = new ewgrid();
            ewcmdPDF = new ewbutton();
            ewcmdGenerar = new ewbutton();
            panelBalancePerdidasGanancias._Panel.SuspendLayout();
            panelBalancePerdidasGanancias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewgridPerdidasGanancias).BeginInit();
            SuspendLayout();
            // 
            // panelBalancePerdidasGanancias._Panel
            // 
            panelBalancePerdidasGanancias._Panel.Controls.Add(txtFiltroBalance);
            panelBalancePerdidasGanancias._Panel.Controls.Add(ewlabelAviso);
            panelBalancePerdidasGanancias._Panel.Controls.Add(ewgridPerdidasGanancias);
            panelBalancePerdidasGanancias._Panel.Controls.Add(ewcmdPDF);
            panelBalancePerdidasGanancias._Panel.Controls.Add(ewcmdGenerar);
            panelBalancePerdidasGanancias._Panel.Dock = DockStyle.Fill;
            panelBalancePerdidasGanancias._Panel.Location = new Point(0, 0);
            panelBalancePerdidasGanancias._Panel.Name = "_Panel";
            panelBalancePerdidasGanancias._Panel.Size = new Size(1002, 441);
            panelBalancePerdidasGanancias._Panel.TabIndex = 1;
            panelBalancePerdidasGanancias._Titulo = "Balance de pérdidas y ganancias";
            // 
            // panelBalancePerdidasGanancias
            // 
            panelBalancePerdidasGanancias.AllowDrop = true;
            panelBalancePerdidasGanancias.BackColor = SystemColors.Control;
            panelBalancePerdidasGanancias.Dock = DockStyle.Fill;
            panelBalancePerdidasGanancias.Font = new Font("Segoe UI", 9.75F);
            panelBalancePerdidasGanancias.Location = new Point(0, 0);
            panelBalancePerdidasGanancias.Margin = new Padding(0);
            panelBalancePerdidasGanancias.Name = "panelBalancePerdidasGanancias";
            panelBalancePerdidasGanancias.Size = new Size(1002, 441);
            panelBalancePerdidasGanancias.TabIndex = 45;
            // 
            // txtFiltroBalance
            // 
            txtFiltroBalance._Alto_Despleg_Combo = 106;
            txtFiltroBalance._Ancho_Despleg_Combo = 255;
            txtFiltroBalance._AnchoCombo = 0;
            txtFiltroBalance._Autoload_Mante_FirstValue = false;
            txtFiltroBalance._CaracterAncho = ' ';
            txtFiltroBalance._Consultar_Usuario_Seleccion_Multiple = true;
            txtFiltroBalance._CrearManteSiCodigoNoExiste = true;
            txtFiltroBalance._Font = new Font("Segoe UI", 9.5F);
            txtFiltroBalance._ListaTodosCodigos = (List<string>)componentResourceManager.GetObject("txtFiltroBalance._ListaTodosCodigos");
            txtFiltroBalance._MensajeNoSePuedeCrear = "El código no es válido.";
            txtFiltroBalance._Mostrar_Browser = false;
            txtFiltroBalance._Mostrar_Mante = false;
            txtFiltroBalance._Mostrar_Mensaje = true;
            txtFiltroBalance._PermitirFiltradoAutomaticoTextoParcial = true;
            txtFiltroBalance._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            txtFiltroBalance.Font = new Font("Segoe UI", 9.5F);
            txtFiltroBalance.Location = new Point(15, 47);
            txtFiltroBalance.Margin = new Padding(2);
            txtFiltroBalance.Name = "txtFiltroBalance";
            txtFiltroBalance.Size = new Size(300, 25);
            txtFiltroBalance.TabIndex = 48;
            // 
            // ewlabelAviso
            // 
            ewlabelAviso._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelAviso._PropiedadesDeEstilos._ColorFuente = Color.Red;
            ewlabelAviso.AutoSize = true;
            ewlabelAviso.Font = new Font("Segoe UI", 9.5F);
            ewlabelAviso.Location = new Point(600, 53);
            ewlabelAviso.Name = "ewlabelAviso";
            ewlabelAviso.Size = new Size(376, 17);
            ewlabelAviso.TabIndex = 46;
            ewlabelAviso.Text = "Se muestran en color rojo los datos modificados manualmente";
            ewlabelAviso.TextAlign = ContentAlignment.TopRight;
            //
            //ewgridPerdidasGanancias
            //
            ewgridPerdidasGanancias._BackgroundColor = System.Drawing.SystemColors.Window;
            ewgridPerdidasGanancias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            ewgridPerdidasGanancias.BackgroundColor = System.Drawing.SystemColors.Window;
            ewgridPerdidasGanancias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ewgridPerdidasGanancias.DefaultCellStyle = dataGridViewCellStyle1;
            ewgridPerdidasGanancias.EnableHeadersVisualStyles = false;
            ewgridPerdidasGanancias.Font = new Font("Segoe UI", 9.5F);
            ewgridPerdidasGanancias.Location = new Point(15, 88);
            ewgridPerdidasGanancias.Name = "ewgridPerdidasGanancias";
            ewgridPerdidasGanancias.RowHeadersVisible = false;
            ewgridPerdidasGanancias.Size = new Size(984, 331);
            ewgridPerdidasGanancias.TabIndex = 26;
            // 
            // ewcmdPDF
            // 
            ewcmdPDF._Localizacion = LocalizacionOpcion.Bottom;
            ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewcmdPDF._Tooltip = "";
            ewcmdPDF.Font = new Font("Segoe UI", 9.5F);
            ewcmdPDF.Location = new Point(446, 38);
            ewcmdPDF.Name = "ewcmdPDF";
            ewcmdPDF.Size = new Size(100, 41);
            ewcmdPDF.TabIndex = 28;
            ewcmdPDF.Text = "PDF";
            ewcmdPDF.TextImageRelation = TextImageRelation.ImageBeforeText;
            ewcmdPDF.UseVisualStyleBackColor = true;
            ewcmdPDF.Click += ewcmdPDF_Click;
            // 
            // ewcmdGenerar
            // 
            ewcmdGenerar._Localizacion = LocalizacionOpcion.Bottom;
            ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewcmdGenerar._Tooltip = "";
            ewcmdGenerar.Font = new Font("Segoe UI", 9.5F);
            ewcmdGenerar.Location = new Point(340, 38);
            ewcmdGenerar.Name = "ewcmdGenerar";
            ewcmdGenerar.Size = new Size(100, 41);
            ewcmdGenerar.TabIndex = 27;
            ewcmdGenerar.Text = "Generar";
            ewcmdGenerar.TextImageRelation = TextImageRelation.ImageBeforeText;
            ewcmdGenerar.UseVisualStyleBackColor = true;
            ewcmdGenerar.Click += ewcmdGenerar_Click;
            // 
            // DepositoCuentasPerdidasGanancias
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(panelBalancePerdidasGanancias);
            Name = "DepositoCuentasPerdidasGanancias";
            Size = new Size(1002, 441);
            panelBalancePerdidasGanancias._Panel.ResumeLayout(false);
            panelBalancePerdidasGanancias._Panel.PerformLayout();
            panelBalancePerdidasGanancias.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ewgridPerdidasGanancias).EndInit();
            ResumeLayout(false);

        }

#endregion

    }
}
