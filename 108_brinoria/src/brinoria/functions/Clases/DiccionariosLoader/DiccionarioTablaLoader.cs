/*
 * Base for the loaders that copy one configuration table into the global dictionary. The
 * constructor stores the company key and resolves the data-access service from the dependency
 * injector. A subclass then assigns `_keyTabla` in its own constructor, which builds the matching
 * table dictionary. `LoadInGlobal` runs the subclass override of `Internal_LoadInGlobal`.
 */
using brinoria.global.DependencyInjection;
using brinoria.global.Diccionarios;
using brinoria.interficies;
using brinoria.interficies.Diccionario;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public abstract class DiccionarioTablaLoader : IDiccionarioTablaLoader
    {
        protected string _key { get; private set; }
        protected IDiccionarioTabla _diccionarioTabla;
        /// <summary>
        /// Write-only. Each assignment creates a fresh table dictionary for the given table and the
        /// current `_key`, replacing any previous one.
        /// </summary>
        protected DiccionarioTablaFactory.KeyDiccionarioTabla _keyTabla 
        {
            set
            {
                _diccionarioTabla = DiccionarioTablaFactory.CreateDiccionarioTabla(value, _key);
            }
        }
        public IDiccionarioTabla DiccionarioTabla
        {
            get
            {
                return _diccionarioTabla;
            }
        }
        /// <summary>
        /// Obtained from `DiccionarioFactory` when each loader instance is created, before the
        /// constructor body runs.
        /// </summary>
        protected IDiccionarioGlobal _diccionarioGlobal = DiccionarioFactory.GetDiccionarioGlobal();
        protected IDiccionariosLoaderDA _diccionariosLoaderDA;

        public DiccionarioTablaLoader(string key)
        {
            _key = key;
            // Resolved through the dependency injector, so `IDiccionariosLoaderDA` must be
            // registered before any loader is constructed.
            _diccionariosLoaderDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
        }

        public void LoadInGlobal()
        {
            Internal_LoadInGlobal();
        }

        /// <summary>
        /// Default does nothing; subclasses override it to copy their table's columns into the
        /// global dictionary.
        /// </summary>
        protected virtual void Internal_LoadInGlobal()
        { }
    }
}
