// Written from its callers (FormDocumentStock and the stock documents' forms that derive from
// it): the names of the line grid's columns, by which the forms create and find them.
namespace velnetor.Forms
{
    public class DefNombreColumnas
    {
        public enum NombreColumna { Articulo, Definicion, Talla, Color, Unidades, Cajas, Peso, Coste, Valoracion }

        public string Articulo = NombreColumna.Articulo.ToString();
        public string Definicion = NombreColumna.Definicion.ToString();
        public string Talla = NombreColumna.Talla.ToString();
        public string Color = NombreColumna.Color.ToString();
        public string Unidades = NombreColumna.Unidades.ToString();
        public string Cajas = NombreColumna.Cajas.ToString();
        public string Peso = NombreColumna.Peso.ToString();
    }
}
