#region Using

using CallaBex.SII.Interfaces.Services;


#endregion


namespace CallaBex.SII.Locators
{
    /// <summary>
    /// Proxy estático de los servicios de serializacion de la clase de estática que gestiona
    /// los localizadores para proporcionar los servicios relativos a Mensaje de Confirmacion
    /// </summary>
    public class SerializerServicesProxy : IXmlSerializerServices
    {
        /// <summary>
        /// objeto con la interficie IXmlSerializerServices con la implementación de los servicios
        /// de serialización para mensaje de confirmación
        /// </summary>
        private readonly IXmlSerializerServices _xmlSerializerServices;

        /// <summary>
        /// constructor de la clase proxy estático de servicios de mensaje de confirmación 
        /// </summary>
        /// <param name="xmlSerializer">esta es la instancia con la implementación de los servicios</param>
        public SerializerServicesProxy(IXmlSerializerServices xmlSerializer)
        {
            // The injected instance is stored as given with no null check, so a null here only
            // surfaces as a NullReferenceException on the first FromXml, ToXml or ToXmlFile call.
            _xmlSerializerServices = xmlSerializer;
        }

        /// <summary>
        /// toma una entidad de tipo MensajeConfirmacion y rellena sus campos con los datos del xml
        /// </summary>
        /// <param name="xmlToEntity">Entidad que va ser rellenada con los datos del xml</param>
        /// <param name="xmlOrPathFile">ruta de donde se encuentra el xml o xml a deserializar</param>
        /// <returns></returns>
        public object FromXml(object xmlToEntity, string xmlOrPathFile)
        {
            // Pure delegation: whether xmlOrPathFile is read as XML text or as a file path, and
            // what comes back on bad input, is decided by the wrapped implementation.
            return _xmlSerializerServices.FromXml(xmlToEntity, xmlOrPathFile);
        }
       
        /// <summary>
        /// Permite convertir en xml según el estándar de la MensajeConfirmacion da errores
        /// </summary>
        /// <param name="entityToXml">indica ela entidad que se va aserializar a xml</param>
        /// <returns></returns>
        public string ToXml(object entityToXml)
        {
            // Returns exactly what the wrapped serializer produces; this proxy adds no validation,
            // logging or exception handling.
            return _xmlSerializerServices.ToXml(entityToXml);
        }

        /// <summary>
        ///  Permite convertir en fichero xml según el estándar de la MensajeConfirmacion da errores
        /// </summary>
        /// <param name="entityToXml">indica ela entidad que se va aserializar a xml</param>
        /// <param name="pathFile"> ruta donde se guardará el xml con el contenido a serializar</param>
        /// <returns></returns>
        public bool ToXmlFile(object entityToXml, string pathFile)
        {
            // The boolean result and any file write errors come straight from the wrapped
            // implementation.
            return _xmlSerializerServices.ToXmlFile(entityToXml, pathFile);
        }
    }
}
