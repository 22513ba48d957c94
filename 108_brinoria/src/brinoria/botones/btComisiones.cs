/*
 * A button that opens a commissions form for the document held in _Documento. On click it checks
 * _PermitirEnTerminalIndependiente, then lets _Click_Before handlers cancel through a ref flag. It
 * warns and stops when the header has no client code or the document has no usable lines.
 * Otherwise it saves the document, opens a form chosen by __Abrir_Formulario_En, saves again and
 * raises _Click_After.
 */
using System;
using brinoria.functions;
using brinoria.netvfp;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.global;

namespace brinoria.botones
{
    public class btComisiones : ewbutton, IObjetoDocumento
    {
        dynamic _oDocumento;
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }

        /// <summary>
        /// Handlers receive the flag as true and may set it to false to cancel the rest of the
        /// click.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        public btComisiones() : base()
        {
            Text = "Comisiones";
            _ControlTerminalSeguridad = true;

            if (!DesignMode)
            {
                Click += new EventHandler(btComisiones_Click);
                // The button is hidden for _EsAsesorContable users, unless _EdicionPerfiles is
                // set.
                if (!EW_GLOBAL._EdicionPerfiles)
                    if (EW_GLOBAL._EsAsesorContable)
                        Visible = false;

            }
        }

        public void btComisiones_Click(object sender, EventArgs e)
        {
            bool lbBorrar = true;

            if (!_PermitirEnTerminalIndependiente(_Documento))
                return;

            _Click_Before?.Invoke(ref lbBorrar);

            if (lbBorrar)
            {
                if (_Documento._Cabecera._oCliente._Codigo.Trim() == "")
                {
                    _Documento._MessageBox("No se ha especificado el cliente", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                var aLineas = _Documento._Lineas;
                // A lone line with zero units counts as empty, so it triggers the warning.
                if (aLineas.Count == 0 || (aLineas.Count == 1 && aLineas[0]._Unidades == 0))
                {
                    _Documento._MessageBox("El documento no tiene líneas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                _Documento._Save();

                // Set only for read-only documents while the form is open, and cleared again after
                // it closes.
                if (_Documento._Solo_Lectura)
                    _Documento._Solo_Lectura_disabled = true;

                switch (this.__Abrir_Formulario_En())
                {
                    // Both 0 and 1 open the "ALBCOMI" form, passing the number, client code,
                    // letter, and true when the document is editable.
                    case 0:
                    case 1:
                        object[] laPar = new object[] { _Documento._Numero, _Documento._Cabecera._oCliente._Codigo, _Documento._Letra, !_Documento._Solo_Lectura };
                        NETVFP._Abrir_Formulario_VFP("ALBCOMI", laPar, FindForm());
                        break;
                    case 2:
                        var toFrm = new frmDocVentaComisiones();
                        toFrm._Documento = _Documento;
                        toFrm._ShowDialog();
                        break;
                }

                // This second save runs even when the result matched no case.
                _Documento._Save();

                if (_Documento._Solo_Lectura_disabled)
                    _Documento._Solo_Lectura_disabled = false;

                _Click_After?.Invoke(lbBorrar);
            }
        }
    }
}
