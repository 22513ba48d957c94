/*
 * A combo-style selector built on ewtxtcodlabel that chooses the type of a sale document (1
 * ticket, 2 albarán, 3 factura) and converts the bound document when the user changes it. _Refresh
 * copies the type from the document header into the code. A change is handled in two steps. The
 * Before handler checks the document's state and can veto the change through tlOk. The Changed
 * handler then converts the document or rolls the code back. _nTipoDocAnt is recorded in the
 * Before step and is later read by the Changed handler and by _Mensaje_Retorno. None of this runs
 * until _Suscripcion_Eventos has been called and _Documento is set.
 */
using System;
using System.Data;
using brinoria.@global;
using brinoria.interficies;
using brinoria.db;
using System.Windows.Forms;
using brinoria.docsven;

namespace brinoria.tpv
{
    public class txtSelTipoDoc : brinoria.txtbox.UserControls.ewtxtcodlabel , IObjetoDocumento , IObjetoRefresh
    {
        #region PROPIEDADES DE OBJETO

        /// <summary>
        /// Number box that this control unlocks, focuses and, when wl_factser is on, gives the
        /// document's default series letter after a type change on an empty or unnumbered document.
        /// </summary>
        public brinoria.docsven.UserControls.txtNumDocVen _txtNumero;

        /// <summary>
        /// Held as dynamic, so its members are resolved at run time; while it is null, _Refresh and
        /// the Before checks do nothing.
        /// </summary>
        private dynamic _oDocumento;

        /// <summary>
        /// Fallback type used when the header type is 0 or the document has no number, and by
        /// _Mensaje_Retorno when no previous type was recorded.
        /// </summary>
        private int _nTipo_Documento_Habitual;

        /// <summary>
        /// Set only by a click on the combo grid. The Changed handler ignores code changes unless
        /// it is set, so assignments to _Codigo from code, as in _Refresh, never trigger a
        /// conversion.
        /// </summary>
        private bool _lCambioManual;

        /// <summary>
        /// These flags are checked only in ControlDocumentosPermitidos after a change; the list
        /// keeps all three types whatever their values.
        /// </summary>
        private bool _lDocumento_Ticket = true;
        private bool _lDocumento_Albaran = true;
        private bool _lDocumento_Factura = true;
        /// <summary>
        /// Same field as _oDocumento under a second name.
        /// </summary>
        public dynamic _Documento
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

        public int _Tipo_Documento_Habitual
        {
            get
            {
                return _nTipo_Documento_Habitual;
            }
            set
            {
                _nTipo_Documento_Habitual = value;
            }
        }

        public bool _Documento_Ticket
        {
            get
            {
                return _lDocumento_Ticket;
            }

            set
            {
                _lDocumento_Ticket = value;
                // Rebuilds the list and rebinds key and label columns; the rows come out the same
                // regardless of the flag.
                _Preparar_DataTable();
            }
        }

        public bool _Documento_Albaran
        {
            get
            {
                return _lDocumento_Albaran;
            }

            set
            {
                _lDocumento_Albaran = value;
                _Preparar_DataTable();
            }
        }

        public bool _Documento_Factura
        {
            get
            {
                return _lDocumento_Factura;
            }

            set
            {
                _lDocumento_Factura = value;
                _Preparar_DataTable();
            }
        }

        #endregion

        /// <summary>
        /// Read once, when the control is constructed.
        /// </summary>
        protected internal string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

        public txtSelTipoDoc()
        {
            _Preparar_DataTable();
            _Mostrar_Mante = false;
            // Shown as a combo with no maintenance button; the list has already been loaded.
            _Tipo_Visual = _Tipos_Visuales.Combo;
        }

        #region METODOS DE OBJETO
        
        #region REFRESH

        public override void _Refresh()
        {
            base._Refresh();

            if (_oDocumento == null)
            {
                return;
            }

            // For example, header type 2 gives code "2"; a header type of 0 or a blank number
            // falls back to the habitual type, and that type is written back to the header.
            _Codigo = _oDocumento._Cabecera._Tipo_Doc.ToString();

            if (_Codigo == "0" || string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _Codigo = _Tipo_Documento_Habitual.ToString();
                _oDocumento._Cabecera._Tipo_Doc = Convert.ToInt32(_Codigo);
            }
        }

        #endregion

        #region SUSCRIPCION_EVENTOS

