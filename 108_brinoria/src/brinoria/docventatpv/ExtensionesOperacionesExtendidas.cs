/*
 * Each extension method builds a new OperacionesExtendidas and passes the call to it.
 */
using brinoria.enumerations;
using brinoria.docsven;
using System.Runtime.CompilerServices;

namespace brinoria.docventatpv
{
	public static class ExtensionesOperacionesExtendidas
	{
		public static void __Anular_Linea(this obveVanLinTPV toLinea, obveVanLinTPV toLineaNueva)
		{
			// The line goes both to the constructor and as the first argument.
			new OperacionesExtendidas(toLinea)._Anular_Linea(toLinea, toLineaNueva);
		}

		public static bool __Suscripcion_Valida(this Docsven.IDocVentaLin toLinea, ref string toMensajeError)
		{
			return new OperacionesExtendidas(toLinea)._Suscripcion_Valida(ref toMensajeError);
		}

		/// <summary>
		/// This overload is built from the type alone, so toLinea does not reach the check.
		/// </summary>
		public static bool __Suscripcion_Valida(this Docsven.IDocVentaLin toLinea, eTipoExtension teTipo, ref string toMensajeError)
		{
			return new OperacionesExtendidas(teTipo)._Suscripcion_Valida(ref toMensajeError);
		}
	} // public static class ExtensionesOperacionesExtendidas
} // namespace brinoria.docventatpv
