/*
 * Opens payment-forecast groupings and remittances from the preview list. Each method first gets
 * the selected code through RecuperarCodigo and returns quietly if that fails. The grouping method
 * splits the code into number and supplier and shows an edit dialog. The remittance method builds
 * the document key, hands the document to the calling button, clicks it, then discards the
 * document and refreshes.
 */
#region Using directives
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.interficies;
using System.Management;
using System;
using System.Linq;
using brinoria.db;
using brinoria.reports;
using System.Linq.Expressions;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
#endregion

namespace brinoria.formul.UserControls
{
    public partial class ListasPreviasDocs : brinoria.formul.UserControls.ListasPreviasUI, IListasPreviasDocumento, brinoria.interficies.IListasPreviasPage
    {
        protected void EditarAgrupacionPrevisionesPago()
        {
            string AsignarIdDevolver = "";
            // The stored field length for the number sets where the code is split.
            int NumeroDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            // Codes shorter than the number width are ignored, so the Substring calls below cannot
            // fail.
            if (!this.RecuperarCodigo(ref AsignarIdDevolver, "") || AsignarIdDevolver.Trim().Length < NumeroDigitos)
                return;

            //Assigno el número i el proveedor
            string Numero = AsignarIdDevolver.ToString().Trim().Substring(0, NumeroDigitos);
            // With 6 digits, "000123PROV01" gives number "000123" and supplier "PROV01"; the
            // supplier part may be empty.
            string Proveedor = AsignarIdDevolver.ToString().Trim().Substring(NumeroDigitos);

            brinoria.contabilidad.AgrupacionPrevisionesPago pp = new brinoria.contabilidad.AgrupacionPrevisionesPago();
            brinoria.contabilidad.Form.frmAgrupacionPrevisionesPago fm = new brinoria.contabilidad.Form.frmAgrupacionPrevisionesPago(pp);
            // Links the grouping object and its form to each other before the properties are set
            // and the dialog is shown.
            pp._FormMante = fm;
            //Asigno las propiedades del objeto.
            pp._Numero = Numero;
            pp._Proveedor = Proveedor;
            fm.ActivarBotonEditarCerrarAlInicio();
            fm._ShowDialog();
        }

        /// <summary>
        /// Abre la remesa seleccionada
        /// </summary>
        /// <param name="toDoc">Documento de la remesa seleccionada</param>
        /// <param name="toBoton">Control que llama a este método</param>
        protected void AbrirRemesa(dynamic toDoc, dynamic toBoton)
        {
            ///<summary>
            /// Variable que guardará la referencia de la remesa seleccionada
            /// </summary>
            var AsignarIdDevolver = "";
            var Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // A code that already contains "|" is used as it is. Otherwise it is prefixed with the
            // company and padded to 10 characters, so company "01" and code "42" give "01|
            // 42".
            if (toDoc != null && toBoton != null && RecuperarCodigo(ref AsignarIdDevolver, "|"))
            {
                // Establecer la referencia de la remesa
                if (AsignarIdDevolver.Contains("|"))
                    toDoc._Codigo = AsignarIdDevolver;
                else
                    toDoc._Codigo = Empresa + "|" + AsignarIdDevolver.Trim().PadLeft(10, ' ');

                //Abrimos la remesa
                toBoton._Documento = toDoc;
                toBoton._eAccionRealizar = brinoria.contabilidad.AccionCerrarAbrirRemesa.Abrir;
                toBoton.Enabled = true;
                // The click runs the button's open action on the document set just above.
                toBoton.PerformClick();

                // The document is discarded after the action, and the list is refreshed to show
                // the result.
                toDoc._Abandonar_Documento();
                Refresco();
            }
        }
    }
}
