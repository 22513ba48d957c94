/*
 * Data holder that describes an element placed on a desktop: its position, size and dock style,
 * the widget's class name, and two string dictionaries. The constructor that takes two controls
 * copies geometry from the container control and the class name from the widget. The string
 * constructor sets only the class name, and the parameterless one leaves every value at its
 * default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Design;

namespace brinoria.objetos.Widgets
{
    public class DefElementoDesktop
    {
        public bool _AplicarEstilos {  get; set; }

        public int _Alto { get; set; }

        public int _Ancho  { get; set; }

        public int _SizeScaleWidth {  get; set; }

        public int _PointScaleX {  get; set; }

        public int _X { get; set; }

        public int _Y { get; set; }

        public string _NombreID { get; set; }

        /// <summary>
        /// Obtiene o establece que los bordes del control se acoplarán a su control principal y determina cómo se cambia el tamaño de un control con su elemento primario.
        /// </summary>
        [Category("General")]
        [DisplayName("Bordes del control")]
        [Description("Obtiene o establece que los bordes del control se acoplarán a su control principal y determina cómo se cambia el tamaño de un control con su elemento primario.")]
        public DockStyle _Dock { get; set; }

        /// <summary>
        /// Both dictionaries are created here, so they are non-null whichever constructor is used.
        /// </summary>
        public Dictionary<string, string> _Personalizado = new Dictionary<string, string>();

        public Dictionary<string, string> _Interficie = new Dictionary<string, string>();

        /// <summary>
        /// Starts empty rather than null, so the parameterless constructor yields an empty class
        /// name.
        /// </summary>
        public string _Clase = "";

        public DefElementoDesktop ( ) { }

        public DefElementoDesktop ( Control toWidget, Control toUserControlDesktop)
        {
            // Location and size are read from toUserControlDesktop, not from toWidget; only the
            // class name comes from the widget.
            _X = toUserControlDesktop.Location.X;
            _Y = toUserControlDesktop.Location.Y;
            _Ancho = toUserControlDesktop.Size.Width;
            _Alto = toUserControlDesktop.Size.Height;

            // GetType().Name is the short type name without its namespace, so a widget of type
            // brinoria.x.Foo is stored as "Foo".
            _Clase = toWidget.GetType().Name;
        }

        public DefElementoDesktop (string tcClase)
        {
            _Clase = tcClase;
        }
    }
}
