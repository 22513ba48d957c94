/*
 * Copies and checks sale document lines for the albarán generation button. EscandalloConUnidades
 * looks among the lines of a line's own document for the components of its escandallo and reports
 * whether the first one carries a VAT type. CopiaLineasDiferenteTipo copies every writable line
 * property from one line to another by reflection. Colour, size and price values go through
 * _UpdateSilentLinea under different field names, while units and boxes are held back and written
 * at the end, units first.
 */
namespace brinoria.botones
{
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.objetos;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using IDocVentaLin = brinoria.docsven.Docsven.IDocVentaLin;

    /// <summary>Generación de Albaranes de Venta desde Pedidos.</summary>
    public partial class btAlbaVenta : ewbutton, IObjetoDocumento
    {
        //********************************************************************************************************
        private bool EscandalloConUnidades(dynamic loLinea)
        {
            // Builds the id that component lines carry in _Escandal: trimmed and ending in "LIN",
            // so "E01" becomes "E01LIN" and "E01LIN" stays unchanged.
            dynamic loLineaId = loLinea._Escandal.TrimEnd();
            if (!loLineaId.EndsWith("LIN"))
            {
                loLineaId = loLineaId + "LIN";
            }

            // Gathers every line of the same document whose trimmed _Escandal matches that id
            // exactly; the comparison is case-sensitive.
            List<object> loEscandallos = new List<object>();
            foreach (dynamic item in loLinea.DocVenta._Lineas)
            {
                if (item._Escandal.TrimEnd().Equals(loLineaId))
                {
                    loEscandallos.Add(item);
                }
            }

            // With no matching component the result is false; otherwise only the first match
            // decides, true when its _TipoIva is not null, empty or whitespace.
            if (loEscandallos.Any())
            {
                dynamic loComponente = loEscandallos.First();
                if (!String.IsNullOrWhiteSpace(loComponente._TipoIva))
                {
                    return true;
                }
            }

            return false;
        }
        //-------------------------------------------------------------------------------------------------                                                                
        private void CopiaLineasDiferenteTipo(IDocVentaLin toLineaOrigen, ref IDocVentaLin toLineaDestino)
        {
            //Propiedades desde IDocumentLinea y IDocVentaLin
            var loProp1 = typeof(IDocumentLinea).GetProperties(System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            // Both property sets are merged into one array, so a name found in both is handled
            // twice; for _Cajas and _Unidades the later match is the one kept.
            var loProp2 = typeof(IDocVentaLin).GetProperties(System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            //Ambas a un mismo array
            var loProp = loProp1.Concat(loProp2).ToArray();


            System.Reflection.PropertyInfo loCajas = null;
            System.Reflection.PropertyInfo loUnidades = null;
            foreach (var pr in loProp)
            {
                // Read-only properties are skipped entirely.
                if (pr.CanWrite)
                {
                    switch (pr.Name)
                    {
                        // These six properties are written through _UpdateSilent under destination
                        // field names (_cColor, _nPrecio, …) rather than through their setters.
                        case "_Color":      _UpdateSilentLinea(toLineaDestino, "_cColor", pr.GetValue(toLineaOrigen, null));
                            break;
                        case "_Talla":      _UpdateSilentLinea(toLineaDestino, "_cTalla", pr.GetValue(toLineaOrigen, null));
                            break;
                        case "_Cajas":      loCajas = pr;
                            break;
                        case "_Precio":     _UpdateSilentLinea(toLineaDestino, "_nPrecio",      pr.GetValue(toLineaOrigen, null));
                            break;
                        case "_PrecioIva":  _UpdateSilentLinea(toLineaDestino, "_nPrecioIva",   pr.GetValue(toLineaOrigen, null));
                            break;
                        case "_PrecioDivisa":       _UpdateSilentLinea(toLineaDestino, "_nPrecioDivisa",    pr.GetValue(toLineaOrigen, null));
                            break;
                        case "_PrecioDivisaIva":    _UpdateSilentLinea(toLineaDestino, "_nPrecioDivisaIva", pr.GetValue(toLineaOrigen, null));
                            break;
                        //Paso al final de procesado para no provocar problemas con el resto de campos
                        case "_Unidades":
                            loUnidades = pr;
                            break;
                        default:
                            // A failure on one property is logged and the loop goes on, so one bad
                            // property never stops the rest of the copy.
                            try { pr.SetValue(toLineaDestino, pr.GetValue(toLineaOrigen, null), null); }
                            catch (Exception ex) { DB.Registrar_Error(ex); }
                            break;
                    }
                }
            }

            // Units are written after every other property and before boxes.
            if (loUnidades != null)
            {
                try { loUnidades.SetValue(toLineaDestino, loUnidades.GetValue(toLineaOrigen, null), null); }
                catch (Exception ex) { DB.Registrar_Error(ex); }
            }

            if (loCajas != null)
            {
                try { loCajas.SetValue(toLineaDestino, loCajas.GetValue(toLineaOrigen, null), null); }
                catch (Exception ex) { DB.Registrar_Error(ex); }
            }            
        }

        /// <summary>
        /// Applies a single-field change through the line's _UpdateSilent.
        /// </summary>
        private void _UpdateSilentLinea(IDocumentLinea toLinea, string tcCampo, object toValor, bool tlUsarEwCampo = true)
        {
            var loCampos = new Dictionary<string, object>();

            if (tlUsarEwCampo)
            {
                ewCampo loEwCampo = new ewCampo();
                // By default the value is wrapped in an ewCampo whose old and new values are both
                // set to it.
                loEwCampo._OldVal = loEwCampo._NewVal = toValor;

                loCampos.Add(tcCampo, loEwCampo);
            }
            else
            {
                // With tlUsarEwCampo false the raw value is passed instead.
                loCampos.Add(tcCampo, toValor);
            }
           
            toLinea._UpdateSilent(loCampos);
        }
    }
}
