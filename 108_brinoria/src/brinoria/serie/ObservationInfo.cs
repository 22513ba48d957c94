/*
 * Carries one text message from TemporalSeries to its observers; the parameterless constructor
 * leaves the message null.
 */
namespace brinoria.serie
{
    public class ObservationInfo
    {
        public ObservationInfo()
        { 
        }

        public ObservationInfo(string tcMensaje)
        {
            _Mensaje = tcMensaje;
        }
        public string _Mensaje { get; set; }
    }
}
