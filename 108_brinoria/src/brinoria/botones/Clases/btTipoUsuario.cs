using System;
using brinoria.objetos;
using brinoria.images;
using System.Drawing;

namespace brinoria.botones.Clases
{
    public class btTipoUsuario : objetos.ewbutton
    {
        #region "Delegados"

        //Permite añadir métodos calculados antes del evento Button_Click pero dentro del mensaje OnClick
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        //Permite añadir métodos que ejecutar después del evento Button_Click pero dentro del mensaje OnClick
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        #endregion

        public btTipoUsuario()
        {
            this.Image = images.Properties.Resources.editar_tipo;
            this._Tooltip = string.Format("Función en la empresa");
            this.Click += new EventHandler(this.btTipoUsuario_Click);
        }

        /// <summary>
        /// Runs the before-hooks, then the after-hooks, and returns the final flag. It is true when
        /// no before-hook is attached.
        /// </summary>
        public bool _ShowFormulario(string tcCodigo = "")
        {
            bool b = true;

            //Primero controlamos si se ha lanzado algún método de negocio antes del Button_Click
            if (_Click_Before != null)
            {
                // Each subscriber gets the same flag by reference, so any one of them can set it
                // to false and later subscribers see that value.
                _Click_Before(ref b);
            }

            //Y lanzamos los métodos post-Button_Click
            if (b == true && _Click_After != null)
            {
                _Click_After(b);
            }

            return b;
        }

        public void btTipoUsuario_Click(object sender, System.EventArgs e)
        {
            _ShowFormulario();
        }
   
    }
}
