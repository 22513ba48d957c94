/*
 * Fills property-editor objects from existing settings: the barcode search control's unit position
 * and quick key come from the control and the current row, and the navigation button's back color
 * from the form's object properties.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        private void Ver_Propiedades_Preparar_ctBusCodBarras(string tcTipo, dynamic tCtrlctBusCodBarras_Propiedades, dynamic tctBusCodBarras, DataRow[] tdrObjeto_Actual)
        {
            tCtrlctBusCodBarras_Propiedades._PosicionUnidades = tctBusCodBarras._PosicionUnidades;
            // Only the first row is read; a DBNull value converts to an empty string.
            var initial2 = Convert.ToString(tdrObjeto_Actual[0]["TeclaRapida"]);
            // Blank text or "ninguna" in any case gives ninguna; other text must match a
            // TeclasRapidas member name exactly, or Enum.Parse throws.
            if (!string.IsNullOrWhiteSpace(initial2) && initial2.ToLower() != "ninguna")
                tCtrlctBusCodBarras_Propiedades._TeclaRapida = (brinoria.formul.TeclasRapidas)Enum.Parse(typeof(brinoria.formul.TeclasRapidas), initial2);
            else
                tCtrlctBusCodBarras_Propiedades._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
        }

        private void Ver_Propiedades_Preparar_btNavegacion(dynamic tCtrlbtNavegacion_Propiedades)
        {
            tCtrlbtNavegacion_Propiedades._BackColor = _ctrObjeto_Propiedades._BackColor;
        }
    }
}
