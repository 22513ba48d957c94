namespace brinoria.objetos
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using functions;
    using global;
    using interficies;
    using sage._50.Forms;
    using Widgets;

    /// <summary>
    /// Recuadro para el desktop
    /// </summary>
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class RecuadroDesktop : UserControlIWidgetBackColor, IElemento
    {
        /// <summary>
        /// Contenedor de componentes.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public RecuadroDesktop()
        {
            // The components container must exist before the first Dispose can run.
            this.InitializeComponent();
            // Turns the outline on and sets _Refrescar to false when DesignMode is false.
            if (!this.DesignMode)
            {
                this._Contorno = true;
                this._Refrescar = false;
            }
        }

        #region Métodos públicos implementados de la interfaz IELEMENTO

        /// <summary>
        /// Método que se ejecutará justo después de haberse creado el control y
        /// colocado en su correspondiente posición en el panel y antes de mostrarse ningún dato dentro del contenido del control.
        /// <para>Desde éste método se adiciona contenido al control.</para> 
        /// </summary>
        /// <param name="tdictPersonalizado">Parámetros con los que se generó el control.</param>
        /// <returns>Devuelve true si no hay que editar valores del control</returns>
        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // The frame has no content to build, so it always reports that there are no values to
            // edit.
            return true;
        }

        /// <summary>
        /// Pasa todos los valores del objeto actual a un dictionary para que sean guardados en la base de datos
        /// de widgets
        /// </summary>
        /// <returns>Diccionario con todos los valores del objeto.</returns>
        public Dictionary<string, string> _Saving()
        {
            // The frame keeps no settings of its own, so it always returns an empty dictionary and
            // nothing extra is persisted.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Método que se ejecutará al borrar el control de la BBDD.
        /// </summary>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _Deleting()
        {
            // Deleting, filtering, showing and refreshing need no work for a plain frame, so each
            // handler returns true.
            return true;
        }

        /// <summary>
        /// Método que se ejecutará al filtrar el control VACIO.
        /// </summary>
        /// <param name="tlBefore">Si se ejecuta antes del filtrado a realizar (true) o despues (false)</param>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        /// <summary>
        /// Método que se ejecutará cuando el control sea visibilizado.
        /// </summary>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _OnShow()
        {
            return true;
        }

        /// <summary>
        /// Método que se ejecutará cuando se llame a la función _Reload desde el despacho.
        /// </summary>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _OnRefresh()
        {
            return true;
        }

        #endregion Métodos públicos implementados de la interfaz IELEMENTO

        /// <summary>
        /// Libera de la memoria (Dispose) este componente.
        /// </summary>
        /// <param name="disposing">Identifica si se está eliminando de memoria</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose. The base call
            // below always runs, on both paths.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Definición de objetos del control
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
