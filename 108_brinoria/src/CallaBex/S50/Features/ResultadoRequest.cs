namespace CallaBex.S50.Features
{
    /// <summary>
    /// Esta clase es la que recibe el resultado de la petición; para ello se usa JavaScriptSerializer.
    /// Los miembros públicos que usemos en la clase serán los que se puedan devolver en la petición.
    /// </summary>
    internal class ResultadoRequest
    {
        public int Code { get; set; }
        public string MsgError { get; set; }
    }
}
