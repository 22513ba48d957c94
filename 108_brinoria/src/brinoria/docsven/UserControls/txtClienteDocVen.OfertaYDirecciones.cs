namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : System.Windows.Forms.UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        // Ucontrol utilitzat a la fitxa del client, i al document de venda per mostrar
        // les dades de l'entitat amb la que estem treballant (client o futur client)

        private int Env_cli_Documento()
        {
            // Data documents keep the delivery address index on the document itself and others
            // keep it on the header; btDirecciones1__Click_After must write to the same place.
            return (EsDocumentoDatosCliente) ? _Documento._Env_cli : _Documento._Cabecera._Env_cli;
        }

        // Update the offer state and the associated UI colours from the cached client object
        public void _RefreshOferta()
        {
            bool lOferta = _oCliente._Oferta;
            _Oferta = lOferta;
            _ColorTitolOferta(lOferta);

            // Actualitzar la imatge al botó observacions de la fitxa de client
            if (!string.IsNullOrWhiteSpace(_oCliente._Observaciones.Trim()))
            {
                btObservaciones.Image = brinoria.images.Properties.Resources.observa_con_datos_16x16;
            }
            else
            {
                btObservaciones.Image = brinoria.images.Properties.Resources.observa_datos_16x16;
            }
        }
        private void _RefreshFutClient(string tcCliente = "")
        {
            // A blank code falls back to the future client stored on the document header.
            if (string.IsNullOrWhiteSpace(tcCliente)) { tcCliente = _oDocumento._Cabecera._Futuro_Cliente; }
            // Control per evitar recursivitats amb la crida __SetPropertyNotifyChanged
            if (txtFuturoCliente1._Codigo != tcCliente) { txtFuturoCliente1._Codigo = tcCliente; }
            _oFuturoCliente._Codigo = tcCliente;
            _oFuturoCliente._Refresh();
            if (_Documento != null && _Documento._Cabecera._oFuturo_Cliente != null) { _Documento._Cabecera._oFuturo_Cliente._Refresh(); }

            // Actualitzar la resta de dades de client en pantalla
            ewtextboxCIF.Text = System.Convert.ToString(_oFuturoCliente._Campo("cif"));
            ewtextboxNombre.Text = _oFuturoCliente._Nombre;
            ewtextboxDireccion.Text = System.Convert.ToString(_oFuturoCliente._Campo("direccion"));
            ewtextboxCPostal.Text = System.Convert.ToString(_oFuturoCliente._Campo("codpost"));
            ewtextboxPoblacion.Text = System.Convert.ToString(_oFuturoCliente._Campo("poblacion"));
            ewtextboxProvincia.Text = System.Convert.ToString(_oFuturoCliente._Campo("provincia"));
            ewtextboxTelefono.Text = System.Convert.ToString(_oFuturoCliente._Campo("telefono"));
            txtEmail1._Web = System.Convert.ToString(_oFuturoCliente._Campo("email"));

            // Ojo! pq pot quedar marcat si es mante oberta la mateixa fitxa de client??
            bool lOferta = false;
            // Future clients never carry offers, so the flag is cleared here, which keeps a stale
            // offer state from showing after a client was displayed.
            _Oferta = lOferta;
            _ColorTitolOferta(lOferta);
        }
        // Actualitzar colors del control depenent del cas (oferta o normal)
        private void _ColorTitolOferta(bool tbOferta = false)
        {
            bool lAsesorContable = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // && binds tighter than ||, so offer colours apply when the entity has offers and the
            // user is not an accounting adviser, or whenever _TextoOferta is non-blank and differs
            // from "CLIENTE CON OFERTAS", whatever tbOferta is.
            if (tbOferta && !lAsesorContable || !string.IsNullOrWhiteSpace(_TextoOferta) && _TextoOferta.Trim() != "CLIENTE CON OFERTAS")
            {
                lblCliente.ForeColor = _ColorFuenteOferta;
                lblCliente.BackColor = _ColorFondoOferta;
            }
            else
            {
                lblCliente.ForeColor = _ColorFuenteTitulo;
                lblCliente.BackColor = _ColorFondoTitulo;
            }
        }
        private void txtClienteDocVen_SizeChanged(object sender, System.EventArgs e)
        {
            ReordenarControls(0);
        }

        private void btDirecciones1__Click_Before(ref bool tlOk)
        {
            // Si no es un documento, Cancelamos el proceso por si ha sido llamado sin padre (lBatch, ...)
            if (_Documento == null)
            {
                // Setting tlOk false cancels the address selection when there is no document to
                // update.
                tlOk = false;
            }
        }
        private void btDirecciones1__Click_After(System.Data.DataRow toRowSel)
        {
            // Si no hay direccion seleccionada, puede ser MUY PELIGROSO, no permitir .......
            if (toRowSel == null) return;

            // Actualizar la dirección en la cabecera del documento
            if (EsDocumentoDatosCliente)
            {
                // Convert.ToInt16 throws if "linea" is null or outside the short range.
                _Documento._Env_cli = System.Convert.ToInt16(toRowSel["linea"]);
            }
            else
            {
                _Documento._Cabecera._Env_cli = System.Convert.ToInt16(toRowSel["linea"]);
            }

            // This runs after the index is stored, so the shown address matches the document.
            CarregaEnvCli(toRowSel);
        }
    }
}
