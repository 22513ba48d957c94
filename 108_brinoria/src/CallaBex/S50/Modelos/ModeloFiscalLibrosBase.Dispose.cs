// Written from its declaration: ModeloFiscalLibrosBase is IDisposable; disposing it releases the
// books' data tables as _DescargarDatos does.
namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase
    {
        public void Dispose()
        {
            _DescargarDatos();
        }
    }
}
