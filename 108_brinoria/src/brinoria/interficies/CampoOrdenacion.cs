namespace brinoria.interficies
{
    /// <summary>
    /// A field the printed lines can be sorted by. The one built with no arguments has no field:
    /// it is the "no order" entry of the print dialog's combo.
    /// </summary>
    public class CampoOrdenacion
    {
        public CampoOrdenacion()
            : this("", "")
        {
        }

        public CampoOrdenacion(string tcCampo, string tcNombre)
        {
            _Campo = tcCampo;
            _Nombre = tcNombre;
            _TipoOrden = ENUM_TipoOrden.Ascendente;
        }

        public string _Campo { get; set; }

        public string _Nombre { get; set; }

        public ENUM_TipoOrden _TipoOrden { get; set; }

        public bool _Seleccionado { get; set; }
    }

    public enum ENUM_TipoOrden
    {
        Ascendente,
        Descendente
    }
}
