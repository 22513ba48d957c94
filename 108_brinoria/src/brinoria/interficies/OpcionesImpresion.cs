namespace brinoria.interficies
{
    /// <summary>
    /// A print type a document offers (code and text shown in the print dialog's combo).
    /// </summary>
    public class OpcionesImpresion
    {
        public OpcionesImpresion(int tnId, string tcNombre)
        {
            _Id = tnId;
            _Nombre = tcNombre;
        }

        public int _Id { get; set; }

        public string _Nombre { get; set; }
    }
}
