/*
 * Declares two delegate signatures for callbacks on field changes in obveVanTPV documents, one for
 * line fields and one for pie fields.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic;
using Sage.O365Management;
using Microsoft.Office.Interop.Word;
using Sage.AppMirror.Pendo;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : brinoria.docsven.Docsven.obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP, brinoria.interficies.IMarcaImpreso, brinoria.interficies.IDocumentoMarcas
    {
        /// <summary>
        /// The line arrives as System.Object, so a handler must cast it before reading its members.
        /// </summary>
        public delegate void _Event_Camps_Lin_TPV_Change_Handler(brinoria.docsven.CampsDocVentaLin teCampo, System.Object toLinia, brinoria.ewbase.ewCampo toewCampo);

        /// <summary>
        /// There is no row argument here, so the CampsDocVentaPie value and the ewCampo alone
        /// identify the change.
        /// </summary>
        public delegate void _Event_Camps_Pie_TPV_Change_Handler(brinoria.docsven.CampsDocVentaPie teCampo, brinoria.ewbase.ewCampo toewCampo);
    }
}
