using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Modelos.Interficies;


namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Adds ILT-named aliases over the 111 keys.
    /// </summary>
    public class ConfigModelo190 : ConfigModelo111
    {
        #region Propiedades
        /// <summary>
        /// Tipo de retención para Rendimientos del trabajo - Derivadas - Dinerarios
        /// </summary>
        public string _RendimientosDelTrabajoDinerariosILT { get { return GetValorPorTipo("trabailtdi"); } set { SetValorPorTipo("trabailtdi", value); } }

        /// <summary>
        /// Tipo de retención para Rendimientos del trabajo - Derivadas - Especie
        /// </summary>
        public string _RendimientosDelTrabajoEspecieILT { get { return GetValorPorTipo("trabailtes"); } set { SetValorPorTipo("trabailtes", value); } }

        #endregion

        public ConfigModelo190()
            : base(ModeloFiscal.Modelo190)
        {
        }

    }
}
