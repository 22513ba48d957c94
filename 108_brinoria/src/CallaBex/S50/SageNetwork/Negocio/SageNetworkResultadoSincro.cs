/*
 * Declares the sync enumerations with explicit values, so the integer of each member stays fixed
 * even if members are reordered.
 */
using System.Windows.Forms;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public enum SincroAutomatica {Activada = 1, Desactivada = 0}

    /// <summary>
    /// EnvioCuentas is 8 and ImportacionGastos is 9, and no member has a value from 5 to 7.
    /// </summary>
    public enum TipoSincronizacion { Onboarding=0, EnvioDatos=1, RecepcionDatos=2, ConsultaEstado=3, Offboarding=4, EnvioCuentas=8, ImportacionGastos=9 }
    public enum TipoEstadoSincronizacion { No_Sincronizado = 0, Sincronizando = 1, Sincronizado = 2, Error_Sincronizando = 3 }
    public enum TipoElementoSincronizable { Indeterminado = 0, Empresa = 1, Cliente = 2, Proveedor = 3, ContactoCliente = 4, ContactoProveedor = 5, ContactoFactura = 6, Factura = 7, LineaFactura = 8}
}
