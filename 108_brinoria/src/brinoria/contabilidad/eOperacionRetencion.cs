/*
 * Withholding operation types, numbered 0 to 14 in declaration order with no explicit values.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    /// <summary>
    /// Most kinds come as a pair on adjacent numbers, monetary (Dinerarios) then in kind (Especie):
    /// work income 1 and 2, ILT 3 and 4, professional activity 5 and 6, prizes 7 and 8, forestry
    /// gains 9 and 10, advertising contest prizes 13 and 14.
    /// </summary>
    public enum eOperacionRetencion
    {
        /// <summary>
        /// NoDefinida is 0, the default.
        /// </summary>
        [Description("Operación no definida")]
        NoDefinida,
        [Description("Rendimientos del trabajo dinerarios")]
        RendimientosTrabajoDinerarios,
        [Description("Rendimientos del trabajo en especie")]
        RendimientosTrabajoEspecie,
        [Description("Rendimientos del trabajo (percepciones derivadas de ILT) dinerarios")]
        _RendimientosTrabajoILTDinerarios,
        [Description("Rendimientos del trabajo (percepciones derivadas de ILT) en especie")]
        _RendimientosTrabajoILTEspecie,
        [Description("Rendimientos de actividades económicas: actividades profesionales dinerarios")]
        _RendimientosActividadesEconomicasDinerarios,
        [Description("Rendimientos de actividades económicas: actividades profesionales en especie")]
        RendimientosActividadesEconomicasEspecie,
        [Description("Premios por la participacion en juegos, rifas sin fines publicitarios dinerarios")]
        PremiosDinerarios,
        [Description("Premios por la participacion en juegos, rifas sin fines publicitarios en especie")]
        PremiosEspecie,
        [Description("Ganancias patrimoniales de los aprovechamientos forestales dinerarios")]
        GananciasPatrimonialesAprovechamientosForestalesDinerarios,
        [Description("Ganancias patrimoniales de los aprovechamientos forestales en especie")]
        GananciasPatrimonialesAprovechamientosForestalesEspecie,
        /// <summary>
        /// Image-rights payments (11) and urban property rent (12) have a single member each.
        /// </summary>
        [Description("Contraprestaciones por la cesión de derechos de imagen (dinerarios o especie)")]
        ContraprestacionesDerechosImagen,
        [Description("Arrendamientos inmuebles urbanos")]
        ArrendamientoInmueblesUrbanos,
        [Description("Premios por la participacion en concursos o combinaciones con fines publicitarios dinerarios")]
        PremiosConcursosDinerarios,
        [Description("Premios por la participacion en concursos o combinaciones con fines publicitarios en especie")]
        PremiosConcursosEspecie
    }
}
