/*
 * Applies one saved column setting (position, visibility and width) to an article document grid
 * held in a dynamic object, choosing purchase or sales handling from _lCompras. A caller walking a
 * list of column settings passes the same tnDisplayIndex by ref, so each column found in the grid
 * takes the next position. When tcTipo is "_Configurar_Grid", only position changes, except for
 * the four price and amount columns.
 */
using System;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {

        private void Actualizar_Ordenacion_Visibilidad_Columna_Grid(string tcTipo, dynamic toGridArtDoc, string tcNombre_Columna, bool tlVisible, ref int tnDisplayIndex, string[] tcArray_Propiedades)
        {
            bool llModif = true;

            // A column missing from the grid is skipped entirely, and tnDisplayIndex is not
            // advanced for it.
            if ((toGridArtDoc._Grid.Columns.Contains(tcNombre_Columna)))
            {
                if ((toGridArtDoc._Grid.Columns).Contains(tcNombre_Columna) && toGridArtDoc._Grid.Columns[tcNombre_Columna].DisplayIndex != tnDisplayIndex)
                {
                    toGridArtDoc._Grid.Columns[tcNombre_Columna].DisplayIndex = tnDisplayIndex;
                }
                else
                {
                    // Enum.Parse throws when the name is not a member of the chosen column enum,
                    // and the empty catch drops that case silently.
                    try
                    {
                        dynamic loNomCol;
                        if (_lCompras)
                        {
                            loNomCol = (brinoria.docscompra.UserControls.gridArtDocCompra.NomColsArtDocCompra)Enum.Parse(typeof(brinoria.docscompra.UserControls.gridArtDocCompra.NomColsArtDocCompra), tcNombre_Columna);
                        }
                        else
                        {
                            loNomCol = (brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta)Enum.Parse(typeof(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta), tcNombre_Columna);
                        }

                        if (toGridArtDoc._Grid.Columns[tcNombre_Columna].DisplayIndex != tnDisplayIndex)
                        {
                            toGridArtDoc._Orden(loNomCol, tnDisplayIndex);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // For example, tipo "_Configurar_Grid" with "Importe" gives true, but with
                // "Descripcion" gives false; any other tipo gives true.
                llModif = tcTipo != "_Configurar_Grid" || (tcTipo == "_Configurar_Grid" && (tcNombre_Columna == "Precio" || tcNombre_Columna == "PrecioIVA" || tcNombre_Columna == "Importe" || tcNombre_Columna == "ImporteIVA"));

                if (llModif)
                {
                    if (_lCompras)
                    {
                        Actualizar_Ordenacion_Visibilidad_Columna_Grid_Compras(tcNombre_Columna, tlVisible, toGridArtDoc);
                    }
                    else
                    {
                        if (toGridArtDoc._Grid.Columns[tcNombre_Columna].Visible != tlVisible)
                        {
                            toGridArtDoc._Grid.Columns[tcNombre_Columna].Visible = tlVisible;
                        }
                    }
                }

                // The counter advances even when llModif is false, so positions stay consecutive.
                tnDisplayIndex = tnDisplayIndex + 1;

                //Grabo el ancho de la columna
                if (llModif && tcArray_Propiedades.Length == 4)
                {
                    // The fourth element holds the width, and Convert.ToInt32 throws on
                    // non-numeric text. Zero or negative values leave the width unchanged.
                    int lnValor = Convert.ToInt32(tcArray_Propiedades[3]);
                    if (lnValor > 0 && toGridArtDoc._Grid.Columns[tcNombre_Columna].Width != lnValor)
                    {
                        toGridArtDoc._Grid.Columns[tcNombre_Columna].Width = lnValor;
                    }
                }
            }
        }
    }
}
