/*
 * Supplies fixed Spanish texts for the hub's no-connection error screen and its refresh and back
 * buttons; ConnectedServices sets an instance as the control's UIDelegate.
 */
using Sage.ConnectedServicesHub.Control.Common;

namespace CallaBex.S50.ServConnected.Clases
{
	public class ParameterProviderUI : IParameterProviderUI
	{
		public string NoInternetConnectionErrorText
		{
			get { return "No hay conexión a internet"; }
		}

		public string NoInternetConnectionErrorDetailsText
		{
			get { return "Para poder ver los servicios disponibles debe estar Sage 50 conectado a internet"; }
		}

		public string NoInternetConnectionRefreshButtonErrorText
		{
			get { return "Refrescar"; }
		}

		public string BackButtonText
		{
			get { return "Volver"; }
		}
	}
}
