using System;

namespace brinoria.interficies
{
    /// <summary>
    /// A user control whose value can be saved per user.
    /// </summary>
    public interface IConfigUserOption
    {
        /// <summary>
        /// Evento que se produce cuando se ha leido de base de datos la configuración, y se aplica al usercontrol
        /// </summary>
        event System.EventHandler OnConfigUserValueChanged;

        /// <summary>
        /// Se puede saber si el usercontrol su opción puede ser seleccionada por el usuario.
        /// </summary>
        bool _PermitirConfigUser { get; set; }

        /// <summary>
        /// Indicamos si el usercontrol permite o no ser opcional
        /// </summary>
        bool _EsOpcionalConfigUser { get; set; }

        /// <summary>
        /// Se puede saber si el usuario puede permitirleo que no.
        /// </summary>
        bool _UsuarioPermiteConfigUser { get; set; }

        /// <summary>
        /// Descripción del error producido al recuperar la configuración
        /// </summary>
        string _DescripcionError { get; set; }

        /// <summary>
        /// Descrición del la opcional y no opcional del usercontrol, esto se podra a la derecha del label o del botón
        /// </summary>
        string _DescripcionOpcional { get; set; }

        /// <summary>
        /// Obtiene o asigna el modo de edición del opcional
        /// </summary>
        bool _EditMode { get; set; }

        /// <summary>
        /// Obtiene el valor del UserControl
        /// </summary>
        object _GetValueUserOption();

        /// <summary>
        /// Setea el valor del UserControl
        /// </summary>
        void _SetValueUserOption(object value);
    }
}
