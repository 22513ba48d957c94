using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.interficies;

namespace brinoria.serie
{
	/// <summary>Interfaz que expone métodos y propiedades necesarias para la gestión de Series
	/// desde los documentos que pueden tener Artículos Serie</summary>
	public interface ILinVenDetOperable {
		/// <summary>
		/// Serial-number operations for document lines; results come back through ref parameters
		/// and a bool success flag.
		/// </summary>
		bool _ObtenerSeriesPermitidas(ref List<String> tlisSeriesValidas);
		bool _ComprobarValor(LinVenDetSeries toLineaSerie, String tcValor, Boolean tlAbono, IDocumentLinea toLinea, ref String tcMensaje);
		bool _Delete(String tcSerie, IDocumentLinea toLinea, Boolean tlAbono, Object sender);
		bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos);
		/// <summary>
		/// Save variants cover a serial set from empty, changed to another value, and cleared.
		/// </summary>
		bool _Save_NullToValue(String tcSerie, IDocumentLinea toLinea, Object sender);
		bool _Save_ValueToValue(brinoria.ewbase.ewCampo toSeries, IDocumentLinea toLinea, Object sender);
		bool _Save_ValueToNull(String tcSerie, IDocumentLinea toLinea, Object sender);
		bool _Show(Object toPadre, IDocumentLinea toLinea);
		/// <summary>
		/// tlReadOnly opens the view without editing.
		/// </summary>
		bool _Show(Object toPadre, Boolean tlReadOnly, IDocumentLinea toLinea);
		bool _ActualizarPosicionTabla(String tcSerie, String tcNumero, IDocumentLinea toLinea);
	}
	/// <summary>Interfaz que desacopla a LinVenDetSeries de LinVenDetSeriesOperativa</summary>
	internal interface ILinVenDetOpAdicionales
	{
		/// <summary>
		/// Extra steps run after LinVenDetSeries processing, with the parameters passed in by name.
		/// </summary>
		void _Procesos_Adicionales(LinVenDetSeries toOrigen, System.Collections.Generic.Dictionary<String, Object> tdicParams);
	}

}
