/*
 * Holds the appearance settings of a grid combo control, plus a reference to that control, as an
 * object that the property grid shows as an expandable node via ExpandableObjectConverter. Each
 * setting is a pair of fields, a current value and a default, both set to the same literal, so a
 * new instance starts with every setting equal to its default. It also declares native GDI entry
 * points for making rounded-rectangle regions and releasing GDI objects, and some public state
 * flags.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brinoria.objetos
{
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public partial class StylePropertiesGridCombo : IStyleProperties
    {
        /// <summary>
        /// Typed dynamic, so any member used on the control is bound at run time, and a wrong name
        /// fails only when that line runs. The constructor sets it from its argument without a type
        /// or null check.
        /// </summary>
        private dynamic _oControl = null;

        /// <summary>
        /// Public fields rather than properties, so any code can set them directly with no change
        /// notification.
        /// </summary>
        public bool tenimFoco = false;

        public bool clicked = false;

        /// <summary>
        /// Internal, so only code in this assembly can set it.
        /// </summary>
        internal bool _CargandoEstilo = false;

        /// <summary>
        /// Returns a handle to a new GDI region. Each handle must later be passed to DeleteObject,
        /// or the process leaks GDI handles.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect, // x-coordinate of upper-left corner
            int nTopRect, // y-coordinate of upper-left corner
            int nRightRect, // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        /// <summary>
        /// Releases a GDI object such as a region from CreateRoundRectRgn, and returns false if the
        /// handle is not valid.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Starts as Inactive until other code assigns a different ButtonState.
        /// </summary>
        public ButtonState buttonState = ButtonState.Inactive;
        private bool _bShowKeyboardCues = false;

        /// <summary>
        /// Accepts any object, including null, which is kept as is in _oControl.
        /// </summary>
        public StylePropertiesGridCombo(Object toControl)
        {
            _oControl = toControl;
        }

        /// <summary>
        /// From here on, each setting is a current field followed by its Default twin, and both
        /// start with the same value.
        /// </summary>
        private bool _bAplicarEstilos = true;
        private bool _bDefaultAplicarEstilos = true;

        /// <summary>
        /// Stored as an int, while the gradient distance and angle below are floats.
        /// </summary>
        private int _nRadioRedondeo = 3;
        private int _nDefaultRadioRedondeo = 3;

        private float _nDistanciaDegradado = 0;
        private float _nDefaultDistanciaDegradado = 0;

        private float _nAnguloDegradado = 90f;
        private float _nDefaultAnguloDegradado = 90f;

        private _EstilosDeBorde _eEstiloDeBorde = _EstilosDeBorde.Flat;
        private _EstilosDeBorde _eDefaultEstiloDeBorde = _EstilosDeBorde.Flat;

        private _EstilosDeBotones _eEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
        private _EstilosDeBotones _eDefaultEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;

        private Color _eColorFondoClaro = SystemColors.ButtonFace;
        private Color _eDefaultColorFondoClaro = SystemColors.ButtonFace;

        private Color _eColorFondoOscuro = SystemColors.ButtonShadow;
        private Color _eDefaultColorFondoOscuro = SystemColors.ButtonShadow;

        private Color _eColorBorde = SystemColors.ActiveBorder;
        private Color _eDefaultColorBorde = SystemColors.ActiveBorder;

        private Color _eColorResalte = Color.White;
        private Color _eDefaultColorResalte = Color.White;

        private Color _eColorFondoClaroMouseMove = SystemColors.Control;
        private Color _eDefaultColorFondoClaroMouseMove = SystemColors.Control;

        private Color _eColorFondoOscuroMouseMove = SystemColors.ControlDarkDark;
        private Color _eDefaultColorFondoOscuroMouseMove = SystemColors.ControlDarkDark;

        private Color _eColorFondoClaroMouseDown = SystemColors.Control;
        private Color _eDefaultColorFondoClaroMouseDown = SystemColors.Control;

        private Color _eColorFondoOscuroMouseDown = SystemColors.ControlDark;
        private Color _eDefaultColorFondoOscuroMouseDown = SystemColors.ControlDark;

        private Color _eColorTransparenteImagen = Color.Purple;
        private Color _eDefaultColorTransparenteImagen = Color.Purple;

        private Color _eColorFuente = SystemColors.ControlText;
        private Color _eDefaultColorFuente = SystemColors.ControlText;

        private Color _eColorLiniaGrafica = Color.Black;
        private Color _eDefaultColorLiniaGrafica = Color.Black;

        private Color _eColorOscuroGrafica = Color.Green;
        private Color _eDefaultColorOscuroGrafica = Color.Green;

        private Color _eColorClaroGrafica = Color.White;
        private Color _eDefaultColorClaroGrafica = Color.White;

        private Color _eColorDisabled = SystemColors.ControlLight;
        private Color _eDefaultColorDisabled = SystemColors.ControlLight;

        private Color _eColorFuenteDisabled = SystemColors.GrayText;
        private Color _eDefaultColorFuenteDisabled = SystemColors.GrayText;
    }
}
