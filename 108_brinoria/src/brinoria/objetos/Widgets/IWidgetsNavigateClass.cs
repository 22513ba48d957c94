using System;
using brinoria.interficies;

namespace brinoria.objetos.Widgets {
	/// <summary>
	/// Interfaz que proporciona acceso a algunos de las funcionalidades del WidgetsNavigateClass
	/// </summary>
	public interface IWidgetsNavigateClass {
		/// <summary>
		/// Variable que permite modificar el tipo de navegación que se tendrá en cuenta en la aplicación.
		/// Es la compuerta que permite modificar la navegación en modo DA y herencia.
		/// </summary>
		WidgetsNavigateClass._TiposNavegacion _TipoNavegacion { get; set; }
		/// <summary>
		/// Indica si se navegará a una pantalla en modo Formulario o Diálogo
		/// </summary>
		bool _ShowDialog { get; set; }
		/// <summary>
		/// Indica si la navegación se está llamando desde el proceso en Fox
		/// </summary>
		bool VieneDeFox { get; set; }
		/// <summary>
		/// Navega a un formulario de forma directa, sin tener que rellenar datos en la navegación.
		/// </summary>
		/// <param name="tcPantalla">Nombre del formulario a ejecutar.</param>
		/// <param name="tlFuncionFox">Variable de control para indicar si se llama desde Fox o no.</param>
		/// <param name="taParams">Array de parámetros que se leerán en el formulario navegado.</param>
		/// <returns>
		/// <c>true</c> si la navegación se produce correctamente; en caso contrario, <c>false</c>
		/// </returns>
		bool _Navigate(string tcPantalla, bool tlFuncionFox = false, object[] taParams = null);
		/// <summary>
		/// Abre la pantalla de Documento.
		/// </summary>
		/// <param name="lcClass">Modelo del documento a mostrar.</param>
		/// <param name="oTipoObjeto">Tipo de objeto asociado a la pantalla de documento.</param>
		/// <param name="toDocForm">Formulario a mostrar (Referencia)</param>
		/// <param name="taParams"> Array de parámetros que se leerán en el formulario navegado.</param>
		/// <param name="tcNavegarPantalla">Pantalla a la que navegar.</param>
		/// <returns>
		/// <c>true</c> si se muestra la nueva pantalla de documento; en caso contrario, <c>false</c>
		/// </returns>
		bool _OpenPantallaDocument(string lcClass, Type oTipoObjeto, ref IFormBase toDocForm, object[] taParams = null, string tcNavegarPantalla = "");
	}

    /// <summary>
    /// Lets a caller wrap an existing navigation implementation; New receives the base instance and
    /// returns the decorated one.
    /// </summary>
    public interface IWidgetsNavigateClassDecorator
    {
        IWidgetsNavigateClass New(IWidgetsNavigateClass baseImpl);
    }

}
