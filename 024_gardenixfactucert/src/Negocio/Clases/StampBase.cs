using brinoria.objetos.UserControls;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Base for stamps. It keeps the wanted state (_Mostrar) apart from the actual state (_Visible)
    /// of the ewSello control.
    /// </summary>
    public abstract class StampBase : IStamp
    {
        /// <summary>
        /// Indica si el sello se muestra 
        /// </summary>
        public bool _Mostrar { get; set; }
        /// <summary>
        /// Está destinada a realizar seguimiento del estado del sello
        ///     true indica que el sello es visible
        ///     false no es visible
        ///     Si se cambia de forma programática es necesario indicarlo en en Mostrar
        /// </summary>
        private bool _bVisible { get; set; }
        /// <summary>
        /// Setting this also shows or hides the control and enables or disables it, when a control
        /// is attached. With no control, only the stored flag changes.
        /// </summary>
        public bool _Visible
        {
            get
            {
                return _bVisible;
            }
            set
            {
                _bVisible = value;
                if (_Control != null)
                {
                    (_Control as ewSello).Visible = value;
                    (_Control as ewSello).Enabled = value;

                }
            }
        } 
        /// <summary>
        /// Objeto del tipo 'ewSello' que representa el sello
        /// </summary>
        public ewSello _Control { get; set; }

        /// <summary>
        /// True when the wanted and actual visibility differ, meaning the control still has to be
        /// updated.
        /// </summary>
        public bool _HayCambios()
        {
            return ((!_Mostrar) && _Visible) ||  ((_Mostrar) && (!_Visible));
        }
    }
}
