/*
 * Binds the inner customer box to the document, switches between customer and future-customer
 * display, and stacks the customer detail rows top to bottom. ConfigurarCliente subscribes the
 * customer events before it binds and shows either kind of customer. ReordenarControls places each
 * visible row below the previous one using a running top and a gap. When the wl_sage50 variable is
 * set outside profile editing, an overflowing layout shrinks the gap; otherwise the control's
 * height grows or shrinks to fit the rows. Refresh reloads the right kind of customer and copies
 * the parent form's read-only state.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        void DataBindingsCliente()
        {
            // evitarbinding is set while bindings are rebuilt, so a call made during that work
            // returns without doing anything.
            if (!evitarbinding)
            {
                // For budget documents, binding waits until _lOnCreateControl is true.
                if (!_lOnCreateControl && EsDocumentoPresupuesto)
                {
                    return;
                }

                evitarbinding = true;
                this.ClearDataBindings();

                // The binding source is the document itself for documents that hold customer data,
                // and the header otherwise; _Torbetro selects the header's _ClienteERP instead of
                // _Cliente.
                if (this.EsDocumentoDatosCliente)
                {
                    txtCliente1.DataBindings.Add("_Codigo", this._oDocumento, "_Cliente");
                }
                else
                {
                    if (txtCliente1._Torbetro)
                    {
                        txtCliente1.DataBindings.Add("_Codigo", this._oDocumento._Cabecera, "_ClienteERP");
                    }
                    else
                    {
                        txtCliente1.DataBindings.Add("_Codigo", this._oDocumento._Cabecera, "_Cliente");
                    }
                }
                evitarbinding = false;
            }
        }

        private void ConfigurarCliente(bool tlEsFuturoCliente = false)
        {
            SubscripcionEventosCliente();

            if (tlEsFuturoCliente)
            {
                DataBindingsFuturoCliente();
                _ShowFuturoCliente();
            }
            else
            {
                DataBindingsCliente();
                _ShowCliente();
            }
        }

        /// <summary>
        /// A tnSeparacion of 0 uses the default _nSeparacion, and a positive value overrides it for
        /// the reduced-gap pass; the method only acts once the control has been created.
        /// </summary>
        private void ReordenarControls(int tnSeparacion = 0)
        {
            if (this.Created)
            {
                // The CIF box is 75 pixels wide when the control is narrower than 340 pixels, and
                // 90 otherwise.
                int nTopAnt, nSeparacion = tnSeparacion > 0 ? tnSeparacion : _nSeparacion, nAncho = this.Width < 340 ? 75 : 90;

                if (ewtextboxCIF.Width != nAncho)
                {
                    ewtextboxCIF.Width = nAncho;
                }

                //Cliente y Cif
                ewlabelCodigo.Top = nSeparacion + lblCliente.Height + 4;

                txtCliente1.Top = nSeparacion + lblCliente.Height;
                txtCliente1._Esconder_Label = true;
                // The customer box stretches from its own left edge up to the CIF label.
                txtCliente1.Width = ewlabelCIF.Left - txtCliente1.Left;

                txtFuturoCliente1.Top = txtCliente1.Top;
                txtFuturoCliente1._Esconder_Label = true;
                txtFuturoCliente1.Width = txtCliente1.Width;

                ewtextboxCIF.Visible = _lVisible_CIF;
                ewlabelCIF.Visible = _lVisible_CIF;

                ewtextboxCIF.Top = nSeparacion + lblCliente.Height;
                ewlabelCIF.Top = nSeparacion + lblCliente.Height + 4;
                // The CIF box is right-aligned with a 5-pixel margin, for example ClientSize width
                // 400 and CIF width 90 give Left 305, and its label sits 5 pixels to the left of
                // it.
                ewtextboxCIF.Left = this.ClientSize.Width - ewtextboxCIF.Width - 5;
                ewlabelCIF.Left = ewtextboxCIF.Left - ewlabelCIF.Width - 5;

                // nTopAnt is the running top where the next row starts.
                nTopAnt = ewtextboxCIF.Top + ewtextboxCIF.Height + nSeparacion;

                //Nombre
                ewlabelNombre.Top = nTopAnt + 4;
                ewtextboxNombre.Top = nTopAnt;
                btObservaciones.Top = nTopAnt;

                nTopAnt = ewtextboxNombre.Top + ewtextboxNombre.Height + nSeparacion;

                //Direccion
                btDirecciones1.Visible = _lVisible_Direccion;
                ewlabelDireccion.Visible = _lVisible_Direccion;
                ewtextboxDireccion.Visible = _lVisible_Direccion;

                btDirecciones1.Top = nTopAnt;
                ewlabelDireccion.Top = nTopAnt + 4;
                ewtextboxDireccion.Top = nTopAnt;
                // A hidden row does not advance nTopAnt, so the next row moves up into its place.
                if (this._lVisible_Direccion)
                {
                    nTopAnt = ewtextboxDireccion.Top + ewtextboxDireccion.Height + nSeparacion;
                }

                //CPostal
                ewlabelCPostal.Visible = _lVisible_CPostal;
                ewtextboxCPostal.Visible = _lVisible_CPostal;
                ewlabelCPostal.Top = nTopAnt + 4;
                ewtextboxCPostal.Top = nTopAnt;
                // With the postal code hidden, Poblacion takes over the postal code's left
                // position.
                if (!this._lVisible_CPostal)
                {
                    ewlabelPoblacion.Left = ewlabelCPostal.Left;
                    ewtextboxPoblacion.Left = ewtextboxCPostal.Left;
                }
                else
                {
                    ewlabelPoblacion.Left = ewtextboxCPostal.Left + ewtextboxCPostal.Width + 9;
                    ewtextboxPoblacion.Left = ewlabelPoblacion.Left + ewlabelPoblacion.Width + 3;
                }
                ewtextboxPoblacion.Width = this.ClientSize.Width - ewtextboxPoblacion.Left - 5;

                //Poblacion
                ewlabelPoblacion.Visible = _lVisible_Poblacion;
                ewtextboxPoblacion.Visible = _lVisible_Poblacion;

                ewlabelPoblacion.Top = nTopAnt + 4;
                ewtextboxPoblacion.Top = nTopAnt;
                // This row takes space if either of its fields is visible.
                if (_lVisible_Poblacion || _lVisible_CPostal)
                {
                    nTopAnt = nTopAnt + ewtextboxPoblacion.Height + nSeparacion;
                }

                //Provincia
                ewlabelProvincia.Visible = _lVisible_Provincia;
                ewtextboxProvincia.Visible = _lVisible_Provincia;

                ewlabelProvincia.Top = nTopAnt + 4;
                ewtextboxProvincia.Top = nTopAnt;
                if (!this._lVisible_Provincia)
                {
                    ewlabelTelefono.Left = ewlabelProvincia.Left;
                    ewtextboxTelefono.Left = ewtextboxProvincia.Left;
                }
                else
                {
                    // Integer division puts Telefono at two-thirds of the width, for example 400 /
                    // 3 * 2 = 266, and Provincia fills the space up to 10 pixels before the phone
                    // label.
                    ewtextboxTelefono.Left = this.ClientSize.Width / 3 * 2;
                    ewlabelTelefono.Left = ewtextboxTelefono.Left - ewlabelTelefono.Width - 2;
                    ewtextboxProvincia.Width = ewlabelTelefono.Left - ewtextboxProvincia.Left - 10;

                }

                ewtextboxTelefono.Width = this.ClientSize.Width - ewtextboxTelefono.Left - 5;

                //Telefono
                ewlabelTelefono.Visible = _lVisible_Telefono;
                ewtextboxTelefono.Visible = _lVisible_Telefono;

                ewlabelTelefono.Top = nTopAnt + 4;
                ewtextboxTelefono.Top = nTopAnt;
                // With the phone hidden, Provincia stretches to 5 pixels from the right edge.
                if (!this._lVisible_Telefono)
                {
                    ewtextboxProvincia.Width = this.ClientSize.Width - ewtextboxProvincia.Left - 5;
                }
                if (_lVisible_Provincia || _lVisible_Telefono)
                {
                    nTopAnt = nTopAnt + ewtextboxProvincia.Height + nSeparacion;
                }


                //Email
                ewlabelEmail.Visible = _lVisible_Email;
                txtEmail1.Visible = _lVisible_Email;

                ewlabelEmail.Top = nTopAnt + 4;
                txtEmail1.Top = nTopAnt;
                txtEmail1.Width = this.Width - txtEmail1.Left;
                if (_lVisible_Email)
                {
                    nTopAnt = nTopAnt + txtEmail1.Height + nSeparacion;
                }

                // In this mode the height is kept and the gap shrinks instead; in every other case
                // the control's height is set to the final nTopAnt.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !Convert.ToBoolean(EW_GLOBAL._EdicionPerfiles))
                {
                    // The check on tnSeparacion == 0 limits the reduction to a single recursive
                    // pass.
                    if (tnSeparacion == 0 && nTopAnt > this.Height)
                    {
                        // This count has the same rows the layout advances for: customer and name,
                        // plus each visible address row.
                        int nLineasDirecciones = 2 + (_lVisible_Direccion ? 1 : 0) + (_lVisible_Poblacion || _lVisible_CPostal ? 1 : 0)
                            + (_lVisible_Provincia || _lVisible_Telefono ? 1 : 0) + (_lVisible_Email ? 1 : 0);
                        // For example, an overflow of 30 over 6 rows gives 30 / 6 + 1 = 6, so a
                        // _nSeparacion of 8 is redone with a gap of 2.
                        int nSeparacionReducida = (nTopAnt - this.Height) / nLineasDirecciones + 1;

                        // Clamping keeps the gap passed to the recursive call at 1 or more,
                        // because 0 would mean the default gap.
                        if (nSeparacionReducida >= _nSeparacion)
                            nSeparacionReducida = _nSeparacion - 1;

                        ReordenarControls(_nSeparacion - nSeparacionReducida);
                    }
                }
                else
                    this.Height = nTopAnt;
            }
        }

        #region Metodos IObjetoRefresh, IObjetoDocumento

        /// <summary>
        /// Implements the interface by calling Refresh with no code and no reload.
        /// </summary>
        public void _Refresh()
        {
            Refresh();
        }

        void Refresh(string tcCliente = "", bool tlReload = false)
        {
            if (!EsFuturoCliente)
            {
                _RefreshClient(tcCliente, tlReload);
            }
            else
            {
                _RefreshFutClient(tcCliente);
            }

            // The buttons are only enabled here when the customer code is non-blank, and Refresh
            // never disables them.
            if (!string.IsNullOrWhiteSpace(_oCliente._Codigo))
            {
                btObservaciones.Enabled = true;
                btDirecciones1.Enabled = true;
            }  

            if (ParentForm != null)
            {
                // The call is resolved at runtime through dynamic, so the parent form must expose
                // this method or a runtime binder exception is thrown.
                _ReadOnly = ((dynamic)ParentForm)._Controles_En_Formulario_De_Solo_Lectura();
            }
        }

        #endregion
    }
}
