using brinoria.functions;
using brinoria.objetos.Widgets;
using brinoria.usuario;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Widget que puede añadir la funcionalidad de perfiles al escritorio empresarial
    /// </summary>
    public class WidgetFormPerfiles : WidgetFormBase
    {
        private System.ComponentModel.IContainer components;
        WidgetsNavigateClass _oNavigate = new WidgetsNavigateClass();

        public WidgetFormPerfiles()
        {
            // Only the designer container is created here; the sales order form is attached later,
            // in _Loading.
            InitializeComponent();
        }

        /// <summary>
        /// Acción al eliminar el escritorio o el widget del escritorio
        /// </summary>
        /// <returns></returns>
        public override bool _Deleting()
        {
            return base._Deleting();
        }

        /// <summary>
        /// Acción de filtro en la barra de widget.
        /// </summary>
        /// <param name="tlBefore">Parámetro que indica si la llamada a la función es antes o no de la acción principal.</param>
        /// <returns></returns>
        public override bool _Filtrar(bool tlBefore = false)
        {
            return base._Filtrar(tlBefore);
        }

        /// <summary>
        /// Acción inicial por si se necesita realizar alguna acción antes de añadir el widget al área de trabajo. Sólo se ejecuta una vez.
        /// </summary>
        /// <param name="tdictPersonalizado">Lista de datos de configuración que se utilizará para realizar acciones personalizadas.</param>
        /// <returns></returns>
        public override bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // Si el formulario no está inicializado
            if (FormularioAdjunto == null)
            {
                // The form is created only when none is attached yet, so calling _Loading again
                // never adds a second form. The method always returns true.
                brinoria.docsven.Forms.frmDocVentaPed form;
                form = new brinoria.docsven.Forms.frmDocVentaPed();
                this.AddForm(form);
            }
            return true;
        }

        /// <summary>
        /// Acción de refresco del widget.
        /// </summary>
        /// <returns></returns>
        public override bool _OnRefresh()
        {
            return base._OnRefresh();
        }

        /// <summary>
        /// Acción cuando se muestra el widget
        /// </summary>
        /// <returns></returns>
        public override bool _OnShow()
        {
            return base._OnShow();
        }

        /// <summary>
        /// Acción al guardar el escritorio con el widget.
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> _Saving()
        {
            // Nothing is written here, so the workspace stores no settings for this widget.
            // _Loading does not read its dictionary either.
            Dictionary<string, string> tdictPersonalizado = new Dictionary<string, string>();



            return tdictPersonalizado;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the attached form is left to the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region INICIALIZACIÓN DEL FORMULARIO

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
