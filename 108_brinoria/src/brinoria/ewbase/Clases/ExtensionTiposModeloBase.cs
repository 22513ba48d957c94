/*
 * Base for model-type extensions. It keeps the ITiposModelo passed to its constructor and a
 * TipoExecute value, and offers an empty virtual _LoadTiposModelos that subclasses can override.
 */
using brinoria.interficies;
using brinoria.reports;
using System.Collections.Generic;
using brinoria.db;
using brinoria.@global;
namespace brinoria.ewbase.Clases
{
    public class ExtensionTiposModeloBase : IExtensionTiposModelo
    {
        public ITiposModelo _Documento { get; set; }
        public TipoExecute _eBeforeAfter { get; set; }
        public virtual void _LoadTiposModelos(List<ITipoOperacionModelo> toList)
        {
        }
        public ExtensionTiposModeloBase(ITiposModelo tiposModelo)
        {
            _Documento = tiposModelo;
        }
    }
}
