using brinoria.botones;
using brinoria.functions;
using brinoria.objetos;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;


namespace brinoria.txtbox
{
    /// <summary>
    /// Control para las series que son autofacturas de compra en gestión sin el botón de Browser.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class txtSerieAutoFacturaCompras : txtSerie
    {
        #region Campos de Clase
        private string _cCodigoEmpresa;
        private brinoria.docsven.Letras Letra = new brinoria.docsven.Letras();
        #endregion

        #region Controls
        private IContainer components;
        #endregion

        public txtSerieAutoFacturaCompras()
        {
            InitializeComponent();
            if (brinoria.@global.EW_GLOBAL._EsEjecutable)
            {
                // The filter and creation check are applied only at run time, so the designer does
                // not query the database.
                _Browser_Condicion = "AUTOFACCOM = 1";
                _ValidacionCrearCodigo += TxtSerieRectificativa__ValidacionCrearCodigo;

            }
        }
        
        /// <summary>
        /// Returning false stops a new series code from being created when that letter already
        /// exists.
        /// </summary>
        private bool TxtSerieRectificativa__ValidacionCrearCodigo(string tcCodigo)
        {
            bool lResult = true;
            // This replaces the Letras instance created with the field, so each check looks up the
            // code being validated.
            Letra = new docsven.Letras(tcCodigo);
            // A series that already exists but is left out of the AUTOFACCOM filter is reported as
            // not set up for self-billing.
            if (Letra._Existe_Registro())
            {
                _MensajeNoSePuedeCrear = "La serie de documentos indicada no está configurada como: Serie para autofacturas desde facturas de compra.";
                lResult = false;
            }
            return lResult;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion

    }
}
