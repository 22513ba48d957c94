/*
 * A button that, when clicked, opens the PREV_COB maintenance view through a temporary btMantes
 * button. It passes a pipe-separated key built from the document in _Documento and from its own
 * _Orden, _Impagado and _Pendiente values. _Documento must be set before any click, because the
 * handler reads _Empresa, _Cabecera._FechaFac, _Letra and _Numero from it at that moment.
 */
using System;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.functions;

namespace brinoria.docsven.Clases
{
    public class btPrevisionCliente : brinoria.objetos.ewbutton, IObjetoDocumento
    {

        #region "Variables"

        private int _nImpagado = 0;
        private int _nPendiente = 0;
        /// <summary>
        /// Typed as dynamic so the click handler can reach the document's members without a
        /// compile-time type, so a missing member fails only at run time.
        /// </summary>
        private dynamic _oDocumento;

        #endregion

        #region "Propiedades"

        public object _Documento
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

        public string _Factura
        {
            get { return _cFactura; }
            set { _cFactura = value; }
        }

        [System.ComponentModel.DefaultValue(1)]
        public int _Orden
        {
            get { return _nOrden; }
            set { _nOrden = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int _Ejercicio
        {
            get { return _nEjercicio; }
            set { _nEjercicio = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int _Impagado
        {
            get { return _nImpagado; }
            set { _nImpagado = value; }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int _Pendiente
        {
            get { return _nPendiente; }
            set { _nPendiente = value; }
        }

        #endregion

        #region "Variables globales"

        string _cFactura = string.Empty;
        int _nOrden = 1;
        /// <summary>
        /// Read once per instance, at construction, from the global wc_any; Convert.ToInt16 throws
        /// if that value is not a number within the Int16 range.
        /// </summary>
        int _nEjercicio = System.Convert.ToInt16(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

        #endregion

        public btPrevisionCliente()
        {
            this.Text = "Ver previsiones del cliente";
            this.Click += new EventHandler(btPrevisionCliente_Click);
        }

        public void btPrevisionCliente_Click(object sender, System.EventArgs e)
        {
            // The using block disposes the temporary button after PerformClick returns.
            using (brinoria.botones.Clases.btMantes oBoton = new brinoria.botones.Clases.btMantes())
            {
                oBoton._NombreMante = "PREV_COB";
                // Six fields in fixed order: company, the period from the invoice date, the result
                // of _Letra + _Numero, then _Orden, _Impagado and _Pendiente. With default values
                // the key ends in |1|0|0. Convert.ToInt16 throws OverflowException if any of the
                // last three exceeds 32767.
                oBoton._Codigo = _oDocumento._Empresa + "|" + FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(_oDocumento._Cabecera._FechaFac)) + "|" + Convert.ToString(_oDocumento._Letra + _oDocumento._Numero) + "|" + Convert.ToInt16(_Orden) + "|" + Convert.ToInt16(_Impagado) + "|" + Convert.ToInt16(_Pendiente);
                oBoton.PerformClick();
            }
        }
    }
}
