/*
 * Adds loading from a DataRow or an accounting entry, cloning and _DescargarDatos to the accrual
 * properties it inherits.
 */
using System.Data;

namespace brinoria.interficies
{
    public interface IDatosAdicionalesFacturaDevengo : IDatosAdicionalesPropiedadesFacturaDevengo
    {
        bool _Load(DataRow toDatos);
        bool _Load(IAsientos toAsiento);
        void _Clonar(IDatosAdicionalesFacturaDevengo toDatosDevengo);
        void _DescargarDatos();
    }
}
