/*
 * Holds a service state for a screen; until set, Pantalla is empty, Activo is -1, Tipo is 2 and
 * Mensaje says the state was not queried.
 */
using System;

namespace brinoria.global
{
    public class ServiceStateForm
    {
        public ServiceStateForm()
        {
            this.Pantalla = String.Empty;
            this.Activo = -1;
            this.Tipo = 2;
            this.Mensaje = "No se ha consultado el estado del servicio.";
        }

        public String Pantalla { get; set; }
        public int Activo { get; set; }
        public int Tipo { get; set; }
        public String Mensaje { get; set; }
    }
}
