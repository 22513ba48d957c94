/*
 * Sets up the point-of-sale sales document form from its caller's parameters. Calls tagged
 * "AUTOMATIC" go to DocumentoAutomatico. Otherwise the first parameter becomes a series and a
 * 10-character document number, following global series flags and the current form name. For
 * "albatpv" a third parameter can set the document type. The document is then loaded for the
 * company held in a global variable. The result is the load's outcome, or true when nothing was
 * loaded.
 */
using scg = System.Collections.Generic;
using System;
using System.Windows.Forms;
using otsd = Microsoft.VisualBasic.PowerPacks;
using ccc = System.Globalization.CultureInfo;
using vc = Microsoft.VisualBasic.CompilerServices;
using vbn = Microsoft.VisualBasic;
using brinoria.@global;
using brinoria.db;
using brinoria;



using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.tpv;








using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Microsoft.Office.Interop.Word;
using System.Dynamic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace brinoria.perfiles.Forms
{
    public partial class frmDocVentaTpv : frmGestionPerfil, brinoria.interficies.IFormReadOnlyFactura
    {
        
        public override bool _Init(object[] taParams)
        {
            if (!_lOk) return false;
            bool lRetorn = true;
            int liregcom = 0;
            string lsCliente = "";
            string lsDocEmp = "";
            string lsSerie = "";
            // The form name is lowercased and trimmed so that the exact comparisons with "verfact"
            // and "albatpv" below match.
            string lsFormulario =  System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("formvfp")).ToLower().Trim();
            if (((taParams != null) && (taParams.Length != 0)) )
            {
                /*
                *=======================================================================================================
                * Si el elemento [0] es = a "AUTOMATIC", significa que vengo de la llamada a la funcion GenerarSalda
                *=======================================================================================================
                */
                if (System.Convert.ToString(taParams[0]) == "AUTOMATIC")
                {
                    // This early return skips the company lookup, the parsing and the loading
                    // below.
                    return DocumentoAutomatico(taParams);
                }
                lsCliente =  System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
                if(taParams.Length >= 1 && taParams[0] != null && !string.IsNullOrWhiteSpace(Convert.ToString(taParams[0]))) { 
                    // A series is split off under WL_FACTSER for every form but "verfact". On
                    // "verfact" it needs WL_SERFACT and a parameter of exactly 10 characters;
                    // otherwise the whole parameter is the document number.
                    if ((lsFormulario !=  "verfact" && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("WL_FACTSER"))) ||
                        (lsFormulario ==  "verfact" && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("WL_SERFACT")) && Convert.ToString(taParams[0]).Length == 10))
                    {
                        lsSerie = Convert.ToString(taParams[0]).PadRight(2).Substring(0, 2);
                        // The first two characters are taken as the series and the rest is trimmed
                        // and right-aligned to 10 characters, e.g. "A 123" gives series "A " and
                        // document "       123". A parameter shorter than two characters gives
                        // a blank document, so nothing is loaded; in the "verfact" case the length
                        // check guarantees 10.
                        lsDocEmp = Convert.ToString(taParams[0]).PadRight(2).Substring(2).Trim().PadLeft(10, ' ');
                    }
                    else
                    {
                        // A blank two-space series keeps the same width as a series split from the
                        // parameter.
                        lsSerie = "  ";
                        // For example, "123" becomes "       123", with no series.
                        lsDocEmp = Convert.ToString(taParams[0]).Trim().PadLeft(10, ' ');
                    }
                }
                switch(lsFormulario)
                {
                    case "albatpv":
                        if((taParams.Length >= 3 && taParams[2]!= null) ) {
                            liregcom = Convert.ToInt32(taParams[2]);
                        }
                        // Zero, a negative value or a missing third parameter leaves the document
                        // type unchanged.
                        if(liregcom > 0)
                        {
                            this._Documento._Cabecera._Tipo_Doc = liregcom;
                        }
                        break;
                }
                // A blank company or document number skips loading, so lRetorn stays true.
                if(!string.IsNullOrWhiteSpace(lsCliente) && !string.IsNullOrWhiteSpace(lsDocEmp))
                {
                    lRetorn = this._Documento._Load(lsCliente, lsDocEmp, lsSerie);
                } 
            }
            return lRetorn;
       
        }
        
    }
    
}
