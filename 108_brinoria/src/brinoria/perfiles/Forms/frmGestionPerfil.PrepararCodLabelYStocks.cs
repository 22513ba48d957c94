/*
 * Copies display settings from a code-label or stock control into property-holder objects,
 * converting values that the holder stores differently. The code-label path uses dynamic members,
 * so a missing member fails only at run time.
 */
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.perfiles;
using Newtonsoft.Json.Linq;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region VerEdit

        private void Ver_Propiedades_Preparar_txtCodLabel(string tcTipo, dynamic tCtrlewTxtCodLabel_Propiedades, dynamic ttxtCodLabel)
        {
            tCtrlewTxtCodLabel_Propiedades._Grid_Columnas = ttxtCodLabel._Grid_Columnas;
            // The visual type goes through Devolver_Tipo_Visual_txtCodLabel_Propiedades as a
            // string, with this method's name as the first argument.
            tCtrlewTxtCodLabel_Propiedades._Tipo_Visual = Devolver_Tipo_Visual_txtCodLabel_Propiedades("Ver_Propiedades_Preparar_txtCodLabel", ttxtCodLabel, ttxtCodLabel._Tipo_Visual.ToString());
            tCtrlewTxtCodLabel_Propiedades._Alto_Filas = ttxtCodLabel._Alto_Filas;
            // Only exactly true maps to Si; false maps to No.
            if (ttxtCodLabel._Imagen_y_Texto == true)
            {
                tCtrlewTxtCodLabel_Propiedades._Imagen_y_Texto = _Tipos_Si_No.Si;
            }
            else
            {
                tCtrlewTxtCodLabel_Propiedades._Imagen_y_Texto = _Tipos_Si_No.No;
            }

            // txtSelTipoDoc controls get fixed limits of 1 to 3 columns instead of a browser
            // title.
            if (this.Devolver_Nombre_Clase(ttxtCodLabel) == "txtSelTipoDoc")
            {
                tCtrlewTxtCodLabel_Propiedades._Maximo_Columnas = 3;
                tCtrlewTxtCodLabel_Propiedades._Minimo_Columnas = 1;
            }
            else
            {
                tCtrlewTxtCodLabel_Propiedades._Titulo = ttxtCodLabel._Browser_Titulo;
            }

            tCtrlewTxtCodLabel_Propiedades._TipoScrollBars = ttxtCodLabel._ewGridScrollBars;

        }
        private void Ver_Propiedades_Preparar_ctcStocks(string tcTipo, EWPropiedades_Perfil_ctStocks tCtrlctStocks_Propiedades)
        {
            // Casts the form's current property object; if it is any other type, the cast throws
            // InvalidCastException.
            brinoria.formul.UserControls.ctStocks vPropiedades = (brinoria.formul.UserControls.ctStocks)this._ctrObjeto_Propiedades;

            tCtrlctStocks_Propiedades._ColorFondoTitulo = vPropiedades._ColorFondoTitulo;
            tCtrlctStocks_Propiedades._ColorFuenteTitulo = vPropiedades._ColorFuenteTitulo;
        }
        #endregion
    }
}
