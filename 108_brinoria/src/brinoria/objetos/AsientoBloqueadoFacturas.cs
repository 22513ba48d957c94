// Written from its caller (the entries screen frmAsientos, which gives it the entry shown): no
// file held it.
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Aviso de asiento bloqueado por sus facturas: se muestra, con el mensaje y la ayuda del
    /// asiento, sólo cuando el asiento no se puede editar por pantalla.
    /// </summary>
    public class AsientoBloqueadoFacturas : ewlabel
    {
        private object _oAsiento = null;
        private readonly ToolTip _oToolTip = new ToolTip();

        [Browsable(false), DefaultValue(null)]
        public object _Asiento
        {
            get { return _oAsiento; }
            set
            {
                _oAsiento = value;
                _Refresh();
            }
        }

        public void _Refresh()
        {
            brinoria.contabilidad.Asientos loAsiento = _oAsiento as brinoria.contabilidad.Asientos;
            string lcMensaje = string.Empty;
            string lcToolTip = string.Empty;
            bool lbBloqueado = loAsiento != null && loAsiento._AsientoBloqueadoFacturas(ref lcMensaje, ref lcToolTip);

            if (lbBloqueado)
            {
                Text = lcMensaje;
                _oToolTip.SetToolTip(this, lcToolTip);
            }
            else
            {
                _oToolTip.SetToolTip(this, string.Empty);
            }
            Visible = lbBloqueado;
        }
    }
}
