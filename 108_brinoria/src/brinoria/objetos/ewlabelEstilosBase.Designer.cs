using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewlabelEstilosBase : EstilosBase
    {
        public ewlabelEstilosBase(Control toControl, string tcNombreEstilo="") : base(toControl, tcNombreEstilo, "brinoria.objetos.ewlabel")
        {
            if (_Control != null)
            {
                _Control.ForeColorChanged += new EventHandler(this._Control_ForeColorChanged);
            }
        }

        public override bool _AplicarEstilo(PaintEventArgs e = null)
        {
            if (global.EW_GLOBAL._EsEjecutable == true)
            {
                if (_AplicarEstilos)
                {
                    _AplicandoEstilo = true;
                    _Control.ForeColor = _ColorFuente;
                    _AplicandoEstilo = false;
                }
                else
                {
                    _Control.ForeColor = this._oDefaultColorFuente;
                }
            }

            return true;
        }

        private void _Control_BackColorChanged(object sender, EventArgs e)
        {
            if (_AplicandoEstilo == false)
            {
                _oDefaultColorFondo = (Color)_Control.BackColor;
                _AplicarEstilo(null);
            }
        }

        private void _Control_ForeColorChanged(object sender, EventArgs e)
        {
            if (_AplicandoEstilo == false)
            {
                _oDefaultColorFuente = (Color)_Control.ForeColor;
                _AplicarEstilo(null);
            }
        }
    }
}
