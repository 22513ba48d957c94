/*
 * Activity slot for fiscal models: main 1, others 2. There is no 0 member.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum eActividadesModelos
    {
        [Description("Actividad principal")]
        ActividadPrincipal = 1,
        [Description("Otras actividades")]
        OtrasActividades = 2
    }
}
