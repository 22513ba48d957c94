// Written from its callers (frmGestionPerfil, frmPerfilCargar, frmPerfilDefecto, frmPerfilGrid):
// the document types a profile is designed for. The values are the profile's tipodoc: the till
// document (ticket/delivery note) is 1, the order 2 and the invoice 3, as frmPerfilGrid reads them
// (1 and 3 leave out the order-only columns); the rest follow in the order Buscar_Tipodoc_Pantalla
// lists the screens, the purchase documents from 11 on (frmPerfil: "codes above 10 are purchase
// documents").
namespace brinoria.perfiles
{
    public enum _Tipipo_Documento_Perfil
    {
        Caja = 1,
        Pedido = 2,
        Factura = 3,
        Presupuesto = 4,
        Deposito = 5,
        AlbaranComp = 11,
        PedidoComp = 12,
        FacturaComp = 13,
        PresupuestoComp = 14,
        DepositoComp = 15
    }

    /// <summary>Till documents a profile can serve (frmPerfilCargar, frmPerfilDefecto).</summary>
    public enum Devolver_TipoDoc
    {
        Albaran = _Tipipo_Documento_Perfil.Caja,
        Pedido = _Tipipo_Documento_Perfil.Pedido,
        Factura = _Tipipo_Documento_Perfil.Factura
    }
}

namespace brinoria.files
{
    public static class Constantes
    {
        /// <summary>The same tipodoc values, named by document (frmGestionPerfil).</summary>
        public enum _TipoDocumentosTPV
        {
            TICKETVENTA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.Caja,
            PEDIDOVENTA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.Pedido,
            FACTURAVENTA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.Factura,
            PRESUPUESTOVENTA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.Presupuesto,
            DEPOSITOVENTA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.Deposito,
            ALBARANCOMPRA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.AlbaranComp,
            PEDIDOCOMPRA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.PedidoComp,
            FACTURACOMPRA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.FacturaComp,
            PRESUPUESTOCOMPRA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.PresupuestoComp,
            DEPOSITOCOMPRA = (int)brinoria.perfiles._Tipipo_Documento_Perfil.DepositoComp
        }
    }
}
