/// <summary>
/// Interfaz de la clase IConfigModelo111.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Clase abstracta base del la config del modelo111.
    /// </summary>
    public interface IConfigModelo111
    {
        /// <summary>
        /// Gets or sets the value of the Rendimiento del trabajo en dinero.
        /// </summary>
        string _RendimientosDelTrabajoDinerarios { get; set; }

        /// <summary>
        /// Gets or sets the value of the Rendimiento del trabajo en especie.
        /// </summary>
        string _RendimientosDelTrabajoEspecie { get; set; }

        /// <summary>
        /// Gets or sets the value of the Rendimiento del trabajo por derechos de imagen derivados en dinero.
        /// </summary>
        string _RendimientosDelTrabajoDerivadasDinerarios { get; set; }

        /// <summary>
        /// Gets or sets the value of the Rendimiento del trabajo por derechos de imagen derivados en especie.
        /// </summary>
        string _RendimientosDelTrabajoDerivadasEspecie { get; set; }

        /// <summary>
        /// Gets or sets the value of the Rendimiento de actividades económicas en dinero.
        /// </summary>
        string _RendimientosDeActividadesEconomicasDinerarios { get; set; }

        /// <summary>
        /// Gets or sets the value of the Rendimiento de actividades económicas en especie.
        /// </summary>
        string _RendimientosDeActividadesEconomicasEspecie { get; set; }

        /// <summary>
        /// Gets or sets the value of the Ganancias Patrimoniales Premios en dinero.
        /// </summary>
        string _PremiosDinerarios { get; set; }

        /// <summary>
        /// Gets or sets the value of the Ganancias Patrimoniales Premios en especie.
        /// </summary>
        string _PremiosEspecie { get; set; }

        /// <summary>
        /// Gets or sets the value of the Ganancias Patrimoniales Premios por concursos en dinero.
        /// </summary>
        string _PremiosConcursosDinerarios { get; set; }

        /// <summary>
        /// Gets or sets the value of the Ganancias Patrimoniales Premios por concursos en especie.
        /// </summary>
        string _PremiosConcursosEspecie { get; set; }

        /// <summary>
        /// Gets or sets the value of the Ganancias patrimoniales no derivadas de transmisiones onerosas. Aprovechamiento forestal en dinero.
        /// </summary>
        string _GananciasPatrimonialesAprovechamientosForestalesDinerarios { get; set; }

        /// <summary>
        /// Gets or sets the value of the Ganancias patrimoniales no derivadas de transmisiones onerosas. Aprovechamiento forestal en especie.
        /// </summary>
        string _GananciasPatrimonialesAprovechamientosForestalesEspecie { get; set; }

        /// <summary>
        /// Gets or sets the value of the Contraprestaciones derechos de imagen.
        /// </summary>
        string _ContraprestacionesDerechosImagen { get; set; }
    }
}
