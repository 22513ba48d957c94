/*
 * A toolbar button that saves the bound document, opens a modal collections-forecast dialog for
 * its customer and invoice, then reloads the document. On click it first checks the terminal, then
 * lets _Click_Before veto the action. It saves the document if it has a number, resolves the
 * currency and the customer key, shows the dialog, and reloads. _Click_After is raised only when
 * that whole path completes.
 */
using System;
using System.Windows.Forms;


namespace brinoria.botones
    {
    public class btCobrosFra : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Dynamic, so every member used on the document is resolved at run time; a missing member
        /// fails only when the click runs.
        /// </summary>
        dynamic _oDocumento;
        public string _Cliente;
        public string _Divisa;
        public dynamic _Documento
        {
            set { _oDocumento = value; }
            get { return _oDocumento; }
        }

        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;
        /// <summary>
        /// Subscribers receive true and can set tlOk to false to cancel the whole click; with no
        /// subscriber the action proceeds.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        

		public btCobrosFra()
		{
            Text = "Ver previsiones";
            Image = brinoria.images.Properties.Resources.doc_forecast;
            Click += new EventHandler(btCobrosFra_Click);
            _ControlTerminalSeguridad = true;
		}

        public void btCobrosFra_Click(object sender, EventArgs e)
		{
            bool lbOk = true;

            // Returning here skips _Click_Before and _Click_After entirely.
            if (!_PermitirEnTerminalIndependiente(_Documento))
                return;

			if(_Click_Before !=null)
				_Click_Before(ref lbOk);

            if (lbOk)
            {
                // Only a document that already has a number is saved; a new, unnumbered one is
                // left as is.
                if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
                    _Documento._Save();

                string lMoneda;
                // With no document, header or header currency, the global "wc_moneda" value is
                // used instead.
                if (_Documento == null || _Documento._Cabecera == null || string.IsNullOrWhiteSpace(_Documento._Cabecera._Divisa))
                    lMoneda = brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda").ToString();
                else
                    lMoneda = _Documento._Cabecera._Divisa;

                string lCliente;

                // Leaving here comes after the save but skips the dialog, the reload and
                // _Click_After.
                if (_Documento == null || _Documento._Cabecera == null || _Documento._Cabecera._oCliente == null)
                    return;

                // For _Torbetro customers the collections are looked up by _ClienteERP rather than by
                // _Codigo.
                if (_Documento._Cabecera._oCliente._Torbetro)
                {
                    lCliente = _Documento._Cabecera._oCliente._ClienteERP;
                }
                else
                {
                    lCliente = _Documento._Cabecera._oCliente._Codigo;
                }

                brinoria.cliente.frmPrevisionCobro form = new brinoria.cliente.frmPrevisionCobro(lCliente, _Documento._Cabecera._Factura, false, lMoneda);
                form._EstableceDivisa(lMoneda, false);
                form._ShowDialog();

                // Reloads so that changes made in the forecast dialog show up in the invoice.
                RecargarDocumento();

                if (_Click_After != null)
                    _Click_After();

            }
            
		}

        private void RecargarDocumento()
        {
            // Cuando se guarda un formulario después se refresca el pasándolo como parámetro al refresco con los datos prévios a guardar
            // al añadir vencimientos esos se tienen que volver a relanzar si se modifican y se tiene que refrescar el formulario de la factura
            if (_Documento._Documento_Vacio())
                _Documento._Borrar_Capsalera();

            // Company, number and letter are read before _DescargarDatos so that _Load reopens the
            // same document.
            String lEmpresa = _Documento._Empresa;
            String lDocumento = _Documento._Numero;
            String lTipo = _Documento._Letra;

            if (!string.IsNullOrWhiteSpace(lDocumento))
            {
                // When the document is linked to a form, that form stays locked while data is
                // unloaded and reloaded.
                if (_Documento._LinkForm)
                    brinoria.functions.FUNCTIONS._BloquearFormulario(_Documento._FormDocumento, true);

                _Documento._DescargarDatos();
                _Documento._Load(lEmpresa, lDocumento, lTipo);

                if (_Documento._LinkForm)
                    brinoria.functions.FUNCTIONS._BloquearFormulario(_Documento._FormDocumento, false);
            }
            else
            {
                // With no number there is nothing to reload, so focus moves to the number field
                // when the host is a profile-management form.
                Form form = FindForm();
                if (form != null && form is brinoria.perfiles.Forms.frmGestionPerfil)
                    ((brinoria.perfiles.Forms.frmGestionPerfil)form)._Pasar_Foco_Numero();
            }
        }
    }
}
