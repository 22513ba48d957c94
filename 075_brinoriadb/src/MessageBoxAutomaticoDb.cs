using System.Windows.Forms;


namespace brinoria.db
{
    /// <summary>
    /// Clase que representa un objeto de configuración para el MessageBox automático.
    /// </summary>
    public class MessageBoxAutomaticoDb
    {
        /// <summary>
        /// Gets or sets the _ pantalla.
        /// </summary>
        /// <value>The _ pantalla.</value>
        public string _Pantalla { get; set; }

        /// <summary>
        /// Gets or sets the _ guid.
        /// </summary>
        /// <value>The _ guid.</value>
        public string _Guid { get; set; }
    }
}
