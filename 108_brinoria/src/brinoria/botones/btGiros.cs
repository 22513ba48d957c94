/*
 * A button that opens the giros (payment drafts) view for the document assigned to it. A click
 * first raises _Click_Before, whose handlers can cancel the action through the by-ref flag. If it
 * is not cancelled, the result of __Abrir_Formulario_En picks the path: 0 or 1 opens the VFP form
 * ALB_FPAG with values read from the document, and 2 opens frmDocVenGiros as a dialog on the same
 * document. _Click_After is then raised.
 */
#pragma warning disable CS1591

namespace brinoria.botones
{
    using System;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.netvfp;
    using brinoria.objetos;

    public class btGiros : ewbutton, IObjetoDocumento
    {
        private object _oDocumento;

        /// <summary>
        /// Declared dynamic, so members such as _Cabecera, _Numero and _Letra are resolved only at
        /// run time. A document that lacks one of them fails when the button is clicked, not when
        /// it is compiled.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        public delegate void _Click_After_Handler();

        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_After_Handler _Click_After;

        public event _Click_Before_Handler _Click_Before;

        public btGiros()
        {
            Text = "Giros";
            Click += btGiros_Click;
        }

        public void btGiros_Click(object sender, EventArgs e)
        {
            object[] _P;
            var _lOk = true;
            if (_Click_Before != null)
            {
                // The flag is passed by reference, so any handler can set it to false and cancel
                // the click. With several handlers, each one sees the value left by the previous
                // one.
                _Click_Before?.Invoke(ref _lOk);
            }

            if (_lOk == true)
            {
                switch (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
                {
                    case 0:
                    case 1:
                        {
                            // These values are positional parameters for ALB_FPAG: client code,
                            // client name, document number, client bank, payment method, then the
                            // letra value.
                            _P = new object[] { _Documento._Cabecera._oCliente._Codigo, _Documento._Cabecera._oCliente._Campo("nombre"), _Documento._Numero, _Documento._Cabecera._Banc_Cli, _Documento._Cabecera._FormaPago, _Documento._Letra };
                            NETVFP._Abrir_Formulario_VFP("ALB_FPAG", _P, this.FindForm());
                            break;
                        }

                    case 2:
                        {
                            frmDocVenGiros fNuevo = new frmDocVenGiros();
                            fNuevo._Documento = _Documento;
                            fNuevo._ShowDialog();
                            break;
                        }
                }

                // This runs whenever the click was not cancelled, even when the switch matched no
                // case and no form was opened.
                if (_Click_After != null)
                {
                    _Click_After?.Invoke();
                }
            }
        }

    }
}
