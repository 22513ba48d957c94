using brinoria.ewbase;
using System.Windows.Forms;

namespace brinoria.interficies
{
    /// <summary>
    /// Interface para implementar el asistente
    /// </summary>
    /// <param name="tcNuevoCodigo">Es un parámetro opcional. Se utiliza para cargar en pantalla la opción de eliminación, 
    /// si se le informa, la pantalla es para una creación. Si no se le informa es para un cambio.</param>
    /// <returns>True si se ha realizado correctamente o false si no</returns>
    public interface IAsistente
    {
        bool _ShowAsistente(string tcNuevoCodigo = "");
    }
}
