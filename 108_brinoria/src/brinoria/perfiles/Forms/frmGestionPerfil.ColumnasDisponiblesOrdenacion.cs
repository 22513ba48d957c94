/*
 * Adds to frmGestionPerfil a check that decides, ignoring letter case, whether a column may be
 * used for sorting by rejecting a fixed set of column names.
 */
using brinoria.empresa;
using brinoria.formul;
using CallaBex.ERP.SEPA;
using System;
using System.Drawing.Imaging;
using CallaBex.Controls;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Web.UI;
using Newtonsoft.Json;
using CallaBex.Onboarding;
using System;
using brinoria.db;
using DocumentFormat.OpenXml.Office2010.ExcelAc;

namespace brinoria.perfiles.Forms {
    public partial class frmGestionPerfil : FormBase {
        private bool Columnas_Disponibles_Ordenacion(string tcNombre_Columna)
        {
            // Lower-casing makes the match case-insensitive, so "PrecioIVA" becomes "precioiva"
            // and is rejected; a null name would throw here.
            string lcColumna = tcNombre_Columna.ToLower();
            // Only these ten names return false; every other name returns true.
            if (lcColumna == "precioiva" || lcColumna == "preciodiv" || lcColumna == "prediviva" || lcColumna == "preciodivisa" || lcColumna == "preciodivisaiva"  || lcColumna == "importeiva" ||
                lcColumna == "importediv" || lcColumna == "impdiviva" || lcColumna == "importedivisa" || lcColumna == "importedivisaiva")
                return false;
            else
                return true;
        }


    }
}
