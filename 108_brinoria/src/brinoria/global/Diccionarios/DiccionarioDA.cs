/*
 * Base for loader-backed dictionaries; each instance gets its IDiccionariosLoaderDA from
 * DependencyInjector when constructed.
 */
using brinoria.interficies;
using brinoria.@global.DependencyInjection;

namespace brinoria.@global.Diccionarios
{
    public abstract class DiccionarioDA<Tkey, TValue>: Diccionario<Tkey, TValue>
    {   
        protected readonly IDiccionariosLoaderDA _diccionarioDA;

        protected DiccionarioDA()
        {            
            // Retrieve returns null here if resolution fails.
            _diccionarioDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
        }        
    }
}
