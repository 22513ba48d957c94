/*
 * Sets up a category maintenance record over table CATEG in database LOTES, keyed on Codigo; every
 * constructor chains to the two-argument one, defaulting to a new CategoriaDA and a null code.
 */
using gardenix.trazabilidad.DataAccess.Classes;
using gardenix.trazabilidad.DataAccess.Interfaz;
using brinoria.ewbase;

namespace gardenix.trazabilidad.Negocio.Mantes
{
    public class Categoria : ewMante
    {
        public bool _EnUso = false;

        public Categoria() : this(null, new CategoriaDA())
        { }

        public Categoria(string tcCodigo) : this(tcCodigo, new CategoriaDA())
        { }

        public Categoria(ICategoriaDA categoriaDA) : this(null, categoriaDA)
        { }

        public Categoria(string tcCodigo, ICategoriaDA categoriaDA) : base(false, categoriaDA)
        {
            _CargaPropiedades();

            // Must follow _CargaPropiedades, which resets _Codigo to empty; reversing the order
            // would discard the passed code.
            _Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            _Clave = "Codigo";
            _DataBase = "LOTES";
            _Tabla = "CATEG";
            _TituloMantenimiento = "Mantenimiento de categorías";
            _Pantalla = "CATEG"; 

            _Codigo = string.Empty;
            
        }
    }
}
