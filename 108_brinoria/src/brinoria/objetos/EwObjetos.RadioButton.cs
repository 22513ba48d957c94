/*
 * Provides RadioButton and button variants that take their colours from an ewbuttonEstilosBase
 * style object. ewradiobutton owns the style object and sets ForeColor from it before the base
 * paint. It can also copy itself by reflection. ewradiobuttonTabMante builds on it as a tab: at
 * run time it loads the named tab style and cannot be selected through focus. It draws a 2 px
 * underline in the selected colour when checked, or in the hover colour while the mouse is over
 * it. ewbuttonTabMante loads the same named style onto an ewbutton.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using brinoria.db;
using brinoria.interficies;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.objetos
{
    public class ewradiobuttonTabMante : ewradiobutton
    {
        #region Private properties
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; OnPaint reads it to decide whether an
        /// unchecked tab gets the hover underline.
        /// </summary>
        private bool _MouseEntering { get; set; } = false;
        #endregion

        #region Constructor

        public ewradiobuttonTabMante()
        {
            if (EW_GLOBAL._EsEjecutable)
            {
                // The base constructor has already created the style object, so loading the named
                // style here only replaces its settings; at design time the default style stays.
                _PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btTabsMantes");

                // Without Selectable the tab is not a focus target, which also keeps the focus cue
                // of a selected control off it.
                this.SetStyle(ControlStyles.Selectable, false);
            }
        }
        #endregion

        #region OVERRIDES
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paints first so the underline is drawn on top of it.
            base.OnPaint(e);

            // A checked tab always shows the selected underline; an unchecked one shows the hover
            // underline only while the mouse is over it, and otherwise none.
            if (Checked == true)
            {
                DrawFocus(e);
            }
            else
            {
                if (_MouseEntering)
                {
                    DrawEnter(e);
                }
            }
        }
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            _MouseEntering = true;
            base.OnMouseEnter(eventargs);

            // Hover and press colours are set to transparent, so the underline drawn in OnPaint is
            // the only visual change from the mouse.
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            Cursor = Cursors.Hand;
        }
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            _MouseEntering = false;
            base.OnMouseLeave(eventargs);
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region PRivate methods
        private void DrawFocus(PaintEventArgs e)
        {
            using (Pen pen = new Pen(_PropiedadesDeEstilos._ColorUnderlineSelected))
            {
                // Both underline methods use a 2 px pen; only the colour taken from the style
                // object differs.
                pen.Width = 2;
                DrawUnderline(pen, e.Graphics);

            }
        }

        private void DrawEnter(PaintEventArgs e)
        {
            using (Pen pen = new Pen(_PropiedadesDeEstilos._ColorUnderlineEntering))
            {
                pen.Width = 2;
                DrawUnderline(pen, e.Graphics);

            }
        }

        private void DrawUnderline(Pen pen, Graphics g)
        {
            Rectangle rect = ClientRectangle;
            // Bottom is one past the last row, so the line sits on the last visible row: for a
            // client height of 30 it is drawn at y = 29.
            g.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);

        }
        #endregion
    }
    public class ewbuttonTabMante : ewbutton
    {
        public ewbuttonTabMante()
        {
            if (EW_GLOBAL._EsEjecutable)
            {
                // The same named style as ewradiobuttonTabMante, loaded only at run time so the
                // designer shows the default style.
                _PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btTabsMantes");
            }
        }
    }
    public class ewradiobutton : RadioButton
    {

        #region PropEstilos
        ewbuttonEstilosBase _oPropiedadesDeEstilos;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Apariencia"),
        System.ComponentModel.DisplayName("Propiedades del estilo")]
        public ewbuttonEstilosBase _PropiedadesDeEstilos
        {
            get { return _oPropiedadesDeEstilos; }
            set
            {
                _oPropiedadesDeEstilos = value;
            }
        }
        #endregion

        /// <summary>
        /// bool para saber si se puede cambiar el estilo aplicado desde el diseñador
        /// </summary>
        bool _bCanChangeStyle;
        /// <summary>
        /// Permitir cambiar el estilo aplicado desde el diseñador.
        /// </summary>
        [System.ComponentModel.Bindable(false),
        System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Permitir cambiar los estilos dentro de un form satelite."),
        System.ComponentModel.Localizable(false),
        System.ComponentModel.Browsable(true)]
        public bool _CanChangeStyle
        {
            get
            {
                return _bCanChangeStyle;
            }
            set
            {
                _bCanChangeStyle = value;
            }
        }

        #region Constructor
        public ewradiobutton()
        {

            // Created in the constructor, so OnPaint can rely on it existing, and every clone gets
            // its own instance.
            _oPropiedadesDeEstilos = new ewbuttonEstilosBase(this, string.Empty, "brinoria.objetos.ewlabel");

        }
        #endregion


        #region OnPaint
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Same guard as the other styled controls: nothing is changed while a profile or style
            // is loading or being applied, while the control is hidden or at design time. The flag
            // set around ForeColor makes any paint raised by that assignment skip the block.
            if (!FUNCIONESESTILOS._CargandoPerfil && this.Visible && !_PropiedadesDeEstilos._CargandoEstilo && !_PropiedadesDeEstilos._AplicandoEstilo && EW_GLOBAL._EsEjecutable)
            {
                if (_PropiedadesDeEstilos._AplicarEstilos)
                {
                    _PropiedadesDeEstilos._AplicandoEstilo = true;
                    this.ForeColor = _PropiedadesDeEstilos._ColorFuente;
                    _PropiedadesDeEstilos._AplicandoEstilo = false;
                }
                else
                    this.ForeColor = _PropiedadesDeEstilos._oDefaultColorFuente;
            }

            base.OnPaint(e);
        }
        #endregion

        #region public ewradiobutton _Clonar() : Retorna una copia así mísma

        /// <summary>
        /// Retorna una copia así mísma
        /// </summary>
        /// <returns></returns>
        public ewradiobutton _Clonar()
        {
            // Copies every public writable property except WindowTarget and the style object onto
            // a fresh instance. There is no per-property error handling here, so an exception from
            // any setter ends the copy.
            System.Reflection.PropertyInfo[] pinfoPropiedades = typeof(ewradiobutton).GetProperties();
            ewradiobutton oRadioButton = new ewradiobutton();
            foreach (System.Reflection.PropertyInfo pi in pinfoPropiedades)
            {
                if (pi.CanWrite)
                {
                    if (pi.Name != "WindowTarget" && pi.Name != "_PropiedadesDeEstilos")
                    {
                        pi.SetValue(oRadioButton, pi.GetValue(this, null), null);
                    }
                }
            }
            return oRadioButton;
        }
        #endregion
    }
}
