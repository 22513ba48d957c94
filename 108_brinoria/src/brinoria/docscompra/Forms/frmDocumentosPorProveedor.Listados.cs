// Written from its callers (frmDocumentosPorProveedor._Refrescar_Datos, BtImprimir1__Click_Before
// and _Refrescar_Detalle, and the overrides in frmDocumentos*PorProveedor that add their own
// options on top): the listados the screen runs. frmDocumentosPorProveedor.13.cs holds these two
// methods as another version wrote them (loaded data row, frmDocumentos framework) and stays out of
// the build; here they are written as the sales screen frmDocumentosPorCliente has them, the
// detail one keeping the piece's lines option.
using brinoria.listados.Clases;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor
    {
        /// <summary>
        /// Refrescamiento de datos de listados: Cargar Opciones. The supplier filter is added by the
        /// caller and the status options by each derived form, so a fresh header listado is
        /// returned.
        /// </summary>
        protected virtual Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            //entrada para heredados
            if (toList == null) toList = GetListadosInstance();
            return toList;
        }

        /// <summary>
        /// Refrescamiento de detalle de listados: Cargar Opciones (a fresh detail listado that shows
        /// the lines).
        /// </summary>
        protected virtual Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList = null)
        {
            //entrada para heredados
            if (toList == null) toList = GetListadosInstance(false);
            toList._Opciones.Add("lMostrarlineas", true);
            return toList;
        }
    }
}
