/*
 * Extends the WinForms DateTimePicker with its own painting of background, border, text and
 * drop-down button, and with keyboard entry that types digits into the date or time part that is
 * currently selected. The native control does not report which field is selected, so the code
 * probes it: it sends an Up key, compares the value before and after, and restores the value while
 * flags keep the key handlers, painting and value-change handling out of the way. Typed digits
 * collect in a space-padded buffer that the paint code draws as a highlighted segment. When the
 * buffer is full it is checked, and focus moves on by sending Right or Tab. A single-space custom
 * format stands for an empty value, tied to MinDate and to nullable DateTime bindings through
 * Format and Parse handlers.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using brinoria.@global;
using log4net;

namespace brinoria.objetos
{
    #region Class EwDateTimeBase

    /// <summary>
    /// Date time control
    /// </summary>
    public class ewdatetimebase : DateTimePicker, IValidationControl
    {
        #region Definition

        /// <summary>
        /// Chooses which custom format SetCustomFormat(TypeFormat) applies and whether keyboard
        /// entry tracks a DatePart or a TimePart.
        /// </summary>
        public enum TypeFormat
        {
            DATE,
            TIME
        };
        /// <summary>
        /// Member order matters: SelectDatePart cycles the parts with arithmetic modulo 3, so DAY,
        /// MONTH and YEAR must stay 0, 1 and 2.
        /// </summary>
        private enum DatePart
        {
            DAY,
            MONTH,
            YEAR
        };
        /// <summary>
        /// SelectTimePart cycles these modulo 2, so HOUR must stay 0 and MINUTES 1.
        /// </summary>
        private enum TimePart
        {
            HOUR,
            MINUTES
        };

        /// <summary>
        /// Created in the constructor before anything else, because Initialize_Internal, painting
        /// and nearly every event handler read or write its state: the focus flag, button state,
        /// loading flag and colours.
        /// </summary>
        private StylePropertiesGridCombo _oPropiedadesDeEstilos;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Apariencia")]
        [DisplayName("Propiedades del estilo")]
        public StylePropertiesGridCombo _PropiedadesDeEstilos
        {
            get { return _oPropiedadesDeEstilos; }
            set { _oPropiedadesDeEstilos = value; }
        }
        /// <summary>
        /// Set through the validation interface. While it is true, _AplicarEstilo draws the border
        /// in the error colour, unless the focus border takes priority.
        /// </summary>
        public bool _ErrorValidation { get; set; }


        /// <summary>
        /// The part the code believes the native control has selected. SyncDatePart probes keep it
        /// in step, and so do the separator and arrow keys handled in SelectDatePart.
        /// </summary>
        private DatePart _DatePartSelected { get; set; }
        private TimePart _TimePartSelected { get; set; }

        /// <summary>
        /// A digit released while a probe was running. OnKeyUp stores it instead of processing it,
        /// and OnGotFocus types it again with SendKeys and clears it.
        /// </summary>
        private Keys? _KeyNoProcessed = null;
        /// <summary>
        /// When true, a single-space custom format shows MinDate as an empty field, and Space,
        /// Delete or Backspace empty the control.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowsFormatEmpty { get; set; }

        private TypeFormat _TypeFormat { get; set; }
        /// <summary>
        /// Number of digits the current part takes: 4 for a year, and 2 for day, month, hour and
        /// minutes. BufferDate sets it on each digit.
        /// </summary>
        private int _LongBufferDate { get; set; }
        /// <summary>
        /// Digits typed for the current part, left-padded with spaces to _LongBufferDate. An empty
        /// buffer means nothing has been typed yet, and the paint code then shows the part as it
        /// stands in Text.
        /// </summary>
        private string _BufferDate { get; set; }
        /// <summary>
        /// Guard raised while a probe sends synthetic keys. While it is set, digits are swallowed,
        /// painting is skipped and ValidateSelectedPart does not start a nested probe.
        /// </summary>
        private bool _CheckSelectedPart { get; set; }
        /// <summary>
        /// Mirror of the custom format last applied. Whitespace here is what IsCustomFormatEmpty
        /// treats as an empty value.
        /// </summary>
        private string _CustomFormat { get; set; }

        /// <summary>
        /// Width of the drop-down button as last painted: 34 with the calendar icon, 17 without.
        /// TenimMouse uses it to hit-test the button.
        /// </summary>
        private int lnButtonWidth = ewdatetimebase.C_BUTTONICON_WIDTH;
        /// <summary>
        /// Not placed on screen here. Its style properties supply the particular colours and the
        /// focus and error border colours used by Initialize_Internal and _AplicarEstilo.
        /// </summary>
        protected ewtextbox _oewtxtbox = new ewtextbox();
        /// <summary>
        /// Set during probes so that the temporary values produced by sending Up keys do not switch
        /// the custom format in OnValueChanged.
        /// </summary>
        protected bool _lIgnoreValuechanged = false;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// The style object must exist before SetCustomFormat and Initialize_Internal run, because
        /// both read it. SetCustomFormat(DATE) also calls SyncDatePart, which does nothing here
        /// because a control under construction cannot contain focus.
        /// </summary>
        public ewdatetimebase()
        {
            
            _oPropiedadesDeEstilos = new StylePropertiesGridCombo(this);
            SetCustomFormat(TypeFormat.DATE);
            Initialize_Internal();
            
            
        }

        #endregion

        #region PROPERTIES

        #endregion

        #region METODOS PUBLICOS

        /// <summary>
        /// Forces the tracked part back to day for dates. For times it forces hours, sending a Left
        /// key if the probe found minutes selected.
        /// </summary>
        public void Initialize()
        {
            ForceSelectDayPart();
        }

        /// <summary>
        /// Colours used for text and background when painting. Initialize_Internal replaces them
        /// with style colours or with the control's own ForeColor and BackColor.
        /// </summary>
        private Color _oForeColor = Color.Black;
        private Color _oBackColor = Color.White;

        /// <summary>
        /// True between OnDropDown and OnCloseUp. Painting uses it to keep the button drawn
        /// pressed, and probes skip sending keys when the control sits in a grid with the calendar
        /// open.
        /// </summary>
        private bool _bDroped = false;

        /// <summary>
        /// Button width with the calendar icon. The narrower arrow-only width is used when the text
        /// would not fit.
        /// </summary>
        private const int C_BUTTONICON_WIDTH = 34;
        private const int C_BUTTONARROW_WIDTH = 17;

        /// <summary>
        /// The font size the control should return to. _SetStyle shrinks the font by 0.1 to force a
        /// repaint and later restores this size.
        /// </summary>
        private float lnSize = 0;
        /// <summary>
        /// Raised by _SetStyle so that the Font setter keeps lnSize while the size is nudged for
        /// repainting.
        /// </summary>
        private bool lbNoAsignarSize = false;

        private const uint DTM_FIRST = 0x1000;
        /// <summary>
        /// The DateTimePicker message that closes the drop-down month calendar, sent by
        /// CloseCalendar.
        /// </summary>
        private const uint DTM_CLOSEMONTHCAL = DTM_FIRST + 13;
        private const Int32 WM_KEYUP = 0x101;
        private const Int32 WM_KEYDOWN = 0x100;
        /// <summary>
        /// Added to WM_NOTIFY to match the notification reflected back to the control in WndProc.
        /// </summary>
        private const Int32 WM_REFLECT = 0x2000;
        private const Int32 WM_NOTIFY = 0x4E;
        private const uint WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// Inicializa la fuente, los enlaces de datos y los colores del estilo del control
        /// </summary>
        private void Initialize_Internal()
        {
            // Skipped in the designer, so design-time rendering keeps the default font and colours
            // and no binding handler is attached.
            if (!DesignMode)
            {
                this.Font = new Font("Segoe UI", 9.5F);
                // Lets each binding added later be checked for a nullable DateTime source in
                // SetFormatEmptyFromBinding.
                this.DataBindings.CollectionChanged += this.DataBindings_CollectionChanged;

                if (EW_GLOBAL._EsEjecutable)
                {
                    // Colours are chosen in order. When a style loads and both the generic and the
                    // particular styles apply, the text box style colours are used and user
                    // painting is turned on. In every other case the control's own ForeColor and
                    // BackColor are kept. Without UserPaint the native control paints itself and
                    // OnPaint is not raised.
                    if (_oPropiedadesDeEstilos._CargarEstilo())
                    {
                        //Aplica estilo en generico
                        if (_oPropiedadesDeEstilos._AplicarEstilos)
                        {
                            if (_oewtxtbox._PropiedadesDeEstilos._AplicarEstilos)
                            {
                                //Aplica estilo particular
                                this.CalendarForeColor = _oewtxtbox._PropiedadesDeEstilos._ColorFuente;
                                this.CalendarTitleBackColor = _oewtxtbox._PropiedadesDeEstilos._ColorFondo;
                                this.CalendarTitleForeColor = _oewtxtbox._PropiedadesDeEstilos._ColorFuente;
                                this.CalendarMonthBackground = _oewtxtbox._PropiedadesDeEstilos._ColorFondo;
                                _oForeColor = _oewtxtbox._PropiedadesDeEstilos._ColorFuente;
                                _oBackColor = _oewtxtbox._PropiedadesDeEstilos._ColorFondo;

                                // _SetStyle also nudges the font size, so the newly user-painted
                                // control repaints at once.
                                this._SetStyle(ControlStyles.UserPaint, true);
                            }//if (_oewtxtbox._PropiedadesDeEstilos._AplicarEstilos)
                            else
                            {
                                //Colores por defecto
                                _oForeColor = this.ForeColor;
                                _oBackColor = this.BackColor;
                            }//else if (_oewtxtbox._PropiedadesDeEstilos._AplicarEstilos)
                        }//if (_oPropiedadesDeEstilos._AplicarEstilos)
                        else
                        {
                            //Colores por defecto
                            _oForeColor = this.ForeColor;
                            _oBackColor = this.BackColor;
                        }//else if (_oPropiedadesDeEstilos._AplicarEstilos)
                    }//if (_oPropiedadesDeEstilos._CargarEstilo())
                    else
                    {
                        //Colores por defecto
                        _oForeColor = this.ForeColor;
                        _oBackColor = this.BackColor;
                    }//else if (_oPropiedadesDeEstilos._CargarEstilo())
                }//if (EW_GLOBAL._EsEjecutable)
            }//if (!DesignMode)
        }

        /// <summary>
        /// Runs for each change in DataBindings. When the whole collection is cleared, e.Element is
        /// not a Binding, and SetFormatEmptyFromBinding returns on the resulting null.
        /// </summary>
        private void DataBindings_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            Binding loBinding = e.Element as Binding;
            SetFormatEmptyFromBinding(loBinding);
        }

        /// <summary>
        /// Besides setting the font, records its size in lnSize unless _SetStyle is nudging the
        /// size. The size is still recorded when lnSize has never been set.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Example: a 9.5 font set normally stores 9.5. The 9.4 font that _SetStyle sets
                // while lbNoAsignarSize is true leaves 9.5 stored.
                if (!lbNoAsignarSize || lnSize == 0)
                {
                    lnSize = value.Size;
                }//if (!lbNoAsignarSize || lnSize == 0)
            }
        }

        /// <summary>
        /// Activa o desactiva un estilo concreto y repinta el control,
        /// si se esta activando un Style anula el lbNoAsignarSize
        /// </summary>
        /// <param name="toStyle"></param>
        /// <param name="tbActivar"></param>
        /// <remarks>Además de aplicar el estilo redimensiona la fuente
        /// para forzar el repintado del control.</remarks>
        private void _SetStyle(ControlStyles toStyle, bool tbActivar)
        {
            // Alternates the font size to force a repaint: a font smaller than lnSize goes back to
            // lnSize, otherwise it drops by 0.1. Example with lnSize 9.5: a 9.5 font becomes 9.4,
            // and the next call restores 9.5.
            this.SetStyle(toStyle, tbActivar);

            //Se hace más lento pero permite que no asigne un tamaño de fuente
            //o lo asigne al mismo tamaño que está cuando se active el estilo
            lbNoAsignarSize = true;
            if (this.Font.Size < lnSize)
            {
                this.Font = new Font(this.Font.FontFamily, lnSize);
            }
            else
            {
                this.Font = new Font(this.Font.FontFamily, this.Font.Size - 0.1F);
            }
            // Reset so that later Font assignments record their size again.
            lbNoAsignarSize = false;
        }

        /// <summary>
        /// Al crear el control se vuelve a aplicar el formato personalizado
        /// </summary>
        protected override void OnCreateControl()
        {
            // Handle creation can reset the native format, so the stored custom format is applied
            // again once the handle exists.
            base.OnCreateControl();
            SetCustomFormat();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first, then _AplicarEstilo paints over the whole client area.
            base.OnPaint(e);

            this._AplicarEstilo(e);
        }//protected override void OnPaint(PaintEventArgs e)

        /// <summary>
        /// Draws the control by hand in layers: background, border, text, the highlighted part
        /// being typed, the button gradient for its state, the calendar icon and the drop-down
        /// arrow. Returns early while a style profile loads or while a probe is sending keys, so
        /// the temporary values a probe sets are never drawn. Always returns true.
        /// </summary>
        public bool _AplicarEstilo(PaintEventArgs e = null)
        {
            if (FUNCIONESESTILOS._CargandoPerfil)
            {
                return true;
            }

            if (this._CheckSelectedPart)
            {
                return true;
            }

            Graphics graphics = e.Graphics;
            int lnAlto = this.Height;
            bool lbMultilinea = true;
            // Button area for the wide layout: the rightmost 34 pixels, one pixel inside the top
            // and bottom edges. Example: a client width of 120 and height of 24 give x 86, width
            // 33 and height 22.
            Rectangle loRectangle = new Rectangle(
                this.ClientRectangle.Width - ewdatetimebase.C_BUTTONICON_WIDTH, 1,
                C_BUTTONICON_WIDTH - 1, lnAlto - 2
                );
            lnButtonWidth = ewdatetimebase.C_BUTTONICON_WIDTH;

            TextFormatFlags flags = TextFormatFlags.SingleLine;
            Size proposedSize = new Size(int.MaxValue, int.MaxValue);
            // The narrow 17-pixel arrow-only button is used when the text, measured on one line,
            // is wider than the control minus 17, or when the format is "HH:mm". lnButtonWidth
            // follows the same choice, so mouse hit-testing matches what is drawn.
            if (TextRenderer.MeasureText(this.Text, this.Font, proposedSize, flags).Width > (this.Width - ewdatetimebase.C_BUTTONARROW_WIDTH) || CustomFormat == "HH:mm")
            {
                loRectangle = new Rectangle(
                this.ClientRectangle.Width - ewdatetimebase.C_BUTTONARROW_WIDTH, 1,
                ewdatetimebase.C_BUTTONARROW_WIDTH - 1, lnAlto - 2
                );
                lbMultilinea = false;
                lnButtonWidth = ewdatetimebase.C_BUTTONARROW_WIDTH;
            }


            Brush lbBackHabilitado;

            // An enabled control fills with the style or default background. A disabled one uses
            // the text box's locked colour when styles apply, otherwise light grey.
            if (this.Enabled)
            {
                lbBackHabilitado = new SolidBrush(_oBackColor);
            }
            else
            {
                if (_oPropiedadesDeEstilos._AplicarEstilos)
                {
                    lbBackHabilitado = new SolidBrush(this._oewtxtbox._PropiedadesDeEstilos._ColorFondoBloqueado);
                }
                else
                {
                    lbBackHabilitado = new SolidBrush(Color.LightGray);
                }
            }//else if (this.Enabled)

            // Limpio el Control
            graphics.FillRectangle(
                lbBackHabilitado,
                0, 0,
                this.ClientRectangle.Width, this.ClientRectangle.Height
                );

            //Borde
            Pen _oPen;

            //Si tiene el foco le aplico el estilo
            if (this._oewtxtbox._PropiedadesDeEstilos._AplicaEstiloBordesFoco && _oPropiedadesDeEstilos.tenimFoco)
            {
                // Border pen priority: a 3-pixel focus border when that style applies and the
                // control has focus, then the error colour when validation failed, then the normal
                // border colour.
                _oPen = new Pen(this._oewtxtbox._PropiedadesDeEstilos._ColorBorderFocus, 3);
            }//if (tbFocus)
            else
            {
                //Si tiene algun error de validacion
                if (this._oewtxtbox._PropiedadesDeEstilos._AplicaEstiloBordesError && _ErrorValidation)
                {
                    _oPen = new Pen(this._oewtxtbox._PropiedadesDeEstilos._ColorBorderError);
                }
                else
                {
                    //Aplico estilo normal
                    _oPen = new Pen(_oPropiedadesDeEstilos._ColorBorde);
                }//if (tbFocus)
            }//if (tbFocus)

            // Drawn one pixel inside the width and height so the right and bottom edges are
            // visible.
            graphics.DrawRectangle(
                _oPen,
                0, 0,
                this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1
                );
            _oPen.Dispose();

            // Disposición de colores para el degradado por defecto
            Color loColorFondoClaro = _oPropiedadesDeEstilos._ColorFondoClaro;
            Color loColorFondoOscuro = _oPropiedadesDeEstilos._ColorFondoOscuro;

            Brush brush;
            // A disabled control draws the text in the locked or grey text colour and fills the
            // button with a flat gradient, the disabled colour at both ends.
            if (this.Enabled == false)
            {
                if (_oPropiedadesDeEstilos._AplicarEstilos)
                {
                    brush = new SolidBrush(_oewtxtbox._PropiedadesDeEstilos._ColorFuenteBloqueado);
                }
                else
                {
                    brush = new SolidBrush(SystemColors.GrayText);
                }//else if (_oPropiedadesDeEstilos._AplicarEstilos)

                graphics.DrawString(this.Text, this.Font, brush, 0, 3);

                loColorFondoClaro = _oPropiedadesDeEstilos._ColorDisabled;
                loColorFondoOscuro = loColorFondoClaro;

                _oPropiedadesDeEstilos.DegradadoLineal(loRectangle, e, loColorFondoClaro, loColorFondoOscuro);
            }
            else
            {
                // Enabled text is drawn at (0, 3), and DrawBufferText then overlays the selected
                // part when the control has focus.
                brush = new SolidBrush(_oForeColor);

                graphics.DrawString(this.Text, this.Font, brush, 0, 3);
                this.DrawBufferText(graphics);

                // A pressed button or an open calendar draws the gradient reversed, with
                // mouse-down colours plus border and highlight frames. The two later checks
                // require the calendar closed, so only one button look is drawn per paint.
                if (_oPropiedadesDeEstilos.buttonState == ButtonState.Pushed || _bDroped)
                {
                    //Si el boton es presionado cambio de color el fondo
                    loColorFondoClaro = _oPropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    loColorFondoOscuro = _oPropiedadesDeEstilos._ColorFondoOscuroMouseDown;

                    _oPropiedadesDeEstilos.DegradadoLineal(loRectangle, e, loColorFondoOscuro, loColorFondoClaro);

                    graphics.DrawRectangle(
                        new Pen(_oPropiedadesDeEstilos._ColorBorde),
                        loRectangle.X, loRectangle.Y - 1,
                        loRectangle.Width, loRectangle.Height + 1);

                    graphics.DrawRectangle(
                                new Pen(_oPropiedadesDeEstilos._ColorResalte),
                                loRectangle.X + 1, loRectangle.Y,
                                loRectangle.Width - 2, loRectangle.Height - 1);
                }//if (toButtonState == ButtonState.Pushed)

                // Inactive means the pointer is outside the button, so the default gradient is
                // drawn.
                if (_oPropiedadesDeEstilos.buttonState == ButtonState.Inactive && !_bDroped)
                {
                    //Disposición de colores para el degradado por defecto
                    loColorFondoClaro = _oPropiedadesDeEstilos._ColorFondoClaro;
                    loColorFondoOscuro = _oPropiedadesDeEstilos._ColorFondoOscuro;
                    _oPropiedadesDeEstilos.DegradadoLineal(loRectangle, e, loColorFondoClaro, loColorFondoOscuro);
                }//if (toButtonState == ButtonState.Inactive)

                // TenimMouse sets Normal when the pointer is over the button, so this is the hover
                // look.
                if (_oPropiedadesDeEstilos.buttonState == ButtonState.Normal && !_bDroped)
                {
                    //Si el boton se mueve por el componente  cambio el color por defecto
                    loColorFondoClaro = _oPropiedadesDeEstilos.
                        _ColorFondoClaroMouseMove;
                    loColorFondoOscuro = _oPropiedadesDeEstilos.
                        _ColorFondoOscuroMouseMove;
                    _oPropiedadesDeEstilos.
                        DegradadoLineal(loRectangle, e, loColorFondoClaro, loColorFondoOscuro);

                    graphics.DrawRectangle(
                                new Pen(_oPropiedadesDeEstilos._ColorBorde),
                                    loRectangle.X, loRectangle.Y - 1,
                                    loRectangle.Width, loRectangle.Height + 1);

                    graphics.DrawRectangle(
                                new Pen(_oPropiedadesDeEstilos._ColorResalte),
                                loRectangle.X + 1, loRectangle.Y,
                                loRectangle.Width - 2, loRectangle.Height - 1);
                }//if (toButtonState == ButtonState.Normal)
            }//if (this.Enabled == false)

            // Pinto el boton
            Rectangle _oRectangle = this.ClientRectangle;
            Point gPoint1;
            Point gPoint2;
            Point gPoint3;
            Point[] gPointArray;

            //Si el control es suficientemente grande se muestra la imagen
            if (lbMultilinea)
            {
                // Only the wide layout shows the 16-pixel calendar image, placed 31 pixels from
                // the right and centred vertically. Example: a height of 24 gives a top of (24 -
                // 16) / 2 = 4, and Math.Max keeps the top at 0 for shorter controls.
                Bitmap imagen = new Bitmap(brinoria.images.Properties.Resources.calendar_16);
                // Pixels in the style's transparent colour are cleared so the button gradient
                // shows through.
                imagen.MakeTransparent(_oPropiedadesDeEstilos._ColorTransparenteImagen);

                if (this.Enabled == true)
                {
                    graphics.DrawImage(
                        imagen,
                        _oRectangle.Width - 31,
                        Math.Max((_oRectangle.Height - 16) / 2, 0)
                        );
                }//if (this.Enabled == true)
                else
                {
                    ControlPaint.DrawImageDisabled(graphics,
                        brinoria.images.Properties.Resources.calendar_16,
                        _oRectangle.Width - 31,
                        Math.Max((_oRectangle.Height - 16) / 2, 0),
                        this.BackColor
                        );
                }//else if (this.Enabled == true)
            }//if (lbMultilinea)

            // The arrow is a small downward triangle near the right edge. Example: a width of 120
            // and height of 24 give the points (108, 10), (114, 10) and (111, 13).
            gPoint1 = new Point(
                _oRectangle.Width - 12,
                _oRectangle.Height / 2 - 2
                );
            gPoint2 = new Point(
                _oRectangle.Width - 6,
                _oRectangle.Height / 2 - 2
                );
            gPoint3 = new Point(
                _oRectangle.Width - 9,
                _oRectangle.Height / 2 + 1
                );

            gPointArray = new Point[] { gPoint1, gPoint2, gPoint3 };

            graphics.DrawPolygon(new Pen(this._oForeColor), gPointArray);

            using (SolidBrush fsb = new SolidBrush(this._oForeColor))
            {
                graphics.FillPolygon(fsb, gPointArray);
            }

            graphics.Dispose();
            lbBackHabilitado.Dispose();

            return true;
        }

        #endregion

        #region Draw

        /// <summary>
        /// Chooses the overlay for the tracked part by the current format type.
        /// </summary>
        private void DrawBufferText(Graphics g)
        {
            if (_TypeFormat == TypeFormat.DATE)
            {
                this.DrawDateBufferText(g);
            }
            else
            {
                this.DrawTimeBufferText(g);
            }
        }

        /// <summary>
        /// Draws the part being edited as selected text: a highlight rectangle holding the buffered
        /// digits, or the part as it stands in Text when nothing is buffered. Only done when the
        /// text is not blank and the control has focus. The substring offsets assume the day at 0,
        /// the month at 3 and the year at 6 in Text.
        /// </summary>
        private void DrawDateBufferText(Graphics g)
        {
            if (string.IsNullOrWhiteSpace(this.Text) == false && _oPropiedadesDeEstilos.tenimFoco)
            {
                string toString = string.Empty;
                int x = 0;

                // Offsets are tuned for a 9.5 point font: lonMes is the distance to the month
                // field and width is the width of a two-digit field at that size.
                int lonMes = 19;
                int width = 14;

                // separador and separadorWidth are the pixels to add back when the font is not
                // 9.5, and they are negative for larger fonts. Example at 12 points: 19 × 12 / 9.5
                // rounds to 24, so separador is −5, and 14 × 12 / 9.5 rounds to 18, so
                // separadorWidth is −4.
                int separador = lonMes - Convert.ToInt32((Math.Round(Convert.ToDouble(lonMes * this.Font.Size / 9.5f), 0)));
                int separadorWidth = width - Convert.ToInt32((Math.Round(Convert.ToDouble(width * this.Font.Size / 9.5f), 0)));

                int miWidth = width;

                switch (this._DatePartSelected)
                {
                    case DatePart.YEAR:
                        if (string.IsNullOrEmpty(_BufferDate))
                        {
                            toString = this.Text.Substring(6, 4);
                        }
                        else
                        {
                            toString = _BufferDate;
                        }

                        // The year starts two month-steps in and is about twice a two-digit width.
                        // At 9.5 points x is 38 and the width 30; at 12 points x is 48 and the
                        // width 38.
                        x = (lonMes - separador) * 2;
                        miWidth = (miWidth - separadorWidth) * 2 + 2;
                        break;
                    case DatePart.MONTH:
                        if (string.IsNullOrEmpty(_BufferDate))
                        {
                            toString = this.Text.Substring(3, 2);
                        }
                        else
                        {
                            toString = _BufferDate;
                        }
                        // At 9.5 points the month highlight starts at 19 and is 14 wide; at 12
                        // points it starts at 24 and is 18 wide.
                        x = lonMes - separador;
                        miWidth = 14 - separadorWidth;
                        break;
                    case DatePart.DAY:
                        if (string.IsNullOrEmpty(_BufferDate))
                        {
                            toString = this.Text.Substring(0, 2);
                        }
                        else
                        {
                            toString = _BufferDate;
                        }
                        x = 0;
                        miWidth = 14 - separadorWidth;
                        break;
                }
                // The rectangle starts 2 pixels right of x and leaves 3 pixels above and below.
                // The digits are then drawn over it in the highlight text colour.
                g.FillRectangle(
                    new SolidBrush(SystemColors.Highlight), x + 2,
                    3, miWidth, this.ClientRectangle.Height - 6);
                g.DrawString(toString, this.Font, new SolidBrush(SystemColors.HighlightText), x, 3);
            }
        }

        /// <summary>
        /// Same overlay for times, with the hours at offset 0 and the minutes at offset 3 of Text.
        /// </summary>
        private void DrawTimeBufferText(Graphics g)
        {
            if (string.IsNullOrWhiteSpace(this.Text) == false && _oPropiedadesDeEstilos.tenimFoco)
            {
                string toString = string.Empty;
                int x = 0;

                int chHorario = 18;
                int width = 14;

                // chHorario is the distance to the minutes field at 9.5 points. Example at 12
                // points: 18 × 12 / 9.5 rounds to 23, so separador is −5 and the minutes highlight
                // starts at 23 instead of 18.
                int separador = chHorario - Convert.ToInt32((Math.Round(Convert.ToDouble(chHorario * this.Font.Size / 9.5f), 0)));
                int separadorWidth = width - Convert.ToInt32((Math.Round(Convert.ToDouble(width * this.Font.Size / 9.5f), 0)));

                int miWidth = width;

                switch (this._TimePartSelected)
                {
                    case TimePart.HOUR:
                        if (string.IsNullOrEmpty(_BufferDate))
                        {
                            toString = this.Text.Substring(0, 2);
                        }
                        else
                        {
                            toString = _BufferDate;
                        }
                        x = 0;
                        miWidth = miWidth - separadorWidth;
                        break;
                    case TimePart.MINUTES:
                        if (string.IsNullOrEmpty(_BufferDate))
                        {
                            toString = this.Text.Substring(3, 2);
                        }
                        else
                        {
                            toString = _BufferDate;
                        }

                        x = chHorario - separador;
                        miWidth = 14 - separadorWidth;
                        break;
                }
                g.FillRectangle(
                    new SolidBrush(SystemColors.Highlight), x + 2,
                    3, miWidth, this.ClientRectangle.Height - 6);
                g.DrawString(toString, this.Font, new SolidBrush(SystemColors.HighlightText), x, 3);
            }
        }
        #endregion draw

        #region API

        /// <summary>
        /// Declarations used to close the drop-down calendar and to post synthetic mouse clicks
        /// that open it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern int PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #endregion API

        #region DropDown CustomFormat

        /// <summary>
        /// Sends the close-calendar message synchronously to this control's handle.
        /// </summary>
        private void CloseCalendar()
        {
            SendMessage(Handle, DTM_CLOSEMONTHCAL, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Opens the drop-down by posting a left button press and release near the right edge,
        /// where the native drop-down button sits. The mouse lParam packs x in the low word and y
        /// in the high word. Example: a width of 120 and height of 24 give x 110 and y 12, so 110 +
        /// 12 × 65536 = 786542.
        /// </summary>
        private void OpenCalendar()
        {

            int x = this.Width - 10;
            int y = this.Height / 2;

            int coordenada = x + y * 65536;

            // Posted rather than sent, so the clicks are handled after the current handler
            // returns.
            PostMessage(Handle, 0x201, 1, coordenada); // WM_LBUTTONDOWN
            PostMessage(Handle, 0x202, 1, coordenada); // WM_LBUTTONUP

        }

        /// <summary>
        /// When the field shows empty, the calendar is closed, the value is set to now and the
        /// calendar is reopened through the posted clicks, so it opens on a real date. With empty
        /// values allowed, setting the value makes OnValueChanged restore the format for the
        /// current type.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            if (this.IsCustomFormatEmpty())
            {
                System.Threading.Thread.Sleep(70);
                this.CloseCalendar();
                this.Value = DateTime.Now;
                this.OpenCalendar();
            }

            // Marks the calendar open and shows the button hovered. The paint code draws a pressed
            // look while _bDroped is true.
            _bDroped = true;
            _oPropiedadesDeEstilos.buttonState = ButtonState.Normal;

            // Repaints are skipped while a style is loading, the same rule every handler follows.
            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
            base.OnDropDown(e);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            // After the calendar closes, the tracked part may no longer match the native
            // selection, so it is probed again. Refresh paints at once instead of waiting for the
            // next paint.
            base.OnCloseUp(eventargs);
            _bDroped = false;
            _oPropiedadesDeEstilos.buttonState = ButtonState.Inactive;
            SyncDatePart();

            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Refresh();
            }
        }

        #endregion DropDown CustomFormat

        #region KeyEvents

        /// <summary>
        /// Page Up, Page Down, Up and Down are marked as input keys so they reach the control's key
        /// events instead of being used for dialog navigation.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next ||
                e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }
            // Typing a digit into an empty field brings back the date format and, if the value is
            // still MinDate, sets it to now, so the digit lands in a visible date. Skipped during
            // a probe.
            if (this.AllowsFormatEmpty && !_CheckSelectedPart && IsKeyToFormatDate(e.KeyCode))
            {
                if (this.IsCustomFormatEmpty())
                {
                    SetCustomFormat(TypeFormat.DATE);
                    if (this.Value == this.MinDate)
                    {
                        this.Value = DateTime.Now;
                    }
                }
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// While a probe runs, digit characters are marked handled so the native control does not
        /// type them into a field.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (_CheckSelectedPart)
            {
                if (IsNumericKey(new KeyEventArgs((Keys)e.KeyChar)))
                {
                    //Se ignora la tecla mientras se comprueba la parte seleccionada
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Digits pressed during a probe are swallowed before the base handler sees them.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_CheckSelectedPart)
            {
                if (IsNumericKey(e))
                {
                    //Se ignora la tecla mientras se comprueba la parte seleccionada
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);

            if (!this.Enabled)
                return;

            // Space and Enter (key values 32 and 13) show the button pressed until OnKeyUp
            // releases it.
            if (e.KeyValue == 32 || e.KeyValue == 13) // space or enter
            {
                _oPropiedadesDeEstilos.buttonState = ButtonState.Pushed;
                _oPropiedadesDeEstilos.clicked = true;

                if (!_oPropiedadesDeEstilos._CargandoEstilo)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Main keyboard path when a key is released: empty-value keys, the button look, part
        /// navigation or digit buffering, then validation and moving to the next part. The order
        /// matters, because ValidateBuffer reads the buffer that BufferDate has just filled.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // A digit released during a probe is remembered in _KeyNoProcessed for OnGotFocus to
            // replay, and is not processed now.
            if (_CheckSelectedPart)
            {
                if (IsNumericKey(e))
                {
                    if (IsNumericKey(e))
                    {
                        _KeyNoProcessed = e.KeyCode;
                    }

                    e.Handled = true;
                    return;
                }
            }

            base.OnKeyUp(e);

            // Space, Delete or Backspace empty the field when allowed. Setting MinDate also keeps
            // OnValueChanged on the empty format.
            if (this.AllowsFormatEmpty && IsKeyToFormatEmpty(e.KeyCode))
            {
                this.SetCustomFormatEmpty();
                this.Value = this.MinDate;
            }


            // Space also passes the empty-value check, so with empty values allowed it both
            // empties the field and releases the button.
            if (e.KeyValue == 32 || e.KeyValue == 13) // space or enter
            {
                _oPropiedadesDeEstilos.buttonState = ButtonState.Inactive;
                _oPropiedadesDeEstilos.clicked = false;

                if (!_oPropiedadesDeEstilos._CargandoEstilo)
                {
                    this.Invalidate();
                }
            }

            // Separator and arrow keys move the tracked part and clear the buffer. Any other key
            // is offered to the digit buffer.
            if (!this.SelectPart(e))
            {
                this.BufferDate(e);
            }

            // ValidateBuffer returns true unless a completed day could not be turned into a date,
            // so moving on is skipped only in that case.
            if (this.ValidateBuffer(e))
            {
                MoveNextOnValidate(e);
            }
        }

        /// <summary>
        /// Keys that empty the control when AllowsFormatEmpty is set.
        /// </summary>
        private bool IsKeyToFormatEmpty(Keys key)
        {
            return key == Keys.Space || key == Keys.Delete || key == Keys.Back;
        }

        /// <summary>
        /// Digit keys, from the top row or the numeric pad, bring back the date format in
        /// OnPreviewKeyDown.
        /// </summary>
        private bool IsKeyToFormatDate(Keys key)
        {
            return IsNumericKey(key);
        }

        /// <summary>
        /// Once the buffer holds all the digits for its part (leading spaces trimmed), the buffer
        /// is cleared. A full day is first checked against the rest of Text. Times always pass, and
        /// nothing is checked during a probe or while the field is empty.
        /// </summary>
        private bool ValidateBuffer(KeyEventArgs e)
        {
            bool lbContinuar = true;
            if (_TypeFormat == TypeFormat.TIME)
            {
                return lbContinuar;
            }
            if (!_CheckSelectedPart && !this.IsCustomFormatEmpty())
            {
                if (!string.IsNullOrEmpty(_BufferDate))
                {
                    if (_BufferDate.TrimStart(' ').Length == _LongBufferDate)
                    {
                        if (_DatePartSelected == DatePart.DAY)
                        {
                            // The typed day is joined with the rest of Text from the first
                            // separator on, e.g. "31" + "/04/2024". If that does not parse under
                            // the current culture, one is taken from the month and the date is
                            // tried again: "31/04/2024" gives month 3 and "31/3/2024", which then
                            // sets Value and Text.
                            string dateStr = _BufferDate + this.Text.Substring(2);

                            DateTime fecha;
                            if (!DateTime.TryParse(dateStr, out fecha))
                            {
                                int lnMes = Convert.ToInt16(dateStr.Substring(3, 2)) - 1;
                                // With month 01 the decrement gives 0, so the day is rejected
                                // without a second try and the caller does not move to the next
                                // part.
                                if (lnMes != 0)
                                {
                                    string fechaStr = dateStr.Substring(0, 3) + lnMes.ToString() + dateStr.Substring(5);
                                    if (DateTime.TryParse(fechaStr, out fecha))
                                    {
                                        this.Value = fecha;
                                        this.Text = fechaStr;
                                    }
                                    else
                                    {
                                        lbContinuar = false;
                                    }
                                }
                                else
                                {
                                    lbContinuar = false;
                                }
                            }
                        }
                        // The buffer is emptied whether or not the day was accepted, so the next
                        // digit starts a new entry.
                        _BufferDate = string.Empty;
                        _SelectionMoved = false;
                    }
                }
            }

            return lbContinuar;
        }

        private bool _SelectionMoved = false;

        /// <summary>
        /// After a digit completes a part, focus moves on by synthetic keys: Right from day, month
        /// or hours, and Tab from year or minutes. Enter, Tab and Shift combinations never move.
        /// The sent Right comes back to this control's OnKeyUp as key 39, where SelectDatePart or
        /// SelectTimePart advances the tracked part and clears the buffer.
        /// </summary>
        private void MoveNextOnValidate(KeyEventArgs e)
        {
            if (e.KeyValue != 13 && e.KeyValue != 9)
            {
                if (!e.Shift)
                {
                    // Moves only when the buffer has no leading space. ValidateBuffer leaves a
                    // completed date part as an empty string, and a completed time part keeps its
                    // full digits. A half-typed part such as " 3" keeps the current selection.
                    if (this.IsNumericKey(e) && _BufferDate != null && !_BufferDate.StartsWith(" "))
                    {
                        if (_TypeFormat == TypeFormat.DATE)
                        {
                            switch (_DatePartSelected)
                            {
                                case DatePart.DAY:
                                    SendKeys.SendWait("{RIGHT}");
                                    break;
                                case DatePart.MONTH:
                                    SendKeys.SendWait("{RIGHT}");
                                    break;
                                case DatePart.YEAR:
                                    SendKeys.SendWait("{TAB}");
                                    break;
                            }
                        }
                        else
                        {
                            if (_TimePartSelected == TimePart.HOUR)
                            {
                                SendKeys.SendWait("{RIGHT}");
                            }
                            else if (_TimePartSelected == TimePart.MINUTES)
                            {
                                SendKeys.SendWait("{TAB}");
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Shifts each digit into a space-padded buffer of the part's length. Example for a year:
        /// the keys 2, 0, 2, 4 give "   2", "  20", " 202" and "2024". Once no leading space
        /// remains, further digits are ignored until the buffer is cleared.
        /// </summary>
        private void BufferDate(KeyEventArgs e)
        {
            if (this.IsNumericKey(e))
            {
                if (_TypeFormat == TypeFormat.DATE)
                {
                    if (_DatePartSelected == DatePart.YEAR)
                    {
                        _LongBufferDate = 4;
                    }
                    else
                    {
                        _LongBufferDate = 2;
                    }
                }
                else
                {
                    _LongBufferDate = 2;
                }
                if (string.IsNullOrEmpty(_BufferDate))
                {
                    // The first digit fills the last position, with _LongBufferDate − 1 spaces
                    // before it.
                    _BufferDate = new string(' ', _LongBufferDate - 1) + GetCharKey(e.KeyCode);
                }
                else
                {
                    if (_BufferDate.StartsWith(" "))
                    {
                        _BufferDate = _BufferDate.Substring(1) + GetCharKey(e.KeyCode);
                    }
                }

                if (!_oPropiedadesDeEstilos._CargandoEstilo)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Maps top-row and numeric-pad digit keys to their characters. Any other key gives a
        /// space.
        /// </summary>
        private char GetCharKey(Keys k)
        {
            switch (k)
            {
                case Keys.D0:
                    return '0';
                case Keys.D1:
                    return '1';
                case Keys.D2:
                    return '2';
                case Keys.D3:
                    return '3';
                case Keys.D4:
                    return '4';
                case Keys.D5:
                    return '5';
                case Keys.D6:
                    return '6';
                case Keys.D7:
                    return '7';
                case Keys.D8:
                    return '8';
                case Keys.D9:
                    return '9';
                case Keys.NumPad0:
                    return '0';
                case Keys.NumPad1:
                    return '1';
                case Keys.NumPad2:
                    return '2';
                case Keys.NumPad3:
                    return '3';
                case Keys.NumPad4:
                    return '4';
                case Keys.NumPad5:
                    return '5';
                case Keys.NumPad6:
                    return '6';
                case Keys.NumPad7:
                    return '7';
                case Keys.NumPad8:
                    return '8';
                case Keys.NumPad9:
                    return '9';
                default:
                    return ' ';
            }
        }

        /// <summary>
        /// A key only counts as a digit without Shift or Control, so shifted top-row keys used for
        /// separators are not buffered.
        /// </summary>
        private bool IsNumericKey(KeyEventArgs e)
        {
            if (e.Shift)
            {
                return false;
            }
            if (e.Control)
            {
                return false;
            }
            return this.IsNumericKey(e.KeyCode);
        }

        /// <summary>
        /// Numeric-pad keys are recognised by the prefix of the enum name, and top-row digits by
        /// the D0 to D9 range.
        /// </summary>
        private bool IsNumericKey(Keys key)
        {
            if (key == Keys.Shift)
            {
                return false;
            }
            return key.ToString().StartsWith("NumPad") ||
                                    key >= Keys.D0 && key <= Keys.D9;
        }

        /// <summary>
        /// Returns true when the key moved the tracked part, so OnKeyUp does not also buffer it.
        /// </summary>
        private bool SelectPart(KeyEventArgs e)
        {
            if (_TypeFormat == TypeFormat.DATE)
            {
                return this.SelectDatePart(e);
            }
            else
            {
                return this.SelectTimePart(e);
            }
        }
        /// <summary>
        /// Función que determina si hay que manejar el teclado
        /// </summary>
        /// <param name="e"></param>
        /// <returns>Tecla de dirección = True</returns>
        private bool SelectDatePart(KeyEventArgs e)
        {
            // Right arrow (39), the period, comma, minus, decimal and divide keys, and Shift with
            // the 7 key all advance one part, wrapping from year to day. Left arrow (37) goes back
            // one part, wrapping from day to year. Each move clears the buffer.
            int suma = 1;

            //puntos y guiones
            if (e.KeyValue == 39 ||
                e.KeyValue == 190 ||
                e.KeyValue == 188 ||
                e.KeyValue == 189 ||
                e.KeyValue == 110 ||
                e.KeyValue == 111 ||
                (e.Shift && e.KeyValue == 55))
            {
                _BufferDate = string.Empty;
                // Example: YEAR is 2, and (2 + 1) % 3 gives 0, which is DAY.
                this._DatePartSelected = (DatePart)(((int)this._DatePartSelected + suma) % 3);

                if (!_oPropiedadesDeEstilos._CargandoEstilo)
                {
                    this.Invalidate();
                }
                return true;
            }

            if (e.KeyValue == 37)
            {
                suma = -1;
                _BufferDate = string.Empty;
                int parte = (int)(this._DatePartSelected) + suma;
                // From DAY, 0 − 1 is −1, which is replaced by 2, which is YEAR.
                this._DatePartSelected = (DatePart)(parte < 0 ? 2 : parte);
                if (!_oPropiedadesDeEstilos._CargandoEstilo)
                {
                    this.Invalidate();
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Función que determina si hay que manejar el teclado
        /// </summary>
        /// <param name="e"></param>
        /// <returns>Tecla de dirección = True</returns>
        private bool SelectTimePart(KeyEventArgs e)
        {
            // Same keys for times, cycling between hours and minutes with modulo 2.
            int suma = 1;

            //puntos y guiones
            if (e.KeyValue == 39 ||
                e.KeyValue == 190 ||
                e.KeyValue == 188 ||
                e.KeyValue == 189 ||
                e.KeyValue == 110 ||
                e.KeyValue == 111 ||
                (e.Shift && e.KeyValue == 55))
            {
                _BufferDate = string.Empty;
                this._TimePartSelected = (TimePart)(((int)this._TimePartSelected + suma) % 2);

                if (!_oPropiedadesDeEstilos._CargandoEstilo)
                {
                    this.Invalidate();
                }
                return true;
            }

            if (e.KeyValue == 37)
            {
                suma = -1;
                _BufferDate = string.Empty;
                int parte = (int)(this._TimePartSelected) + suma;
                // From HOUR, −1 becomes 1, which is MINUTES.
                this._TimePartSelected = (TimePart)(parte < 0 ? 1 : parte);
                if (!_oPropiedadesDeEstilos._CargandoEstilo)
                {
                    this.Invalidate();
                }
                return true;
            }
            return false;
        }
        #endregion KeyEvents

        #region MouseEvents

        /// <summary>
        /// Repaints so the button can change its look while the pointer is over the control.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }
        /// <summary>
        /// Leaving the control always returns the button to its inactive look.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _oPropiedadesDeEstilos.buttonState = ButtonState.Inactive;
            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// A press on the button shows it pressed. When the left press lands on the text instead,
        /// TenimMouse probes the selected part, since the click may have selected another field.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.TenimMouse(e))
            {
                _oPropiedadesDeEstilos.buttonState = ButtonState.Pushed;
                _oPropiedadesDeEstilos.clicked = true;
            }

            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Release only updates the hover look; no probe is made on release.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.TenimMouse(e, false);
            _oPropiedadesDeEstilos.clicked = false;
            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hit-tests the pointer against the rightmost lnButtonWidth pixels. It sets the button
        /// state to Normal (hover) inside and Inactive outside, and returns whether the pointer is
        /// inside. Example: a width of 120 with the wide button tests from x 86 on.
        /// </summary>
        private bool TenimMouse(MouseEventArgs e, bool syncDatePart = true)
        {
            bool lbCambiadoEstado = false;
            Rectangle _oRectangle = this.ClientRectangle;
            _oRectangle.X += (_oRectangle.Width - lnButtonWidth);
            Rectangle _oRectangleMouse = new Rectangle(
                e.Location.X, e.Y, 1, 1);
            if (_oRectangle.IntersectsWith(_oRectangleMouse))
            {
                _oPropiedadesDeEstilos.buttonState = ButtonState.Normal;
                lbCambiadoEstado = true;
            }
            else
            {
                _oPropiedadesDeEstilos.buttonState = ButtonState.Inactive;
                lbCambiadoEstado = false;
            }
            // A left press outside the button, when syncDatePart is true, resynchronises the
            // tracked part and drops any half-typed digits.
            if (e.Button == MouseButtons.Left && !lbCambiadoEstado && syncDatePart)
            {
                this.SyncDatePart();
                _BufferDate = string.Empty;
            }

            return lbCambiadoEstado;
        }

        /// <summary>
        /// Moving the pointer updates the hover state without probing.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.TenimMouse(e, false);
            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }

        //Cabecera de las notificaciones WM_NOTIFY que recibe el DateTimePicker
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int Code;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_REFLECT + WM_NOTIFY)
            {
                NMHDR dtpHandle = (NMHDR)m.GetLParam(typeof(NMHDR));
            }

            base.WndProc(ref m);
        }

        #endregion MouseEvents

        #region Control

        /// <summary>
        /// Sets the focus flag that painting uses for the focus border and the selected-part
        /// highlight, then types any digit held back during a probe.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _oPropiedadesDeEstilos.tenimFoco = true;

            if (_KeyNoProcessed != null)
            {
                // The pending key is sent as its character, so it now goes through the normal key
                // path with no probe running.
                SendKeys.SendWait(GetCharKey(_KeyNoProcessed.Value).ToString());
                _KeyNoProcessed = null;
            }

            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// On entry the tracked part is probed and reset to the first part, with a guard against
        /// re-entry.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _oPropiedadesDeEstilos.tenimFoco = true;
            ValidateSelectedPart();
        }

        /// <summary>
        /// Losing focus discards half-typed digits and resets the focus and button looks, so the
        /// next visit starts with an empty buffer.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            _BufferDate = string.Empty;
            _SelectionMoved = false;
            _oPropiedadesDeEstilos.tenimFoco = false;
            _oPropiedadesDeEstilos.buttonState = ButtonState.Inactive;

            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// A disabled control shows a flat button. Enabling it returns the button to the inactive
        /// look.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (this.Enabled)
                _oPropiedadesDeEstilos.buttonState = ButtonState.Inactive;
            else
                _oPropiedadesDeEstilos.buttonState = ButtonState.Flat;

            if (!_oPropiedadesDeEstilos._CargandoEstilo)
            {
                this.Invalidate();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        #endregion

        #region Events

        /// <summary>
        /// With empty values allowed, MinDate switches to the single-space format and any other
        /// value restores the format for the current type. Probes set _lIgnoreValuechanged, so
        /// their temporary values neither change the format nor raise ValueChanged.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (this._lIgnoreValuechanged)
            {
                return;
            }
            if (this.AllowsFormatEmpty && this.Value == this.MinDate)
            {
                this.SetCustomFormatEmpty();
            }
            else if (this.AllowsFormatEmpty)
            {
                SetCustomFormat(this._TypeFormat);
            }

            base.OnValueChanged(eventargs);
        }

        #endregion

        #region SelectedPart

        /// <summary>
        /// Runs SelectDayPart with the probe guard raised, and returns at once if a probe is
        /// already running.
        /// </summary>
        private void ValidateSelectedPart()
        {
            if (_CheckSelectedPart)
            {
                return;
            }
            _CheckSelectedPart = true;
            this.SelectDayPart();
            _CheckSelectedPart = false;
        }

        /// <summary>
        /// Walks up the parent chain, at any depth, to find whether the control is hosted in a
        /// DataGridView.
        /// </summary>
        private bool IsInGrid()
        {
            for (Control thisControl = this.Parent; thisControl != null; thisControl = thisControl.Parent)
            {
                if (thisControl is DataGridView)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For dates, and only inside a grid, switches Format to Long and back to the stored custom
        /// format, then records the day as selected. For times, probes the selection, sends Left
        /// when minutes are selected and records hours.
        /// </summary>
        private void SelectDayPart()
        {
            if (_TypeFormat == TypeFormat.DATE)
            {
                string formatoAntiguo = _CustomFormat;
                if (IsInGrid())
                {
                    this.Format = DateTimePickerFormat.Long;
                    this.SetCustomFormat(formatoAntiguo);
                    _DatePartSelected = DatePart.DAY;
                }

            }
            else
            {
                _TimePartSelected = GetRealTimePartSelected();
                if (_TimePartSelected == TimePart.MINUTES)
                {
                    SendKeys.SendWait("{LEFT}");
                }

                // Hours is recorded whatever the probe found, since Left from minutes lands on
                // hours.
                _TimePartSelected = TimePart.HOUR;

            }
        }

        /// <summary>
        /// Same as SelectDayPart, except that the date reset is done whether or not the control is
        /// in a grid.
        /// </summary>
        private void ForceSelectDayPart()
        {
            if (_TypeFormat == TypeFormat.DATE)
            {
                string formatoAntiguo = _CustomFormat;
                this.Format = DateTimePickerFormat.Long;
                this.SetCustomFormat(formatoAntiguo);
                _DatePartSelected = DatePart.DAY;
            }
            else
            {
                _TimePartSelected = GetRealTimePartSelected();
                if (_TimePartSelected == TimePart.MINUTES)
                {
                    SendKeys.SendWait("{LEFT}");
                }

                _TimePartSelected = TimePart.HOUR;

            }
        }

        /// <summary>
        /// Probes the native selection only when the control can and does contain focus and the
        /// field is not empty. The probe sends keys to the focused window and needs a visible value
        /// to change.
        /// </summary>
        protected void SyncDatePart()
        {

            if (this.CanFocus && this.ContainsFocus)
            {
                if (!this.IsCustomFormatEmpty())
                {
                    if (_TypeFormat == TypeFormat.DATE)
                    {
                        _DatePartSelected = GetRealDatePartSelected();
                    }
                    else
                    {
                        _TimePartSelected = GetRealTimePartSelected();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the selected date field by its effect: Up is sent, and the change in Value shows
        /// which field moved. If nothing changed, Right and then Up are sent to try the next field.
        /// Value is then restored, while the flags keep the key handlers and OnValueChanged out of
        /// the way.
        /// </summary>
        private DatePart GetRealDatePartSelected()
        {
            DatePart lnDatePart = DatePart.DAY;

            _CheckSelectedPart = true;
            _lIgnoreValuechanged = true;
            DateTime dtFechaReal = this.Value;
            // In a grid with the calendar open no keys are sent, so the difference stays zero and
            // the result is DAY.
            if (!this.IsInGrid() || _bDroped == false)
            {
                SendKeys.SendWait("{UP}");
            }
            TimeSpan tsResultado = this.Value - dtFechaReal;
            if (tsResultado == TimeSpan.Zero && this.CanFocus)
            {
                if (!this.IsInGrid() || _bDroped == false)
                {
                    SendKeys.SendWait("{RIGHT}");
                    SendKeys.SendWait("{UP}");
                    tsResultado = this.Value - dtFechaReal;
                }
            }
            if (_TypeFormat == TypeFormat.DATE)
            {
                // Examples: 15/03/2024 with the day selected becomes 16/03/2024, one day apart, so
                // DAY. With the month selected it becomes 15/04/2024, in the same year, so MONTH.
                // With the year selected it becomes 15/03/2025, so YEAR. Any change that keeps
                // both month and year also counts as DAY.
                if (Math.Abs(tsResultado.Days) == 1 || dtFechaReal.Month == this.Value.Month && dtFechaReal.Year == this.Value.Year)
                {
                    lnDatePart = DatePart.DAY;
                }
                else if (dtFechaReal.Year != this.Value.Year)
                {
                    lnDatePart = DatePart.YEAR;
                }
                else
                {
                    lnDatePart = DatePart.MONTH;
                }
            }

            // Value is set back while _lIgnoreValuechanged is true, so the format and ValueChanged
            // are left untouched.
            this.Value = dtFechaReal;
            _lIgnoreValuechanged = false;
            _CheckSelectedPart = false;

            return lnDatePart;
        }

        /// <summary>
        /// Same probe for times: a change in hours means the hour field, and anything else means
        /// minutes. Example: 10:15 becomes 11:15 with hours selected, giving HOUR, and 10:16 with
        /// minutes selected, giving MINUTES. Unlike the date probe, keys are sent even inside a
        /// grid.
        /// </summary>
        private TimePart GetRealTimePartSelected()
        {
            TimePart lnTimePart = TimePart.HOUR;

            _CheckSelectedPart = true;
            _lIgnoreValuechanged = true;
            DateTime dtFechaReal = this.Value;
            SendKeys.SendWait("{UP}");
            TimeSpan tsResultado = this.Value - dtFechaReal;
            if (tsResultado == TimeSpan.Zero && this.CanFocus)
            {
                SendKeys.SendWait("{RIGHT}");
                SendKeys.SendWait("{UP}");
                tsResultado = this.Value - dtFechaReal;
            }

            if (this._TypeFormat == TypeFormat.TIME)
            {
                if (Math.Abs(tsResultado.Hours) > 0)
                {
                    lnTimePart = TimePart.HOUR;
                }
                else
                {
                    lnTimePart = TimePart.MINUTES;
                }
            }

            this.Value = dtFechaReal;
            _lIgnoreValuechanged = false;
            _CheckSelectedPart = false;

            return lnTimePart;
        }

        #endregion SelectedPart

        #region MinValue

        /// <summary>
        /// Enables empty values for bindings whose source property is a nullable DateTime, found by
        /// reflection on the data source's type using the binding member name. Returns without
        /// change when the type has no such property.
        /// </summary>
        private void SetFormatEmptyFromBinding(Binding loBinding)
        {
            if (loBinding == null)
            {
                return;
            }
            string propertyname = loBinding.BindingMemberInfo.BindingMember;

            object dataobject = loBinding.DataSource;

            System.Reflection.PropertyInfo oProperty = dataobject.GetType().GetProperty(propertyname);
            if (oProperty == null)
            {
                return;
            }
            // Only Nullable<DateTime> passes: IsAssignableFrom accepts both DateTime and
            // DateTime?, and the generic check excludes plain DateTime.
            if (oProperty.PropertyType.IsAssignableFrom(typeof(DateTime)) && oProperty.PropertyType.IsGenericType && oProperty.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                this.AllowsFormatEmpty = true;
                if (oProperty.GetValue(dataobject, null) == null)
                {
                    this.SetCustomFormatEmpty();
                }
                // Handlers are removed before being added, so a binding seen twice still gets each
                // handler once.
                loBinding.Parse -= this.ConvertToNullableValue;
                loBinding.Format -= this.ConvertToMinValue;
                loBinding.Parse += this.ConvertToNullableValue;
                loBinding.Format += this.ConvertToMinValue;
            }
        }

        /// <summary>
        /// Format handler, from data source to control. A null source value becomes " " when the
        /// control's first binding is on Text, and MinDate otherwise, which OnValueChanged then
        /// shows as empty.
        /// </summary>
        private void ConvertToMinValue(object sender, ConvertEventArgs e)
        {
            ewdatetimebase datetimecontrol = (ewdatetimebase)((Binding)sender).Control;
            DateTime minValue = datetimecontrol.MinDate;

            if (e.Value == null)
            {
                if (e.Value is string)
                {
                    e.Value = " ";
                }
                else if (datetimecontrol.DataBindings[0].PropertyName == "Text")
                {
                    e.Value = " ";
                }
                else
                {
                    e.Value = minValue;
                }
            }
        }

        /// <summary>
        /// Parse handler, from control to data source. Blank text becomes null, other text is
        /// parsed, and a DateTime equal to MinDate also becomes null, so the empty display maps
        /// back to null.
        /// </summary>
        private void ConvertToNullableValue(object sender, ConvertEventArgs e)
        {
            ewdatetimebase datetimecontrol = (ewdatetimebase)((Binding)sender).Control;
            DateTime minValue = datetimecontrol.MinDate;
            DateTime convertedValue = new DateTime();
            if (e.Value is string)
            {
                if (string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    e.Value = null;
                    return;
                }
                // DateTime.Parse throws on text it cannot read as a date under the current
                // culture.
                convertedValue = DateTime.Parse(e.Value.ToString());
            }
            else
            {
                convertedValue = (DateTime)e.Value;
            }

            if (convertedValue == minValue)
            {
                e.Value = null;
            }
        }
        #endregion MinValue


        #region FormatDate

        /// <summary>
        /// Records the format type and applies the global date or time pattern. For dates the
        /// tracked part is then resynchronised. Any unlisted value falls back to the date pattern.
        /// </summary>
        public void SetCustomFormat(TypeFormat type)
        {
            this._TypeFormat = type;
            switch (type)
            {
                case TypeFormat.DATE:
                    SetCustomFormat(EW_GLOBAL._CustomFormatDate);
                    this.SyncDatePart();
                    break;
                case TypeFormat.TIME:
                    SetCustomFormat(EW_GLOBAL._CustomFormatTime);
                    break;
                default:
                    SetCustomFormat(EW_GLOBAL._CustomFormatDate);
                    this.SyncDatePart();
                    break;
            }
        }

        /// <summary>
        /// A single space counts as whitespace, so IsCustomFormatEmpty reports the field as empty
        /// and the picker shows only that space.
        /// </summary>
        public void SetCustomFormatEmpty()
        {
            this.SetCustomFormat(" ");
        }

        public bool IsCustomFormatEmpty()
        {
            return String.IsNullOrWhiteSpace(this._CustomFormat);
        }

        private void SetCustomFormat(string customFormat)
        {
            this._CustomFormat = customFormat;
            this.SetInternalCustomFormat();
        }

        /// <summary>
        /// Applies the stored format again without changing it. Nothing happens before a format has
        /// been stored.
        /// </summary>
        private void SetCustomFormat()
        {
            if (!String.IsNullOrEmpty(this._CustomFormat))
            {
                this.SetInternalCustomFormat();
            }
        }

        /// <summary>
        /// Format must be Custom for CustomFormat to be shown. An empty string leaves the current
        /// format as it is.
        /// </summary>
        private void SetInternalCustomFormat()
        {
            if (!String.IsNullOrEmpty(this._CustomFormat))
            {
                this.Format = DateTimePickerFormat.Custom;
                this.CustomFormat = this._CustomFormat;
            }
        }
        #endregion FormatDate
    }

    #endregion
}
