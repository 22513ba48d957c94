/*
 * Button that opens the order listing for the type code held in _TipoListado; the two subclasses
 * fix that code to sales or purchase orders and set the caption. A click first calls
 * _PermitirEnTerminalIndependiente with the attached _Documento and stops if it returns false. It
 * then opens either the configurable report or the VFP form.
 */
using System;
using brinoria.@global;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.usuario;

namespace brinoria.botones.Clases
{
    public class btListPedidos : ewbutton, brinoria.interficies.IObjetoDocumento
    {
        public btListPedidos()
            : base()
        {
            this.Click += new System.EventHandler(btListPedidos_Click);
            _ControlTerminalSeguridad = true;
        }
        private Object _oDocumento = null;
        public Object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        /// <summary>
        /// The base constructor runs before a subclass constructor assigns this, and the value is
        /// read only at click time, so each subclass can replace it freely.
        /// </summary>
        protected string _TipoListado = "V";

        public void btListPedidos_Click(object sender, EventArgs e)
        {
            if(!_PermitirEnTerminalIndependiente(_Documento))
                return;

            // With wl_torbetro on, sales orders open as the configurable report PEDI_LIS; purchases
            // always use the VFP form with the type as argument.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && _TipoListado == "V")
                new btListados() {_NombreListado = "PEDI_LIS"}.PerformClick();                
            else
                NETVFP._Abrir_Formulario_VFP("PEDI_LIS", new object[] {_TipoListado});
        }
    }
    public class btListPedidosVenta : btListPedidos
    {
        public btListPedidosVenta() : base()
        {
            _TipoListado = "V";
            Text = "Listado de pedidos de venta";
        }
    }
    public class btListPedidosCompra : btListPedidos
    {
        public btListPedidosCompra() : base()
        {
            _TipoListado = "C";
            Text = "Listado de pedidos de compra";
        }
    }
}
