// Written from its callers: the base of the customer change that the header runs once it holds
// the new customer (Docsven.CabeceraCliente.cs) and that obveVanFRA, obveVanPRESUP and obveVanTPV extend. It
// runs the steps the base class keeps for it (Docsven.TotalizarYCambioCliente.cs, Docsven.CabeceraCaracteristicasYSello.cs, Docsven.GuardarYComprobacionesBorrado.cs): the
// header takes the new customer's characteristics, the document's tariff is reloaded, the
// deliveries on account follow the customer, and prices are recalculated when asked
// (tnRecalcularPrecios: 0 none, 1 modified lines, 2 every line).
using brinoria.cliente;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie>
        {
            public virtual bool _Procesos_Cambio_Cliente(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
            {
                if (!_Cabecera._Cambiar_Caracteristicas_Cliente(toClienteNuevo))
                {
                    return false;
                }

                _Proceso_Cambio_Cliente_Cargar_Tarifa_Documento();

                if (!_ActualizarClienteEntregas(toClienteAnterior == null ? "" : toClienteAnterior._Codigo, toClienteNuevo._Codigo))
                {
                    return false;
                }

                if (tnRecalcularPrecios != 0)
                {
                    _Recalcular_Precios(toClienteNuevo);
                }
                return true;
            }
        }
    }
}
