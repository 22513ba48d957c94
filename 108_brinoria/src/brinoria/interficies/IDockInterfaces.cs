/*
 * Declares the contracts for desktop widgets. IElemento holds position, size, refresh and
 * persistence members, annotated with System.ComponentModel attributes for a PropertyGrid.
 * Separate interfaces add back colour, BackgroundWorker handling, button behaviour and a pre-add
 * check. IElementoButton combines the base with colour, font and tab-order interfaces.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz base de los elementos del escritorio.
    /// </summary>
    public interface IElemento
    {
        /// <summary>
        /// Browsable(false) hides the property from a PropertyGrid, even though it has a category,
        /// name and description.
        /// </summary>
        [Category("General")]
        [DisplayName("Aplicar estilos")]
        [Description("Indica si debe aplicar estilos al widget")]
        [Browsable(false)]
        bool _AplicarEstilos { get; set; }

        [Category("General")]
        [DisplayName("X")]
        [Description("Indica la posición horizontal del widget")]
        int _X { get; set; }

        [Category("General")]
        [DisplayName("Y")]
        [Description("Indica la posición vertical del widget")]
        int _Y { get; set; }

        [Category("General")]
        [DisplayName("Alto")]
        [Description("Indica el alto del widget")]
        int _Alto { get; set; }

        [Category("General")]
        [DisplayName("Ancho")]
        [Description("Indica el ancho del widget")]
        int _Ancho { get; set; }

        /// <summary>
        /// ReadOnly(true) keeps the ID visible in a PropertyGrid but not editable there.
        /// </summary>
        [Category("Widget")]
        [DisplayName("ID")]
        [Description("Indica el identificador interno del widget")]
        [ReadOnly(true)]
        string _NombreID { get; set; }

        /// <summary>
        /// Has no category or description, and Browsable(false) keeps it out of the grid.
        /// </summary>
        [Browsable(false)]
        bool _Editando { get; set; }

        [Category("General")]
        [DisplayName("Refresco automático")]
        [Description("Indica si debe de refrescar el widget automáticamente segun el intérvalo especificado")]
        [Browsable(false)]
        bool _Refrescar { get; set; }

        [Category("General")]
        [DisplayName("Intérvalo")]
        [Description("Indica el tiempo de ciclo en milisegundos de refresco del widget")]
        [Browsable(false)]
        int _Intervalo { get; set; }

        [Browsable(false)]
        ControladorDesktop _ControladorDesktop { get; set; }

        [Category("General")]
        [DisplayName("Escalable")]
        [Description("Indica si el widget es escalable")]
        [Browsable(false)]
        bool _Escalable { get; set; }

        /// <summary>
        /// _Loading takes the same Dictionary&lt;string, string&gt; shape that _Saving returns, so
        /// saved values can be passed back in on load.
        /// </summary>
        bool _Loading(Dictionary<string, string> tdictPersonalizado);

        Dictionary<string, string> _Saving();

        bool _Deleting();

        bool _OnShow();

        bool _OnRefresh();

        /// <summary>
        /// tlBefore defaults to false.
        /// </summary>
        bool _Filtrar(bool tlBefore = false);
    }

    public interface IElementoBackColor
    {
        //
        // Summary:
        //     Obtiene o establece el color de fondo del control.
        Color _BackColor { get; set; }
    }

    public interface IElementoBackgroudWorker
    {
        /// <summary>
        /// Typed as IUserElementoDesktop_GetData_Async.
        /// </summary>
        IUserElementoDesktop_GetData_Async _UserElementoDesktop { get; set; }
        int _TiempoMaximo { get; set; }


        bool _Before_RunWorkerAsync();

        /// <summary>
        /// funciones de los eventos del backgroundworker
        /// </summary>
        void _WidgetExecuteRunWorker(object sender, DoWorkEventArgs e);
        void _WidgetRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
    }

    public interface IElementoButton : IElemento, IElementoBackColor, IElementoFuente, IElementoTabulable
    {
        [Category("General")]
        [DisplayName("Tecla rápida")]
        [Description("Obtiene o establece la tecla rápida del control.")]
        string _TeclaRapida { get; set; }

        void _Click();
    }

    /// <summary>
    /// Interfaz para los elementos que solo se pueden añadir bajo ciertas condiciones.
    /// </summary>
    public interface IElementoCondicional
    {
        /// <summary>
        /// Returns whether the widget can be added and passes the reason back through the out
        /// parameter.
        /// </summary>
        bool CanAddWidget(out string tcErrorMessage);
    }
}
