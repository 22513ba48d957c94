namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    /// <summary>
    /// Base for corrective actions. The values are fixed at construction, and Mensaje is set by
    /// Execute for the caller to show afterwards.
    /// </summary>
    public abstract class AccionCorrectora : IAccionCorrectora
    {
        protected readonly bool Automatica;                         // La acción es ejecutada automáticamente si se encuentra un fallo
        protected readonly string Pregunta = string.Empty;          // Pregunta para indicar al usuario si realizar la acción.
        protected readonly string Descripcion = string.Empty;       // Texto para indicar al usuario información sobre la acción manual.
        protected string Mensaje { get; set; } = string.Empty;      // Mensaje para indicar al usuario tras ejecutar la acción.


        /// <summary>
        /// The private constructor forces subclasses to provide automatica, pregunta and
        /// descripcion.
        /// </summary>
        private AccionCorrectora() { }

        public AccionCorrectora(bool automatica, string pregunta, string descripcion)
        {
            Automatica = automatica;
            Pregunta = pregunta;
            Descripcion = descripcion;
        }
        public string GetDescripcion()
        {
            return Descripcion;
        }

        public string GetPregunta()
        {
            return Pregunta;
        }

        public bool EsAutomatica()
        {
            return Automatica;
        }

        public string GetMensaje()
        {
            // This is empty until Execute has run, or if the subclass never sets it.
            return Mensaje;
        }
        public abstract void Execute();
    }
}
