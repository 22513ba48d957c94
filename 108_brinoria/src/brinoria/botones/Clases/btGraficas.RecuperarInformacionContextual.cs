/*
 * Pre-fills the range filters of a chart listing from the document that is currently open. The
 * method first locates the document grid, then branches on the listing name. Each branch asks
 * CtrlMethod_Obtener_Datos for one document field and, when that call returns true, hands the
 * value to CtrlMethod_Establecer_Filtro under the matching "DesdeHasta" control name. Unknown
 * listing names and a null _Documento leave every filter untouched. The GLOBALVEN and GLOBALCOM
 * listings also copy the article, size and colour of a selected document line.
 */
using System;
using System.Windows.Forms;
using System.IO.Packaging;
using Microsoft.VisualBasic.CompilerServices;

using brinoria.objetos;
using brinoria.interficies;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.@global;



namespace brinoria.botones.Clases
{
    public partial class btGraficas : brinoria.objetos.ewbutton, IObjetoDocumento
    {
		/// <summary>
		/// Virtual, so a derived button can swap in its own mapping from listing name to filter
		/// controls.
		/// </summary>
		public virtual void _Recuperar_Informacion_Contextual()
		{
			// Shared by every CtrlMethod_Obtener_Datos call in a branch and passed by ref, so it
			// holds whatever the latest call left in it.
			string _cContenido = "";
			// Runs before _Documento is tested and before any branch reads _lGridPresente or
			// _oGridArt.
			buscarGridDocumentos();
			if (_Documento != null)
			{
				// Compared with ordinary case-sensitive string equality, so "com_cli" matches no
				// branch.
				string _cNombreListado = this._cNombreListado;
				if (_cNombreListado == "COM_CLI")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Cliente, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtClienteDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_RTA")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Ruta, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtRutaDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_ART")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Articulo, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtArticuloDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COMP_SER")
				{
					// The Letra field feeds the series filter here and in both global listings.
					if (CtrlMethod_Obtener_Datos(eCampos.Letra, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtSerieDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_ALM")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Almacen, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtAlmacenDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_FAM")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Familia, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtFamiliaDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COMP_VEN")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Vendedor, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtVendedorDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_MAR")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Marca, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtMarcaDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_SUB")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Subfamilia, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtSubfamDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "GRAF_OBRA")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Obra, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtObraDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "GLOBALVEN")
				{
					// Fills the series first, then the line's article, size and colour, then the
					// client.
					if (CtrlMethod_Obtener_Datos(eCampos.Letra, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtSerieDesdeHasta", _cContenido);
					}
					// Line data is read only when the document number is neither null nor blank.
					if (!string.IsNullOrWhiteSpace(_Documento._Numero))
					{
						dynamic o_oDocLinea = null;
						// A line set ahead of time wins over the grid selection and is cleared, so
						// the next call falls back to the grid.
						if (_oDocLinea != null)
						{
							o_oDocLinea = _oDocLinea;
							_oDocLinea = null;
						}
						else if (_lGridPresente && _oGridArt._Grid.CurrentCell != null && _oGridArt._Grid.CurrentCell.Selected)
						{
							// Commits a cell that is still being edited before the line is read.
							if (_oGridArt._Grid.CurrentCell.IsInEditMode)
							{
								_oGridArt._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
							}
							// Uses the grid row index as the index into _Lineas, so grid rows must
							// stay in the same order as the lines; current row 2 reads _Lineas[2].
							o_oDocLinea = _oDocumento._Lineas[_oGridArt._Grid.CurrentRow.Index];
						}
						// A line with a blank article sets no article, size or colour filter.
						if (o_oDocLinea != null && !string.IsNullOrWhiteSpace((string)o_oDocLinea._Articulo))
						{
							CtrlMethod_Establecer_Filtro("txtArticuloDesdeHasta", o_oDocLinea._Articulo);

							// Size and colour are copied only when the global wl_color flag and
							// the article's own lcolor field both convert to true.
							if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
							{
								// Replaces the _oArt field with this line's article, and the field
								// keeps it after the method returns.
								_oArt = new Articulo(o_oDocLinea._Articulo);

								if (Convert.ToBoolean(_oArt._Campo("lcolor")))
								{
									CtrlMethod_Establecer_Filtro("txtTallaDesdeHasta", o_oDocLinea._Talla);
									CtrlMethod_Establecer_Filtro("txtColorDesdeHasta", o_oDocLinea._Color);
								}
							}
						}
					}

					// Runs after the line filters and reuses _cContenido for the client value.
					if (CtrlMethod_Obtener_Datos(eCampos.Cliente, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtClienteDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_ALMC")
				{
					// The names ending in C map to the same filters as their plain counterparts,
					// apart from COM_PROC, which fills the supplier range.
					if (CtrlMethod_Obtener_Datos(eCampos.Almacen, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtAlmacenDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_ARTC")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Articulo, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtArticuloDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_FAMC")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Familia, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtFamiliaDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_MAC")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Marca, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtMarcaDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_PROC")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Proveedor, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtProveedDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "COM_SUBC")
				{
					if (CtrlMethod_Obtener_Datos(eCampos.Subfamilia, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtSubfamDesdeHasta", _cContenido);
					}
				}
				else if (_cNombreListado == "GLOBALCOM")
				{
					// Same steps as GLOBALVEN, but it ends with the supplier rather than the
					// client.
					if (CtrlMethod_Obtener_Datos(eCampos.Letra, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtSerieDesdeHasta", _cContenido);
					}
					if (!string.IsNullOrWhiteSpace(_Documento._Numero))
					{
						dynamic o_oDocLinea = null;
						if (_oDocLinea != null)
						{
							o_oDocLinea = _oDocLinea;
							_oDocLinea = null;
						}
						else if (_lGridPresente && _oGridArt._Grid.CurrentCell != null && _oGridArt._Grid.CurrentCell.Selected)
						{
							if (_oGridArt._Grid.CurrentCell.IsInEditMode)
							{
								_oGridArt._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
							}
							o_oDocLinea = _oDocumento._Lineas[_oGridArt._Grid.CurrentRow.Index];
						}

						if (o_oDocLinea != null && !string.IsNullOrWhiteSpace((string)o_oDocLinea._Articulo))
						{
							CtrlMethod_Establecer_Filtro("txtArticuloDesdeHasta", o_oDocLinea._Articulo);
							if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
							{
								_oArt = new Articulo(o_oDocLinea._Articulo);

								if (Convert.ToBoolean(_oArt._Campo("lcolor")))
								{
									CtrlMethod_Establecer_Filtro("txtTallaDesdeHasta", o_oDocLinea._Talla);
									CtrlMethod_Establecer_Filtro("txtColorDesdeHasta", o_oDocLinea._Color);
								}
							}
						}
					}

					// The supplier filter is applied last, whether or not a line article was
					// found.
					if (CtrlMethod_Obtener_Datos(eCampos.Proveedor, ref _cContenido))
					{
						CtrlMethod_Establecer_Filtro("txtProveedDesdeHasta", _cContenido);
					}
				}
			}
		}
	}
}
