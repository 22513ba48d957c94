using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.botones
{
    using brinoria.db;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.netvfp;
    using brinoria.objetos;

    public class btPendRecibirArticulo : ewbutton, IObjetoDocumento
    {
        object _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value;  }
        }

        public string _Articulo;

        public delegate void _Click_Before_Handler(ref bool tlOk);

        public delegate void _Click_After_Handler(bool tlOk);

        [Browsable(true)]
        [Category("Eventos Especiales")]
        [Description("Notificación del evento se emite antes de ejecutarse el botón.")]
        public event _Click_Before_Handler _Click_Before;

        [Browsable(true)]
        [Category("Eventos Especiales")]
        [Description("Notificación del evento se emite al ejecutarse el botón.")]
        public event _Click_After_Handler _Click_After;

        public btPendRecibirArticulo()
        {
            this.Text = "Pendientes de recibir del artículo";
            this.Click += new EventHandler(btPendRecibirArticulo_Click);

            this._ControlTerminalSeguridad = true;
        }

        public void btPendRecibirArticulo_Click(object sender, EventArgs e)
        {
            bool tlOk = true;
            if (!this._PermitirEnTerminalIndependiente(_Documento))
                return;

            if (_Click_Before != null)
            {
                _Click_Before(ref tlOk);
            }

            if (tlOk)
            {               
                if (_Documento._Lineas.Count == 0)
                {
                    _Documento._MessageBox("El documento no tiene ninguna línea.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                if (_Articulo == null || _Articulo.Trim() == "")
                {
                    _Documento._MessageBox("No se ha especificado el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
                else
                {
                    string cNombre = brinoria.db.DB.SQLValor("articulo", "codigo", _Articulo, "nombre", "GESTION").ToString();
                    cNombre = cNombre.Replace("'", " ");

                    switch (this.__Abrir_Formulario_En())
                    {                        
                        case 0:
                        case 1:
                            brinoria.netvfp.NETVFP._Abrir_Formulario_VFP(
                                "RECIBIR", 
                                new object[] { 
                                    _Articulo, 
                                    cNombre, 
                                    _Documento._Cabecera._Divisa }, 
                                FindForm());
                            break;
                        case 2:  //modal
                            brinoria.formul.Forms.frmPedidosPendientesRecibir f = 
                                new brinoria.formul.Forms.frmPedidosPendientesRecibir();
                                f._Proveedor = _Documento._Cabecera._oProveedor._Codigo;
                                f._Articulo = _Articulo;
                                f._ShowDialog();
                            break;
                        default:                            
                            break;
                    }
                }
                if (_Click_After != null)
                {
                    _Click_After(tlOk);
                }

            }
        }
    }
}
