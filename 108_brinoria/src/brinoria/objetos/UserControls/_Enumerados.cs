using System;

namespace brinoria.objetos.UserControls {
	/// <summary>
	/// How conditions are joined: And requires all of them to hold, Or requires any one.
	/// </summary>
	public enum AndOr {
		And,
		Or
	}

	/// <summary>
	/// State a collapsible panel reports when it changes between expanded and collapsed.
	/// </summary>
	public enum CollapseEventArgs {
		Expanded,
		Collapsed
	}

	/// <summary>
	/// Source of the items shown in a side or navigation panel.
	/// </summary>
	public enum eDataSources {
		/// <summary>
		/// El contenido estará íntegramente formado por contenido programático.
		/// </summary>
		Personalizado,
		/// <summary>
		/// En el contenido se mostrarán La lista de listados predefinidos..
		/// </summary>
		Listados,
		/// <summary>
		/// En el contenido se mostrarán La lista de mantenimientos predefinidos..
		/// </summary>
		Mantenimientos,
		/// <summary>
		/// En el contenido se mostrarán la lista de usuarios que pueden accecer a los módulos de contenido.
		/// </summary>
		Usuarios
	}

	/// <summary>
	/// Interfaz para el control de la configuración de los botones de los paneles laterales.
	/// </summary>
	public interface IConfigurarBotonesBehavior {
		/// <summary>
		/// Builds the panel's buttons from its current configuration.
		/// </summary>
		void ConfigurarBotones();
	}
	/// <summary>
	/// Interfaz para la configuración de los Datasource en paneles laterales y de navegación
	/// </summary>
	public interface IConfigurarDatasourceBehavior {
		/// <summary>
		/// Names of the display and value members to bind, the selected value, and the object used
		/// as data source.
		/// </summary>
		string _GetDisplayMember();
		string _GetValueMember();
		string _GetSelectedValue();
		object _GetDataSource();
	}

	/// <summary>
	/// Interfaz para observar los movimientos del scroll
	/// </summary>
	public interface IScrollMoveObserver {
		/// <summary>
		/// Subscribing again should follow UnsubscribeScrollMove so that only one scroll source is
		/// observed at a time.
		/// </summary>
		void SubscribeToScrollMoveOf(IObservable<ScrollMove> toObservable);
		void UnsubscribeScrollMove();
	}

	/// <summary>
	/// Interface para los validadores de formatos de facturacion
	/// </summary>
	public interface IValidadorFormatoFactura {
		/// <summary>
		/// Returns false for an invalid number; _ErrorMessage then holds the text to show.
		/// </summary>
		bool _NumeroValido(string tcTexoCandidato);
        String _ErrorMessage { get; }
	}
}
