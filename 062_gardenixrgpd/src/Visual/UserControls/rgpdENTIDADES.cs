using gardenix.rgpd.Negocio.Clases;
using System;
using System.Windows.Forms;

namespace gardenix.rgpd.Visual.UserControls {
    /// <summary>
    /// Implementa la clase para realizar el mantenimiento de altas, bajas, modificaciones y consultas del objeto de n:m entidad (rgpdENTIDADES.cs)
    /// </summary>
    public partial class rgpdENTIDADES : UserControl, brinoria.interficies.ITabMante {
        /// <summary>
        /// Objeto con el que extiende el objeto de mantenimiento rgpdMante
        /// </summary>
        public brinoria.ewbase._ExtensionMante extensionMante;

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public rgpdENTIDADES() {
            // Used by the designer; extensionMante stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa el form de mantenimiento de la entidad n:m. 
        /// </summary>
        /// <param name="_extensionMante">Objeto con el que extiende el objeto de mantenimiento que realizara el mantenimiento de la entidad n:m</param>
        public rgpdENTIDADES(brinoria.ewbase._ExtensionMante _extensionMante) {
            InitializeComponent();
            // Keeps the extension object passed in by the maintenance it extends; the
            // parameterless constructor leaves it null.
            extensionMante = _extensionMante;
        }

        #region ITabMante Members

        /// <summary>
        /// Realiza el binding entre los dos objetos
        /// </summary>
        public void _Binding() {

        }

        /// <summary>
        /// Establece los controles de la entidad a modo sólo lectura
        /// </summary>
        /// <param name="tlReadOnly">Boolean que indica si está a modo sólo lectura</param>
        public void _BloquearControles(bool tlReadOnly) {
            // Locks or unlocks the whole grid, including adding, inserting and deleting rows.
            mantegridentidad_d._ReadOnly = tlReadOnly;
        }

        /// <summary>
        /// Objeto de mantenimiento con el que extiende el usercontrol
        /// </summary>
        public brinoria.ewbase.ewMante _ewMante {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Runs before the grid removes a row; setting tlOk to false keeps the row. The grid's
        /// value of tlOk is left untouched when the row is not bound to an entidad_d.Linia.
        /// </summary>
        private void mantegridentidad_d__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref Boolean tlOk) {
            if (tdgvRowDelete.DataBoundItem is entidad_d.Linia) {
                // Only a line that reports it may be removed can be deleted from the grid.
                tlOk = ((entidad_d.Linia)tdgvRowDelete.DataBoundItem)._SePuedeBorrarElRegistro();
            }
        }
    }
}
