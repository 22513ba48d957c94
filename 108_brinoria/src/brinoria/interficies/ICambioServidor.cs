using System;

namespace brinoria.interficies
{
   /// <summary>
   /// Server-change data that has already been validated.
   /// </summary>
   public interface ICambioServidor
    {
        /// <summary>
        /// licencia validada
        /// </summary>
        string Licencia { get; set; }

        /// <summary>
        /// Fecha validada
        /// </summary>
        DateTime? Fecha { get; set; }

        /// <summary>
        /// Server SQL validado
        /// </summary>
        string Server { get; set; }

        /// <summary>
        /// Ruta Sage50serv validada
        /// </summary>
        string Sage50serv { get; set; }
    }
}
