/*
 * Lists expense concepts. Each member pairs a Spanish label in its Description attribute with a
 * numeric code string in its DefaultValue attribute. Both are read only through reflection on the
 * member's attributes. Calling ToString on a value gives the C# member name, not either label.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
/// <summary>
/// No member sets an explicit number, so the 34 values run in declaration order from 0
/// (ComprasMercancias) to 33 (PerdidasDeterioroOtrasDotaciones). For example, Transportes is the
/// twelfth member and so equals 11. Inserting or reordering members renumbers everything after that
/// point, which changes the meaning of any integer already stored elsewhere.
/// </summary>
public enum ConceptoGastos
{
    [Description("Compras de mercaderías")]
    [DefaultValue("600")]
    ComprasMercancias,

    [Description("Compras de materias primas")]
    [DefaultValue("601")]
    CompraMateriasPrimas,

    [Description("Compras de otros aprovisionamientos")]
    [DefaultValue("602")]
    ComprasOtrosAprovisionamientos,

    [Description("Descuentos sobre compras por pronto pago")]
    [DefaultValue("606")]
    DescuentosComprasProntoPago,

    [Description("Trabajos realizados por otras empresas")]
    [DefaultValue("607")]
    TrabajosRealizadosOtrasEmpresas,

    [Description("Devoluciones de compras y operaciones similares")]
    [DefaultValue("608")]
    DevolucionesComprasOperacionesSimilares,

    [Description("Rappels por compras")]
    [DefaultValue("609")]
    RappelsCompras,

    [Description("Gastos de investigación y desarrollo del ejercicio")]
    [DefaultValue("620")]
    GastosInvestigacionDesarrollo,

    [Description("Arrendamientos y cánones")]
    [DefaultValue("621")]
    ArrendamientosCanones,

    [Description("Reparaciones y conservación")]
    [DefaultValue("622")]
    ReparacionesConservacion,

    [Description("Servicios de profesionales independientes")]
    [DefaultValue("623")]
    ServiciosProfesionalesIndependientes,

    [Description("Transportes")]
    [DefaultValue("624")]
    Transportes,

    [Description("Primas de seguros")]
    [DefaultValue("625")]
    PrimasSeguros,

    [Description("Servicios bancarios y similares")]
    [DefaultValue("626")]
    ServiciosBancariosSimilares,

    [Description("Publicidad, propaganda y relaciones públicas")]
    [DefaultValue("627")]
    PublicidadPropagandaRelacionesPublicas,

    [Description("Suministros")]
    [DefaultValue("628")]
    Suministros,

    [Description("Otros servicios")]
    [DefaultValue("629")]
    OtrosServicios,

    [Description("Otros tributos")]
    [DefaultValue("631")]
    OtrosTributos,

    [Description("Ajustes negativos en la imposición indirecta")]
    [DefaultValue("634")]
    AjustesNegativosImposicionDirecta,

    [Description("Ajustes positivos en la imposición indirecta")]
    [DefaultValue("639")]
    AjustesPositivosImposicionDirecta,

    [Description("Sueldos y salarios")]
    [DefaultValue("640")]
    SueldoSalarios,

    [Description("Indemnizaciones")]
    [DefaultValue("641")]
    Indemnizaciones,

    /// <summary>
    /// These two entries use five-digit codes, 64201 and 64202, which share the prefix 642. Most
    /// other codes have three digits, so matching or sorting by code must not assume one fixed
    /// length.
    /// </summary>
    [Description("Seguridad social a cargo de la empresa: autónomos")]
    [DefaultValue("64201")]
    SeguridadSocialCargoEmpresaAutonomos,

    [Description(" Seguridad social a cargo de la empresa: empleados")]
    [DefaultValue("64202")]
    SeguridadSocialCargoEmpresaEmpleados,

    [Description("Retribuciones a largo plazo mediante sistemas de aportación definida")]
    [DefaultValue("643")]
    RetribucionesLargoPlazoMedientaSistemasAportacionDefinida,

    [Description("Retribuciones a largo plazo mediante sistemas de prestación definida")]
    [DefaultValue("644")]
    RetribucionesLargoPlazoMedientaSistemasPrestacionDefinida,

    [Description("Otros gastos sociales")]
    [DefaultValue("649")]
    OtrosGastosSociales,

    /// <summary>
    /// From here the codes drop to two digits (65, 66, 67). They return to three digits for 680 to
    /// 682, and 69 closes the list.
    /// </summary>
    [Description("Otros gastos gestión")]
    [DefaultValue("65")]
    OtrosGastosGestion,

    [Description("Otros gastos financieros")]
    [DefaultValue("66")]
    GastosFinancieros,

    [Description("Gastos excepcionales")]
    [DefaultValue("67")]
    GastosExcepcionales,

    [Description("Amortización del inmovilizado intangible")]
    [DefaultValue("680")]
    AmortizacionInmovilizadoIntangible,

    [Description("Amortización del inmovilizado material")]
    [DefaultValue("681")]
    AmortizacionInmovilizadoMaterial,

    [Description("Amortización de las inversiones inmobiliarias")]
    [DefaultValue("682")]
    AmortizacionInversionesInmobiliarias,

    [Description("Pérdidas deterioro y otras dotaciones")]
    [DefaultValue("69")]
    PerdidasDeterioroOtrasDotaciones,
}
}
