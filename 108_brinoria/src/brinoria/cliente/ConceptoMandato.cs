/*
 * Configures an ewMante maintenance over the mand_conce table of the Comunes database, keyed by
 * Codigo.
 */
namespace brinoria.cliente
{
    public class ConceptoMandato : brinoria.ewbase.ewMante
    {
        public ConceptoMandato()
        {
            _lTodos = true;
            _Clave = "Codigo";
            _DataBase = "Comunes";
            _Tabla = "mand_conce";
            _TituloMantenimiento = "Mantenimiento de conceptos de mandatos";
        }
    }
}
