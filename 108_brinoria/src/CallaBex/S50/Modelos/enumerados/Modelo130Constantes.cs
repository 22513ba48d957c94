// Written from its callers: the named numbers Modelo130 casts to int for months, quarter days,
// quarters, first indices, the activity type and key of the company's model activities, the EOS
// type of a book entry (AsientosDatosEOS: 1 income, else 0) and the withholding mode of an entry
// (AsientosDatosRetencion: 1 on the base, 2 on the whole invoice).
using brinoria.contabilidad;

namespace CallaBex.S50.Modelos.enumerados
{
    /// <summary>Meses del año (número de mes).</summary>
    public enum MESES
    {
        ENERO = 1, FEBRERO = 2, MARZO = 3, ABRIL = 4, MAYO = 5, JUNIO = 6,
        JULIO = 7, AGOSTO = 8, SEPTIEMBRE = 9, OCTUBRE = 10, NOVIEMBRE = 11, DICIEMBRE = 12
    }

    /// <summary>Días con los que se abren y cierran los trimestres.</summary>
    public enum DIAS_MESES
    {
        PRIMER_DIA_MES = 1,
        /// <summary>Último día de los trimestres que cierran en marzo y diciembre.</summary>
        ULTIMO_DIA_MES_CERRADO = 31,
        /// <summary>Último día de los trimestres que cierran en junio y septiembre.</summary>
        TRIMESTRE_ABRIL = 30
    }

    /// <summary>Trimestres del ejercicio.</summary>
    public enum TRIMESTRES
    {
        TRIMESTRE1 = 1, TRIMESTRE2 = 2, TRIMESTRE3 = 3, TRIMESTRE4 = 4
    }

    /// <summary>Índices y recuentos base de tablas y listas.</summary>
    public enum INDICES_TABLAS_LISTADOS
    {
        I_0 = 0, I_1 = 1
    }

    /// <summary>Tipo de actividad de la empresa para los modelos (Empresa.ActividadesModelo).</summary>
    public enum TIPOS_ACTIVIDAD
    {
        ACTIVIDAD = eActividadesModelos.ActividadPrincipal
    }

    /// <summary>Clave de la actividad de la empresa para los modelos.</summary>
    public enum CLAVE_ACTIVIDAD
    {
        AGRICOLA_PESCA = eClavesActividadesModelosCanarias.AgricolasGanaderasNoSujetas
    }

    /// <summary>Tipo de los datos EOS de un apunte (columna TIPO / tipoeos).</summary>
    public enum TIPOS_EOS_AEAT
    {
        DEDUCIBLE = 0,
        DEVENGADO = 1
    }

    /// <summary>Modo de la retención de un apunte (columna modo_ret).</summary>
    public enum TIPOS_MODO_RETENCION
    {
        BASE = 1,
        TODAS_FACTURAS = 2
    }
}
