/*
 * When the current sales line carries a gift marker in _Escandal, finds the other lines of the
 * parent document associated with that gift code and deletes them once the user confirms. The
 * parent document reference supplies the association query, the confirmation dialog and the lookup
 * of lines by number.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase DocVentaLin_e, obveVanLin_e, Lineas de documentos de venta de FACTURACION.
    /// </summary>
    public partial class Docsven
    {

        /// <summary>
        /// Clase DocVentaLin, obveVanLin, Lineas de documentos de venta de FACTURACION.
        /// </summary>
        public partial class obveVanLin : IDocVentaLin
        {

            /// <summary>
            /// Borra los articulos de oferta relacionados con la linea actual.
            /// </summary>
            /// <param name="tlPresentarMensaje"></param>
            protected virtual void _Borrar_Articulos_Oferta(bool tlPresentarMensaje = true)
            {
                DialogResult lnResultado;
                string lcRegalo = "";
                int lnPosicion = 0;

                // Only values beginning with REG are treated as gift markers; a null or blank
                // value skips all work.
                if (!string.IsNullOrWhiteSpace(_Escandal) && _Escandal.Substring(0, 3) == "REG")
                {
                    lnPosicion = Posicion_Primer_Numero_String(_Escandal);
                    // The gift code is the text from the position returned by
                    // Posicion_Primer_Numero_String to the end, trimmed.
                    lcRegalo = _Escandal.Substring(lnPosicion).Trim();

                    List<IDocVentaLin> arrpreglas = _oDocVentaRef._Consultar_Asociadas(lcRegalo, _Linea);
                    if (arrpreglas.Count > 0)
                    {
                        if (tlPresentarMensaje)
                        {
                            lnResultado = _oDocVentaRef._MessageBox("Este producto dispone de regalo.\n¿Desea borrar los productos de regalo?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                        }
                else
                        {
                            // With the prompt turned off the answer is No, so no associated line
                            // is deleted.
                            lnResultado = DialogResult.No;
                        }

                if (lnResultado == DialogResult.Yes)
                        {
                            foreach (IDocVentaLin ldoclin in arrpreglas)
                            {
                                // The current line may appear in the associated list, so it is
                                // skipped and only the other lines are removed.
                                if (ldoclin._Linea != _Linea)
                                {
                                    // Each line is fetched again from the parent document by its
                                    // number and deleted there, passing false to _Delete.
                                    dynamic localDoclin = _oDocVentaRef._FindLinea(ldoclin._Linea);
                                    localDoclin._Delete(false);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
