// Written from its callers (FormModeloLibros): the button of one of a tax book's navigation
// actions. It keeps the row the form last entered and, when clicked, runs its action on that row
// through the book; the "Más..." button only opens the form's menu of the other actions.
using System;
using brinoria.objetos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.UserControls
{
    public class btBotonLibro : ewbutton
    {
        private readonly ILibro _oLibro;
        private readonly NavegacionModelos _eNavegacion;
        private readonly string _cKeyPersonalizado = "";

        public btBotonLibro(ILibro toLibro, NavegacionModelos teNavegacion)
        {
            _oLibro = toLibro;
            _eNavegacion = teNavegacion;
        }

        /// <summary>
        /// A custom action, named by its key.
        /// </summary>
        public btBotonLibro(ILibro toLibro, string tcKeyPersonalizado) : this(toLibro, NavegacionModelos.Personalizado)
        {
            _cKeyPersonalizado = tcKeyPersonalizado ?? "";
        }

        /// <summary>
        /// The book row the action works on; the form sets it as the user moves through the grid.
        /// </summary>
        public ILibroFila _LibroFila { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (_eNavegacion != NavegacionModelos.BotonMas && _oLibro != null)
            {
                _oLibro._OnClick(_eNavegacion, _LibroFila, _cKeyPersonalizado);
            }
            base.OnClick(e);
        }
    }
}
