// Written from its callers (obveVanLinDEPOSITO.DevolucionDepositosYEscandallo.cs): the origin code a returned line carries in
// _Doc when it points at a deposit-note line (D_ALBDEP), the 2 that _Gestion_Servidas and
// Devolucion_Unidades_Cajas_Otros_Documentos read.
namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO
    {
        private static class Doc_Ref
        {
            public const int Factura = 2;
        }
    }
}
