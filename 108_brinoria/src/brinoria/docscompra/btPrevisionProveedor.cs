/*
 * A button that opens a PrevisionPago view for a supplier. Its properties hold the supplier,
 * _Numereb, _Ejercicio and _Pendiente, set by the designer or the caller. A click copies them into
 * a new PrevisionPago and shows it. The invoice number comes from the linked document's _Numero
 * rather than from _Factura. The year is read again from the global "wc_any" variable rather than
 * taken from _Ejercicio.
 */
using System;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.docscompra
{
    public class btPrevisionProveedor : ewbutton, IObjetoDocumento
    {
        private int _nPendiente;
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private string _cFactura = string.Empty;
        public string _Factura
        {
            get { return _cFactura; }
            set { _cFactura = value; }
        }

        /// <summary>
        /// Starts at 1, matching its DefaultValue, so the designer does not serialise the initial
        /// value.
        /// </summary>
        private int _nNumereb = 1;

        [System.ComponentModel.DefaultValue(1)]
        public int _Numereb
        {
            get { return _nNumereb; }
            set { _nNumereb = value; }
        }

        /// <summary>
        /// This runs on each construction and converts "wc_any" through ToInt16, so a value outside
        /// that range throws while the button is being created.
        /// </summary>
        private int _nEjercicio = System.Convert.ToInt16(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));

        [System.ComponentModel.DefaultValue(0)]
        public int _Ejercicio
        {
            get { return _nEjercicio; }
            set { _nEjercicio = value; }
        }

        private string _cProveedor = string.Empty;
        public string _Proveedor
        {
            get { return _cProveedor; }
            set { _cProveedor = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int _Pendiente
        {
            get { return _nPendiente; }
            set { _nPendiente = value; }
        }

        public btPrevisionProveedor()
        {
            this.Text = "Ver previsiones del proveedor";
            this.Click += new EventHandler(btPrevisionProveedor_Click);
        }

        public void btPrevisionProveedor_Click(object sender, EventArgs e)
        {
            PrevisionPago _PrevisionPago = new PrevisionPago();
            _PrevisionPago._Proveedor = _cProveedor;
            // _oDocumento must be assigned before a click, and its _Numero must be a string or
            // null at run time for this cast.
            _PrevisionPago._Factura = (string)((dynamic)_oDocumento)._Numero;
            _PrevisionPago._Numereb = _Numereb;
            // Each click re-reads the global, so a change to "wc_any" after construction still
            // reaches the forecast.
            _PrevisionPago._Ejercicio = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
            _PrevisionPago._Pendiente = _Pendiente;
            _PrevisionPago._Show();
        }
    }
}
