/*
 * Keeps a control's text and background colours in line with a style, falling back to the colours
 * the control was last given directly. Colour-change events on the control record those fallback
 * colours and then reapply the style. The fallbacks are only recorded while no style colour is
 * being written.
 */
using brinoria.formul;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewcheckedlistboxEstilosBase : EstilosBase
    {
        /// <summary>
        /// Source of the text colour and of one of the two switches that decide whether that colour
        /// is styled.
        /// </summary>
        ewlabel _oLabel = new ewlabel();
        /// <summary>
        /// Supplies the starting background colour and the only switch that decides whether the
        /// background is styled.
        /// </summary>
        brinoria.formul.FormBase loFormBase = new brinoria.formul.FormBase();
        
        //Métodos relacionados con EwClass_PropStyles, en el prg Crear_Propiedades.prg
        #region PropiedadesDelEstilo.
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(System.Drawing.Color), "Window")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [Localizable(false)]
        [DisplayName("Color del fondo")]
        public System.Drawing.Color _ColorFondo
        {
            get
            {
                return _eColorFondo;
            }

            // Reapplies at once, so a new background shows without waiting for another colour
            // event.
            set
            {
                _eColorFondo = value;
                _AplicarEstilo();
            }
        }
        System.Drawing.Color _eColorFondo = System.Drawing.SystemColors.Window;


        #endregion PropiedadesDelEstilo.


        #region Programa para inicializar el estilo
        /// <summary>
        /// Handlers are attached before the two colour assignments below, so those assignments can
        /// pass through them, record the defaults and apply the style.
        /// </summary>
        public ewcheckedlistboxEstilosBase(System.Windows.Forms.Control toControl, string tcNombreEstilo = "")
            : base(toControl, tcNombreEstilo, "brinoria.objetos.ewbutton")
        {
            if (_Control != null)
            {
                _Control.Font = new System.Drawing.Font("Segoe UI", 9.5F);

                _Control.ForeColorChanged += new System.EventHandler(_Control_ForeColorChanged);

                _Control.BackColorChanged += new System.EventHandler(_Control_BackColorChanged);

                _Control.ForeColor = _oLabel._PropiedadesDeEstilos._ColorFuente;
                _Control.BackColor = loFormBase._BackColor;
            }
        }


        void _Control_ForeColorChanged(object sender, EventArgs e)
        {
            // While a style colour is being written, the new value is not stored as the fallback
            // colour.
            if (_AplicandoEstilo == false)
            {
                _oDefaultColorFuente = _Control.ForeColor;
            }

            _AplicarEstilo();
        }

        void _Control_BackColorChanged(object sender, EventArgs e)
        {
            if (_AplicandoEstilo == false)
            {
                _oDefaultColorFondo = _Control.BackColor;
            }

            _AplicarEstilo();
        }


        public override bool _AplicarEstilo(System.Windows.Forms.PaintEventArgs e = null)
        {
            // Outside an executable run, or while a style is still loading, nothing changes and
            // true is still returned.
            if (EW_GLOBAL._EsEjecutable == false)
            {
                return true;
            }

            if (this._CargandoEstilo == true)
            {
                return true;
            }

            // The styled text colour needs both this style's switch and the label's switch;
            // otherwise the recorded default is restored.
            if (this._AplicarEstilos == true && _oLabel._PropiedadesDeEstilos._AplicarEstilos == true)
            {
                _AplicandoEstilo = true;
                this._Control.ForeColor = _ColorFuente;
                _AplicandoEstilo = false;
            }
            else
            {
                this._Control.ForeColor = _oDefaultColorFuente;
            }

            // For example, if the form base switch is off, the background goes back to the last
            // colour set directly.
            if (loFormBase._AplicarEstilos == true)
            {
                _AplicandoEstilo = true;
                _Control.BackColor = _ColorFondo;
                _AplicandoEstilo = false;
            }
            else
            {
                _Control.BackColor = _oDefaultColorFondo;
            }

            return true;
        }
        #endregion Programa para inicializar el estilo

    }
    
}
