/*
 * Lists the eleven Canarias-model regimes, numbered 1 to 11, each with a display Description that
 * starts with its own number.
 */
namespace brinoria.contabilidad
{
    /// <summary>
    /// No member has the value 0, so a default or uninitialised value of this type is undefined;
    /// check with Enum.IsDefined before trusting a cast int.
    /// </summary>
    public enum eRegimenesActividadesModelosCanarias
    {
        /// <summary>
        /// The number at the start of each Description must match the member's value; changing one
        /// without the other makes the shown text disagree with the stored number.
        /// </summary>
        [System.ComponentModel.Description("1 - Régimen ordinario")]
        Ordinario = 1,
        [System.ComponentModel.Description("2 - Régimen especial de bienes usados")]
        BienesUsados = 2,
        [System.ComponentModel.Description("3 - Régimen especial de objetos de arte, antigüedades y objetos de colección")]
        ObjetosArte = 3,
        [System.ComponentModel.Description("4 - Régimen especial de comerciantes minoristas")]
        ComerciantesMinoristas = 4,
        [System.ComponentModel.Description("5 - Régimen especial simplificado")]
        Simplificado = 5,
        [System.ComponentModel.Description("6 - Régimen especial de la agricultura, ganadería y pesca")]
        AgriculturaGanaderiaPesca = 6,
        [System.ComponentModel.Description("7 - Régimen especial de agencias de viajes")]
        AgenciasViajes = 7,
        [System.ComponentModel.Description("8 - Régimen especial aplicable a las operaciones con oro de inversión")]
        OroInversion = 8,
        [System.ComponentModel.Description("9 - Régimen especial del grupo de entidades")]
        GrupoEntidades = 9,
        [System.ComponentModel.Description("10 - Régimen especial del pequeño empresario o profesional")]
        PequenoEmpresarioOProfesional = 10,
        [System.ComponentModel.Description("11 - Régimen especial criterio de caja")]
        CriterioCaja = 11,
    }
}
