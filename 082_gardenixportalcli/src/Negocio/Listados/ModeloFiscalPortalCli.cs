/*
 * Fiscal model for the SII with a single issued-invoices book; all three constructors pass
 * straight to the base, and only the model setup is overridden.
 */
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Interficies;
 
namespace gardenix.portalcli.Negocio.Listados
{
    public class ModeloFiscalPortalCli : ModeloFiscalLibrosBase
    {
        public ModeloFiscalPortalCli() : base()
        { }

        public ModeloFiscalPortalCli(bool tlAnual) : base(tlAnual)
        { }

        public ModeloFiscalPortalCli(ConfiguracionFiltros toConfiguracion) : base(toConfiguracion)
        { }
        protected override void _InicializarModelos()
        {
            _Modelo = "SII";
            _Pantalla = "SII";
            _Nombre = "Suministro Inmediato de Información (SII)";
            _AddLibro(new LibroEmitidas(this));
        }
    }
}
