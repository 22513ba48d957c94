/*
 * ServiceModelo carries an active flag, a type and a message. Both integers start at 1 and the
 * message starts empty.
 */
namespace CallaBex.S50.Modelos
{
    public class ServiceModelo
    {
        public int Activo { get; set; }
        public int Tipo { get; set; }
        public string Mensaje { get; set; }

        public ServiceModelo()
        {
            Activo = 1;
            Tipo = 1;
            Mensaje = "";
        }
    }
}
