/*
 * Holds extra header state for a purchase document of this kind on top of ewDocCompraCab and the
 * IMarcaFacturable contract: two boolean flags, a linked sales-side reference string, a billable
 * flag, two bindable lists of giros and a GastosAdicionales instance. Public properties read and
 * write the protected fields directly, with no validation.
 */
using brinoria.docscompra;
using static brinoria.docscompra.DocsCompra;
using System.ComponentModel;
using System.Data.SqlClient;
using brinoria.ewbase.Clases;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class ewDocCompraCabALBARAN : ewDocCompraCab, brinoria.interficies.IMarcaFacturable
    {
        protected internal bool _lRecc = false;
        protected internal bool _lIsp = false;
        protected internal brinoria.objetos.UserControls.ewSelloTraspasado _loSelloTraspasado;

        private bool _lGirosMesesCompletos;
        
        protected internal string _cAlbaranVenta = string.Empty;
        /// <summary>
        /// Starts true, so a new header counts as billable until _Facturable is set false.
        /// </summary>
        protected internal bool _lFacturable = true;
        protected internal GastosAdicionales _oGastosAdicionales = new GastosAdicionales();
        protected internal string _cDescFac = string.Empty;
        public ewDocCompraCabALBARAN()
        {
            
        }

        public ewDocCompraCabALBARAN(object toParent)
        {
            // Only this constructor stores the parent; the parameterless one leaves _oDocumentoRef
            // as it is.
            _oDocumentoRef = toParent;
        }

        /// <summary>
        /// Created empty, but the virtual setter below accepts any list, null included.
        /// </summary>
        private BindingList<int> lsGiros = new BindingList<int>();
        protected internal virtual BindingList<int> _blGiros
        {
            get { return lsGiros; }
            // Replaces the instance, so code still holding the old list stops seeing changes.
            set { lsGiros = value; }
        }

        private BindingList<LineaGiro> lsGirosPrc = new BindingList<LineaGiro>();
        protected internal virtual BindingList<LineaGiro> _blGirosPrc
        {
            get { return lsGirosPrc; }
            set { lsGirosPrc = value; }
        }

        
        public string _AlbaranVenta
        {
            get { return _cAlbaranVenta; }
            set { _cAlbaranVenta = value; }
        }

        public virtual bool _Facturable
        {
            get { return _lFacturable; }
            set { _lFacturable = value; }
        }

        public bool _Isp { get { return _lIsp; } set { _lIsp = value; } }

        public bool _Recc { get { return _lRecc; } set { _lRecc = value; } }
    }
}
