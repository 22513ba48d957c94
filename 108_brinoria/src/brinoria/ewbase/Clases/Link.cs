/*
 * Settings object for a link label: leading text, link text and target, plus layout defaults of
 * position, blue underlined 9-point Arial, a 95 by 15 size and middle-left alignment. The
 * three-argument constructor places the link at the origin, and the four-argument one takes a
 * position.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.ewbase.Clases
{
    [ExcludeFromCodeCoverage]
    public class Link
    {
        public string _TextoInicial { get; set; } = "";
        public string _TextoEnlace { get; set; } = "";
        public string _Enlace { get; set; } = "";
        public Point _Posicion { get; set; } = new Point(0, 0);
        public Color _ForeColor { get; set; } = Color.Blue;
        public Size _Size { get; set; } = new Size(95, 15);
        public Font _Font { get; set; } = new Font("Arial", 9, FontStyle.Underline, GraphicsUnit.Point, 0);
        public ContentAlignment _TextAlign { get; set; } = ContentAlignment.MiddleLeft;
        public bool _Visible { get; set; } = true;

        public Link()
        {
        }

        public Link(string tcTextoInicial, string tcTexto, string tcEnlace)
        {
            ConstructorPrivado(tcTextoInicial, tcTexto, tcEnlace, new Point(0, 0));
        }
        public Link(string tcTextoInicial, string tcTexto, string tcEnlace, Point toPoint)
        {
            ConstructorPrivado(tcTextoInicial, tcTexto, tcEnlace, toPoint);
        }
        /// <summary>
        /// Shared by both parameterised constructors; the parameterless constructor keeps the
        /// initializer defaults, including empty texts.
        /// </summary>
        private void ConstructorPrivado(string tcTextoInicial, string tcTexto, string tcEnlace, Point toPoint)
        {
            _TextoInicial = tcTextoInicial;
            _TextoEnlace = tcTexto;
            _Enlace = tcEnlace;
            _Posicion = toPoint;
        }

        #region Propiedades de forzado
        /// <summary>
        /// Each flag pairs with the layout property of the same name, and all default to false.
        /// </summary>
        public bool _forzarPosicion { get; set; }
        public bool _forzarForeColor { get; set; }
        public bool _forzarSize { get; set; }
        public bool _forzarFont { get; set; }
        public bool _forzarTextAlign { get; set; }
        public bool _forzarVisible { get; set; }
        #endregion
    }
}
