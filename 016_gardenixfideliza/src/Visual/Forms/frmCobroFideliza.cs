/*
 * Lets the user pay a pending total with loyalty card points, one card per grid row, each row
 * bound to a line in `_oCobroFideliza._lisDetalle`. Both constructors build the designer controls,
 * store the payment object and wire the grid events; `Load` then sets both amount boxes to
 * `_Total` and builds the columns. During editing, `_Grid_CellBeginEdit` stores the bound value in
 * the cell's Tag, and `_Grid_CellValueChanged` compares the new value with that Tag to move money
 * between the row and `txtPendiente`, the running remainder. Adding or deleting rows changes
 * `_lisDetalle` and rebinds the grid. Accept saves the payment and returns the sum of the line
 * amounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using gardenix.fideliza.Negocio.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using brinoria.functions;

namespace gardenix.fideliza.Visual.Forms
{
    /// <summary>
    /// FormularioDialogo de cobro de importes utilizando tarjetas de fidelización
    /// </summary>
    public partial class frmCobroFideliza : FormDialog 
    {

        #region Variables públicas

		/// <summary>
		/// Payment whose `_lisDetalle` lines are shown in the grid. Its `_Total` seeds both amount
		/// boxes on load, its `_Valor_Punto` converts points to money, and `_Valor_Retornado`
		/// receives the result when the user accepts.
		/// </summary>
		public CobroFideliza _oCobroFideliza;

        #endregion

        #region Variables Privadas

        /// <summary>
        /// Card, principal and line entries recorded by `_Revisar_Tarjetas`, so that a principal
        /// card and its secondaries cannot be used on different rows of the same payment. Entries
        /// are only added or updated in place; nothing in this form removes them.
        /// </summary>
        List<CurTarjetas> _oCurTarjetas = new List<CurTarjetas>();
        /// <summary>
        /// Mask for total amounts. It formats amounts inside warning messages and gives the format,
        /// decimal places and range of the three numeric grid columns.
        /// </summary>
        ewMascara _oMascaraImporte = new ewMascara(brinoria.@global.EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));

        #endregion

        #region Constructores

        /// <summary>
		/// Constructor de la clase frmCobroFideliza
		/// </summary>
		public frmCobroFideliza()
		{
            // Must run before `_Inicializar`, because that method subscribes to events of
            // `ewgridTarjetas`, which is created here.
            this.InitializeComponent();

			// With no payment supplied, an empty one is created, so `_lisDetalle` and `_Total`
			// come from its defaults.
			_oCobroFideliza = new CobroFideliza();

            _Inicializar();
		}

		/// <summary>
		/// Constructor de la clase frmCobroFideliza pasandole el objeto Cobro Fideliza
		/// </summary>
        public frmCobroFideliza(CobroFideliza toCobroFideliza) 
		{
            this.InitializeComponent();

			// Uses the caller's payment object, so the grid shows the lines it already holds.
			_oCobroFideliza = toCobroFideliza;			

            _Inicializar();
		}

        /// <summary>
        /// Wires the grid events. Together they keep a row's card, points and amount in step with
        /// `txtPendiente`.
        /// </summary>
        private void _Inicializar()
		{
            // New and deleted rows are not handled by the grid itself: these handlers change
            // `_lisDetalle` and rebind the grid to it.
            ewgridTarjetas._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(ewgridTarjetas__DataSource_Row_New_Event);
            ewgridTarjetas._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(ewgridTarjetas__DataSource_Row_Delete_Event);
            // Click opens the touch input dialogs, and `_Row_New_After` moves focus to the card
            // cell of the new row.
            ewgridTarjetas._CellClick += new Mantegrid._CellClick_Handler(ewgridTarjetas__CellClick);
            ewgridTarjetas._Row_New_After += new Mantegrid._Row_New_After_Handler(ewgridTarjetas__Row_New_After);
            // CellEnter decides per row whether a column can be edited. CellBeginEdit saves the
            // bound value in the cell's Tag before editing. CellValueChanged uses that Tag as the
            // old value when it computes how much money moves.
            ewgridTarjetas._Grid.CellEnter+=new DataGridViewCellEventHandler(_Grid_CellEnter);
            ewgridTarjetas._Grid.CellBeginEdit+=new DataGridViewCellCancelEventHandler(_Grid_CellBeginEdit);
            ewgridTarjetas._Grid.CellValueChanged+=new DataGridViewCellEventHandler(_Grid_CellValueChanged);
        }

		#endregion

        #region Eventos

        /// <summary>
        /// Handles the three editable columns by name. Each section compares the cell value with
        /// the old value in Tag and does nothing if they are equal. On a rejected value, the
        /// section writes the old value back. That raises this event again, but because Tag still
        /// holds the old value, the second pass finds no change and stops.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Works on the grid's current cell rather than the event's row and column, so it
            // assumes the change comes from the cell being edited.
            DataGridViewCell _DataGridViewCell = ((ewgrid)sender).CurrentCell;
            #region Grid Tarjetas
            if (_DataGridViewCell.OwningColumn.Name == "_Tarjeta")
            {
                string lcTarjetaActual = string.Empty;
                if (_DataGridViewCell.Value != null)
                {
                    lcTarjetaActual = _DataGridViewCell.Value.ToString();
                }

                string lcTarjetaAntigua = string.Empty;
                if (_DataGridViewCell.Tag != null)
                {
                    lcTarjetaAntigua = _DataGridViewCell.Tag.ToString();
                }
                // Lookups and amount changes happen only when the card text differs from the one
                // last accepted for this cell.
                if (lcTarjetaActual != lcTarjetaAntigua)
                {
                    string lcTarjeta = Convert.ToString(ewgridTarjetas._Grid.CurrentCell.Value);
                    decimal lnImporte = 0;
                    decimal lnAcumulados = 0, lnPuntos = 0;
                    string lcNIF,lcTPrincipal, lcNombreP, lcApellido1P, lcApellido2P, lcAniversario;
                    bool lbActiva = true;
                    bool lbValida = true;
                    // A value that is not numeric is blanked in the grid, which makes this handler
                    // run again for the empty value. The rest of this pass is then skipped, unless
                    // the value was already blank.
                    if (!lcTarjeta.__IsNumber())
                    {
                        lcTarjetaActual = string.Empty; 
                        ewgridTarjetas._Grid.CurrentCell.Value = string.Empty;
                        if (!string.IsNullOrWhiteSpace(lcTarjeta))
                            return;
                    }
                    // A blank card clears the customer fields and sets the available points to
                    // zero. Below, the row's points and amount then become 0, and the row's
                    // previous amount is not added back to the remainder.
                    if (string.IsNullOrWhiteSpace(lcTarjeta))
                    {
                        lcNIF = lcApellido1P = lcApellido2P = lcAniversario = string.Empty; 
                        lnAcumulados= 0;
                        lnPuntos = 0;
                        lcNombreP = string.Empty;
                    }
                    else
                    {
                        // A card already used on another active line with a non-zero amount is
                        // rejected outright. The cell gets its old text back and the handler
                        // stops.
                        if (_ExistenDuplicados(lcTarjeta))
                        {
                            _MessageBox("Este código de tarjeta ya se ha entrado.", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            ewgridTarjetas._Grid.CurrentCell.Value = lcTarjetaAntigua;
                            return;
                        }

                        // Clears every out value first, so a card the service does not find leaves
                        // no data from an earlier lookup.
                        lcTPrincipal = lcNombreP = lcApellido1P = lcApellido2P = lcAniversario = lcNIF = string.Empty;
                        bool lbExist;
                        // The first argument is passed through as given.
                        if (lbExist = _oCobroFideliza._ofideliza._FidelizaWS._ExisteTarjeta(1, lcTarjeta))
                        {
                            // Returns the card's accumulated points and fills in customer data
                            // through the out parameters: NIF, principal card, name parts and
                            // anniversary. It also reports whether the card is active and valid.
                            // The same number goes into both the available points and the points
                            // to charge.
                            lnPuntos = lnAcumulados = _oCobroFideliza._ofideliza._FidelizaWS._PuntosAcumulados(lcTarjeta,
                                out lcNIF, out lcTPrincipal, out lcNombreP, out lcApellido1P, out lcApellido2P, out lcAniversario, out lbActiva, out lbValida,
                                _oCobroFideliza._Numero, _oCobroFideliza._Letra, false);
                        }

                        // A card that exists is still treated as failed if the service left a
                        // non-empty `_Error_Message`. Neither case returns: the row goes on with
                        // zero points and empty customer data.
                        if (!lbExist || !string.IsNullOrWhiteSpace(_oCobroFideliza._ofideliza._FidelizaWS._Error_Message))
                        {
                            if (!lbExist)
                            {
                                _MessageBox("La tarjeta introducida no existe", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            else
                            {
                                _MessageBox(_oCobroFideliza._ofideliza._FidelizaWS._Error_Message, MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            ewgridTarjetas._Grid.CurrentCell.Value =  lcTarjetaAntigua;
                            lcNIF = lcApellido1P = lcApellido2P = lcAniversario = string.Empty;
                            lnAcumulados = 0;
                            lnPuntos = 0;
                            lcNombreP = string.Empty;
                        }
                        // `lbValida` starts true and is changed only by the query, so this warning
                        // appears only for an existing card that the service reported as not
                        // valid.
                        if (!lbValida)
                        {
                            _MessageBox("No se puede cobrar puntos con esta tarjeta. La tarjeta está caducada.", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            ewgridTarjetas._Grid.CurrentCell.Value = lcTarjetaAntigua;
                            lcNIF = lcApellido1P = lcApellido2P = lcAniversario = string.Empty;
                            lnAcumulados = 0;
                            lnPuntos = 0;
                            lcNombreP = string.Empty;
                        }

                        // Unless the configuration allows settling secondary cards, a card whose
                        // principal card is a different code may not be charged. The check applies
                        // only when the service returned a principal.
                        if (!_oCobroFideliza._ofideliza._Configuracion._LiquidarSecundarias && !string.IsNullOrWhiteSpace(lcTPrincipal) && lcTarjeta != lcTPrincipal)
                        {
                            _MessageBox("El cobro de tarjetas de fidelización únicamente se puede realizar mediante la tarjeta principal: " + lcTPrincipal, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            ewgridTarjetas._Grid.CurrentCell.Value = lcTarjetaAntigua;
                            lcNIF = lcApellido1P = lcApellido2P = lcAniversario = string.Empty;
                            lnAcumulados = 0;
                            lcNombreP = string.Empty;
                        }
                        else if (!_Revisar_Tarjetas(lcTarjeta, lcTPrincipal, _oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Linea))
                        {
                            ewgridTarjetas._Grid.CurrentCell.Value = lcTarjetaAntigua;
                            lcNIF = lcApellido1P = lcApellido2P = lcAniversario = string.Empty;
                            lnAcumulados = 0;
                            lcNombreP = string.Empty;
                        }
                    }
                    // Each name part is trimmed and the parts are joined with single spaces, so
                    // missing surnames leave trailing spaces. For example, a name "Ana" with no
                    // surnames gives "Ana" followed by two spaces.
                    string lcNombreCompleto = lcNombreP.Trim() + " " + lcApellido1P.Trim() + " " + lcApellido2P.Trim();

                    // The line is looked up in `_lisDetalle` by the grid's row index.
                    CobroBaseLinea loCobroLinea = _oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex];
                    ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_NIF"].Value = lcNIF;
                    ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Puntos_Acumulados"].Value = lnAcumulados;
                    ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Datos_Cliente"].Value = lcNombreCompleto;
                    // Stores true when the service returned a non-blank anniversary value, false
                    // otherwise.
                    ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Aniversario"].Value = !string.IsNullOrWhiteSpace(lcAniversario);
                    ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Enlazado"].Value = loCobroLinea._Enlazado;
                    // For a non-blank card, the amount this row already held goes back into the
                    // pool that the card will now cover.
                    if (!string.IsNullOrWhiteSpace(lcTarjeta))
                    {
                        lnImporte = loCobroLinea._Importe;
                    }
                    // Points needed to cover the remainder plus the row's previous amount, as
                    // `_Redondeo_Puntos` rounds them for `_Valor_Punto`.
                    lnPuntos = _oCobroFideliza._ofideliza._FidelizaFuncs._Redondeo_Puntos(txtPendiente.Value + lnImporte, _oCobroFideliza._Valor_Punto, true);
                    // Tag now holds the accepted text, so the next edit of this cell is compared
                    // against it.
                    _DataGridViewCell.Tag = lcTarjetaActual;
                    // If the card has enough points, the row takes the whole remainder and nothing
                    // is left pending.
                    if (lnAcumulados >= lnPuntos)
                    {
                        ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Puntos"].Value = lnPuntos;
                        ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Importe"].Value = txtPendiente.Value + lnImporte;
                        txtPendiente.Value = 0;
                    }
                    else
                    {
                        // Otherwise the card's whole balance is spent. For example, with 30
                        // pending, a row that held 10, 1000 points and a point value of 0.01, the
                        // row gets 1000 points and 10.00, and the remainder stays 30 - 10 + 10 =
                        // 30.
                        decimal lnImporteCalculo = Math.Round(lnAcumulados * _oCobroFideliza._Valor_Punto, 2);
                        ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Puntos"].Value = lnAcumulados;
                        ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Importe"].Value = lnImporteCalculo;
                        txtPendiente.Value = txtPendiente.Value - lnImporteCalculo + lnImporte;
                    }
                }
            }
            #endregion
            #region Grid pedido puntos
            // Points column: moves money between this row and the remainder according to the
            // points change.
            if (_DataGridViewCell.OwningColumn.Name == "_Puntos")
            {
                decimal lnPuntos = 0;
                if (_DataGridViewCell.Value != null)
                {
                    // A null cell counts as zero points, and so does a null Tag below.
                    lnPuntos = Convert.ToDecimal(_DataGridViewCell.Value);
                }
                decimal lnPuntosAntiguos = 0;
                if (_DataGridViewCell.Tag != null)
                {
                    lnPuntosAntiguos = Convert.ToDecimal(_DataGridViewCell.Tag);
                }

                if (lnPuntos != lnPuntosAntiguos)
                {
                    
                    // The limit is the line's `_Puntos_Acumulados`, not the value shown in the
                    // grid cell.
                    if (Convert.ToDecimal(lnPuntos) > _oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Puntos_Acumulados )
                    {
                        _MessageBox("No se pueden introducir más puntos de los disponibles de la tarjeta de fidelización.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ewgridTarjetas._Grid.CurrentCell.Value = lnPuntosAntiguos;
                        return;
                    }
                    if (Convert.ToDecimal(lnPuntos) < 0)
                    {
                        _MessageBox("No se permiten introducir puntos negativos.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ewgridTarjetas._Grid.CurrentCell.Value = lnPuntosAntiguos;
                        return;
                    }
                    
                    // Converts the new and old points to money with the payment's point value.
                    // These amounts are not rounded here.
                    decimal lnTotalPntos = lnPuntos * _oCobroFideliza._Valor_Punto;
                    decimal lnTotalPntosAntiguos = lnPuntosAntiguos * this._oCobroFideliza._Valor_Punto;
                    decimal lnPendiente = txtPendiente.Value;
                    // The money equivalent of the points may not exceed what is still pending
                    // plus the amount this row already held.
                    if (lnTotalPntos > lnPendiente + lnTotalPntosAntiguos)
                    {
                        _MessageBox("El importe al que equivalen los puntos (" + lnTotalPntos.ToString(this._oMascaraImporte._Mascara_Net) + ") no puede ser superior al importe pendiente del cobro.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ewgridTarjetas._Grid.CurrentCell.Value = lnPuntosAntiguos;
                        return;
                    }

                    
                    // Only a value that passed every check becomes the new old value.
                    _DataGridViewCell.Tag = lnPuntos;
                    // The row shows the amount rounded to 2 decimals, but the remainder below is
                    // adjusted by the unrounded difference. For example, with 20 pending and a
                    // change from 500 to 800 points at 0.01, the row shows 8.00 and the remainder
                    // becomes 20 - 8 + 5 = 17.
                    ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Importe"].Value = Math.Round(lnTotalPntos,2);
                    txtPendiente.Value = txtPendiente.Value - lnTotalPntos + lnTotalPntosAntiguos;
                }
            }
            #endregion
            #region Grid pedido Importe
            // Amount column: the user types money, and the points are derived from it.
            if (_DataGridViewCell.OwningColumn.Name == "_Importe")
            {
                decimal lnPendiente = 0;
                decimal lnPuntos = 0;
                decimal lnImporte = 0;
                if (_DataGridViewCell.Value != null)
                {
                    lnImporte = Convert.ToDecimal(_DataGridViewCell.Value);
                }
                decimal lnImporteAntiguo = 0;
                if (_DataGridViewCell.Tag != null)
                {
                    lnImporteAntiguo = Convert.ToDecimal(_DataGridViewCell.Tag);
                }
              
                if (lnImporte != lnImporteAntiguo)
                {
                    // A row that held nothing may take at most the remainder. A row that held an
                    // amount is checked by the remainder it would leave. For example, with 10
                    // pending, an old amount of 15 and a new amount of 20, that gives 10 - 20 + 15
                    // = 5, which is allowed.
                    if (lnImporteAntiguo == 0)
                    {
                        lnPendiente = txtPendiente.Value;
                        if (lnImporte > lnPendiente)
                        {
                            _MessageBox("No se puede introducir un importe superior al importe pendiente del cobro.",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            ewgridTarjetas._Grid.CurrentCell.Value = lnImporteAntiguo;
                            return;
                        }
                    }
                    else
                    {
                        lnPendiente = txtPendiente.Value - lnImporte + lnImporteAntiguo;
                        if (lnPendiente < 0)
                        {
                            _MessageBox("No se puede introducir un importe superior al importe pendiente del cobro.",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            ewgridTarjetas._Grid.CurrentCell.Value = lnImporteAntiguo;
                            return;
                        }
                    }
                    
                    // Points for the typed amount as rounded by `_Redondeo_Puntos`. An amount
                    // worth zero or fewer points is rejected.
                    lnPuntos =_oCobroFideliza._ofideliza._FidelizaFuncs._Redondeo_Puntos(lnImporte, _oCobroFideliza._Valor_Punto, true);
                    if (lnPuntos <= 0)
                    {
                        _MessageBox("El valor de puntos (" + lnPuntos.ToString(_oMascaraImporte._Mascara_Net) + ") del importe entrado debe ser como mínimo de 1 punto.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ewgridTarjetas._Grid.CurrentCell.Value = lnImporteAntiguo;
                        return;
                    }
                    // The derived points may not exceed the card's accumulated points stored on
                    // the line.
                    if (lnPuntos > _oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Puntos_Acumulados)
                    {
                        _MessageBox("El valor de puntos (" + lnPuntos.ToString(_oMascaraImporte._Mascara_Net) + ") del importe entrado supera los puntos disponibles de la tarjeta de fidelización.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        ewgridTarjetas._Grid.CurrentCell.Value = lnImporteAntiguo;
                        return;
                    }
                    // Tag, points and remainder are all updated together, only after the amount
                    // has been accepted.
                    _DataGridViewCell.Tag = lnImporte;
                    ewgridTarjetas._Grid.Rows[ewgridTarjetas._Grid.CurrentCell.RowIndex].Cells["_Puntos"].Value = lnPuntos;
                    txtPendiente.Value = txtPendiente.Value - lnImporte + lnImporteAntiguo;
                }
            }
            #endregion
        }

        /// <summary>
        /// Does something only in touch mode, and only for editable cells. Decimal cells open a
        /// numeric keypad and string cells open a letter keyboard. Afterwards focus goes back to
        /// the form.
        /// </summary>
        private void ewgridTarjetas__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            FormBase loForm = (FormBase)this.FindForm();
            if (tdgvCurrentCel != null)
            {
                if (tdgvCurrentCel.ReadOnly)
                {
                    return;
                }
                if (tdgvCurrentCel.ValueType == typeof(decimal))
                {
                    if (ewgridTarjetas._Tactil)
                    {
                        Tactil_NumericIntro loTactilNumericIntro = new Tactil_NumericIntro();
                        loTactilNumericIntro._Numero = Convert.ToDecimal(tdgvCurrentCel.Value);
                        // The cast holds for this grid because `_ConfigurarGrid` builds every
                        // decimal column as a `DataGridViewNumericUpDownColumn`. Its decimal
                        // places limit the keypad.
                        DataGridViewNumericUpDownColumn loColumnNumeric = (DataGridViewNumericUpDownColumn)tdgvCurrentCel.OwningColumn;
                        loTactilNumericIntro._Decimals = loColumnNumeric.DecimalPlaces; 
                        if (loTactilNumericIntro.ShowDialog() == DialogResult.OK)
                        {
                            tdgvCurrentCel.Value = loTactilNumericIntro._Numero;
                            // Enter is sent only if the cell kept exactly the number entered,
                            // which commits the edit and lets the change handlers run.
                            if (Convert.ToDecimal(tdgvCurrentCel.Value) == loTactilNumericIntro._Numero)
                            {
                                SendKeys.Send("{ENTER}");
                            }
                        }
                    }
                }
                else
                {
                    if (tdgvCurrentCel.ValueType == typeof(string))
                    {
                        if (ewgridTarjetas._Tactil)
                        {
                            Tactil_LetrasIntro loTactilTextIntro = new Tactil_LetrasIntro();
                            loTactilTextIntro._Texto = Convert.ToString(tdgvCurrentCel.Value);
                            if (loTactilTextIntro.ShowDialog() == DialogResult.OK)
                            {
                                tdgvCurrentCel.Value = loTactilTextIntro._Texto;
                                // Commits the typed text as if Enter had been pressed, which
                                // triggers the card lookup in `_Grid_CellValueChanged`.
                                ewgridTarjetas.ProcessEnterKey(true);
                            }
                        }
                    }
                }
                loForm.Focus();
            }
        }

        void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }


        /// <summary>
        /// Stores the bound line's current value as the old value before editing starts. `dynamic`
        /// reads the property by name at run time, so the names must match those of the bound line
        /// objects.
        /// </summary>
        void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell loDataGridViewCell = ((ewgrid)sender).CurrentCell;
            if (loDataGridViewCell.OwningColumn.Name == "_Tarjeta")
            {
                loDataGridViewCell.Tag = ((dynamic)loDataGridViewCell.OwningRow.DataBoundItem)._Tarjeta;
            }
            if (loDataGridViewCell.OwningColumn.Name == "_Puntos")
            {
                loDataGridViewCell.Tag = ((dynamic)loDataGridViewCell.OwningRow.DataBoundItem)._Puntos;
            }
            if (loDataGridViewCell.OwningColumn.Name == "_Importe")
            {
                loDataGridViewCell.Tag = ((dynamic)loDataGridViewCell.OwningRow.DataBoundItem)._Importe;
            }
        }
        /// <summary>
        /// Each time a cell is entered, its column is first locked. It is unlocked only if the
        /// row's line is neither linked nor annulled, so those rows cannot be edited. `ReadOnly` is
        /// set on the whole column, which is why it is recomputed on every entry.
        /// </summary>
        void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.ewgridTarjetas._Grid.Columns["_Tarjeta"].Index == this.ewgridTarjetas._Grid.CurrentCell.ColumnIndex)
            {
                ewgridTarjetas._Grid.Columns["_Tarjeta"].ReadOnly = true;
                if (!_oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Enlazado && _oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Linea_Anulada == 0)
                {
                    ewgridTarjetas._Grid.Columns["_Tarjeta"].ReadOnly = false;
                }
            }
            if (this.ewgridTarjetas._Grid.Columns["_Importe"].Index == this.ewgridTarjetas._Grid.CurrentCell.ColumnIndex)
            {
                ewgridTarjetas._Grid.Columns["_Importe"].ReadOnly = true;
                if (!_oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Enlazado && _oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Linea_Anulada == 0)
                {
                    ewgridTarjetas._Grid.Columns["_Importe"].ReadOnly = false;
                }
            }
            if (this.ewgridTarjetas._Grid.Columns["_Puntos"].Index == this.ewgridTarjetas._Grid.CurrentCell.ColumnIndex)
            {
                ewgridTarjetas._Grid.Columns["_Puntos"].ReadOnly = true;
                if (!_oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Enlazado && _oCobroFideliza._lisDetalle[ewgridTarjetas._Grid.CurrentCell.RowIndex]._Linea_Anulada == 0)
                {
                    ewgridTarjetas._Grid.Columns["_Puntos"].ReadOnly = false;
                }
            }
                
        }

        /// <summary>
        /// Places the cursor on the card cell of the new row, so entry starts with the card.
        /// </summary>
        private void ewgridTarjetas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            ewgridTarjetas._Grid.CurrentCell = ewgridTarjetas._Grid.CurrentRow.Cells["_Tarjeta"];
        }

        /// <summary>
        /// Deleting a row depends on its line. A linked line cannot be removed: it is annulled
        /// instead by appending a line with negated amount and points, and the two lines point at
        /// each other through `_Linea_Anulada`. An unlinked line is removed after confirmation, and
        /// its amount goes back to the remainder.
        /// </summary>
        void ewgridTarjetas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // With no lines, nothing is done and the grid is not rebound.
            if (_oCobroFideliza._lisDetalle.Count > 0)
            {
                if (_oCobroFideliza._lisDetalle[trRowDelete.Index]._Enlazado)
                {
                    if (_MessageBox("No se puede eliminar un cobro de tarjeta de regalo ya existente en la web de fidelización. ¿Desea anular el cobro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        // A linked line that already has an annulment cannot be annulled twice.
                        if (_oCobroFideliza._lisDetalle[trRowDelete.Index]._Linea_Anulada != 0)
                        {
                            _MessageBox("Ya existe una línea de anulación para este cobro.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        else
                        {
                            CobroBaseLinea loLineaCobro = _oCobroFideliza._lisDetalle[trRowDelete.Index];
                            CobroBaseLinea loNewLinea = new CobroBaseLinea();
                            loNewLinea._CobroBase = loLineaCobro._CobroBase;
                            loNewLinea._Enlazado = false;
                            loNewLinea._Fecha = DateTime.Now;
                            // The annulment cancels the original: for example, an original of
                            // 10.00 and 1000 points gives -10.00 and -1000 points. It is not
                            // linked, so it can still be deleted here.
                            loNewLinea._Importe = -loLineaCobro._Importe;
                            loNewLinea._Puntos = -loLineaCobro._Puntos;
                            loNewLinea._Linea_Anulada = loLineaCobro._Linea;
                            loNewLinea._Saldo = loLineaCobro._Saldo;
                            loNewLinea._Tarjeta = loLineaCobro._Tarjeta;
                            loNewLinea._Tipo_Tarjeta = loLineaCobro._Tipo_Tarjeta;
                            loNewLinea._NIF = loLineaCobro._NIF;
                            loNewLinea._Puntos_Acumulados = loLineaCobro._Puntos_Acumulados;
                            loNewLinea._Datos_Cliente = loLineaCobro._Datos_Cliente;
                            loNewLinea._Aniversario = false;
                            loNewLinea._Semaforo = 0;
                            // The `_Linea` read on the next line comes from this call.
                            this._oCobroFideliza._LineaMaxima(ref loNewLinea);
                            _oCobroFideliza._lisDetalle[trRowDelete.Index]._Linea_Anulada = loNewLinea._Linea;
                            // Annulling returns the original amount to the remainder, for example
                            // 10.00 more pending.
                            txtPendiente.Value += _oCobroFideliza._lisDetalle[trRowDelete.Index]._Importe;

                            _oCobroFideliza._lisDetalle.Add(loNewLinea);
                        }
                    }
                }
                else
                {
                    if (_MessageBox("¿Desea borrar el registro actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        int lnLineaBorrada = _oCobroFideliza._lisDetalle[trRowDelete.Index]._Linea;
                        txtPendiente.Value += _oCobroFideliza._lisDetalle[trRowDelete.Index]._Importe;
                        // If the removed line is an annulment, the original that points back to it
                        // is freed so it can be annulled again. Its negative amount, added above,
                        // takes the money back out of the remainder.
                        if (_oCobroFideliza._lisDetalle[trRowDelete.Index]._Linea_Anulada != 0)
                        {
                            foreach (CobroBaseLinea item in _oCobroFideliza._lisDetalle )
                            {
                                if (item._Linea_Anulada == lnLineaBorrada)
                                {
                                    item._Linea_Anulada = 0;
                                }
                            }
                        }
                        _oCobroFideliza._lisDetalle.RemoveAt(trRowDelete.Index);
                    }
                }

                // Rebinds to a new list sorted by line number, so added or removed lines appear in
                // line order.
                ewgridTarjetas._Grid.DataSource = _oCobroFideliza._lisDetalle.OrderBy(loEle => loEle._Linea).ToList();
                ewgridTarjetas._Grid.Refresh();
            }
        }
        /// <summary>
        /// New row: the line number and base data come from `_NewLine`, the remaining fields start
        /// empty or zero, and the line is appended before rebinding.
        /// </summary>
        void ewgridTarjetas__DataSource_Row_New_Event(int tnInsertLinea)
        {
            CobroBaseLinea loLineaCobro = _oCobroFideliza._NewLine();
            loLineaCobro._Tarjeta = "";
            loLineaCobro._Fecha = DateTime.Now;
            loLineaCobro._Importe = 0;
            loLineaCobro._Saldo = 0;
            loLineaCobro._Linea_Anulada = 0;
            loLineaCobro._Tipo_Tarjeta = 0;
            _oCobroFideliza._lisDetalle.Add(loLineaCobro);

            ewgridTarjetas._Grid.DataSource = _oCobroFideliza._lisDetalle.OrderBy(loEle => loEle._Linea).ToList();
            ewgridTarjetas._Grid.Refresh();
        }

        #endregion

        #region Funciones privadas

        /// <summary>
        /// Comprueba si ya existe algún registro con la tarjeta seleccionada en el grid de tarjetas
        /// </summary>
        /// <param name="tcTarjeta">Código de tarjeta a comprobar</param>
        /// <returns>Devuelve si hay algún registro con dicha tarjeta en el grid</returns>
        bool _ExistenDuplicados(string tcTarjeta)
        {
            // A blank card is never a duplicate. Only lines that are not annulled and have a
            // non-zero amount count, and codes are compared after trimming.
            bool lbDuplicado = false;
            if (!string.IsNullOrWhiteSpace(tcTarjeta))
            {
                foreach (CobroBaseLinea item in _oCobroFideliza._lisDetalle)
                {
                    if (item._Tarjeta.Trim() == tcTarjeta.Trim() && item._Linea_Anulada == 0 && item._Importe != 0)
                    {
                        lbDuplicado = true;
                        break;
                    }
                }
            }
            return lbDuplicado;
        }

        /// <summary>
        /// Comprueba que la tarjeta a introducir por secundaria no tenga ya una tarjeta principal asociada en el cobro
        /// o que si es una tarjeta principal, no tenga ya una tarjeta secundaria asociada en el cobro
        /// </summary>
        /// <param name="tcTarjeta">Código de tarjeta introducida</param>
        /// <param name="tcTPrincipal">Código de tarjeta principal de la tarjeta introducida</param>
        /// <param name="tnLinea">Número de línea del cobro que lleva la tarjeta introducida</param>
        /// <returns>Devuelve si la tarjeta se puede introducir o no</returns>
        bool _Revisar_Tarjetas(string tcTarjeta, string tcTPrincipal, int tnLinea)
        {
            bool lbValida = true;
            if (!string.IsNullOrWhiteSpace(tcTPrincipal) && tcTarjeta.Trim() != tcTPrincipal.Trim())
            {
                #region Secundaria con Principal
                CurTarjetas loTarjetaP = _oCurTarjetas.Find(item => item.Principal.Trim() == tcTPrincipal.Trim());
                if (loTarjetaP == null)
                {
                    // A principal entered directly is stored with itself as `Tarjeta` and a blank
                    // `Principal`, so this lookup finds it.
                    CurTarjetas loTarjetaS = _oCurTarjetas.Find(item => item.Tarjeta.Trim() == tcTPrincipal.Trim());
                    if (loTarjetaS == null)
                    {
                        CurTarjetas loTarjeta = new CurTarjetas();
                        loTarjeta.Tarjeta = tcTarjeta;
                        loTarjeta.Principal = tcTPrincipal;
                        loTarjeta.Linea = tnLinea;
                        _oCurTarjetas.Add(loTarjeta); 
                    }
                    else if (loTarjetaS.Linea != tnLinea)
                    {
                        _MessageBox("No se permite introducir esta tarjeta debido a que se ha introducido la tarjeta principal " + tcTPrincipal.Trim(), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        lbValida = false;
                    }
                    else
                    {
                        loTarjetaS.Tarjeta = tcTarjeta;
                        loTarjetaS.Principal = tcTPrincipal;
                    }
                }
                else if (loTarjetaP.Linea != tnLinea)
                {
                    _MessageBox("No se permite introducir esta tarjeta debido a que se ha introducido la tarjeta secundaria " + loTarjetaP.Tarjeta.Trim() + Environment.NewLine +
                        "que pertenece a la misma tarjeta principal " + tcTPrincipal.Trim(), MessageBoxButtons.OK,
                          MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    lbValida = false;
                }
                else
                {
                    loTarjetaP.Tarjeta = tcTarjeta;
                    loTarjetaP.Principal = tcTPrincipal;
                }
                #endregion
            }
            else
            {
                #region Tarjeta principal
                // Only finds secondaries of this card. The same principal entered twice is already
                // caught by `_ExistenDuplicados`.
                CurTarjetas loTarjeta = _oCurTarjetas.Find(item => item.Principal.Trim() == tcTarjeta.Trim());
                if (loTarjeta == null)
                {
                    CurTarjetas loNuevaTarjeta = new CurTarjetas();
                    loNuevaTarjeta.Tarjeta = tcTarjeta;
                    loNuevaTarjeta.Principal = "";
                    loNuevaTarjeta.Linea = tnLinea;
                    _oCurTarjetas.Add(loNuevaTarjeta); 
                    
                }
                else if (loTarjeta.Linea != tnLinea)
                {
                    _MessageBox("No se permite introducir esta tarjeta debido a que se ha introducido la tarjeta secundaria " + loTarjeta.Tarjeta.Trim() + Environment.NewLine +
                        "que pertenece a la tarjeta principal " + tcTarjeta.Trim(), MessageBoxButtons.OK,
                       MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    lbValida = false;
                }
                else
                {
                    loTarjeta.Tarjeta = tcTarjeta;
                    loTarjeta.Principal = "";
                }
                #endregion
            }
            return lbValida;
        }
        #endregion

        #region Funciones publicas

        /// <summary>
        /// Evento Load del Formulario
        /// </summary>
        private void frmCobroFideliza_Load(object sender, EventArgs e)
		{
			// Preparation runs on Load, after either constructor has wired the grid events.
			_PrepararFormulario();
		}

        #endregion

        #region Funciones de Apoyo

        /// <summary>
		/// Función privada que incializa el Formulario 
		/// </summary>
        private void _PrepararFormulario()
        {
            // The remainder starts at the full `_Total`, whatever amounts the lines already hold.
            txtPendiente.Value = txtImporte.Value = _oCobroFideliza._Total;

            txtPendiente._ReadOnly = true;
            txtImporte._ReadOnly = true;

            _ConfigurarGrid();
            this.ActiveControl = ewgridTarjetas;
        }

        /// <summary>
        /// Rebuilds every column by hand. Each column's Name is also its binding property and the
        /// key the handlers use, so renaming a column breaks binding, the Tag logic and the row
        /// updates.
        /// </summary>
        private void _ConfigurarGrid()
        {
            ewgridTarjetas._Grid.Columns.Clear();
            ewgridTarjetas._Grid.AutoGenerateColumns = false;

            #region Visualización columnas grid tarjetas
            ewgridTarjetas._Grid.Columns.Add(new ewDataGridViewTextBoxColumn() { Name = "_Tarjeta", HeaderText = "Tarjeta",
                ValueType = typeof(string), Visible = true, _NoParar = false, ReadOnly = false, Width = 100,
                ToolTipText="Tarjeta de regalo"});
            ewgridTarjetas._Grid.Columns.Add(new ewDataGridViewTextBoxColumn() { Name = "_NIF", HeaderText = "NIF",
                ValueType = typeof(string), Visible = true, _NoParar = true, ReadOnly = true, Width = 100,
                ToolTipText = "NIF" });
            // All three numeric columns take their format, decimal places and range from the same
            // total-amount mask, and step by 1.
            DataGridViewNumericUpDownColumn lodgvPuntosAcumalados = new DataGridViewNumericUpDownColumn() { Name = "_Puntos_Acumulados", HeaderText = "Puntos acumulados",
                ValueType = typeof(decimal), Visible = true, _NoParar = true, ReadOnly = true, Width = 85,
                ToolTipText = "Puntos acumulados" };

            lodgvPuntosAcumalados.ValueType = typeof(decimal);
            lodgvPuntosAcumalados.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lodgvPuntosAcumalados.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            lodgvPuntosAcumalados.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            lodgvPuntosAcumalados.Maximum = this._oMascaraImporte._Rango_Max;
            lodgvPuntosAcumalados.Minimum = this._oMascaraImporte._Rango_Min;
            lodgvPuntosAcumalados.Increment = 1;
            lodgvPuntosAcumalados.ThousandsSeparator = false;

            ewgridTarjetas._Grid.Columns.Add(lodgvPuntosAcumalados);

            DataGridViewNumericUpDownColumn lodgvPuntos = new DataGridViewNumericUpDownColumn() { Name = "_Puntos", HeaderText = "Cobro puntos",
                ValueType = typeof(decimal), Visible = true, _NoParar = false, ReadOnly = false, Width = 85,
                ToolTipText = "Cobro puntos" };

            lodgvPuntos.ValueType = typeof(decimal);
            lodgvPuntos.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lodgvPuntos.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            lodgvPuntos.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            lodgvPuntos.Maximum = this._oMascaraImporte._Rango_Max;
            lodgvPuntos.Minimum = this._oMascaraImporte._Rango_Min;
            lodgvPuntos.Increment = 1;
            lodgvPuntos.ThousandsSeparator = false;

            ewgridTarjetas._Grid.Columns.Add(lodgvPuntos);

            DataGridViewNumericUpDownColumn lodgvImporte = new DataGridViewNumericUpDownColumn() { Name = "_Importe", HeaderText = "Cobrado",
                ValueType = typeof(decimal), Visible = true, _NoParar = false, ReadOnly = false, Width = 85, 
                ToolTipText = "Cobrado" };
            lodgvImporte.ValueType = typeof(decimal);
            lodgvImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lodgvImporte.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            lodgvImporte.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            lodgvImporte.Maximum = this._oMascaraImporte._Rango_Max;
            lodgvImporte.Minimum = this._oMascaraImporte._Rango_Min;
            lodgvImporte.Increment = 1;
            lodgvImporte.ThousandsSeparator = false;

            ewgridTarjetas._Grid.Columns.Add(lodgvImporte);

            ewgridTarjetas._Grid.Columns.Add(new ewDataGridViewTextBoxColumn() { Name = "_Datos_Cliente", HeaderText = "Datos cliente",
                ValueType = typeof(string), Visible = true, _NoParar = true, ReadOnly = true, Width = 100,
                ToolTipText = "Datos cliente" });

            ewDataGridViewCheckBoxColumn loDataGridViewCheckBoxEnl = new ewDataGridViewCheckBoxColumn() { Name = "_Enlazado", HeaderText = "Enl.",
                ValueType = typeof(bool), Visible = true, _NoParar = true, ReadOnly = true, Width = 25, 
                ToolTipText = "Enlazado" };
            loDataGridViewCheckBoxEnl.ValueType = typeof(bool);
            loDataGridViewCheckBoxEnl.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            ewgridTarjetas._Grid.Columns.Add(loDataGridViewCheckBoxEnl);

            // The anniversary column is hidden, but it is still a bound column that
            // `_Grid_CellValueChanged` writes to.
            CalendarColumn loDataGridViewCalendarFecha = new CalendarColumn() { Name = "_Aniversario", HeaderText = "Aniversario",
                ValueType = typeof(DateTime), Visible = false, _NoParar = false, ReadOnly = false, Width = 80, 
                ToolTipText = "Aniversario"};

            ewgridTarjetas._Grid.Columns.Add(loDataGridViewCalendarFecha);

            // Binds a sorted copy of the list. `DataPropertyName` is assigned in the loop right
            // after, and that is what links each column to its property.
            ewgridTarjetas._Grid.DataSource = _oCobroFideliza._lisDetalle.OrderBy(loEle => loEle._Linea).ToList();

            foreach (DataGridViewColumn loColumna in ewgridTarjetas._Grid.Columns)
            {
                loColumna.DataPropertyName = loColumna.Name;
            }
            // Touch mode follows the form type. It is the only setting that lets
            // `ewgridTarjetas__CellClick` open the input dialogs.
            ewgridTarjetas._Tactil = _TipoFormulario == global::brinoria.formul._TiposFormulario.Tactil;
            
            #endregion

            ewgridTarjetas.Refresh();
            this.ActiveControl = ewgridTarjetas;
        }

        /// <summary>
		/// Evento Aceptar
		/// </summary>
		private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Reset first, so a failed save returns 0.
            _oCobroFideliza._Valor_Retornado = 0;
            if (_oCobroFideliza._Save())
            {
               // The result includes annulment lines as negatives. For example, lines of 10 and 5
               // plus an annulment of -10 give 5.
               _oCobroFideliza._Valor_Retornado = _oCobroFideliza._lisDetalle.Sum(p => p._Importe);
            }
            else
            {
                // A failed save closes the dialog as cancelled.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

    }
}
