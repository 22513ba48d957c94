/*
 * Hides certified invoices from the SII book grids of a tax-model container form. _Init checks the
 * add-on configuration, finds the form behind the container's SII button, hooks the container's
 * Shown event, and loads into _lstCert the certified invoice numbers for the current company,
 * fiscal year and territory. When the container is shown, each grid for the EMITIDAS or
 * DETOPERINTRACOMUNITARIAS book is hooked, so every row it tries to add passes through
 * _Libro__AddFilaExtended, which can veto rows found in _lstCert. Dispose and the finalizer undo
 * both subscriptions.
 */
using brinoria.formul;
using brinoria.interficies;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Forms;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;
using brinoria.db;
using System.Data;
using brinoria.@global;
using brinoria.ewbase.Clases;

namespace gardenix.factucert.Visual.Forms
{
    public class frmModeloContainerFactuCert : frmBaseFactuCert
    {
        #region Atributos
        private brinoria.formul.FormBase _oFormContainer;
        private CallaBex.S50.Modelos.Forms.FormModeloLibros _oFormSII;
        private IEnumerable<UserGridLibro> _oUserGridsLibros;
       
        private List<DataRow> _lstCert;
        /// <summary>
        /// Company, year and cutoff date are read once, when the instance is built, not each time
        /// rows are filtered.
        /// </summary>
        private string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        private string _cEjer = EW_GLOBAL._GetVariable("wc_any").ToString();
        /// <summary>
        /// Only rows issued after this date are checked against the certified list.
        /// </summary>
        private DateTime _dFechaNoIncluirSII = Convert.ToDateTime(FACTUCERT._FactuCertConfig._FechaSII);
        #endregion Atributos

        #region Constructores
        public frmModeloContainerFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }        
        #endregion Constructores
      
        public override void _Init()
        {
            if(!this.ValidacionesIniciales()) 
                return;

            // Only buttons whose exact runtime type is FormModeloContainerButtonSII qualify; when
            // there is none, nothing is hooked or queried.
            IEnumerable<FormContainerButton> _FormButtons = ((FormModeloContainer)this._oForm)._ButtonForms.AsEnumerable().Where(l => l.GetType() == typeof(FormModeloContainerButtonSII));

            if (_FormButtons != null && _FormButtons.Count() > 0)
            {
                FormBase _BaseForm = _FormButtons.FirstOrDefault()._GetForm();
                this._oFormSII = (FormModeloLibros)_BaseForm;
                this._oFormContainer = (FormBase)this._oForm;

                this.SuscripcionEventos();
                // The list is loaded once here, and the row filter reads it without querying
                // again.
                this.ConsultarFacturasCertificadas();
            }         
        }

        public override void Dispose()
        {
            DesSuscripcionEventos();
            base.Dispose();
        }


        #region Metodos
        /// <summary>
        /// Returns false, which disables the whole filter, when the SII option is off or when
        /// system 1 runs in a territory other than 1 or 2.
        /// </summary>
        private bool ValidacionesIniciales()
        {
            // Sistema 1 y territorio distinto de Alava y Bizkaia
            if (FACTUCERT._FactuCertConfig._Sistema == 1 && FACTUCERT._FactuCertConfig._Territorio != 1 && FACTUCERT._FactuCertConfig._Territorio != 2)
                return false;

            if (!FACTUCERT._FactuCertConfig._SII)
                return false;

            return true;

        }
        
        private void SuscripcionEventos()
        {
            this._oFormContainer.Shown += FrmModeloContainerFactuCert_Shown;
        }

        private void DesSuscripcionEventos()
        {
            if (this._oFormContainer != null)
            {
                this._oFormContainer.Shown -= FrmModeloContainerFactuCert_Shown;
            }

            if (this._oUserGridsLibros != null)
            {
                foreach (UserGridLibro _UserGridLibro in this._oUserGridsLibros)
                {
                    _UserGridLibro._Libro._AddFilaExtended -= _Libro__AddFilaExtended;
                }
            }
        }

        private void FrmModeloContainerFactuCert_Shown(object sender, EventArgs e)
        {
            // The filtered sequence is kept in _oUserGridsLibros for DesSuscripcionEventos; it is
            // lazy, so it is evaluated again against the form's controls each time it is
            // enumerated.
            this._oUserGridsLibros = this._oFormSII._FindControl<UserGridLibro>().AsEnumerable().Where(u => u._Libro._Libro == "EMITIDAS" || u._Libro._Libro == "DETOPERINTRACOMUNITARIAS");

            foreach (UserGridLibro _UserGridLibro in this._oUserGridsLibros)
            {
                _UserGridLibro._Libro._AddFilaExtended += _Libro__AddFilaExtended;
            }
        }

        /// <summary>
        /// The result travels back in e._Return: false rejects the row and true accepts it. A row
        /// is rejected only when the territory is not 4, its issue date is later than the cutoff
        /// and its number is certified; when the parameters are not a dictionary, e._Return is left
        /// untouched.
        /// </summary>
        private void _Libro__AddFilaExtended(object sender, EventoArgs e)
        {
            if (e._Parameters != null && e._Parameters is Dictionary<string, object>)
            {
                ILibroFila _oLibroFila = (ILibroFila)((Dictionary<string, object>)e._Parameters)["Fila"];

                if (FACTUCERT._FactuCertConfig._Territorio != 4)
                {
                    if (_oLibroFila._FechaExpedicion > this._dFechaNoIncluirSII)
                    {
                        // The number is trimmed and left-padded to 10 characters, so "123" becomes
                        // seven spaces followed by "123", and it must equal the stored numero
                        // exactly.
                        if (this.FacturaCertificada(_oLibroFila._Factura.Trim().PadLeft(10)))
                        {
                            e._Return = false;
                            return;
                        }
                    }
                }

                e._Return = true;
            }
        }

        private void ConsultarFacturasCertificadas()
        {
            DataTable _oDataTable = new DataTable();

            // Filters fcfactuven in the add-on database by company, fiscal year and configured
            // territory, with each value passed through DB.SQLString.
            DB.SQLExec("SELECT numero, tipo_cert FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "fcfactuven") + " WHERE empresa = " + DB.SQLString(this._cEmpresa) + " AND ejercicio = "
                + DB.SQLString(this._cEjer) + " AND territorio = " + DB.SQLString(FACTUCERT._FactuCertConfig._Territorio),ref _oDataTable);

            if (_oDataTable != null && _oDataTable.Rows.Count > 0)
            {
                // _lstCert stays null when the query returns no rows, which FacturaCertificada
                // treats as nothing certified; a copy is taken because the original table is
                // disposed right after.
                this._lstCert = _oDataTable.Copy().AsEnumerable().ToList();
            }

            FUNCTIONS._DisposeDatatable(_oDataTable);

        }

        private bool FacturaCertificada(string tcFactura)
        {
            // A null or empty list means that no invoice counts as certified.
            if ((this._lstCert == null) || (this._lstCert != null && this._lstCert.Count <= 0))
                return false;
            
            IEnumerable<DataRow> _lstFacturasCert = _lstCert.Where(l => Convert.ToString(l.Field<string>("numero")) == tcFactura);
            if (_lstFacturasCert != null && _lstFacturasCert.Count() > 0)
            {
                return true;
            }

            return false;
        }

        #endregion Metodos

        /// <summary>
        /// The finalizer repeats the unsubscription; both fields are null-checked, so it also works
        /// when _Init returned early.
        /// </summary>
        ~frmModeloContainerFactuCert()
        {
            this.DesSuscripcionEventos();
        }

    }
}
