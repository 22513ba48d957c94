/*
 * A button that opens the "COM_CLI" chart listing and, when the current document's header has a
 * customer, restricts the listing's customer filter to that customer before the form appears. The
 * click checks the terminal permission, lets _Click_Before cancel, and saves the customer code and
 * a presence flag in fields. It then runs a temporary btGraficas, whose pre-show event reads those
 * fields. _Click_After fires last.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.botones.Clases;
using brinoria.txtbox.UserControls;

namespace brinoria.botones
{
    public class btComparaClientes : ewbutton, IObjetoDocumento
    {
        private object _oDocumento;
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
        #region Propiedades de Formularios

        String _cCodigo = "";
        bool _lClientePresente;

        #endregion

        #region Constructores
        public btComparaClientes()
            : base()
        {

            this.Text = "Comparativo de clientes";
            this.Click += new EventHandler(btComparaClientes_Click);
            _ControlTerminalSeguridad = true;
        }
        #endregion

        #region Eventos
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlOk);

        #endregion

        #region Eventos de objetos
        public void btComparaClientes_Click(object sender, EventArgs e)
        {
            Boolean ok = true;
            // If this check fails, the method returns before either _Click_Before or _Click_After
            // is raised.
            if (!_PermitirEnTerminalIndependiente((dynamic)_Documento)) return;

            if (_Click_Before != null) _Click_Before(ref ok);
            if (ok)
            {
                // A blank or whitespace-only customer code counts as no customer, so the pre-show
                // handler leaves the filter unchanged.
                if (((dynamic)this)._Documento._Cabecera._oCliente._Codigo.Trim() == "")
                {
                    _lClientePresente = false;
                }
                else _lClientePresente = true;

                // A customer flagged _Torbetro filters by its linked ERP customer's code instead of
                // its own.
                if (((dynamic)this)._Documento._Cabecera._oCliente._Torbetro)
                {
                    _cCodigo = ((dynamic)this)._Documento._Cabecera._oCliente._ClienteERP._Codigo;
                }
                else
                {
                    _cCodigo = ((dynamic)this)._Documento._Cabecera._oCliente._Codigo;
                }

                // The handler is attached before PerformClick so it can change the form during the
                // chart's display, and _cCodigo and _lClientePresente must already be set by then.
                using (btGraficas lobtGrafiques = new btGraficas())
                {
                    lobtGrafiques._NombreListado = "COM_CLI";
                    lobtGrafiques._Evento_ShowGrafica_before += new btGraficas._btGraficas_Show_Before_Handler(lobtGrafiques__Evento_ShowGrafica_before);
                    lobtGrafiques.PerformClick();
                }

                if (_Click_After != null) _Click_After(ok);
            }
        }

        private void lobtGrafiques__Evento_ShowGrafica_before(object sender, ref brinoria.formul.Forms.FormListado toForm, ref bool tlOk)
        {
            if (_lClientePresente)
            {
                txtClienteDesdeHasta txtClienteHasta;
                txtClienteHasta = (txtClienteDesdeHasta)toForm._Filtros["txtClienteDesdeHasta"];
                // Sets the customer range filter to the single stored code, which is the linked
                // ERP code when the customer is flagged _Torbetro.
                txtClienteHasta._SetValorUnico(_cCodigo);
            }
        }
        #endregion
    }
}
