// Written from its caller, AsientosLinea's surcharge check (AsientosLinea.SecundariasYBorrado.cs): an entry line
// exported from a web shop carries the shop's tax rule, whose list of taxes (account and VAT or
// surcharge side) lets a line whose account is not yet in the database be recognised as a
// surcharge line. Only the members the check reads.
using System.Collections.Generic;

namespace brinoria.contabilidad
{
    /// <summary>Línea de asiento de una exportación desde la tienda web.</summary>
    public class AsientosLineaExportacionWeb : AsientosLinea
    {
        public AsientosLineaExportacionWeb() : base() { }

        public AsientosLineaExportacionWeb(Asientos toAsiento) : base(toAsiento) { }

        /// <summary>Regla de impuestos de la tienda aplicada a la línea.</summary>
        public TaxRuleWeb _oTaxRulePrestashop { get; set; }
    }

    /// <summary>Regla de impuestos de la tienda web: los impuestos que la forman.</summary>
    public class TaxRuleWeb
    {
        public List<TaxClass> _ListaImpuestos { get; } = new List<TaxClass>();
    }

    /// <summary>Impuesto de una regla de la tienda web: su cuenta y su tipo (IVA o recargo, repercutido o soportado).</summary>
    public class TaxClass
    {
        public string _Cuenta { get; set; } = string.Empty;

        public eTipoCuenta _Tipo { get; set; } = eTipoCuenta.Defecto;
    }
}
