/*
 * Writes an article code onto the document line under the grid's current row, or adds a new line
 * for it, then selects that line and runs Enter processing. Nothing happens unless the article is
 * non-blank, the grid control exists, Documento_Valido accepts it and the document is not
 * read-only.
 */
using System;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        public void Add_Articulo(string tcTipo, string tcArticulo, bool tlAddlinea = true)
        {
            // lnFil holds a grid row index and tnRow a document line number; -1 means none was
            // found.
            int lnFil = -1;
            int tnRow = -1;
            if (!string.IsNullOrWhiteSpace(tcArticulo))
            {
                dynamic control = Devolver_Control_GridArtDoc();

                if (control != null)
                {
                    if (this.Documento_Valido("_articulos_Click", control))
                    {
                        if (!control._Documento._Solo_Lectura)
                        {
                            if (control._Grid.CurrentRow != null)
                            {
                                control._Grid.CurrentCell = control._Grid.CurrentRow.Cells["articulo"];
                                lnFil = (int)control._Grid.CurrentRow.Index;
                                // The line number is read only when _TipoFormulario converts to
                                // false; otherwise tnRow stays -1, no existing line is reused, and
                                // -1 is passed to _AddLinea.
                                if (lnFil >= 0 && Convert.ToBoolean(this._TipoFormulario) == false)
                                {
                                    tnRow = (int)control._Documento._Lineas[lnFil]._Linea;
                                }
                            }
                            dynamic RowArt = null;
                            if (tnRow != -1)
                            {
                                RowArt = control._Documento._FindLinea(tnRow);
                            }
                            // With tlAddlinea false, no line is created or changed, and only the
                            // selection and Enter steps below run.
                            if (tlAddlinea == true)
                            {
                                if (RowArt == null)
                                {
                                    brinoria.articulo.Articulo objArticulo = new brinoria.articulo.Articulo(tcArticulo, "", "");
                                    RowArt = control._Documento._AddLinea(objArticulo, tnRow);
                                }
                                else
                                {
                                    RowArt._Articulo = tcArticulo;
                                }
                            }

                            // The line is selected only if it matches the row-derived line number,
                            // or if no line number was found.
                            if (RowArt != null && (RowArt._Linea == tnRow || tnRow == -1))
                            {
                                control._Fila_Sel(RowArt);
                            }

                            // The index is read again so that it reflects the row selected above.
                            lnFil = (int)control._Grid.CurrentRow.Index;

                            if (lnFil >= 0 && !string.IsNullOrWhiteSpace(control._Documento._Lineas[lnFil]._Articulo))
                            {
                                control.ProcessEnterKey(true);
                            }
                        }
                    }
                }
            }
        }
    }
}
