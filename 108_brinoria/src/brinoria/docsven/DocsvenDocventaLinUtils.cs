/*
 * Handles a sales document line after deletion, looks up the lines associated with it, and
 * calculates its commission, all through the owning document in _oDocVentaRef.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.interficies;
using brinoria.db;


namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            public virtual bool _Delete_After(bool tlDeleteLinea = true)
            {
                // On a full deletion the document's _lBorrarInfAC is reset to null; with
                // tlDeleteLinea false its current value is kept.
                _oDocVentaRef._lBorrarInfAC = !tlDeleteLinea ? _oDocVentaRef._lBorrarInfAC : null;

                _Gestion_Servidas(true);

                // Associated lines are removed only when the line itself is deleted.
                if (tlDeleteLinea)
                {
                    DeleteLineasAsociadas(true);
                }

                return true;
            }


            public List<IDocVentaLin> _Lineas_Asociadas()
            {
                List<IDocVentaLin> llIdArticulos = _oDocVentaRef._Consultar_Asociadas(_Escandal, _Linea);

                return llIdArticulos;
            }


            public virtual void _Calcular_Comision(string tcVendedor = "", bool tlComiPersonalizada = false, decimal tnPorcenComision = 0)
            {
                // A blank or whitespace vendor, including the default "", falls back to the
                // header's _Vendedor.
                tcVendedor = string.IsNullOrWhiteSpace(tcVendedor) ? _oDocVentaRef._Cabecera._Vendedor : tcVendedor;
                _Calcular_Comision_Vendedor(tcVendedor, tlComiPersonalizada, tnPorcenComision);
            }
        }
    }
}
