/*
 * Implements a ComboBox that serves as a user configuration option, with SelectedIndex as its
 * value, and that paints itself from an ewcomboboxEstilosBase style object. Each
 * SelectedIndexChanged invalidates the control and raises OnConfigUserValueChanged.
 * OnPaintBackground sets the colours with user painting switched off. When the style is a linear
 * gradient at run time, it then draws the background, borders, text, focus rectangle and drop-down
 * arrow itself, and afterwards restores the paint styles chosen by _AplicarEstilos. _Clonar copies
 * the items and then the public writable properties by reflection. AdjustDropDownWidth sizes the
 * list to its widest entry, and Dispose detaches the handler and disposes the style object once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.objetos
{
    /// <summary>
    /// Amplia el control ewcombobox.
    /// </summary>
    public class ewcombobox : System.Windows.Forms.ComboBox, System.ICloneable, IValidationControl, IEwOpcion, IConfigUserOption
    {
        /// <summary>
        /// Backing field of _EditMode; while true, WndProc draws a bottom line after each
        /// WM_NCPAINT.
        /// </summary>
        private bool _lEditMode;

        #region PropEstilos
        /// <summary>
        /// An ewtextbox created in the constructor and used only to read focus-border settings
        /// (_AplicaEstiloBordesFoco and _ColorBorderFocus) when the gradient is painted.
        /// </summary>
        ewtextbox _oewTextBox;
        ewcomboboxEstilosBase _oPropiedadesDeEstilos;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Apariencia"),
        System.ComponentModel.DisplayName("Propiedades del estilo")]
        public ewcomboboxEstilosBase _PropiedadesDeEstilos
        {
            get { return _oPropiedadesDeEstilos; }
            set
            {
                _oPropiedadesDeEstilos = value;
            }
        }
        #endregion




        #region Eventos Publicos
        /// <summary>
        /// Raised from ewcombobox_SelectedIndexChanged, including changes made through
        /// _SetValueUserOption.
        /// </summary>
        public event EventHandler OnConfigUserValueChanged;
        #endregion

        #region Propiedades Publicas

        #region _EsOpcionalConfigUser
        /// <summary>
        /// Indica si este control configuser puede no estar visible para el usuario final y es configurable por el usuario.
        /// </summary>
        public bool _EsOpcionalConfigUser { get; set; }
        #endregion

        #region _UsuarioPermiteConfigUser
        /// <summary>
        /// Indica si el usuario puede configurar las opciones opcionales para para visualizar o no al usuario final.
        /// </summary>
        public bool _UsuarioPermiteConfigUser { get; set; }
        #endregion

        /// <summary>
        /// Descripción que se verá en la designación de control opcional para visualizar o no..
        /// </summary>
        public string _DescripcionOpcional { get; set; }

        public bool _PermitirConfigUser
        {
            get
            {
                return _lPermitirConfigUser;
            }
            set
            {
                _lPermitirConfigUser = value;
            }
        }
        /// <summary>
        /// Starts as true, so a new combo allows user configuration unless a caller turns it off.
        /// </summary>
        private bool _lPermitirConfigUser = true;

        public string _DescripcionError
        {
            get { return _cDescripcionError; }
            set { _cDescripcionError = value; }
        }
        private string _cDescripcionError = "";

        public bool _EditMode
        {
            get { return _lEditMode; }
            set { _lEditMode = value; }
        }

        public object _GetValueUserOption()
        {
            // Returns the boxed index, -1 when nothing is selected, which is the form
            // _SetValueUserOption expects back.
            return this.SelectedIndex;
        }

        public void _SetValueUserOption(object toValor)
        {
            // Only a boxed int is accepted; a long, a string or null is ignored.
            if (toValor is int)
            {
                int nIndex = Convert.ToInt32(toValor);
                // Out-of-range values are ignored: with 3 items, 0 to 2 are applied while 3 or -1
                // change nothing.
                if (nIndex >= 0 && nIndex < this.Items.Count)
                {
                    // Changing the index raises SelectedIndexChanged, so OnConfigUserValueChanged
                    // fires before the binding is updated on the next line.
                    this.SelectedIndex = nIndex;
                    this.__SetBindingPropertyValue(nIndex);
                }
            }
        }

        #region _ErrorValidation
        public bool _ErrorValidation { get; set; }
        #endregion


        #region public LocalizacionOpcion _Localizacion
        [Browsable(false)]
        public LocalizacionOpcion _Localizacion
        {
            get
            {
                return this._oLocalizacionOpcion;
            }
            set
            {
                this._oLocalizacionOpcion = value;
            }
        }
        private LocalizacionOpcion _oLocalizacionOpcion = LocalizacionOpcion.Bottom;
        #endregion
        #endregion

        #region Atributos Privados

        private const int WM_NCPAINT = 0x85; //Mensaje que dibuja la linea de bajo del control cuando esta en modo edicion.

        #endregion

        #region Atributos Constants

        /// <summary>
        /// Set by Dispose so a second call returns at once instead of detaching and disposing
        /// again.
        /// </summary>
        private bool disposed = false;
        #endregion

        #region ewcombobox
        /// <summary> 
        /// Constructor.
        /// </summary>
        public ewcombobox()
        {
            _oewTextBox = new ewtextbox();
            // Must exist before SetStyles below, which reads _AplicarEstilos from it.
            _oPropiedadesDeEstilos = new ewcomboboxEstilosBase(this, string.Empty, "brinoria.objetos.ewbutton");
            this.SelectedIndexChanged += new EventHandler(ewcombobox_SelectedIndexChanged);
            // Turns user painting and double buffering on or off according to whether the style
            // object applies styles.
            this.SetStyles(_oPropiedadesDeEstilos._AplicarEstilos);
        }

        #endregion

        #region Events

        /// <summary>
        /// Detecta el cambio de indice del combo y establece los valores corresponedientes.
        /// </summary>
        private void ewcombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Invalidates so the text drawn by the custom painting reflects the new selection.
            this.Invalidate();
            OnConfigUserValueChanged?.Invoke(this, new EventArgs());
        }
        #endregion

        #region "Overrides"

        #region OnKeyPress

        /// <summary>
        /// Se sobrescribe el comportamiento del método para realizar la operación cuando se pulse la tecla "Intro".
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Enter is marked handled and replaced by {TAB}; base.OnKeyPress still runs, but with
            // Handled already true.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            base.OnKeyPress(e);
        }
        #endregion
        #region  WndProc
        /// <summary>
        /// Define el comportamiento custom del método.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_NCPAINT && _EditMode)
            {
                //Si estamos en los limites del panel Bot25Panel.
                int padding = (Top < 4 || Left < 4) ? 1 : 4;
                this.__DrawBottomLine(true, 0, padding, 0);
            }
        }
        #endregion
        #region OnPaintBackground
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Skipped while the style is loading or being applied and while hidden; raising
            // _AplicandoEstilo before the colour changes makes any repaint they cause skip this
            // block.
            if (!_oPropiedadesDeEstilos._CargandoEstilo && !_oPropiedadesDeEstilos._AplicandoEstilo && Visible)
            {
                _oPropiedadesDeEstilos._AplicandoEstilo = true;
                // User painting is switched off while BackColor and ForeColor are assigned, and
                // SetStyles at the end of the block sets it back from _AplicarEstilos.
                SetStyles(false);
                if (_oPropiedadesDeEstilos._TextBoxAsociadoAplicarEstilos)
                {
                    this.BackColor = _PropiedadesDeEstilos._ColorFondoTextBoxAsociado;
                    // With the associated textbox colours on, a DropDownList takes the associated
                    // font colour, and the other drop-down styles take the general _ColorFuente.
                    if (DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        this.ForeColor = _PropiedadesDeEstilos._ColorFunteTextBoxAsociado;
                    }
                    else
                    {
                        this.ForeColor = _PropiedadesDeEstilos._ColorFuente;
                    }
                }
                else
                {
                    this.BackColor = _PropiedadesDeEstilos._oDefaultColorFondo;
                    this.ForeColor = _PropiedadesDeEstilos._oDefaultColorFuente;
                }
                // The gradient drawing runs only at run time, with styles applied and the
                // DegradadoLineal style selected; otherwise only the colours above change.
                if (EW_GLOBAL._EsEjecutable && _oPropiedadesDeEstilos._AplicarEstilos &&
                    _oPropiedadesDeEstilos._EstiloDeBoton == _EstilosDeBotones.DegradadoLineal)
                {
                    // All coordinates below come from the clip rectangle, not from
                    // ClientRectangle; an empty clip draws nothing.
                    Rectangle rect = e.ClipRectangle;
                    if (rect.Width > 0 && rect.Height > 0)
                    {
                        Graphics g = e.Graphics;
                        Color nOscuro, nClaro;
                        // Disabled uses one flat colour. Normal takes the MouseDown pair and
                        // Pushed the MouseMove pair. Inactive and any other state take
                        // _ColorFondoClaro as the start colour and _ColorFondoOscuro as the end.
                        if (!this.Enabled)
                        {
                            nOscuro = _PropiedadesDeEstilos._ColorDisabled;
                            nClaro = _PropiedadesDeEstilos._ColorDisabled;
                        }
                        else if (_PropiedadesDeEstilos.buttonState == System.Windows.Forms.ButtonState.Normal)
                        {
                            nClaro = _PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                            nOscuro = _PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                        }
                        else if (_PropiedadesDeEstilos.buttonState == System.Windows.Forms.ButtonState.Inactive)
                        {
                            nOscuro = _PropiedadesDeEstilos._ColorFondoClaro;
                            nClaro = _PropiedadesDeEstilos._ColorFondoOscuro;
                        }
                        else if (_PropiedadesDeEstilos.buttonState == System.Windows.Forms.ButtonState.Pushed)
                        {
                            nOscuro = _PropiedadesDeEstilos._ColorFondoClaroMouseMove;
                            nClaro = _PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
                        }
                        else
                        {
                            nOscuro = _PropiedadesDeEstilos._ColorFondoClaro;
                            nClaro = _PropiedadesDeEstilos._ColorFondoOscuro;
                        }
                        // define the brush
                        LinearGradientBrush br =
                        new LinearGradientBrush(rect, nOscuro, nClaro, 90, true);

                        ColorBlend cb = new ColorBlend();
                        // Two stops at 0 and 1 with the same two colours give a plain linear blend
                        // across the height.
                        cb.Positions = new float[] { 0, 1 };
                        cb.Colors = new Color[] { nOscuro, nClaro };
                        br.InterpolationColors = cb;

                        // fill the rectangle as background
                        g.FillRectangle(br, rect.X, rect.Y, rect.Width, rect.Height);
                        // With focus and the textbox's focus-border option on, a 3 px border uses
                        // the textbox focus colour; otherwise a 1 px border in _ColorBorde is
                        // drawn.
                        if (_PropiedadesDeEstilos.tenimFoco && _oewTextBox._PropiedadesDeEstilos._AplicaEstiloBordesFoco)
                        {
                            using (Pen pen = new Pen(_oewTextBox._PropiedadesDeEstilos._ColorBorderFocus))
                            {
                                pen.Width = 3;

                                // Width - 1 and Height - 1 keep the right and bottom edges inside
                                // the rectangle.
                                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                            }
                        }
                        else
                        {
                            g.DrawRectangle(new Pen(_PropiedadesDeEstilos._ColorBorde),
                                        rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

                        }
                        // The highlight is inset by 1 px on each side, so for a 120 x 24 area it
                        // spans (1, 1) to (118, 22).
                        g.DrawRectangle(new Pen(_PropiedadesDeEstilos._ColorResalte),
                            rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height - 3);

                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                        _PropiedadesDeEstilos.DrawText(g);
                        // Refills an 18 px strip near the right edge with the gradient, covering
                        // any text there before the arrow is drawn: for a width of 120 it covers x
                        // = 100 to 117.
                        g.FillRectangle(br, rect.Width - 20, rect.Y + 2, 18, rect.Height - 4);
                        if (_PropiedadesDeEstilos.tenimFoco)
                        {
                            // The focus rectangle is inset 2 px and stops 20 px short of the right
                            // edge so it does not reach the arrow area.
                            Rectangle rect2 = new Rectangle(rect.Location, rect.Size);
                            rect2.Offset(2, 2);
                            rect2.Height -= 4;
                            rect2.Width -= 20;
                            ControlPaint.DrawFocusRectangle(g, rect2);
                        }
                        // The three points form a small downward triangle: for a 120 x 24 area
                        // they are (108, 10), (114, 10) and (111, 13).
                        Point point1 = new Point(rect.Width - 12, rect.Height / 2 - 2);
                        Point point2 = new Point(rect.Width - 6, rect.Height / 2 - 2);
                        Point point3 = new Point(rect.Width - 9, rect.Height / 2 + 1);
                        Point[] curvePoints = { point1, point2, point3 };
                        // Outline and fill both use the font colour when enabled and the disabled
                        // font colour otherwise.
                        g.DrawPolygon(new Pen(this.Enabled ? _PropiedadesDeEstilos._ColorFuente : _PropiedadesDeEstilos._ColorFuenteDisabled), curvePoints);
                        using (SolidBrush b = new SolidBrush(this.Enabled ? _PropiedadesDeEstilos._ColorFuente : _PropiedadesDeEstilos._ColorFuenteDisabled))
                        {
                            g.FillPolygon(b, curvePoints);
                        }

                    }
                }
                // User painting returns to the setting chosen in the constructor.
                SetStyles(_oPropiedadesDeEstilos._AplicarEstilos);
                // Cleared only after SetStyles has restored the paint styles, so the whole block
                // runs under the flag.
                _PropiedadesDeEstilos._AplicandoEstilo = false;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Aplicamos estilos 
        /// </summary>
        /// <param name="tbSet"></param>
        public void SetStyles(bool tbSet)
        {
            // The three styles are switched together: UserPaint hands painting to the control,
            // while AllPaintingInWmPaint and DoubleBuffer make that painting flicker-free.
            this.SetStyle(ControlStyles.UserPaint, tbSet);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, tbSet);
            this.SetStyle(ControlStyles.DoubleBuffer, tbSet);
        }


        /// <summary>
        /// Retorna una copia así mísma
        /// </summary>
        /// <returns></returns>
        public ewcombobox _Clonar()
        {
            ewcombobox oCombo = new ewcombobox();
            object[] items = new object[this.Items.Count];
            // Items are copied through an array before the property loop, so the clone has its
            // items before properties such as SelectedIndex are assigned.
            this.Items.CopyTo(items, 0);
            oCombo.Items.AddRange(items);

            // A zero DropDownWidth on this instance is replaced by 50 before the properties are
            // read, so the value copied to the clone is never 0.
            if (this.DropDownWidth == 0)
            {
                this.DropDownWidth = 50;
            }

            PropertyInfo[] pinfoPropiedades = typeof(ewcombobox).GetProperties();

            foreach (PropertyInfo pi in pinfoPropiedades)
            {
                if (pi.CanWrite)
                {
                    string cPropName = pi.Name;
                    if (cPropName != "WindowTarget" &&
                        cPropName != "_PropiedadesDeEstilos")
                    {
                        // Each property is copied in its own try block, so a failing setter is
                        // passed to DB.Registrar_Error and the rest are still copied.
                        try
                        {
                            pi.SetValue(oCombo, pi.GetValue(this, null), null);
                        }
                        catch (Exception tException)
                        {
                            DB.Registrar_Error(tException);
                        }

                    }
                }
            }



            return oCombo;
        }

        /// <summary>
        /// Ajusta el ancho del comobo respecto a su contenido.
        /// </summary>
        public void AdjustDropDownWidth()
        {
            // With no items the drop-down width is left as it is.
            if (Items.Count > 0)
            {
                var ancho = 0;
                var maxAncho = 0;
                // A throwaway ewlabel with the combo's font serves as the measuring tool; its
                // PreferredWidth gives the text width and it is disposed after the loop.
                var oLabel = new ewlabel() { Font = this.Font };

                foreach (var item in this.Items)
                {
                    // KeyValuePair<string, string> items are measured by Key and DataRowView items
                    // by their DisplayMember column. Any other item type sets the result to the
                    // combo's Width and stops the loop, replacing widths measured so far.
                    if (item is KeyValuePair<string, string>)
                    {
                        oLabel.Text = ((KeyValuePair<string, string>)item).Key.ToString().Trim();
                    }
                    else if (item is System.Data.DataRowView)
                    {
                        oLabel.Text = ((System.Data.DataRowView)item)[this.DisplayMember].ToString().Trim();
                    }
                    else
                    {
                        maxAncho = this.Width;
                        break;
                    }
                    ancho = oLabel.PreferredWidth;
                    if (ancho > maxAncho)
                    {
                        maxAncho = ancho;
                    }
                }
                oLabel.Dispose();
                // Adds 30 px to the widest entry: widest text 120 gives 150, and an unmeasurable
                // first item on a 150 px combo gives 180.
                DropDownWidth = maxAncho + 30;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Makes Dispose idempotent: the handler is detached and the style object disposed only
            // on the first call.
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // Managed cleanup runs only when called with disposing true; the handler is
                // detached before the style object is disposed.
                this.CancelarSuscripcionEventos();

                _oPropiedadesDeEstilos?.Dispose();
            }

            // The flag is set before base.Dispose so a reentrant call returns at once.
            disposed = true;

            base.Dispose(disposing);
        }

        private void CancelarSuscripcionEventos()
        {
            SelectedIndexChanged -= ewcombobox_SelectedIndexChanged;
        }

        #region ICloneable Members

        /// <summary>
        /// Realiza una copia de la instancia actual del objeto que implementa ICloneable.
        /// </summary>
        /// <returns>Un objeto que es una copia de la instancia actual</returns>
        public object Clone()
        {
            // Returns the same copy as _Clonar, typed as object for ICloneable.
            return _Clonar();
        }

        #endregion
    }
}
