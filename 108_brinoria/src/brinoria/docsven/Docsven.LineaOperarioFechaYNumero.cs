/*
 * Reads the line's operator and date from the owning sales document's header, falling back to an
 * empty string or DateTime.MinValue when there is no document or header. Line renumbering
 * propagates the change before storing it and then reports it through the document's line event.
 */
using System;
using VB = Microsoft.VisualBasic;
namespace brinoria.docsven
{
#pragma warning disable 109
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{
			public string _Operario
			{
				get
				{
					return _oDocVentaRef != null && _oDocVentaRef._Cabecera != null ? _oDocVentaRef._Cabecera._Operario : string.Empty;
				}
			}
			
			public virtual DateTime _Fecha
			{
				get
				{
					return _oDocVentaRef != null && _oDocVentaRef._Cabecera != null ? _oDocVentaRef._Cabecera._Fecha : DateTime.MinValue;
				}
				set
				{
				}
			}
			public virtual int _Linea
			{
				get
				{
					return _nLinea;
				}
				set
				{
					// Built from the old and new numbers before _nLinea is overwritten, so
					// _Changed can still compare both afterwards.
					brinoria.ewbase.ewCampo oCampo = new brinoria.ewbase.ewCampo(_nLinea, value);
					// An old value of 0 means the line was never numbered, so 0→5 only stores; 3→5
					// first renumbers the line and related documents.
					if (_nLinea != 0 && _nLinea != value)
					{
						_Cambio_Numero_Linea(_nLinea, value);
						Actualizacion_Linea_Documentos_Relacionados(_nLinea, value);
					}
					_nLinea = value;
					if (oCampo._Changed())
					{
						_oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Linea, this, oCampo);
					}
				}
			}
			public virtual string _NumeroReal
			{
				get
				{
					return _Numero;
				}
			}
			public virtual string _LetraReal
			{
				get
				{
					return _Letra;
				}
			}
			public virtual int _LineaReal
			{
				get
				{
					return _Linea;
				}
			}
		}
	}
#pragma warning restore 109
}
