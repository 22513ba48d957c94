using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Negocio.Mantes;
using gardenix.amortiza.DataAccess.Interfaz;

namespace gardenix.amortiza.Negocio.Interficies
{
    /// <summary>
    /// A calculation strategy for one item, applied to a single table, either accounting or tax.
    /// </summary>
    public interface IMetodoAmortizacion
    {
        /// <summary>
        /// Tabla a la que se aplicará ésta clase estableciendo el método de cálculo, ya sea la tabla de
        /// amortización contable o la tabla de amortización fiscal.
        /// </summary>
        TablaAmortizacion TablaAmortizacion { get; }

        /// <summary>
        /// Partida de inventario sobre la que aplicar el cáclculo de la amortización.
        /// </summary>
        Partidas PartidaInventario { get; }

        /// <summary>
        /// NoEstablecido means the way to compute the instalment has not been chosen yet.
        /// </summary>
        TipoCalculoCuota TipoCalculoCuota { get; }

        /// <summary>
        /// Mensaje de error por si se da alguna excepción.
        /// </summary>
        string _ErrorMessage { get; }

        /// <summary>
        /// Genera las cuotas del plan de amortización.
        /// </summary>
        bool GenerarPlanAmortizacion(TablaAmortizacion tabla);

        /// <summary>
        /// The name comes from the Description of the table value, either Tabla_Am or Tabla_Fi.
        /// </summary>
        string GetNombreTablaAmortizacion();

        /// <summary>
        /// The data-access object is set from outside and has to be assigned before plans are
        /// generated.
        /// </summary>
        IMetodoAmortizaDA MetodoAmortizaDA { get; set; }
    }
}
