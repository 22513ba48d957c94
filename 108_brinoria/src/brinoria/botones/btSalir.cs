/*
 * An exit button that closes the form it sits on. Handlers of _Comprobaciones_Antes_Salir can stop
 * the close by setting the by-ref flag to false.
 */
#pragma warning disable CS1591

namespace brinoria.botones
{
    using System;
    using brinoria.images;
    using brinoria.objetos;

    public class btSalir : ewbutton
    {
        public delegate void _Comprobaciones_Antes_Salir_Handler(ref bool tlOk);

        public event _Comprobaciones_Antes_Salir_Handler _Comprobaciones_Antes_Salir;

        public btSalir()
        {
            Image = brinoria.images.Properties.Resources.exit;
            Text = "&Salir";
            // With DialogResult set to None, a click does not close a modal form by itself. The
            // form closes only through the click handler below.
            DialogResult = System.Windows.Forms.DialogResult.None;
            _PropiedadesDeEstilos._AplicarEstilos = true;
            Click += btDocSalir_Click;
        }

        public void btDocSalir_Click(object sender, System.EventArgs e)
        {
            var _lOk = true;
            if (_Comprobaciones_Antes_Salir != null)
            {
                _Comprobaciones_Antes_Salir?.Invoke(ref _lOk);
            }

            if (_lOk == true)
            {
                var _Parent = this.FindForm();
                // If the button is not placed on a form, FindForm returns null and the click does
                // nothing.
                if ((_Parent != null))
                {
                    _Parent.Close();
                }
            }
        }
    }
}
