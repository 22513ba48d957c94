/*
 * Hosts a book-selection user control in a dialog and relays the control's book-load notification
 * to the dialog's own subscribers. The fiscal model passed to the constructor is kept in a field
 * and handed to the control only in OnShown, which is also when the control's event is subscribed.
 * Dispose drops the model and unsubscribes.
 */
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using CallaBex.S50.Modelos.UserControls;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.Forms
{
    /// <summary>
    /// Encapsula el control de selección de libros para su uso independiente
    /// </summary>
    public partial class FormLibrosSel : FormDialog
    {
        /// <summary>
        /// Returns the grid's bound list when it is a BindingList of LibroSelEnvio; otherwise it
        /// returns a new empty list that is not attached to the grid, so items added to it are not
        /// shown.
        /// </summary>
        public BindingList<LibroSelEnvio> _LibrosSeleccion
        {
            get 
            {
                if (userLibrosSel._Grid.DataSource is BindingList<LibroSelEnvio>)
                    return (BindingList<LibroSelEnvio>)userLibrosSel._Grid.DataSource;
                else
                    return new BindingList<LibroSelEnvio>();
            }
        }
        private IModeloFiscalLibros _oModeloFiscalLibros;

        public event _LoadLibro_Handler _LoadLibro;
        public delegate void _LoadLibro_Handler(ILibro toLibro);
        
        #region Constructors

        public FormLibrosSel()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// The annual flag goes straight to the control, while the model waits in
        /// _oModeloFiscalLibros until the form is shown.
        /// </summary>
        public FormLibrosSel(IModeloFiscalLibros toIModeloFiscalLibros, bool tlAnual)
        {
            ConstructorPrivado();
            _oModeloFiscalLibros = toIModeloFiscalLibros;
            userLibrosSel._Anual = tlAnual;
        }

        private void ConstructorPrivado()
        {
            this.InitializeComponent();

            // Hides the shortcut, favourites and access-management options only at run time,
            // leaving the designer view as it is.
            if (!DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;
            }
        }
        #endregion

        private void SubscripcionEventos()
        {
            userLibrosSel._LoadLibro += UserLibrosSel__LoadLibro;
        }

        private void CancelarSubscripcionEventos()
        {
            userLibrosSel._LoadLibro -= UserLibrosSel__LoadLibro;
        }

        /// <summary>
        /// Re-raises the control's event with the same book; with no subscribers it does nothing.
        /// </summary>
        private void UserLibrosSel__LoadLibro(ILibro toLibro)
        {
            if (_LoadLibro != null)
                _LoadLibro(toLibro);
        }

        
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            userLibrosSel._ModeloFiscalLibros = _oModeloFiscalLibros;
            SubscripcionEventos();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                _oModeloFiscalLibros = null;
                CancelarSubscripcionEventos();
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
