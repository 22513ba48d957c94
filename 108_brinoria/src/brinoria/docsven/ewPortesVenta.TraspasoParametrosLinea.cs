/*
 * Reads the destination sales document and its freight table name from a parameter dictionary, and
 * detects whether the current freight line changed since the last snapshot. DiccionarioLinea
 * gathers public instance properties whose names start with an underscore, minus a fixed exclusion
 * list, into a name-value map. InsertUpdateLinea compares that map with the stored copy to choose
 * Nothing or Update, then keeps the new map as the copy for the next call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
			using System.Linq;
			using Microsoft.VisualBasic;
			using global::brinoria.interficies;
			using global::brinoria.enumerations;
			using global::brinoria.docventatpv;
namespace brinoria.docsven{
    public partial class ewPortesVenta : IPortes {

        private void TraspasoParametros(Dictionary<string, object> tdicParametros, ref object loDocVentaDestino, ref string tcTablaPortes, ref IPortes toPortes) {
            object loObjeto;
            tdicParametros.TryGetValue("Destino", out loObjeto);
            if (loObjeto == null) return;
            // Matching is on the exact runtime type name, so a subclass or any other type leaves
            // loDocVentaDestino and tcTablaPortes as they were passed in.
            switch (loObjeto.GetType().ToString()) {
                case "brinoria.docventatpv.obveVanTPV":
                    loDocVentaDestino = (obveVanTPV)(loObjeto);
                    tcTablaPortes = "portes";
                    break;
                case "brinoria.docsven.obveVanPED":
                    loDocVentaDestino = (obveVanPED)(loObjeto);
                    tcTablaPortes = "portes_pdv";
                    break;
                case "brinoria.docsven.obveVanPRESUP":
                    loDocVentaDestino = (obveVanPRESUP)(loObjeto);
                    tcTablaPortes = "portes_prv";
                    break;
                case "brinoria.docsven.obveVanDEPOSITO":
                    loDocVentaDestino = (obveVanDEPOSITO)(loObjeto);
                    tcTablaPortes = "portes_dpv";
                    break;
            }

            // toPortes is cleared only after a destination was found; a missing "Destino" returns
            // earlier and leaves toPortes untouched, while a missing "Portes" yields null.
            toPortes = null;
            tdicParametros.TryGetValue("Portes", out loObjeto);
            if (loObjeto == null) return;
            toPortes = (IPortes)(loObjeto);
        }

        private void InsertUpdateLinea() {
            Dictionary<string, object> ldicLineaActual = DiccionarioLinea();

            // With no earlier snapshot, the first call always reports Update.
            if (_dicLineaCopia != null) {
                // Both maps are sorted by key so insertion order does not matter; values are
                // compared with their own Equals.
                _eInsertUpdate = _dicLineaCopia.OrderBy(k => k.Key)
                    .SequenceEqual(ldicLineaActual.OrderBy(k => k.Key)) ? eTipoActualizacionDocumento.Nothing : eTipoActualizacionDocumento.Update;
            } else
                _eInsertUpdate = eTipoActualizacionDocumento.Update;

            _dicLineaCopia = null;
            _dicLineaCopia = ldicLineaActual;
        }

        private Dictionary<string, object> DiccionarioLinea() {
            // These properties are left out, so changes to them never count as a line change.
            List<string> lstName = new List<string>() {
                "_DocumentoRef",
                "_Mensaje_Error",
                "_Error",
                "_DatatablePortes",
                "_TablaPortes"
            };
            Dictionary<string, object> ldic = this.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
            .Where(prop => {
                return !string.IsNullOrWhiteSpace(prop.Name) &&
                        prop.Name.Substring(0, 1) == "_" &&
                        !lstName.Contains(prop.Name);
            }).ToDictionary(prop => prop.Name, prop => prop.GetValue(this, null));
            return ldic;
        }
    }

}
