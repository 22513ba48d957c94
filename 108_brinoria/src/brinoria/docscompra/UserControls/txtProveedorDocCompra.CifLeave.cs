/*
 * Resolves a supplier from the CIF typed into a purchase document control when the field loses
 * focus, and loads or creates the document for that supplier. A lookup by CIF either yields one
 * exact match or opens a selection dialog. For delivery notes (AlbaranCompra), the document is
 * created, or an empty one is reloaded under the same number. If no document number results, the
 * document's error message is shown and the form refreshed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.docsven.Clases;
using System.Dynamic;
using brinoria.@global;
using brinoria.docscompra.UserControls;

namespace brinoria.docscompra.UserControls
{
	public partial class txtProveedorDocCompra : UserControl, IObjetoDocumento
	{
		#region Eventos

		private void ewtextboxCIF_Leave(object sender, System.EventArgs e)
		{
			// Passed as the first argument to _New and _Load below.
			string Cliente_PorDefecto = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			ewtextboxCIF.Select(0, 0);
			// Nothing happens unless the text differs from the value held in Tag.
			if (ewtextboxCIF.Tag.ToString() != ewtextboxCIF.Text)
			{
				// Runs only when no supplier code is set yet and a CIF was typed.
				if ( string.IsNullOrWhiteSpace(txtProveed1._Codigo)  && !(string.IsNullOrWhiteSpace(ewtextboxCIF.Text)))
				{
					DataTable taula=new DataTable();
					DataRow linia=null;
					string cif_buscado=ewtextboxCIF.Text.Trim();
					Proveedor pr=new Proveedor();
					taula=pr._Proveedores_Por_Cif(cif_buscado);
					
					string proveedor=string.Empty;
					if (taula != null)
					{
						// A single row is used directly only if its trimmed cif equals the input
						// exactly. Zero rows, several rows or a partial match open the selection
						// dialog.
						if (taula.Rows.Count == 1 && taula.Rows[0].Field<string>("cif").Trim() == cif_buscado)
						{
							proveedor = taula.Rows[0].Field<string>("codigo");
						}
						else
						{
							Seleccionar oFrm=new Seleccionar();
							oFrm._DataTable=taula;
							oFrm._Titulo="Proveedores relacionados con el C.I.F. " + cif_buscado;
							oFrm.Height=500;
							oFrm.Width=600;
							
							if (_Tactil)
							{
								oFrm._TipoFormulario=_TiposFormulario.Tactil;
							}
							
							if (taula.Rows.Count == 0)
							{     
								// With no rows the accept button is disabled, so linia stays null
								// and the CIF is cleared.
								oFrm._Boto_Aceptar=false;
							}
							
							oFrm._ShowDialog();
							
							if (oFrm.DialogResult == DialogResult.OK)
							{
								linia=oFrm._DataRowSelect;
							}
							
							oFrm=null;
							
							if (linia != null)
							{
								proveedor=Convert.ToString(linia["codigo"]);
							}
							else
							{
								// Cancelling clears the CIF and refocuses it so another can be
								// entered.
								ewtextboxCIF.Text="";
								ewtextboxCIF.Focus();
							}
						}
						
						if (! string.IsNullOrWhiteSpace(proveedor))
						{
							if (_oDocumento._TipoDocumento == eTipoDocumento.AlbaranCompra)
							{
								if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
								{
									_oDocumento._New(Cliente_PorDefecto, "", proveedor);
								}
								else if (_oDocumento._Documento_Vacio() && !string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(proveedor))
								{
									string numero = _oDocumento._Numero;
									
									// The document already belongs to this supplier, so it is left
									// as it is.
									if (proveedor == _oDocumento._Cabecera._Proveedor)
									{
										return;
									}
									
									if (!string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor)
									   && _oDocumento._Documento_Vacio() && _oDocumento._Cabecera._Proveedor != proveedor)
									{
										// An empty document tied to another supplier is deleted
										// before its number is reused.
										_oDocumento._Delete();
									}
									
									// Load falls back to New. If both fail, the cleared number
									// triggers the error message below.
									if (!_oDocumento._Load(Cliente_PorDefecto, numero, proveedor))
									{
										if (!_oDocumento._New(Cliente_PorDefecto, numero, proveedor))
										{
											_oDocumento._Numero = "";
										}
									}
								}
							}
							
							if (string.IsNullOrWhiteSpace(_oDocumento._Numero) && !string.IsNullOrWhiteSpace(proveedor))
							{
								if (!string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error))
								{
									_oDocumento._MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, 
																MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
								}
								
								_oDocumento._Refrescar_Form();
							}
						}
						else
						{
							// Reached when no supplier was chosen, so the header supplier becomes
							// empty.
							_oDocumento._Cabecera._Proveedor=proveedor;
							_Refresh("");
						}
					}
				}
			}
		}


		#endregion
	}
}
