using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.botones
{
    /// <summary>
    /// Botón aceptar
    /// </summary>
    public class btDocAceptar : ewbutton
    {
        /// <summary>
        /// Constructor del boton Aceptar de los mantenimientos.<br></br>
        /// Propiedades del botón:<br></br>
        /// Imagen=>"Imagen.Aceptar",<br></br>
        /// Texto=>"&Aceptar"<br></br>
        /// Evento Click
        /// </summary>
        public btDocAceptar()
        {
            Image = brinoria.images.Properties.Resources.mant_accept; ;
            Text = "&Aceptar";
            // With DialogResult set, a click closes a modal form with OK, so the click handler
            // needs no code.
            DialogResult = DialogResult.OK;
            this.Click += new System.EventHandler(btDocAceptar_Click);

            // Styles load only when running as the executable, so the button keeps its defaults in
            // any other context.
            if (EW_GLOBAL._EsEjecutable)
            {
                _PropiedadesDeEstilos = new btDocsEstilosBase(this, "", "brinoria.objetos.ewbutton");
                _PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
            }
        }

        /// <summary>
        /// Evento Click del botón "Aceptar", cerrar el form activo con el acción de "Aceptar".
        /// </summary>
        public void btDocAceptar_Click(object sender, EventArgs e)
        {
            
        }
    }
}
