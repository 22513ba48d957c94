/*
 * Shows the welcome page of a wizard for creating a communication, naming the list it starts from
 * in the first description label.
 */
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class ComunicadoAsistenteInicio : UserControl
    {
        public ComunicadoAsistenteInicio(brinoria.listados.Clases.IListados toListado)
        {
            // Must come first, since it creates ewLabelDesc1, which the next line sets.
            InitializeComponent();
            
            // Replaces the designer's text, with its {0} placeholder, with the list's _Nombre.
            ewLabelDesc1.Text = "Bienvenid@ al asistente de creación de un comunicado desde el listado: " + toListado._Nombre +  ".";
        }
    }
}
