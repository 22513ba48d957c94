/*
 * List page actions for a Pantalla: new, edit, delete, filter, print, export, refresh and options.
 * Dispose is declared directly here rather than through IDisposable.
 */
using System;
namespace brinoria.interficies
{
	public interface IListasPreviasPage
    {
		String Pantalla { get; set; }
        void Nuevo();
        void Editar();
        void Borrar();
        void Filtrar();
        void Imprimir();
        void Exportar();
        void Refresco();
        void Opciones();
        void Dispose();
    }
}
