/*
 * Adds a "transferred" stamp to purchase delivery note forms. The stamp is created lazily on the
 * document's form and placed over the article grid, relative to the invoiced stamp. It is shown
 * only when the document is linked to a form. Activating it stores the flag, refreshes its
 * visibility, then saves the document with the read-only block lifted.
 */
using static brinoria.docscompra.DocsCompra;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System.Data.Common;

namespace brinoria.docscompra
{
	public partial class ewDocCompraCabALBARAN : ewDocCompraCab, IMarcaFacturable
	{
		protected internal override void _Mostrar_Sellos()
		{
			base._Mostrar_Sellos();

		if (_oDocumentoRef._LinkForm)
		{
					_Mostrar_Sellos(_TipoSello.Traspasado, _lTraspasado);
		}
		}

		protected internal override void _Mostrar_Sellos(_TipoSello teSello, bool tlActivo)
		{
			base._Mostrar_Sellos(teSello, tlActivo);

			if (_oDocumentoRef._LinkForm)
			{
				switch (teSello)
				{
					case _TipoSello.Traspasado:
						if (_loSelloTraspasado == null)
						{
							// Creates the stamp on first use, so the visibility line below never
							// meets a null reference.
							this._Cargar_Sellos();
						}
						// Stays hidden while _lTraspasadoEjercicio is set, even when tlActivo is
						// true.
						_loSelloTraspasado.Visible = tlActivo == true && !_lTraspasadoEjercicio;
						break;
					default:
						base._Mostrar_Sellos(teSello, tlActivo);
						break;
				}
			}
		}
		public override void _Cargar_Sellos(bool tlForzar = false)
		{
			base._Cargar_Sellos(tlForzar);

			if (_loSelloTraspasado == null | tlForzar == true)
			{
				if (_loSelloTraspasado == null)
				{
					_loSelloTraspasado = new ewSelloTraspasado { _Documento = _oDocumentoRef, Visible = false, Name = "sello_traspasado" };
					_oDocumentoRef._oForm.Controls.Add(_loSelloTraspasado);
				}
				// Found by name, so this key must match the Name assigned above.
				_oDocumentoRef._oForm.Controls["sello_traspasado"].BringToFront();
		
				// Placement is chained: this stamp is positioned from the invoiced one, then
				// _loSelloTraspEjer from this one.
				_Posicion_Objeto_Documento("gridArtDocCompra", _loSelloTraspasado, _loSelloFacturado);
				if (_loSelloTraspEjer != null)
				{
					_Posicion_Objeto_Documento("gridArtDocCompra", _loSelloTraspEjer, _loSelloTraspasado);
				}
			}
		}

		public override void _Activar_Sello(_TipoSello teSello, bool tlActivo)
		{
			base._Activar_Sello( teSello,  tlActivo);

			switch (teSello)
			{
				case _TipoSello.Traspasado:
					_lTraspasado = tlActivo;
					this._Mostrar_Sellos(teSello,tlActivo);
					break;
				default:
			
					break;
			}

			// Lets _Save run on a document that would otherwise block edits, then sets the flag
			// back to false.
			_oDocumentoRef._Solo_Lectura_disabled = true;
			_oDocumentoRef._Save();
			_oDocumentoRef._Solo_Lectura_disabled = false;
		}
	}
}
