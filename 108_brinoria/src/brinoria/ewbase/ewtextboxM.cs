/*
 * Text box that drives a grid column's linked buttons from the keyboard. F4 opens the browser, and
 * when the browser is accepted the chosen code is copied into the text. F5 passes the current text
 * to the maintenance button and clicks it. Both keys do nothing until _ewCampoTRel is set.
 */
using brinoria.botones;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    public class ewtextboxM : ewtextbox
    {
        public ewCampoTRel _ewCampoTRel;
        private string _cdataMember;
        public string _Binding_dataMember
        {
            get { return _cdataMember; }
            set { _cdataMember = value; }
        }

        public ewtextboxM()
        {
            this.KeyUp += new KeyEventHandler(ewtextboxM_KeyUp);
        }
        private bool _b_Browser__Click_After;
        private void _Browser__Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                this.Text = _ewCampoTRel._Browser._Codigo;
            }
        }
        private void ewtextboxM_KeyUp(object sender, KeyEventArgs e)
        {
            if (_ewCampoTRel != null)
            {
                if (e.KeyCode == Keys.F4 && _ewCampoTRel._Browser != null)
                {
                    // The flag ensures the handler is attached only once, so repeated F4 presses
                    // don't stack extra copies.
                    if (!_b_Browser__Click_After)
                    {
                        _ewCampoTRel._Browser._Click_After += _Browser__Click_After;
                        _b_Browser__Click_After = true;
                    }
                    dynamic _Estado = _ewCampoTRel._oewManteTRel;
                    // The browser only opens while a record is being edited or entered.
                    if (_Estado._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || ((_Estado._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)))
                    {
                        _ewCampoTRel._Browser.PerformClick();
                    }
                }
                if (e.KeyCode == Keys.F5 && _ewCampoTRel._Mante != null)
                {
                    _ewCampoTRel._Mante._Codigo = Text;
                    _ewCampoTRel._Mante.PerformClick();
                }
            }
        }
    }
}
