/*
 * Button that opens the LISPEDINT listing for the document held in _Documento, either as a VFP
 * form or through the inherited listing click, depending on the open-form result.
 */
using System;
using brinoria.netvfp;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.docsven
{
    public class btPedidosInternosListado : brinoria.botones.Clases.btListados, IObjetoDocumento
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btPedidosInternosListado()
        {
            Text = "Seguimiento de material pedido";
            _ControlTerminalSeguridad = true;
        }

        public override void btListados_Click(object sender, EventArgs e)
        {
            // Stops early when the terminal check rejects the document; the constructor enables
            // that check.
            if (!_PermitirEnTerminalIndependiente(_Documento))
                return;

            int resultado = ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);

            // Results 0 and 1 open the VFP form, 2 runs the base listing, and any other value does
            // nothing.
            if (resultado == 0 || resultado == 1)
            {
                NETVFP._Abrir_Formulario_VFP("LISPEDINT", null, FindForm());
                return;
            }

            if (resultado != 2)
                return;

            _NombreListado = "LISPEDINT";
            base.btListados_Click(sender, e);
        }
    }
}
