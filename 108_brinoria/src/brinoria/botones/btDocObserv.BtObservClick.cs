/*
 * Opens an observations dialog for the bound document and writes back the edited result when the
 * user accepts. Non-direct sale and purchase invoices show a keyed observation dictionary taken
 * from the document, and other documents show the header's observation text. An accepted edit is
 * saved through the read-only or full-access update path, and then both this button and the
 * observations control are refreshed. Optional hooks run before and after the dialog.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.interficies;

namespace brinoria.botones
{
	public partial class btDocObserv: brinoria.objetos.ewbutton, IObjetoDocumento, IObjetoRefresh
	{
		public void  btObserv_Click (Object sender,System.EventArgs e)
		{
			if (_Documento == null)
			{
				return ; 
			}
			Boolean Continuar= true; 
			Boolean Aceptar=false;

			if (!_Documento._Botones._Validar_Documento(brinoria.formul.Clases.MessageBoxString.NoHayDocumento))
			{
				return;
			}

			if (_Click_Before!=null)
			{
				// The hook gets Continuar by reference, so setting it false skips both the dialog
				// and the after hook.
				_Click_Before(ref Continuar);
			}

			if (Continuar)
			{
				brinoria.formul.Forms.frmObserv Filtro  =new brinoria.formul.Forms.frmObserv(observacionesSoloLectura()); 
				if (_Documento != null)
				{
					if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta && !_Documento._Cabecera._FacturaDirecta)
					{
						obveVanFRA DocVenta = (obveVanFRA) _Documento;
						Filtro._DicClaveObserv = DocVenta._DicObservaAlbaranesFactura();
                    }
                    else if (_Documento._TipoDocumento == eTipoDocumento.FacturaCompra && !_Documento._Cabecera._FacturaDirecta)
                    {
						ewDocCompraFACTURA DocVenta = (ewDocCompraFACTURA) _Documento;
						Filtro._DicClaveObserv = DocVenta._DicObservaAlbaranesFactura();
					}else 
					Filtro._Text = _Documento._Cabecera._Observacio;
				}
				else
				{
                    Filtro._Text = _Text;
                }
				Filtro._ShowDialog();
				Aceptar = Filtro.Aceptar;
                // In unconditional read-only mode an accepted dialog changes nothing, but the
                // after hook still receives true.
                if (Aceptar && !_SoloLecturaIncondicional)
				{
					_Text = Filtro._Text;
					if (_Documento != null)
					{
						// A read-only document is updated only while it is not in use.
						if (_Documento._Solo_Lectura)
						{
							if (!_Documento._EnUso)
							{
								actualizarObsDocSoloLectura(Filtro._Text,Filtro._DicClaveObserv);
							}
                        }
                        else
						{
							actualizarObsDocAccesoTotal(Filtro._Text,Filtro._DicClaveObserv);
						}
                        _Refresh() ; 

                        _Documento._Refrescar_Control("brinoria.txtbox.UserControls.txtObservaciones");
                    }
                }

                if (_Click_After != null)
                {
                    // This runs whether or not the dialog was accepted.
                    _Click_After(Aceptar);
                }
            }
        }

    }
}
