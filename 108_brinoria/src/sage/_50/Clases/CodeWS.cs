// Written from its caller (sage/_50/Clases/ModuloActivo.cs): codes of the "Code" field of a web
// service answer (brinoria.ewbase.Clases.ResultPost), where 0 is a correct answer (as
// CallaBex/S50/Features/FeaturesRequest.cs reads it).
namespace sage._50.Clases
{
    /// <summary>Código de retorno de los servicios web de la aplicación.</summary>
    public enum CodeWS
    {
        /// <summary>Petición correcta.</summary>
        OK = 0,
        /// <summary>Error controlado por el servicio: el motivo viene en MsgError.</summary>
        CONTROLATED_ERROR = 1
    }
}
