/*
 * Converts sales tickets into invoices from a button. Clicking it saves the bound document, stores
 * its company, number and letter, then runs the _Click_Before handlers, which can cancel the rest.
 * Depending on __Abrir_Formulario_En, it opens the TICK2FACT form as a full window or as a popup
 * list. It then unloads the document, reloads it from the stored keys and raises _Click_After.
 */
using System;

using brinoria.objetos;
using brinoria.interficies;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.netvfp;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.@global;

namespace brinoria.botones
{
 public class btConvTiquetsFacturas: ewbutton, IObjetoDocumento
  {
   /// <summary>
   /// The click handler reaches this through dynamic with no null check, so it must be set before
   /// the button is clicked.
   /// </summary>
   public object _Documento { get; set; }

   /// <summary>
   /// Handlers get the flag by reference, and setting it to false stops the form, the reload and
   /// _Click_After.
   /// </summary>
   public delegate void _Click_Before_Handler(ref Boolean tlOk);
   public event _Click_Before_Handler _Click_Before;

   public delegate void _Click_After_Handler(Boolean tlOk);
   public event _Click_After_Handler _Click_After;

   //****************************************************

   public btConvTiquetsFacturas()
    {
     this.Text = "Conversión de tickets en facturas";

     this.Click += new System.EventHandler(btConvTiquetsFacturas_Click);

     // The built-in guard is attached here, so it runs ahead of any handler a caller adds later.
     _Click_Before += new _Click_Before_Handler(btConvTiquetsFacturas__Click_Before); 
    }

   //**********************************************************

   void btConvTiquetsFacturas__Click_Before(ref Boolean tlOk)
    {
     // Because of the short-circuit, _EsDocumentoTFAC is read only when the header is an
     // obveVanCabTPV.
     if (((dynamic)_Documento)?._Cabecera is obveVanCabTPV && ((dynamic)_Documento)?._Cabecera?._EsDocumentoTFAC)
       {
        FUNCTIONS._MessageBox("El ticket se ha anulado y se ha creado una nueva factura." +
                              Environment.NewLine +
                              Environment.NewLine +
                              "Imposible convertirlo en factura de nuevo.",
                              "Atención",
                              System.Windows.Forms.MessageBoxButtons.OK,
                              System.Windows.Forms.MessageBoxIcon.Warning);

        tlOk = false;
       }
    }

   //********************************************************************************************

   public void btConvTiquetsFacturas_Click(object sender, System.EventArgs e)
    {
     Boolean tlClick = true;

     String tcDocumento = "";
     String tcEmpresa = "";
     String tcCaja = "";

     ((dynamic)_Documento)._Save(); //Esto es necesario para que cargue en la lista de facturas.

     // These keys are read after the save and before any form opens, because the reload at the end
     // needs them.
     tcEmpresa   = ((dynamic)_Documento)._Empresa;
     tcDocumento = ((dynamic)_Documento)._Numero;
     tcCaja      = ((dynamic)_Documento)._Letra;

     if (_Click_Before != null)
      _Click_Before(ref tlClick);

     if (tlClick)
      switch (this.__Abrir_Formulario_En())
       {
        case 0:
        case 1:
           {
            #region Formulario de facturas (ventana completa)

            var tcCajaPrede = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim();
            var tdDesde     = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            var tdHasta     = DateTime.Now.Date;

            // The letter is passed twice and the default cash register twice. The range runs from
            // the period start to today, and today is passed twice.
            Object[] laVFPPar = {((dynamic)_Documento)._Letra,
                                 ((dynamic)_Documento)._Letra,
                                 tcCajaPrede,
                                 tcCajaPrede,
                                 tdDesde,
                                 tdHasta,
                                 tdHasta};

            NETVFP._Abrir_Formulario_VFP("TICK2FACT", laVFPPar, FindForm());
            #endregion
           }
         break;

        // The document is unlocked before the popup list opens.
        case 2:
           {
            #region Formulario de facturas (en ventana emergente)

            ((dynamic)_Documento)._Bloquear_Documento(false);

            FormListado loListado = new FormListado("TICK2FACT");
            loListado._ShowResult();

            #endregion
           }
         break;
       }

     // Any value other than 0, 1 or 2 opens no form, but the document is still unloaded and
     // reloaded.
     if (tlClick)
      ((dynamic)_Documento)._DescargarDatos();

     if (tlClick)
      ((dynamic)_Documento)._Load(tcEmpresa, tcDocumento, tcCaja);

     // This runs only when tlClick is true, so _Click_After always receives true.
     if (tlClick)
      if (_Click_After != null)
      _Click_After(tlClick);
    }
  }
}
