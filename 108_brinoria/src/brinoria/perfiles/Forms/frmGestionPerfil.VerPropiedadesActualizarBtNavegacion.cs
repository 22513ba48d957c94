using System.Data;
using System.Windows.Forms;
using brinoria.formul;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Formulario Estatico

        /// <summary>
        /// Late-bound with dynamic, so a missing _BackColor member on the stored object fails only
        /// at run time with a binder exception, not at compile time.
        /// </summary>
        private dynamic _ctrObjeto_Propiedades;

        /// <summary>
        /// Actualizar el color de fondo del objeto a partir de la botonera de las propiedades
        /// </summary>
        /// <param name="tCtrlbtNavegacion_Propiedades">Botonera de las propiedades</param>
        /// <param name="tdrObjeto_Actual">Datarow asociado al registro a visualizar</param>
        private void Ver_Propiedades_Actualizar_btNavegacion(dynamic tCtrlbtNavegacion_Propiedades, DataRow[] tdrObjeto_Actual)
        {
            _ctrObjeto_Propiedades._BackColor = tCtrlbtNavegacion_Propiedades._BackColor;
            // Only the first row of the array is updated. An empty array throws here, after the
            // object's colour has already been changed by the line above.
            tdrObjeto_Actual[0]["BackColor"] = Color_To_Html(tCtrlbtNavegacion_Propiedades._BackColor);
        }


        #endregion
    }
}
