/*
 * Lists the fiscal models handled. Each one is tagged by a ModeloFiscalInfo attribute holding its
 * code, a second code, a long description, a FamiliaModelo and a string list. Models 111, 115, 180
 * and 190 share the second code 190, 390 shares 303 with Modelo303, and the rest repeat their own
 * code.
 */
namespace CallaBex.S50.Modelos.Clases
{
    public enum ModeloFiscal
    {
        /// <summary>
        /// Only Modelo111 and Modelo115 supply a non-empty string list; every other member passes
        /// an empty array rather than null.
        /// </summary>
        [ModeloFiscalInfo("111", "190", "Retenciones e ingresos a cuenta. Rendimientos del trabajo y de actividades económicas, premios y determinadas ganancias patrimoniales e imputaciones de Renta. Autoliquidación", FamiliaModelo.Retenciones, new string[] { "trabadi", "trabaes", "trabailtdi", "trabailtes", "partidi", "parties", "forestdi", "forestes", "actividi", "activies", "derechos", "concudi", "concues" })]
        Modelo111,
        [ModeloFiscalInfo("115", "190", "Retenciones e ingresos a cuenta. Rentas o rendimientos procedentes del arrendamiento o subarrendamiento de inmuebles urbanos", FamiliaModelo.Retenciones, new string[] { "alquiler" })]
        Modelo115,
        [ModeloFiscalInfo("180", "190", "Declaración Informativa. Retenciones e ingresos a cuenta. Rendimientos procedentes del arrendamiento de inmuebles urbanos. Resumen anual", FamiliaModelo.Retenciones, new string[] {  })]
        Modelo180,
        [ModeloFiscalInfo("190", "190", "Declaración Informativa.Retenciones e ingresos a cuenta.Rendimientos del trabajo y de actividades económicas, premios y determinadas ganancias patrimoniales e imputaciones de rentas.Resumen anual", FamiliaModelo.Retenciones, new string[] {  })]
        Modelo190,
        /// <summary>
        /// The family switches to Impuestos from here on, while Modelo111 through Modelo190 are
        /// Retenciones.
        /// </summary>
        [ModeloFiscalInfo("303", "303", "IVA. Autoliquidación.", FamiliaModelo.Impuestos, new string[] {  })]
        Modelo303,
        [ModeloFiscalInfo("340", "340", "Registros de IVA", FamiliaModelo.Impuestos, new string[] {  })]
        Modelo340,
        [ModeloFiscalInfo("347", "347", "Declaración anual de operaciones con terceras personas", FamiliaModelo.Impuestos, new string[] {  })]
        Modelo347,
        [ModeloFiscalInfo("349", "349", "Declaración recapitulativa de operaciones intracomunitarias", FamiliaModelo.Impuestos, new string[] {  })]
        Modelo349,
        [ModeloFiscalInfo("390", "303", "Declaración Resumen Anual", FamiliaModelo.Impuestos, new string[] {  })]
        Modelo390
    }
}
