/*
 * Expands a sale line whose article has a breakdown into component lines on the same sales
 * document, or refreshes the component lines already created for it. The breakdown id is either
 * taken from the line's existing _Escandal or freshly generated. Component lines are tagged with
 * that id plus "LIN", and that tag is how later calls find them again. Addon hooks run before and
 * after the work, and they share the DialogResult that drives the confirmation prompt.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ewArt = brinoria.articulo;
using ewFunc = brinoria.functions.FUNCTIONS;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {
            /// <summary>
            /// Returns false when the article code is blank, when no components come back, or when
            /// the before hook vetoes. Otherwise it returns true only when no tagged component line
            /// was found; that is also the path on which new lines may be inserted.
            /// </summary>
            protected virtual bool _Insertar_Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false)
            {
                // Obtenemos los artículos componentes
                bool llFaltaLinea = true;
                if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                    return false;
                DataTable ldtComponentes = new DataTable();
                // The generated id is used only when the line has no _Escandal yet; otherwise it
                // is replaced below.
                string lcIdEscandallo = ewFunc._Random_Asi(14, '0');
                bool llEsReg = false;
                DataRow[] lrFila;
                int lnPosNumero;
                int lnLinea;
                ldtComponentes = Articulos_Escandallo(tnUnidades, false);
                if (ldtComponentes.Rows.Count == 0)
                    return false;
                DialogResult lrRes = DialogResult.None;
                // The hook can cancel the whole expansion by returning false. It can also set
                // lrRes so that the confirmation prompt further down is skipped.
                if (!_Addons_Insertar_Articulos_Escandallo(TipoExecute.Before, ldtComponentes, ref lrRes)) return false;

                if (ldtComponentes.Rows.Count > 0 && !string.IsNullOrWhiteSpace(_Articulo))
                {
                    // A line with an empty _Escandal, or one starting with REG or AMP, counts as a
                    // breakdown head. Only heads get new component lines inserted further down.
                    llEsReg = _Escandal.Trim().Length == 0 ? true : (_Escandal.Substring(0, 3) == "REG" || _Escandal.Substring(0, 3) == "AMP");
                    if (string.IsNullOrWhiteSpace(_Escandal))
                        _Escandal = lcIdEscandallo.Trim();
                    else
                    {
                        // Drops everything before the position that Posicion_Primer_Numero_String
                        // returns. The remaining text becomes the id from which the "LIN" tags of
                        // the component lines are built.
                        lnPosNumero = Posicion_Primer_Numero_String(_Escandal);
                        lcIdEscandallo = _Escandal.Substring(lnPosNumero).Trim();
                    }
                }
                if (ldtComponentes.Rows.Count > 0)
                {
                    List<IDocVentaLin> llisAsociadas = _oDocVentaRef._Consultar_Asociadas(lcIdEscandallo.Trim(), _Linea);
                    // Only associated lines whose _Escandal contains "LIN" count as existing
                    // components. Finding any of them switches the method from inserting new lines
                    // to updating existing ones.
                    int lnAsociadas = llisAsociadas.AsEnumerable().Where(lnlin => lnlin._Escandal.Contains("LIN")).Count();
                    llFaltaLinea = lnAsociadas <= 0;
                    // Si aplica a lineas creadas con escandallos.
                    if (lnAsociadas > 0)
                    {
                        // The user is asked only if the hook left no answer, and Yes is passed as
                        // the default result.
                        if (lrRes == DialogResult.None)
                            lrRes = _oDocVentaRef._MessageBox("Este producto dispone de desglose en venta.\n¿Desea actualizar los productos asociados?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);

                        if (lrRes == DialogResult.Yes)
                        {
                            foreach (obveVanLin lnlin in _oDocVentaRef._Lineas)
                            {
                                // Component lines are matched by the exact tag id + "LIN"; for
                                // example, id "12345" matches lines tagged "12345LIN".
                                if (lnlin._cEscandal.Trim() == string.Format("{0}LIN", lcIdEscandallo.Trim()))
                                {
                                    // The component table is searched by article code. A tagged
                                    // line whose article is no longer a component is left
                                    // untouched.
                                    lrFila = ldtComponentes.Select("componente = '" + lnlin._Articulo + "' ");
                                    if (lrFila.Count() > 0)
                                    {
                                        // The units from uniescan2 are set as the new value and
                                        // also passed through the delegated units handling, so the
                                        // dependent fields follow.
                                        lnlin._nUnidades._NewVal = System.Convert.ToDecimal(lrFila[0]["uniescan2"]);
                                        string lcErrorRec = string.Empty;
                                        lnlin.__Gestion_Delegada_Ext_Unidades(System.Convert.ToDecimal(lrFila[0]["uniescan2"]), ref lcErrorRec);
                                        _oDocVentaRef._Mensaje_Error = lcErrorRec;
                                        lnlin._Calcular_Peso();
                                        // The price is recomputed only for breakdown types that
                                        // carry component prices. Amount, commission and served
                                        // quantities are refreshed for every matched line.
                                        if (_oArticulo != null)
                                            if (_oArticulo._TipoDesglose == ewArt.Articulo.TipoDesglose.AmbosPrecios || _oArticulo._TipoDesglose == ewArt.Articulo.TipoDesglose.PrecioProductoComponentes)
                                                lnlin._Recalcular_Precio(false);
                                        lnlin._Recalcular_Importe(true, false);
                                        lnlin._Calcular_Comision("", false);
                                        lnlin._Gestion_Servidas(false);
                                    }
                                    lrFila = null;
                                }
                            }
                        }
                    }
                }
                // New lines are added only for breakdown heads and only when no tagged component
                // lines exist, so a repeated call does not duplicate them.
                if (ldtComponentes.Rows.Count > 0 & llEsReg)
                {
                    if (Convert.ToDecimal(_oArticulo._Campo("desglose")) == 1)
                        _Calcular_Comision("", false);
                    // Si no se efectúan actualizaciones de líneas
                    if (llFaltaLinea)
                    {
                        // Components go after the last line already associated with this one, or
                        // directly after this line when there are none.
                        dynamic ldLineasAsociadas = _Lineas_Asociadas();
                        if (ldLineasAsociadas != null && ldLineasAsociadas.Count > 0)
                            lnLinea = ldLineasAsociadas[ldLineasAsociadas.Count - 1]._Linea;
                        else
                            lnLinea = _Linea;
                        bool lbPuedo = _oDocVentaRef._Puedo_Insertar_Linea_Final(lnLinea);
                        foreach (DataRow lrow in ldtComponentes.Rows)
                        {
                            object lrRow = null;
                            // When the document cannot simply append after lnLinea, each component
                            // is inserted at the next position. This keeps the components
                            // contiguous and in table order.
                            if (!lbPuedo)
                            {
                                lnLinea += 1;
                                lrRow = _oDocVentaRef._InsertLinea(lnLinea);
                            }
                            else
                            {
                                lrRow = _oDocVentaRef._AddLinea();
                            }
                            _Insertar_Articulo_Escandallo_Linea(lrow,
                            false, lcIdEscandallo,
                             ref lrRow);
                            lrRow = null;
                        }
                        // With series enabled, an assembly article gets a dashed closing line
                        // carrying the same LIN tag, so later calls match it together with the
                        // components.
                        if (_oDocVentaRef._llSeries)
                        {
                            if (_oArticulo._EsMontaje)
                            {
                                //insertamos una linea final
                                dynamic lr = null;
                                if (!lbPuedo)
                                {
                                    lnLinea += 1;
                                    lr = _oDocVentaRef._InsertLinea(lnLinea);
                                }
                                else
                                {
                                    lr = _oDocVentaRef._AddLinea();
                                }
                                lr._Definicion = "--------------------";
                                lr._cEscandal = lcIdEscandallo + "LIN";
                            }
                        }
                    }
                }
                // The after hook runs even when nothing was inserted or updated, and its result is
                // not used.
                _Addons_Insertar_Articulos_Escandallo(TipoExecute.After, ldtComponentes, ref lrRes);
                ewFunc._DisposeDatatable(ref ldtComponentes);
                return llFaltaLinea;
            }
        }
    }
}
