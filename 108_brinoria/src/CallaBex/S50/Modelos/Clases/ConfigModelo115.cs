/*
 * Exposes one retention setting stored under the key "alquiler" through the base class's per-type
 * accessors, and ties the configuration to the Retenciones family.
 */
using brinoria.db;
using brinoria.interficies;


namespace CallaBex.S50.Modelos.Clases
{
    public class ConfigModelo115 : ConfigModelo, ITiposModeloBase
    {
        #region Propiedades

        /// <summary>
        /// Tipo de retención para Arrendamientos de inmuebles urbanos
        /// </summary>
        public string _ArrendamientoInmueblesUrbanos { get { return GetValorPorTipo("alquiler"); } set { SetValorPorTipo("alquiler", value); } }

        #endregion

        public ConfigModelo115()
            : base(ModeloFiscal.Modelo115, "190", FamiliaModelo.Retenciones)
        {
        }
        /// <summary>
        /// Lets a subclass such as ConfigModelo180 keep this layout under its own ModeloFiscal
        /// value.
        /// </summary>
        protected ConfigModelo115(ModeloFiscal modelo)
            : base(modelo, "190", FamiliaModelo.Retenciones)
        {
        }
    }
}
