// Written from its caller (LibroOperacionesSeguros): the kind of an exempt-VAT row (IDatosIVA._Tipo),
// as 108's invoice generator writes it (AsientosFacturasGenerador: 1 for purchases, 2 for sales);
// the caller asks for received rows, the purchases' kind, as its siblings do (_Tipo == 1).
namespace CallaBex.S50.Modelos.enumerados
{
    public static class TipoIVAEExento
    {
        public const int Liquidado = 1;
    }
}
