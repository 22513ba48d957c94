using brinoria.db;
using brinoria.docventatpv;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase Linea que pertenece a documentos
    /// </summary>
    public partial class obveVanLinFRA : obveVanLinTPV
    {
        /// <summary>
        /// Determina si la linea tiene cambios que la hagan "valida" para incluir en la lista de albaranes.
        /// 
        /// T21817
        /// - El _ImpCom también lo tenemos que contemplar, es importe de comisión, se descarta de los campos modificados
        /// para ver si la linea tiene cambios y hay que añadirla a la lista de albaranes.
        /// - También está el campo _Definicion que también estan modificando en segundo plano y que no tenemos la intención
        /// directa los usuarios de cambiarlo, pues como en el importe de comisión, se descarta de los campos modificados
        /// para valorar si la linea debiera formar parte de los albaranes.
        /// </summary>
        /// <param name="toLin"></param>
        /// <returns></returns>
        private bool AddListaAlbaran(obveVanLinTPV toLin)
        {
            // Starts true, so a line with no list of differing fields is counted.
            bool lbOk = true;

            // Fields changed in the background; changes to only these must not count the line.
            List<string> lstCampos = new List<string>() { "_Comision", "_ImpCom", "_Definicion" };
            // A null list skips the removal and the empty check entirely.
            if (toLin._lstCamposLineaDistintos != null)
            {
                foreach (string camp in lstCampos)
                {
                    // Removes these fields from the line's own list, not a copy, so they are no
                    // longer listed as differing once this method returns.
                    if (toLin._lstCamposLineaDistintos.Contains(camp))
                        toLin._lstCamposLineaDistintos.Remove(camp);
                }
                // Si después de extraer 3 campos, la lista ha quedado vacía, significa que solo se han modificado por segundo plano.
                // Por lo tanto, no añadir la linea a la lista de albaranes
                lbOk = (toLin._lstCamposLineaDistintos.Count() != 0);
            }
            // Returns false when only background fields changed. The other version also left out
            // a zero-amount line inserted ignoring the tariff, a save mode this version's lines
            // never take (eTipoActualizacionDocumento is Insert, Update or Nothing).
            return lbOk;
        }
    }
}
