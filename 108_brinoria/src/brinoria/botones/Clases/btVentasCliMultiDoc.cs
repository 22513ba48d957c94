/*
 * A toolbar button that searches a customer's sales documents and keeps whatever the user selects.
 * On each click it raises _Click_Before so subscribers can cancel. Unless cancelled, it takes a
 * search form through the _Formulario getter, gives it the customer and the field list, and shows
 * it modally. It then keeps a non-empty selection and drops the form. _Click_After is raised last,
 * even when the click was cancelled. Setting _TipoDocumento changes both the button text and which
 * form subclass gets built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using brinoria.docsven;
using brinoria.docventatpv.Forms;
using brinoria.images;
using Properties = brinoria.images.Properties;
using brinoria.objetos;

namespace brinoria.botones.Clases
{
    public class btVentasCliMultiDoc : ewbutton
    {

        #region DEFINICION EVENTOS
        /// <summary>
        /// A subscriber sets tlOk to false to skip the form; _Click_After still fires afterwards.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(object sender);
        public event _Click_After_Handler _Click_After;

        #endregion

        #region FIELDS

        private eTipoDocumento _eTipoDocumento;
        private frmDocumentosPorCliente _oFormulario;

        #endregion

        #region PROPERTIES
        /// <summary>
        /// Keeps the last non-empty selection across clicks until _LimpiarResultados replaces it.
        /// </summary>
        public List<object> _Resultados
        {
            get { return _lis_Seleccion_Multiple_Resultados; }

        }
        public List<string> _Lista_Campos
        {
            // This same list reference is handed to each form when the button is clicked.
            set { _lis_Lista_Campos=value; }
        }
        public eTipoDocumento _TipoDocumento
        {
            get { return _eTipoDocumento; }
            set
            {
                // Setting the current value again does nothing. A form is rebuilt only if one
                // already exists; otherwise the getter builds it later.
                if (_eTipoDocumento != value)
                {
                    _eTipoDocumento = value;

                    _EstablecerTexto(_eTipoDocumento);

                    if (_oFormulario != null)
                    {
                        _CrearFormulario(value);
                    }
                }
            }
        }
        public frmDocumentosPorCliente _Formulario
        {
            get
            {
                if (_oFormulario == null)
                {
                     // Lazy creation means every click after the form was nulled gets a fresh form
                     // of the current type.
                     _CrearFormulario(_eTipoDocumento);
                }
                return _oFormulario;
            }
            set { _oFormulario = value; }
        }

        public string _Cliente = string.Empty;

        private List<object> _lis_Seleccion_Multiple_Resultados = new List<object>();
        private List<string> _lis_Lista_Campos = new List<string>();

        #endregion

        #region CONSTRUCTOR

        public btVentasCliMultiDoc()
        {
            Text = "Buscar albaranes";
            Image = Properties.Resources.VentasCli_32x32;
            Click += _Evento_Click;
        }

        #endregion


        #region METHODS

        private void _CrearFormulario(eTipoDocumento teTipoForm)
        {
            switch (teTipoForm)
            {
                // AlbaranVenta and any value not listed get the albaranes form. Keep this mapping
                // in step with _EstablecerTexto.
                case eTipoDocumento.DepositoVenta:
                    _oFormulario  = new frmDocumentosDepositosPorCliente();
                    break;
                case eTipoDocumento.PedidoVenta:
                    _oFormulario  = new frmDocumentosPedidosPorCliente();
                    break;
                case eTipoDocumento.PresupuestoVenta:
                    _oFormulario  = new frmDocumentosPresupuestosPorCliente();
                    break;
                case eTipoDocumento.AlbaranVenta:
                default:
                    _oFormulario = new frmDocumentosAlbaranesPorCliente();
                    break;
            }
        }

        private void _EstablecerTexto(eTipoDocumento teTipoForm)
        {
            switch (teTipoForm)
            {
                // Mirrors the form mapping in _CrearFormulario, so the button text names the
                // documents the form searches.
                case eTipoDocumento.DepositoVenta:
                    Text = "Buscar depósitos";
                    break;
                case eTipoDocumento.PedidoVenta:
                    Text = "Buscar pedidos";
                    break;
                case eTipoDocumento.PresupuestoVenta:
                    Text = "Buscar presupuestos";
                    break;
                case eTipoDocumento.AlbaranVenta:
                default:
                    Text = "Buscar albaranes";
                    break;
            }
        }

        /// <summary>
        /// Evento chivato para apertura del multi documento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void _Evento_Click(object sender, EventArgs e)
        {
            var lbAbrir = true;

            //lanzar evento beforeclick
            if (_Click_Before != null)
                _Click_Before(ref lbAbrir);

            if (lbAbrir)
            {
                //establecer formulario
                _Formulario._Cliente = _Cliente;
                _Formulario._Seleccion_Multiple_Campos = _lis_Lista_Campos;
                //mostrar
                _Formulario._ShowDialog();

                // A null or empty selection, such as a cancelled dialog, leaves earlier results in
                // place.
                if (_Formulario._Seleccion_Multiple_Lista != null && _Formulario._Seleccion_Multiple_Lista.Count > 0)
                {
                    _lis_Seleccion_Multiple_Resultados = _Formulario._Seleccion_Multiple_Lista;
                }

                // Discards the form so the next click creates a new one, with no state left over
                // from this search.
                _Formulario = null;

            }

            //lanzar evento click
            if (_Click_After != null)
                _Click_After(this);

        }

        public void _HacerClick()
        {
            // Raises Click, which runs _Evento_Click through the constructor's subscription, so
            // code-driven clicks pass through the same before and after events.
            OnClick(new EventArgs());
        }

        public void _LimpiarResultados()
        {
            // Assigns a new list instead of clearing, so a list already returned by _Resultados,
            // possibly the form's own, is left untouched.
            _lis_Seleccion_Multiple_Resultados = new List<object>();
        }

        #endregion


    }
}
