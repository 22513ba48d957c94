namespace gardenix.services.Visual.Forms
{
    /// <summary>
    /// Definición clase frmestserv
    /// Formulario de mantenimiento de estado de Servicio
    /// </summary>
    public partial class frmestserv : brinoria.formul.Forms.FormMante
    {
        #region Constructor y Destructor
        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// <see cref="frmestserv">frmestserv</see>
        /// </summary>
        public frmestserv()
        {
            InitializeComponent();
        }
        #endregion Constructor y Destructor

        #region Eventos
        #region Bindings

        /// <summary>
        /// Método principal que indica la propiedad por defecto del pk
        /// y al campo que está enlazado.
        /// </summary>
        protected override void _Binding()
        {
            // No extra bindings beyond those the base maintenance form sets up.
            base._Binding();
        }
        #endregion Binding

        #region Botones propios

        /// <summary>
        /// Método de la clase que controla el estado
        /// en el que se encuentran los botones del formulario
        /// <para>Modo de Utilización: </para>
        /// <para>Copie el codigo de este método tal y como le aparece en esta definición de clase ,
        /// de esta manera estará respetando los estilos propios de Sage para este módulo. 
        /// Si necesita alguna condición extra, tiene la opción de usar la variable en la que guarda el estado
        /// para hacer su propio control .</para>
        /// </summary>
        protected override void _BloquearControles()
        {
            // The base call sets the state of the standard controls first. The switch below only
            // adds form-specific controls on top of that.
            base._BloquearControles();
            switch (_ewMante._Estado)
            {
                // Read-only states: viewing a record or a selection.
                case brinoria.ewbase.ewMante._EstadosMantenimiento.Consultando:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistroSoloLectura:
                    // aquí añada todos los controles propios del formulario
                    // o de usuario que por este estado haya que deshabilitar
                    // ejemplo: ewinclu,ewminclu
                    break;
                // Editing states: modifying, new, and repeated new or modify from a selection.
                // Both groups currently add nothing beyond the base behaviour.
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MANTE_NUEVO:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MANTE_EDITANDO:
                    // aquí añada todos los controles propios del formulario
                    // o de usuario que por este estado haya que deshabilitar
                    // ejemplo: ewinclu,ewminclu
                    break;
            }
        }
        #endregion Botones propios
        #endregion Eventos
    }
}
