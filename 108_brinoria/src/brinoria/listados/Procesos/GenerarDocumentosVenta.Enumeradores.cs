namespace brinoria.listados.Procesos
{
    #region Using Directives
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;


    using brinoria.ewbase;
    using brinoria.listados.Clases;
    using brinoria.listados.Listados;
    using brinoria.docsven;
    using brinoria.images;

    #endregion
    /// <summary>
    /// Summary description for GenerarDocumentosVenta.
    /// </summary>
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        #region Definicion

        #region Enumeradores
        /// <summary>
        /// Enumerador con los estados de la planificación (solo para mostrar en la lista de planificaciones pendientes)
        /// </summary>
        protected enum EstadoPlanificacion : int
        {
            /// <summary>
            /// The Description text is what the pending-schedules list shows for each state, so
            /// editing it changes the visible label; the numeric values are fixed explicitly and
            /// should not be renumbered.
            /// </summary>
            [System.ComponentModel.Description("Planificada")]
            Planificada = 0,
            /// <summary>
            /// Realizada, RealizadaConAvisos and RealizadaConIncidencias all mean the generation
            /// ran; they differ only in the outcome shown.
            /// </summary>
            [System.ComponentModel.Description("Realizada")]
            Realizada = 1,
            [System.ComponentModel.Description("Realizada con avisos")]
            RealizadaConAvisos = 2,
            [System.ComponentModel.Description("Realizada con incidencias")]
            RealizadaConIncidencias = 3
        }

        /// <summary>
        /// Enumerador de los tipos de plantilla que se gestionan por la generación documental
        /// </summary>
        protected enum TipoPlantillasGenDoc : int
        {
            /// <summary>
            /// Zero is the default value of this enum, so an unset filter means templates with
            /// pending schedules.
            /// </summary>
            [System.ComponentModel.Description("Con planificaciones pendientes")]
            ConPlanificacionesPendientes = 0,
            [System.ComponentModel.Description("Sin planificaciones")]
            SinPlanificaciones = 1,
            /// <summary>
            /// Todas combines both other filters rather than being a separate kind of template.
            /// </summary>
            [System.ComponentModel.Description("Todas")]
            Todas = 2
        }
        #endregion
        #endregion

    }
}
