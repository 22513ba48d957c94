using System;

namespace CallaBex.S50.Addons
{
    public sealed class AddonsController
    {
        #region Inicialización

        /// <summary>
        /// The constructor runs on the first read of Instance, with Lazy's default thread-safe
        /// mode.
        /// </summary>
        private static readonly Lazy<AddonsController> lazy =
            new Lazy<AddonsController>(() => new AddonsController());
        #endregion

        #region Propiedades

        /// <summary>
        /// Devuelve la instancia de la clase.
        /// </summary>
        public static AddonsController Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// Devuelve o establece el gestor de complementos.
        /// </summary>
        public IAddonsManager AddonsManager
        {
            // Assigning null is allowed: the next read creates a fresh AddonsManager.
            get { return _addonsManager ?? (_addonsManager = new AddonsManager()); }
            set { _addonsManager = value; }
        }

        /// <summary>
        /// Devuelve o establece el gestor de comandos.
        /// </summary>
        public CommandManager Commands { get; set; }

        /// <summary>
        /// Devuelve el gestor de métodos.
        /// </summary>
        public MethodManager Methods { get; }

        #endregion

        #region Variables privadas

        private IAddonsManager _addonsManager;
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        private AddonsController()
        {
            // Commands and Methods receive the manager that exists at construction, so replacing
            // AddonsManager afterwards does not reach them; only a new CommandManager assigned to
            // Commands picks up the replacement.
            Commands = new CommandManager(AddonsManager);
            Methods = new MethodManager(AddonsManager);
        }
        #endregion
    }
}
