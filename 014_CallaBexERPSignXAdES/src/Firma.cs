namespace CallaBex.ERP.SignXAdES
{
    /// <summary>
    /// The signer's certificate data that Validate writes to its output file.
    /// </summary>
    public class Firma
    {
        public string Emisor { get; set; }
        public string Fecha_Firma { get; set; }
        public string Fecha_Valido_Desde { get; set; }
        public string Fecha_Valido_Hasta { get; set; }
        public string Numero_Serie { get; set; }
        public string Sujeto { get; set; }
    }
}
