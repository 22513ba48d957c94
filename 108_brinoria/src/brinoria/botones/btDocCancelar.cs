using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;


namespace brinoria.botones
{

    /// <summary>
    /// Botón cancelar
    /// </summary>
    public class btDocCancelar : ewbutton
    {
        /// <summary>
        /// Constructor del boton Cancelar de los mantenimientos.<br></br>
        /// Propiedades del botón:<br></br>
        /// Imagen=>"Imagen.Cancelar",<br></br>
        /// Texto=>"&Cancelar"<br></br>
        /// Evento Click
        /// </summary>
        public btDocCancelar()
        {
            Image = brinoria.images.Properties.Resources.cancel_32x32; ;
            Text = "&Cancelar";
            // With DialogResult set to Cancel, a click closes a modal form with that result.
            DialogResult = DialogResult.Cancel;
            this.Click += new System.EventHandler(btDocCancelar_Click);
            // Unlike the accept button, the style is loaded without checking whether the program
            // runs as the executable.
            _PropiedadesDeEstilos = new btDocsEstilosBase(this, "", "brinoria.objetos.ewbutton");
            _PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocCancelar");
        }

        /// <summary>
        /// Evento Click del botón "Cancelar", cerrar el form activo/modal con el acción de "Cancelar".
        /// </summary>
        public void btDocCancelar_Click(object sender, EventArgs e)
        {
            
        }
    }
}
