/*
 * Opens sales statistics for one article of the current document. A click first checks the
 * independent-terminal permission and that the document has lines, then raises the cancelable
 * _Click_Before event, and finally opens a VFP form or a .NET dialog depending on
 * __Abrir_Formulario_En.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.netvfp;
using System.Data.OleDb;
using brinoria.formul.Forms;
using Ionic.Zip;
namespace brinoria.botones
{
    public class btEstadisArticulos : brinoria.objetos.ewbutton , IObjetoDocumento
    {
        /// <summary>
        /// Backing field for _Documento; it is exposed as dynamic, so members such as _Lineas and
        /// _Cabecera resolve only at run time.
        /// </summary>
        private object _oDocumento;
        public string _Articulo;
        public dynamic _Documento {
            get{ return  _oDocumento; }
            set{ _oDocumento = value; }
        }
        /// <summary>
        /// Handlers can set tlOk to false to cancel the click.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        public btEstadisArticulos(){
            this.Text = "Estadísticas de artículos";
            this.Image = brinoria.images.Properties.Resources.product_sales_statistics;
            base._ControlTerminalSeguridad = true;
            // The Click handler is attached only outside the designer.
            if (!base.DesignMode){
                this.Click += new System.EventHandler(this.btEstadisArticulos_Click);
            // Hidden for accounting-advisor users unless profiles are being edited.
            if (!EW_GLOBAL._EdicionPerfiles && EW_GLOBAL._EsAsesorContable)
                {
                    this.Visible = false;
                }
                    }
        }

        public void btEstadisArticulos_Click(object sender,System.EventArgs e){
            bool tlOk = true;
            if (!_PermitirEnTerminalIndependiente(_Documento)) { return; }
            // An empty document stops here, before _Click_Before is raised.
            if (_Documento._Lineas.Count==0) {
                _Documento._MessageBox("El documento no tiene ninguna línea.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
             }
            if (_Click_Before != null) { _Click_Before(ref tlOk); }
            if (tlOk){
                object[] aux = null;
            
                switch (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
                {
                    // Cases 0 and 1 pass the article and the header currency to COM_VEN; only this
                    // path raises _Click_After.
                    case 0:
                    case 1:
                    aux = new object[] { _Articulo, _Documento._Cabecera._Divisa };
                    NETVFP._Abrir_Formulario_VFP("COM_VEN", aux, this.FindForm());
                    if (_Click_After != null) { _Click_After(tlOk); }
                        break;
                    // Case 2 passes only the article; any other return value opens nothing.
                    case 2:   
                        frmEstadisticaArticulo frm;
                        frm = new frmEstadisticaArticulo();
                        frm._Articulo = _Articulo;                      
                        frm._ShowDialog();
                        break;
                }
            }
       }
       
    }
} 
