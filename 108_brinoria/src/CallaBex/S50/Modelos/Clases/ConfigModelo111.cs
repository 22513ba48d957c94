using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Modelos.Interficies;
using System.Diagnostics.CodeAnalysis;


namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Each property maps one withholding box to a type key. Get and set go through the key stored
    /// in the repository rows.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ConfigModelo111 : ConfigModelo, ITiposModeloBase, IConfigModelo111
    {
        #region Propiedades

        /// <summary>
        /// Tipo de retención para Rendimientos del trabajo - Dinerarios
        /// </summary>
        public string _RendimientosDelTrabajoDinerarios { get { return GetValorPorTipo("trabadi"); } set { SetValorPorTipo("trabadi", value); } }

        /// <summary>
        /// Tipo de retención para Rendimientos del trabajo - Especie
        /// </summary>
        public string _RendimientosDelTrabajoEspecie { get { return GetValorPorTipo("trabaes"); } set { SetValorPorTipo("trabaes", value); } }

        /// <summary>
        /// Tipo de retención para Rendimientos del trabajo - Derivadas - Dinerarios
        /// </summary>
        public string _RendimientosDelTrabajoDerivadasDinerarios { get { return GetValorPorTipo("trabailtdi"); } set { SetValorPorTipo("trabailtdi", value); } }

        /// <summary>
        /// Tipo de retención para Rendimientos del trabajo - Derivadas - Especie
        /// </summary>
        public string _RendimientosDelTrabajoDerivadasEspecie { get { return GetValorPorTipo("trabailtes"); } set { SetValorPorTipo("trabailtes", value); } }

        /// <summary>
        /// Tipo de retención para Rendimientos de actividades económicas - Dinerarios
        /// </summary>
        public string _RendimientosDeActividadesEconomicasDinerarios { get { return GetValorPorTipo("actividi"); } set { SetValorPorTipo("actividi", value); } }

        /// <summary>
        /// Tipo de retención para Rendimientos de actividades económicas - Especie
        /// </summary>
        public string _RendimientosDeActividadesEconomicasEspecie { get { return GetValorPorTipo("activies"); } set { SetValorPorTipo("activies", value); } }

        /// <summary>
        /// Tipo de retención para Premios - Dinerarios
        /// </summary>
        public string _PremiosDinerarios { get { return GetValorPorTipo("partidi"); } set { SetValorPorTipo("partidi", value); } }

        /// <summary>
        /// Tipo de retención para Premios - Especie
        /// </summary>
        public string _PremiosEspecie { get { return GetValorPorTipo("parties"); } set { SetValorPorTipo("parties", value); } }

        /// <summary>
        /// Tipo de retención para Premios - Concursos - Dinerarios
        /// </summary>
        public string _PremiosConcursosDinerarios { get { return GetValorPorTipo("concudi"); } set { SetValorPorTipo("concudi", value); } }

        /// <summary>
        /// Tipo de retención para Premios - Concursos - Especie
        /// </summary>
        public string _PremiosConcursosEspecie { get { return GetValorPorTipo("concues"); } set { SetValorPorTipo("concues", value); } }

        /// <summary>
        /// Tipo de retención para Ganancias patrimoniales por aprovechamientos forestales - Dinerarios
        /// </summary>
        public string _GananciasPatrimonialesAprovechamientosForestalesDinerarios { get { return GetValorPorTipo("forestdi"); } set { SetValorPorTipo("forestdi", value); } }

        /// <summary>
        /// Tipo de retención para Ganancias patrimoniales por aprovechamientos forestales - Especie
        /// </summary>
        public string _GananciasPatrimonialesAprovechamientosForestalesEspecie { get { return GetValorPorTipo("forestes"); } set { SetValorPorTipo("forestes", value); } }

        /// <summary>
        /// Tipo de retención para Contraprestaciones en favor de grupos musicales por cesión temporal de derechos de imagen, en los términos establecidos por el artículo 91.uno.2.1ª.o) del RIRPF
        /// </summary>
        public string _ContraprestacionesDerechosImagen { get { return GetValorPorTipo("derechos"); } set { SetValorPorTipo("derechos", value); } }
        #endregion

        /// <summary>
        /// "190" is passed as the shared code, so 111 settings travel with those of the same code.
        /// The family selects the withholdings repository.
        /// </summary>
        public ConfigModelo111()
            : base(ModeloFiscal.Modelo111, "190", FamiliaModelo.Retenciones)
        {
        }

        /// <summary>
        /// Lets subclasses such as the 190 config reuse these type keys under their own model
        /// number.
        /// </summary>
        protected ConfigModelo111(ModeloFiscal modelo)
            : base(modelo, "190", FamiliaModelo.Retenciones)
        {
        }

    }
}