        public void _Suscripcion_Eventos()
        {
            // Calling this twice subscribes each handler twice, so each would then run twice per
            // event.
            this._Codigo_Cambiado += new Delegar_Codigo_Cambiado(txtSelTipoDoc__Codigo_Cambiado);
            this._Codigo_Cambiado_Before += new Delegar_Codigo_Cambiado_Before(txtSelTipoDoc__Codigo_Cambiado_Before);
            this._Click_Combo_Grid += new Delegar_Click_Combo_Grid(txtSelTipoDoc__Click_Combo_Grid);
        }

        #endregion

        #region CANCELAR_SUSCRIPCION_EVENTOS

        public void _Cancelar_Suscripcion_Eventos()
        {
            // Each -= removes one matching subscription, since delegates compare equal by target
            // and method.
            this._Codigo_Cambiado -= new Delegar_Codigo_Cambiado(txtSelTipoDoc__Codigo_Cambiado);
            this._Codigo_Cambiado_Before -= new Delegar_Codigo_Cambiado_Before(txtSelTipoDoc__Codigo_Cambiado_Before);
            this._Click_Combo_Grid -= new Delegar_Click_Combo_Grid(txtSelTipoDoc__Click_Combo_Grid);
        }

        #endregion

        /// <summary>
        /// Builds a fixed codigo/nombre table; _Clave and _Concepto name the columns used as key
        /// and label.
        /// </summary>
        private void _Preparar_DataTable()
        {
            DataTable odbDatosTipoDocumento = new DataTable();

            odbDatosTipoDocumento.Columns.Add("codigo", typeof(int));
            odbDatosTipoDocumento.Columns.Add("nombre", typeof(string));

            odbDatosTipoDocumento.Rows.Add(1, "TICKET" );
            odbDatosTipoDocumento.Rows.Add(2, "ALBARÁN" );
            odbDatosTipoDocumento.Rows.Add(3, "FACTURA" );

            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = odbDatosTipoDocumento;
        }

        #endregion

        #region EVENTOS_PERSONALIZADOS

        private void txtSelTipoDoc__Click_Combo_Grid()
        {
            _lCambioManual = true;
        }

        /// <summary>
        /// Type shown when the Before event fired; 0 when the code was empty.
        /// </summary>
        private int _nTipoDocAnt;



        /// <summary>
        /// The checks run in order and the first failure stops the change: it shows its reason,
        /// clears _lCambioManual through _Mensaje_Retorno(true) and sets tlOk to false. Unnumbered
        /// documents and changes not made by a click pass without any check.
        /// </summary>
        private void txtSelTipoDoc__Codigo_Cambiado_Before(ref bool tlOk)
        {
            string lcUsuario = "";
            int lnTipo_Codigo = 0;

            tlOk = true;

            if (_oDocumento == null )
            {
                return;
            }

            // Recorded before the early returns, so the Changed handler always has a fresh
            // previous type to compare with.
            _nTipoDocAnt = 0;

            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                _nTipoDocAnt = Convert.ToInt32(_Codigo);
            }

            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                return;
            }
            
            if (_lCambioManual == false )
            {
                return;
            }

