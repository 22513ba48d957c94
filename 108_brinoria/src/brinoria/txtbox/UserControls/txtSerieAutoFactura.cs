using brinoria.docsven;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Este txt hereda de txtSerie y tiene restringida la busqueda de series a las definidas como autofactura.
    /// Representa la serie auto factura. Se utiliza para poder crear series rapidamente desde todas partes de la aplicacion, y tambien para poder restringir la busqueda de series del browser
    /// segun se necesite.
    /// </summary>
    public class txtSerieAutoFactura : txtSerie
    {
        private string _cCodigoEmpresa = null;

        private IContainer components = null;

        private Letras Letra = new Letras();

        /// <summary>
        /// Constructor, en donde se definiran los valores iniciales del formulario 
        /// </summary>
        public txtSerieAutoFactura()
        {
            InitializeComponent();

            // Company code and the creation check are set up only when running as an executable,
            // so the designer never reads global variables.
            if (brinoria.global.EW_GLOBAL._EsEjecutable == true)
            {
                _CodigoEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                this._ValidacionCrearCodigo += new DelegarValidacionCrearCodigo(txtSerieAutoFactura__ValidacionCrearCodigo);
            }
        }
        /// <summary>
        /// Indica el codigo de la empresa y restringe la seleccion a las series de autofactura
        /// </summary>
        public string _CodigoEmpresa
        {
            set
            {
                // Assigning the company also replaces the browser condition with AUTOFACCOM = 1,
                // so every assignment restricts the lookup to self-billing series.
                _cCodigoEmpresa = value;
                _Browser_Condicion = "AUTOFACCOM = 1";
            }
        }

        private bool txtSerieAutoFactura__ValidacionCrearCodigo(string tcCodigo)
        {
            bool lbReturn = true;

            // Comprobamos si existe una serie auto factura --> Letra es el tipo de serie.
            Letra = new Letras(tcCodigo);
            // Creation is refused whenever a Letras record with this code already exists.
            // Returning false together with the message blocks the new code.
            if (Letra._Existe_Registro() == true)
            {
                this._MensajeNoSePuedeCrear = "La serie indicada no está marcada como autofactura. Revise la serie en el mantenimiento de series de documentos.";
                lbReturn = false;
            }
            return lbReturn;
        }
        /// <summary>
        /// Refresca la Descripcion con el campo nombre del datatable_personalizado, ya que la serie de autofactura se carga por la base de datos
        /// y no por el propio sistema de ewtxtcodlabel.
        /// </summary>
        public override bool _Refrescar_Descripcion_Datatable_Personalizado(out String tcTextoLabel)
        {
            // The description is taken from the custom data table rows. Rows with a null codigo
            // are skipped, and the match is an exact, case-sensitive string comparison against
            // _Codigo.
            var loResult = from loLetras in _Browser_Datatable_Personalizado.AsEnumerable()
                                 where !loLetras.IsNull("codigo") && (string)loLetras["codigo"] == this._Codigo
                                 select new
                                 {
                                     cTextoLabel = loLetras["nombre"],
                                 };

            // If no row matches, the label becomes empty. The method returns true in every case.
            if (loResult.Count() > 0)
                tcTextoLabel = loResult.FirstOrDefault().cTextoLabel.ToString();
            else
                tcTextoLabel = "";

            return true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
