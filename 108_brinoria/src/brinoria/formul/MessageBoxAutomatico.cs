using System;
using System.Windows.Forms;

namespace brinoria.formul
{
    /// <summary>
    /// Identifies an automatic message by the screen text and the message GUID; both are null until
    /// set.
    /// </summary>
    public class MessageBoxAutomatico
    {
        ///<summary>El texto del formulario donde se produzca la excepción, tal y como aparece en la base de datos.</summary>
        public String _Pantalla { get; set; }

        ///<summary>GUID de la excepción en particular.</summary>
        public String _Guid { get; set; }

        /// <summary>
        /// Parameterless so the instance can be built first and filled in through the properties.
        /// </summary>
        public MessageBoxAutomatico() { }
    }
}