            // With wl_torbetro on, a ticket holding payments on account cannot change type.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) == true
                &&
                _oDocumento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket
                &&
                _Documento._TotalEntregas() != 0)
            {
                _Mensaje_Retorno(true, "El documento tiene entregas a cuenta.");

                tlOk = false;
                return;
            }

            if (_oDocumento._Cabecera._Arqueo > 0)
            {
                _Mensaje_Retorno(true, "El documento está incluido en un arqueo de caja.");

                tlOk = false;
                return;
            }

            lcUsuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();

            // SUPERVISOR is exempt; other users need an operator only when the document already
            // has lines.
            if (lcUsuario != "SUPERVISOR"
                &&
                string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Operario)
                &&
                _oDocumento._Lineas.Count > 0)
            {
                _Mensaje_Retorno(true, "Para poder realizar el traspaso entre tipos de documentos es necesario que indique el operario.");

                tlOk = false;
                return;
            }

            // _Codigo has not changed since it was read into _nTipoDocAnt, so the two checks below
            // test the type the document has when the event fires.
            lnTipo_Codigo = Convert.ToInt32(_Codigo);

            if (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura) && lnTipo_Codigo < 3)
            {
                _Mensaje_Retorno(true, "El documento está facturado.");

                tlOk = false;
                return;
            }

            if (lnTipo_Codigo == 3 && _oDocumento._Lineas.Count > 0)
            {
                _Mensaje_Retorno(true, "La factura ya tiene líneas introducidas.");

                tlOk = false;
                return;
            }

            if (_oDocumento._EnUso)
            {
                _Mensaje_Retorno(true, "El documento está siendo utilizado por otro usuario.");

                tlOk = false;
                return;
            }

            if (_oDocumento._Cabecera._Exportar != null)
            {
                _Mensaje_Retorno(true, "El documento ha sido exportado a otra plataforma.");

                tlOk = false;
                return;
            }
        }

        /// <summary>
        /// Works only after a combo-grid click and clears that flag at once, so the reassignments
        /// of _Codigo below do not run the conversion again.
        /// </summary>
        private void txtSelTipoDoc__Codigo_Cambiado()
        {
            bool lOk = true;
            bool lRegularizar = false;

            if (!_lCambioManual)
            {
                return;
            }

            _lCambioManual = false;

            int lnTipo_Codigo = Convert.ToInt32(_Codigo);

            // Moving from ticket or no type (0 or 1) to 2 or 3 requires the company's CONFTPV
            // CREDITO option. On refusal, _Mensaje_Retorno restores the previous type, and the
            // previous type is then set to 1.
            if (_nTipoDocAnt <= 1
                &&
                lnTipo_Codigo >= 2
                &&
                !Convert.ToBoolean(DB.SQLValor("CONFTPV", "EMPRESA", EW_GLOBAL._GetVariable("wc_empresa").ToString() , "CREDITO", "TPV")))
            {
                _Mensaje_Retorno(false, "Debe tener activada la opción de ‘Permitir generar albaranes y facturas’ de la configuración de TPV.");

                _nTipoDocAnt = 1;
                return;
            }

            // On refusal, ControlDocumentosPermitidos has already shown the message and restored
            // the type.
            if (!ControlDocumentosPermitidos())
            {
                return;
            }

            // A numbered but empty document of another type is deleted and reloaded rather than
            // converted, so the number box is unlocked for a new number.
            if (_nTipoDocAnt != lnTipo_Codigo
                &&
                _oDocumento != null
                &&
                string.IsNullOrWhiteSpace(_oDocumento._Numero) == false
                &&
                _Documento._Documento_Vacio())
            {
                _oDocumento._Delete();
                _oDocumento._DescargarDatos();

                _oDocumento._Cabecera._Tipo_Doc = lnTipo_Codigo;

                if (_Codigo != Convert.ToString(lnTipo_Codigo))
                {
                    _Codigo = Convert.ToString(lnTipo_Codigo);
                }

                if (_txtNumero != null)
                {
                    _txtNumero._ReadOnly = false;

                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                    {
                        _txtNumero._Letra = _oDocumento._Letra_Defecto;
                    }

                    _txtNumero.Focus();
                }

                return;
            }

            // Same type, or no number yet: only the header type is written.
            if (_nTipoDocAnt == lnTipo_Codigo
                ||
                (_oDocumento != null
                 &&
                 string.IsNullOrWhiteSpace(_oDocumento._Numero)))
            {
                _oDocumento._Cabecera._Tipo_Doc = Convert.ToInt32(_Codigo);

                if (_txtNumero != null)
                {
                    _txtNumero._ReadOnly = false;

                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                    {
                        _txtNumero._Letra = _oDocumento._Letra_Defecto;
                    }

                    _txtNumero.Focus();
                }

                return;
            }

            // Answering No keeps the reservation and the conversion still goes ahead.
            if (_oDocumento._Cabecera._Reservar)
            {
                if (_Documento._MessageBox("¿ Desea quitar la reserva del documento actual ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    _oDocumento._Cabecera._Reservar = false;
                }
            }

            // For example, previous type 1 and new type 3 call _Tiquet_to_albaran(3, false,
            // false). Pairs matching neither branch, such as 2 to 3, leave lOk true and only
            // update the header.
            if (_nTipoDocAnt <= 1 && lnTipo_Codigo >= 2)
            {
                lOk = _oDocumento._Tiquet_to_albaran(lnTipo_Codigo, false, false);
                if (lOk)
                {
                    _Codigo = Convert.ToString(lnTipo_Codigo);
                }
            }
            else if (lnTipo_Codigo == 1)
            {
                // Charges that a ticket cannot carry block the change. The return here leaves the
                // combo on the new code and the header unchanged.
                if (_oDocumento._Pie._Portes._Importe != 0)
                {
                    _Mensaje_Retorno(false, "Un ticket no puede tener asignados portes." + Environment.NewLine + Environment.NewLine +
                        "Si desea convertir este documento a ticket antes debe quitar los portes.");
                    return;
                }

                if (_oDocumento._Pie._DtoPP != 0)
                {
                    _Mensaje_Retorno(false, "Un ticket no puede tener asignado descuento pronto pago." + Environment.NewLine + Environment.NewLine +
                        "Si desea convertir este documento a ticket antes debe quitar el descuento pronto pago.");
                    return;
                }

                if (_oDocumento._Pie._RecFinan != 0)
                {
                    _Mensaje_Retorno(false, "Un ticket no puede tener asignado recargo financiero." + Environment.NewLine + Environment.NewLine +
                        "Si desea convertir este documento a ticket antes debe quitar el recargo financiero.");
                    return;
                }

                // A document dated before wd_periodoini needs confirmation, with No as the
                // default. Answering No calls _Mensaje_Retorno with no text, so no message appears
                // but the previous type is restored.
                if (_oDocumento._Cabecera._Fecha != null && _oDocumento._Cabecera._Fecha < Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")))
                {
                    DialogResult lcDoc;
                    lcDoc = _Documento._MessageBox("Convertir un albarán de un ejercicio anterior, creará un albarán " + Environment.NewLine +
                           "de regularización automático para ajustar el stock inicial de los artículos" + Environment.NewLine + Environment.NewLine +
                           "¿ Desea continuar con la conversión a ticket de venta ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
                    if (lcDoc == DialogResult.No)
                    {
                        _Mensaje_Retorno(false, "");
                        return;
                    }
                    lRegularizar = true;
                }

                lOk = _oDocumento._Albaran_to_Tiquet(lRegularizar);
            }
            
            if (lOk)
            {
                // On success the header takes the new code; on failure the combo returns to the
                // previous type.
                _oDocumento._Cabecera._Tipo_Doc = Convert.ToInt32(_Codigo);
            }
            else
            {
                _Codigo = _nTipoDocAnt.ToString().Trim();
            }
        }

        /// <summary>
        /// Matches the selected code against its flag. For example, code 2 with _Documento_Albaran
        /// false builds the "albaranes" message, restores the type and returns false.
        /// </summary>
        private bool ControlDocumentosPermitidos()
        {
            string lcPerfil = string.Empty;

            int lnTipo_Codigo = Convert.ToInt32(_Codigo);

            if (!_Documento_Factura
                &&
                lnTipo_Codigo == 3)
            {
                lcPerfil = "facturas";
            }

            if (!_Documento_Albaran
                &&
                lnTipo_Codigo == 2)
            {
                lcPerfil = "albaranes";
            }

            if (!_Documento_Ticket
                &&
                lnTipo_Codigo == 1)
            {
                lcPerfil = "tickets";
            }

            if (!string.IsNullOrWhiteSpace(lcPerfil))
            {
                lcPerfil = "En el perfil actual no está configurado permitir realizar " + lcPerfil + ".";
                _Mensaje_Retorno(false, lcPerfil );

                return false;
            }

            return true;
        }

        /// <summary>
        /// Prefixes the reason and shows it only when the text is not blank. With tlBefore true it
        /// only clears the manual flag, because the Before handler vetoes through tlOk.
        /// </summary>
        private void _Mensaje_Retorno(bool tlBefore, string tcMensaje="")
        {
            if (!string.IsNullOrWhiteSpace(tcMensaje))
            {
                tcMensaje = "No es posible realizar el cambio de tipo de documento." + Environment.NewLine + tcMensaje;

                _Documento._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            if (tlBefore)
            {
                _lCambioManual = false;
                return;
            }

            // After a change has happened, the previous type is written back to both header and
            // code. For example, _nTipoDocAnt 0 with habitual type 1 gives 1.
            int lnTipo_Codigo;

            if (_nTipoDocAnt == 0)
            {
                lnTipo_Codigo = _Tipo_Documento_Habitual;
            }
            else
            {
                lnTipo_Codigo = _nTipoDocAnt;
            }

            _oDocumento._Cabecera._Tipo_Doc = lnTipo_Codigo;
            _Codigo = lnTipo_Codigo.ToString().Trim();
        }
        #endregion
    }
}
