/*
 * Numeric entry boxes that rewrite their text while the user types, clamp assigned values to the
 * range instead of failing, and let the minus key toggle the sign. When DecimalPlaces is above
 * zero, the text is kept as an integer part, a point and exactly that many digits. The key and
 * text-change overrides share state: _oTextBox is taken from the event source, and
 * _KeyMinusPendingProcess is set by a minus key and used up on the key-up of the next nonzero
 * digit. The thousands-separator setting is saved on focus and restored on blur. On touch-type
 * forms a click also opens a numeric keypad dialog. The subclasses for units, cost, price and
 * amount take their decimals and range from a mask at runtime, and the last two read it from a
 * currency record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;
using static brinoria.objetos.UserControls.Mantegrid;
using System.Globalization;
using brinoria.images;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos {
   /// <summary>
   /// Implements the user-option contract by exposing Value and raising OnConfigUserValueChanged on
   /// each ValueChanged.
   /// </summary>
   public class ewnumericupdown : NumericUpDown, IValidationControl, IReadOnly, brinoria.interficies.IConfigUserOption {
      public bool _EsOpcionalConfigUser { get; set; }=false;
      public bool _UsuarioPermiteConfigUser { get; set; }=false;
      public string _DescripcionOpcional { get; set; }
      public bool _PermitirConfigUser { get {return _lPermitirConfigUser;} set {_lPermitirConfigUser=value;} }
      private bool _lPermitirConfigUser=true;
      public string _DescripcionError { get {return _cDescripcionError;} set {_cDescripcionError = value;} }
      private string _cDescripcionError="";
      public bool _EditMode { get { return _lEditMode; } set { _lEditMode=value; } }
      private bool _lEditMode;
      public event EventHandler OnConfigUserValueChanged;
      private ewtextboxEstilosBase _oPropiedadesDeEstilos;
      public object _GetValueUserOption() {
         return this.Value;
      }
      /// <summary>
      /// Only int input is applied; any other type, including decimal or null, is ignored. The
      /// value goes through the clamping Value setter, so 150 with Maximum 100 stores 100, and that
      /// clamped value is what gets pushed to the binding.
      /// </summary>
      public void _SetValueUserOption(object toValor) {
         if (toValor is int) {
            this.Value = decimal.Parse(toValor.ToString());
            ExtensionesFUNCTIONS.__SetBindingPropertyValue(this, this.Value);
         }
      }
      /// <summary>
      /// Field initializers have already set the culture's decimal and group characters; at runtime
      /// the global variables wc_point and wc_separator replace them when present. The handlers are
      /// wired only when EW_GLOBAL._EsEjecutable, so otherwise the click, focus and value-change
      /// behaviour below is off.
      /// </summary>
      public ewnumericupdown() {
			_oPropiedadesDeEstilos= new ewtextboxEstilosBase(this,"","brinoria.objetos.ewtextbox");
         if (EW_GLOBAL._EsEjecutable) {
            this.Click += new System.EventHandler(this.ewnumericupdown_Click);
            this.GotFocus += new System.EventHandler(this.ewnumericupdown_GotFocus);
            this.LostFocus += new System.EventHandler(this.ewnumericupdown_LostFocus);
            this.ValueChanged += new System.EventHandler(this.Ewnumericupdown_ValueChanged);
            if (EW_GLOBAL._EsEjecutable) {
               var wc_point =  EW_GLOBAL._GetVariable("wc_point");
               if (wc_point != null){
                  this._cPoint = Convert.ToChar(wc_point);
               }
               var wc_separator =  EW_GLOBAL._GetVariable("wc_separator");
               if (wc_separator != null) {
                  this._cSeparator = Convert.ToChar(wc_separator);
               }
            }
         }
      }
      private void Ewnumericupdown_ValueChanged(object sender, EventArgs e) {
         OnConfigUserValueChanged?.Invoke(this, new EventArgs());
      }

      #region Propiedades
      /// <summary>
      /// Hides the base property: callers typed as ewnumericupdown go through _ReadOnly, which also
      /// zeroes the step and reapplies the style.
      /// </summary>
      public new bool ReadOnly { get {return this._ReadOnly;} set {this._ReadOnly = value;} }
      /// <summary>
      /// Mapped to the inverse of ReadOnly, so disabling through this type leaves the control
      /// enabled but read-only; the base Enabled is reached only through a base-typed reference.
      /// </summary>
      public new bool Enabled { get {return !this.ReadOnly;} set {this.ReadOnly = !value;} }
      /// <summary>
      /// The increment is saved only on a false-to-true change. Setting true twice therefore cannot
      /// overwrite the saved step with 0. Clearing read-only restores the saved step only when the
      /// box was read-only, so a step set meanwhile stays.
      /// </summary>
      public bool _ReadOnly { get { return base.ReadOnly; } set { if (value) { if (value != base.ReadOnly) { this._nIncrementoCopia = this.Increment; this.Increment = 0; } } else if (base.ReadOnly) { this.Increment = this._nIncrementoCopia; } base.ReadOnly = value; this._oPropiedadesDeEstilos._AplicarEstilo(null);} }
      /// <summary>
      /// Clamps instead of letting NumericUpDown throw for an out-of-range value; with Minimum 0
      /// and Maximum 10, setting -3 stores 0.
      /// </summary>
      public new decimal Value {
         get { return base.Value; }
         set {
            if (value > this.Maximum) {
               value = this.Maximum;
            }
            if (value < this.Minimum) {
               value = this.Minimum;
            }
            base.Value = value;
         }
      }
      #endregion

      /// <summary>
      /// Decimal point and group separator compared against typed keys and searched for in the
      /// text.
      /// </summary>
      private char _cPoint =Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
      private char _cSeparator = Convert.ToChar(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);

      /// <summary>
      /// Restores the setting saved by GotFocus and invalidates so OnPaint redraws without the
      /// focus border.
      /// </summary>
      private void ewnumericupdown_LostFocus(object sender, EventArgs e) {
         this.ThousandsSeparator = this._bMostraSeparador;
         if((FormBase)this.FindForm()!=null){
            try {
               this.Invalidate();
            } catch (Exception ex) {
               DB.Registrar_Error(ex);
            }
         }
      }
      /// <summary>
      /// Thousands-separator setting saved on focus; meaningful only between GotFocus and
      /// LostFocus.
      /// </summary>
      private bool _bMostraSeparador;
      /// <summary>
      /// Separators are turned off while editing so the text holds only digits, an optional minus
      /// and the point, which the key and text handlers rely on when they search for _cPoint.
      /// </summary>
      private void ewnumericupdown_GotFocus(object sender, EventArgs e) {
         this._bMostraSeparador = this.ThousandsSeparator;
         this.ThousandsSeparator = false;
         if (this._bSelectOnEntry) {
            this._oTextBox.SelectionStart = 0;
            this._oTextBox.SelectionLength = this._oTextBox.Text.Length;
         } else {           
            // With DecimalPlaces 2 and text 0.00 the leading 0 is selected so the first digit
            // replaces it; for 12.50 the caret goes to index 2, just before the point; with no
            // point it goes to the start.
            var posicion_decimal = this.Text.IndexOf(this._cPoint);
            if (posicion_decimal != -1){
               if (this.Text == "0" + this._cPoint.ToString() + new string('0', this.DecimalPlaces)){
                  this.Select(0, 1);
               }else{
                  this.Select(posicion_decimal, 0);
               }
            }
            else{
               this.Select(0, 0);
            }
         }
         ((FormBase)this.FindForm()).Refresh();
      }
      /// <summary>
      /// Typing the point or the group separator never inserts a character; it jumps the caret just
      /// after the decimal point, e.g. from index 0 to index 3 in 12.50. With no point IndexOf
      /// gives -1 and the caret goes to 0.
      /// </summary>
      protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e) {
         if (e.KeyChar == this._cPoint || e.KeyChar == this._cSeparator) {
            e.Handled = true;
            int posicion_decimal = this.Text.IndexOf(this._cPoint);
            this.Select(posicion_decimal + 1, 0);
         }
         // With a nonzero value the sign is flipped at once and the caret is shifted one place to
         // follow the added or removed leading minus. At zero the key falls through to the check
         // below, which swallows it when OnKeyDown has marked the sign as pending.
         if (e.KeyChar == '-') {
            if (this.Value != 0) {
               e.Handled = true;
               this._oTextBox = (TextBox)source;
               if(!string.IsNullOrEmpty(this._oTextBox.SelectedText)){
                  this._oTextBox.SelectedText = "";
                  // Clearing a selection leaves the sign pending as well, so OnKeyUp negates again
                  // after the next nonzero digit.
                  this._KeyMinusPendingProcess = true;
               }
               this.Value = this.Value * -1;
            }
            if(this.Value > 0){
               if (this._oTextBox.SelectionStart > 0){
                  this._oTextBox.SelectionStart = this._oTextBox.SelectionStart - 1;
               }
            }else{
               if (this.Value != 0) {
                  this._oTextBox.SelectionStart = this._oTextBox.SelectionStart + 1;
               }
            }
         }
         // A selection that holds the point but not the whole text is protected, because typing
         // over it would remove the point; selecting 2.5 in 12.50 and typing does nothing.
         if(this._oTextBox.SelectedText.Contains(this._cPoint) && this._oTextBox.SelectionLength < this._oTextBox.Text.Length){
            e.Handled = true;
         }
         else{
            if(this._KeyMinusPendingProcess && e.KeyChar == '-'){
               e.Handled = true;
            }
         }
         base.OnTextBoxKeyPress(source, e);
      }

      /// <summary>
      /// Rebuilds the text after every edit and then puts the caret back. With DecimalPlaces 2,
      /// 3.456 becomes 3.45, 3.4 becomes 3.40, 7 becomes 7.00 and .5 becomes 0.50.
      /// </summary>
      protected override void OnTextBoxTextChanged(object source, EventArgs e) {
         base.OnTextBoxTextChanged(source, e);
         this._oTextBox = (TextBox)source;
         int posicion_cursor = this._oTextBox.SelectionStart;
         // Integer mode keeps the text as typed and only turns an empty box into 0, with the caret
         // after it.
         if (this.DecimalPlaces == 0) {
            this._cEntera = this.Text;
            this._cDecimal = "0";
            if (string.IsNullOrWhiteSpace(this._cEntera)) {
               this._cEntera = "0";
            }
            this.Text = this._cEntera;
            if (this._cEntera == "0") {
               posicion_cursor =1;
            }
         } else {
            var posicion_decimal = this.Text.IndexOf(this._cPoint);
            if (posicion_decimal == -1) {
               this._cEntera = this.Text;
               this._cDecimal = "".PadRight(this.DecimalPlaces, '0');
            } else {
               this._cEntera = this.Text.Substring(0, posicion_decimal);
               // Typing 5 after the 0 in 0.00 gives 05.00 with the caret at 2; it is pulled back
               // to 1. The -0 case does the same one place later for negatives.
               if(posicion_cursor ==2 && posicion_cursor <= posicion_decimal && this._cEntera.Substring(0,1)=="0"){
                  posicion_cursor = 1;
               }
               if(posicion_cursor ==3 && posicion_cursor <= posicion_decimal && this._cEntera.Substring(0,2)=="-0"){
                  posicion_cursor = 2;
               }
               int longitud_decimal = this.Text.Length - posicion_decimal - 1;
               longitud_decimal = Math.Min(longitud_decimal, this.DecimalPlaces);
               this._cDecimal = this.Text.Substring(posicion_decimal + 1, longitud_decimal);
               this._cDecimal += new string('0', this.DecimalPlaces - this._cDecimal.Length);
            }
            if (this._cEntera == "") {
               this._cEntera = "0";
            }
            this.Text = this._cEntera + this._cPoint.ToString() + this._cDecimal;
            // A caret at the very end is stepped back so it stays before the last decimal digit; a
            // caret at 0 in front of a lone 0 moves behind it.
            if(posicion_cursor == this.Text.Length){
               posicion_cursor--;
            }
            if(posicion_cursor == 0 && this._cEntera =="0"){
               posicion_cursor = 1;
            }
         }
         if (posicion_cursor >= 0) {
            this.Select(posicion_cursor , 0);
         } else {
            this.Select(0 , 0);
         }
      }
      /// <summary>
      /// The caret of _oTextBox is read before and written back after the base assignment, so the
      /// rewrite in OnTextBoxTextChanged does not move it.
      /// </summary>
      public override string Text {
         get {
            return base.Text;
         }
         set {
            int posicion_cursor = this._oTextBox.SelectionStart;
            base.Text = value;
            this._oTextBox.SelectionStart = posicion_cursor;
         }
      }

      protected override void OnKeyDown(KeyEventArgs e) {
         int posicion_cursor;
         switch (e.KeyCode) {
            case Keys.Right:
              // When the caret is before the last character it is moved back one, so the Right
              // key's own step does not carry it to the end of the text.
              if (this._oTextBox.SelectionStart == this._oTextBox.Text.Length - 1) {
                    this._oTextBox.SelectionStart = Math.Max(this._oTextBox.SelectionStart - 1, 0);
								}
               break;
            case Keys.Back:
               posicion_cursor = this._oTextBox.SelectionStart;
               if (posicion_cursor > 0) {
                  // Backspace right after a comma or point moves the caret in front of it, so the
                  // digit before is deleted instead; in 12.50 with the caret at 3 the 2 goes.
                  if (this._oTextBox.Text.Substring(posicion_cursor-1, 1) == "," || this._oTextBox.Text.Substring(posicion_cursor-1, 1) == ".") {
                     this._oTextBox.SelectionStart = posicion_cursor-1;
                  }
               }
               break;
            case Keys.Delete:
               posicion_cursor = this._oTextBox.SelectionStart;
               if (posicion_cursor<this._oTextBox.Text.Length) {
                  // Delete just before a comma or point skips over it, so in 12.50 with the caret
                  // at 2 the 5 is removed.
                  if (this._oTextBox.Text.Substring(posicion_cursor,1) == "," || this._oTextBox.Text.Substring(posicion_cursor,1) == ".") {
                     this._oTextBox.SelectionStart = posicion_cursor+1;
                  }
               }
               break;
            case Keys.OemMinus:
            case Keys.Subtract:
               //Esta condición es debida al alterar los valores del valor actual puesto que en cada cambio se modifica _oTextBox, de manera
               //que los datos quedaban obsoletos (_KeyMinusPendingProcess pasada la condición se vuelve a poner a false)
               //(Y así no van entrando de una consecutivamente a pesar de no estar pulsando ninguna tecla)
               if(this.Value == 0){
                  this._KeyMinusPendingProcess = true;
               }
               break;
         }
         base.OnKeyDown(e);
      }
      protected override void OnKeyUp(KeyEventArgs e) {
         // A pending minus is applied on the key-up of the first digit 1 to 9, from either row,
         // and the caret moves one place for the new leading minus. A 0 leaves it pending, because
         // negating zero changes nothing.
         if (IsNumericKey(e) && _KeyMinusPendingProcess&& e.KeyCode != Keys.D0 && e.KeyCode != Keys.NumPad0) {
            this.Value = this.Value * -1;
            this._oTextBox.SelectionStart = this._oTextBox.SelectionStart+1;
            this._KeyMinusPendingProcess =false;
         }
         base.OnKeyUp(e);
      }

      bool IsNumericKey(KeyEventArgs e){
         // Shifted digit keys are not counted as digits.
         if(e.Shift){
            return false;
         }
         return IsNumericKey(e.KeyCode);
      }

      bool IsNumericKey(Keys key){
         if(key == Keys.Shift){
            return false;
         }
         // Matches the NumPad digit keys by name, plus the top-row D0 to D9.
         return key.ToString().StartsWith("NumPad") || (key>=Keys.D0 && key<=Keys.D9);
      }

      protected override void OnKeyPress(KeyPressEventArgs e) {
         // Enter is swallowed and replaced by a Tab keystroke, so it moves focus to the next
         // control.
         if (e.KeyChar == (Char)13) {
            e.Handled = true;
            SendKeys.Send("{TAB}");
         }
         base.OnKeyPress(e);
      }

      /// <summary>
      /// Used for caret and selection work; OnTextBoxKeyPress and OnTextBoxTextChanged replace it
      /// with the event source.
      /// </summary>
      private TextBox _oTextBox = new TextBox();
      private string _cEntera ="0";
      private string _cDecimal ="0";
      /// <summary>
      /// Set by a minus at zero in OnKeyDown or by a minus over a selection; cleared in OnKeyUp
      /// after the next nonzero digit.
      /// </summary>
      private bool _KeyMinusPendingProcess =false;
      /// <summary>
      /// Step saved while read-only; starts at 1.
      /// </summary>
      private decimal _nIncrementoCopia = 1;
      /// <summary>
      /// Lets a single box opt out of the keypad on touch-type forms.
      /// </summary>
      public bool _Tactil = true;

      /// <summary>
      /// Tras usar el NumerIntro a veces es necesario executar el procedimiento q hace SendKeys.
      /// </summary>
      public void ewnumericupdown_Click(object sender, EventArgs e) {
         // The keypad opens only when both the box and its form are touch-enabled and the box is
         // not read-only. An out-of-range result is rejected with a warning and leaves the value
         // unchanged.
         FormBase oFormBase = (FormBase)this.FindForm();
         var esTactil = oFormBase._TipoFormulario == _TiposFormulario.Tactil;
         if (this._Tactil && esTactil) {
            if (this.ReadOnly == false && this.Enabled == true) {
               brinoria.formul.Forms.Tactil_NumericIntro objNumericIntro = new brinoria.formul.Forms.Tactil_NumericIntro();
               objNumericIntro._Numero = this.Value;
               objNumericIntro._Decimals = this.DecimalPlaces;
               objNumericIntro._ShowDialog();
               if (objNumericIntro.DialogResult == DialogResult.OK) {
                  if (_validaMaxMin(objNumericIntro._Numero)) {
                     this.Value = objNumericIntro._Numero;
                     // When this instance is the grid's editing control, the value is written to
                     // the current cell and the edit is ended so the grid keeps it.
                     if (this is DataGridViewNumericUpDownEditingControl) {
                        ((DataGridViewNumericUpDownEditingControl)this).EditingControlDataGridView.CurrentCell.Value = this.Value;
                        ((DataGridViewNumericUpDownEditingControl)this).EditingControlDataGridView.EndEdit();
                     }
                     SendKeys.Send("{TAB}");
                  }
               }
               // Focus returns to the form whether the dialog was accepted or cancelled.
               oFormBase.Focus();
            }
         }
      }
      private bool _validaMaxMin(decimal num) {
         // With Maximum 100 and num 150 the warning names the maximum and shows 100; below Minimum
         // it names the minimum and shows that limit.
         if (this.Maximum < num || this.Minimum > num) {
            FUNCTIONS._MessageBox(String.Format("Se ha superado el {0}({1}) establecido", this.Maximum < num ? "maximo" : "mínimo", this.Maximum < num ? this.Maximum : this.Minimum), "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning, (FormBase)this.FindForm());
            return false;
         } else {
            return true;
         }
      }

      /// <summary>
      /// OnPaint draws the error border while this is true.
      /// </summary>
      public bool _ErrorValidation { get; set; }

		/// <summary>
		/// Variable que guarda el tooltip
		/// </summary>
		private string _cTooltiBoton = "";

		/// <summary>
		/// Set Tooltip
		/// </summary>
		public string _Tooltip{
         get { 
            return _cTooltiBoton;
         }
         set {
            // The tooltip component is created on first assignment and reused afterwards.
            if (this._oToolTip == null) { this._oToolTip = new ewToolTip(); }
            this._cTooltiBoton = value;
            this._oToolTip.SetToolTip(this, value); }
		}

		/// <summary>
		/// Tooltip del control
		/// </summary>
		private ewToolTip _oToolTip;

      private const int WM_NCPAINT = 0x85;

      /// <summary>
      /// After the base has painted the non-client area, a bottom line is drawn over it while
      /// _EditMode is on.
      /// </summary>
      protected override void WndProc(ref Message m) {
         base.WndProc(ref m);

         switch (m.Msg) {
            case WM_NCPAINT:
               if (_EditMode) {
                  ExtensionesFUNCTIONS.__DrawBottomLine(this, false, 0, 4, 1);
               }
               break;
         }
      }
      protected override void OnPaint(PaintEventArgs e) {
         base.OnPaint(e);
         // The focus border takes precedence over the error border. Both are 3-pixel rectangles
         // sized Width-1 by Height-1, because DrawRectangle includes the far edge.
         if (this._oPropiedadesDeEstilos._AplicaEstiloBordesFoco && this.Focused) {
            using (Pen _oPen = new Pen(this._oPropiedadesDeEstilos._ColorBorderFocus)) {
               _oPen.Width = 3.0F;
               e.Graphics.DrawRectangle(_oPen, 0, 0, this.Width - 1, this.Height - 1);
            }
         }else if(this._oPropiedadesDeEstilos._AplicaEstiloBordesError && this._ErrorValidation){
            using (Pen _oPen = new Pen(this._oPropiedadesDeEstilos._ColorBorderError)) {
               _oPen.Width = 3.0F;
               e.Graphics.DrawRectangle(_oPen, 0, 0, this.Width - 1, this.Height - 1);
            }
         }
      }

      /// <summary>
      /// Content serialization makes the designer write the style object's own properties.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      [Category("Apariencia")]
      [DisplayName("Propiedades del estilo")]
      public ewtextboxEstilosBase _PropiedadesDeEstilos {
         get {return this._oPropiedadesDeEstilos;}
         set { this._oPropiedadesDeEstilos = value; }
      }

		/// <summary>
		/// Indica si se selecciona el numero al hacer click
		/// </summary>
		private bool _bSelectOnEntry;
      /// <summary>
      /// When true, GotFocus selects the whole text instead of placing the caret.
      /// </summary>
      public bool _SelectOnEntry {get {return this._bSelectOnEntry;} set {this._bSelectOnEntry = value;}}

		private bool _bCanChangeStyle;

		/// <summary>
		/// Permitir cambiar los estilos dentro de un form satelite.
		/// </summary>
		[Bindable(false)]
      [Category("Varios")]
      [DefaultValue(false)]
      [Description("Permitir cambiar los estilos dentro de un form satelite.")]
      [Localizable(false)]
      [Browsable(true)]
      public bool _CanChangeStyle {
         get { return _bCanChangeStyle; }
         set {_bCanChangeStyle = value;}
      }
   }

   /// <summary>
   /// Unit-quantity box. Its units mask is loaded by the field initializer, so it is ready before
   /// the constructor body calls _Refresh.
   /// </summary>
   public class txtUnidades : ewnumericupdown {
      public txtUnidades() {
         this.TextAlign = HorizontalAlignment.Right;
         if (!this.DesignMode) {
            this.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Refresh();
         }
      }
      /// <summary>
      /// Reapplies the mask only at runtime, with the step fixed at 1 and separators off;
      /// NumericUpDown moves the current value into the new range when Maximum or Minimum changes.
      /// </summary>
      public void _Refresh() {
         if (EW_GLOBAL._EsEjecutable) {
            this.DecimalPlaces = _oMascara._Num_Decimales;
            this.Maximum = _oMascara._Rango_Max;
            this.Minimum = _oMascara._Rango_Min;
            this.Increment = 1;
            this.ThousandsSeparator = false;
         }
      }

      /// <summary>Mascara de la unidades</summary>
      private ewMascara _oMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
   }

   /// <summary>
   /// Cost box whose mask is read again from the wc_precioven entry on each _Refresh call.
   /// </summary>
   public class txtCoste : ewnumericupdown {
		/// <summary>
		/// Permitir cambiar los estilos dentro de un form satelite.
		/// </summary>
		[Bindable(false)]
		[Category("Varios")]
		[DefaultValue(false)]
		[Description("Permitir cambiar los estilos dentro de un form satelite.")]
		[Localizable(false)]
		[Browsable(true)]
		public bool _CanChangeStyle {
			get { return _bCanChangeStyle; }
			set { _bCanChangeStyle = value; }
		}
		/// <summary>
		/// This field and the property above hide the base members of the same name; a reference
		/// typed as ewnumericupdown still reaches the base pair.
		/// </summary>
		private bool _bCanChangeStyle;
		public txtCoste() {
         if (!this.DesignMode) {
            this.Font = new System.Drawing.Font("Arial", 9.5F);
            this.TextAlign = HorizontalAlignment.Right;
            this._Refresh();
         }
      }

      /// <summary>Mascara del precio de venta</summary>
      ewMascara _oMascara=new ewMascara();

      public void _Refresh() {
         if (!EW_GLOBAL._EsEjecutable) return;
         _oMascara._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
         this.DecimalPlaces = _oMascara._Num_Decimales;
         this.Maximum = _oMascara._Rango_Max;
         this.Minimum = _oMascara._Rango_Min;
         this.Increment = 1;
         this.ThousandsSeparator = false;
      }
   }

   /// <summary>
   /// Price box whose decimals and range come from the TOTAL field of a currency record; setting a
   /// non-blank _Divisa refreshes it at once.
   /// </summary>
   public class txtPrecio : ewnumericupdown {
      public string _Divisa { get {return _cDivisa; } set {_cDivisa = value; if(!string.IsNullOrWhiteSpace(_cDivisa)){ this._Refresh();}} }
      private string _cDivisa = "";
      public txtPrecio() {
         if (!this.DesignMode) {
            this.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Refresh();
         }
      }

      /// <summary>Mascara del precio de venta</summary>
      ewMascara _oMascara=new ewMascara();

      public void _Refresh() {
         if (EW_GLOBAL._EsEjecutable) {
            // A blank code falls back to the global wc_moneda and is kept, so later refreshes
            // reuse it; a new Divisa is built on each call.
            if (string.IsNullOrWhiteSpace(this._cDivisa)) { this._cDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")); }
            Divisa _oDivisa = new Divisa(this._cDivisa);
            _oMascara._Mascara_VFP = Convert.ToString(_oDivisa._Campo("TOTAL"));
            this.DecimalPlaces = _oMascara._Num_Decimales;
            this.Maximum = _oMascara._Rango_Max;
            this.Minimum = _oMascara._Rango_Min;
            this.Increment = 1;
            this.ThousandsSeparator = false;
         }
      }
   }

   public class txtImporte : ewnumericupdown {
      public string _Divisa { get {return _cDivisa; } set {_cDivisa = value; if(!string.IsNullOrWhiteSpace(_cDivisa)){ this._Refresh();}} }
      private string _cDivisa = "";

      private Divisa _oDiv;

      /// <summary>
      /// Rebuilt when there is no cache and a code is set, or when the cached code differs from
      /// _Divisa. EW_GLOBAL._Moneda is reused when its code matches; otherwise a new Divisa is
      /// loaded. With a blank code and no cache it returns null.
      /// </summary>
      private Divisa _oDivisa { get {
            if((_oDiv == null && !string.IsNullOrWhiteSpace(this._Divisa)) || (_oDiv != null && _oDiv._Codigo != this._Divisa)){
               this._oDiv = EW_GLOBAL._Moneda is Divisa && EW_GLOBAL._Moneda._Codigo == this._Divisa ? EW_GLOBAL._Moneda : new Divisa(this._Divisa);
            }
            return this._oDiv;
         }
      }
      public txtImporte() {
         if (!this.DesignMode) {
            this.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Refresh();
         }
      }

      /// <summary>Mascara del precio de venta</summary>
      ewMascara _oMascara=new ewMascara();

      public void _Refresh() {
         if (EW_GLOBAL._EsEjecutable) {
            if (string.IsNullOrWhiteSpace(this._cDivisa)) { this._cDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")); }
            _oMascara._Mascara_VFP = Convert.ToString(this._oDivisa._Campo("TOTAL"));
            this.DecimalPlaces = _oMascara._Num_Decimales;
            this.Maximum = _oMascara._Rango_Max;
            this.Minimum = _oMascara._Rango_Min;
            this.Increment = 1;
            this.ThousandsSeparator = false;
            // Right alignment is set here, so it applies only at runtime.
            this.TextAlign = HorizontalAlignment.Right;
         }
      }
   }
}
