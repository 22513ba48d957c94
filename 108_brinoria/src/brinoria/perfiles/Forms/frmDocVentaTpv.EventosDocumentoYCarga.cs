/*
 * Connects the TPV sales document to this form and prepares the form when it opens. Two methods
 * attach and detach the same seven form handlers on the document's line, header, footer, TPV-field
 * and method-finished events. On load, series are painted when the document has them. The
 * read-only check also locks a delivery note that has already been invoiced. When the form is
 * first shown, it loads its start screens, focuses the number and, in touch mode with a numbered
 * document, starts a new document through the new-document button.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32.TaskScheduler;
using System.Data.Common;
using System.Linq.Expressions;
using System.Text.Json;
using Sage.Zip;
using Sage.FileDialog;
using brinoria.docsven;
using brinoria.formul;
using brinoria.interficies;

namespace brinoria.perfiles.Forms
{
    /// <summary>
    /// 
    ///  @Class frmDocVentaTpv 
    ///  @description
    ///  Fragmento de  clase  para el programa de usuario   frmDocVentaTpv
    /// 
    /// </summary>
    public partial class frmDocVentaTpv : frmGestionPerfil, IFormReadOnlyFactura
    {
        #region Metodos_De_Inicio_Y_Carga_.Net

        /// <summary>
        /// @Metodo _Definir_Eventos_Documento 
        /// @description
        ///     Metode per definir els events del document al formulari
        ///  
        /// @@example 
        /// _Definir_Eventos_Documento()
        /// </summary>
        protected virtual void _Definir_Eventos_Documento()
        {
            // The cast fails with InvalidCastException unless _Documento is an obveVanTPV. A null
            // _Documento casts to null, and the first subscription below then throws.
            docventatpv.obveVanTPV _DocVen_ = (docventatpv.obveVanTPV)_Documento;

            _DocVen_._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
            _DocVen_._Event_Camps_Cab_Change += _Events_DocVen__Event_Camps_Cab_Change;
            _DocVen_._Event_Camps_Pie_Change += _Events_DocVen__Event_Camps_Pie_Change;
            _DocVen_._Event_Camps_Cab_TPV_Change += _Events_DocVen__Event_Camps_Cab_TPV_Change;
            _DocVen_._Event_Camps_Lin_TPV_Change += _Events_DocVen__Event_Camps_Lin_TPV_Change;
            _DocVen_._Event_Camps_Pie_TPV_Change += _Events_DocVen__Event_Camps_Pie_TPV_Change;
            _DocVen_._Event_Metode_Finalitzat += _Events_DocVen__Event_Metode_Finalitzat;
        }// _Definir_Eventos_Documento, Fin

        /// <summary>
        /// @@Metodo _Cancelar_Eventos_Documento 
        /// @description
        ///      Metode per cancelar els events del document al formulari
        /// @@example 
        /// _Cancelar_Eventos_Documento()
        /// </summary>
        protected virtual void _Cancelar_Eventos_Documento()
        {
            // This detaches exactly the handlers attached in _Definir_Eventos_Documento, so both
            // lists must change together or a handler stays attached to the document.
            docventatpv.obveVanTPV _DocVen_ = (docventatpv.obveVanTPV)_Documento;

            _DocVen_._Event_Camps_Lin_Change -= _Event_Camps_Lin_Change;
            _DocVen_._Event_Camps_Cab_Change -= _Events_DocVen__Event_Camps_Cab_Change;
            _DocVen_._Event_Camps_Pie_Change -= _Events_DocVen__Event_Camps_Pie_Change;
            _DocVen_._Event_Camps_Cab_TPV_Change -= _Events_DocVen__Event_Camps_Cab_TPV_Change;
            _DocVen_._Event_Camps_Lin_TPV_Change -= _Events_DocVen__Event_Camps_Lin_TPV_Change;
            _DocVen_._Event_Camps_Pie_TPV_Change -= _Events_DocVen__Event_Camps_Pie_TPV_Change;
            _DocVen_._Event_Metode_Finalitzat -= _Events_DocVen__Event_Metode_Finalitzat;
        }// _Cancelar_Eventos_Documento, Fin

        #endregion // Metodos_De_Inicio_Y_Carga_.Net


        #region eventos_documento

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Series are painted only when the series flag is on and the document reports it
            // contains series. The null check comes first, so the series query never runs on a
            // missing document.
            if (_Documento != null && _lSeries == true && _Documento._Contiene_Series())
            {
                _Pintar_Series(null, -1);
            }
        }

        public override bool _Controles_En_Formulario_De_Solo_Lectura()
        {
            bool _ret = base._Controles_En_Formulario_De_Solo_Lectura();
            if (!_ret)
            {
                // This applies only when the base check found nothing read-only. A missing
                // document or a non-blank invoice number, for example "F1", makes the form
                // read-only and sets the invoiced flag. A blank or whitespace invoice number
                // leaves both false.
                _ReadOnlyAlbaranFacturado = _ret = _Documento == null || !string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura);
            }
            else
            {
                // When the base check already made the form read-only, the invoiced flag is
                // cleared.
                _ReadOnlyAlbaranFacturado = false;
            }
            return _ret;
        }
        private void frmDocVentaTpv_Shown(object sender, EventArgs e)
        {
            // This returns early if the form is already being torn down, so no screen loading or
            // focus change is attempted.
            if (this.Disposing || this.IsDisposed)
                return;
            
            Control[] _castFind = null;

            _Cargar_Pantallas_Inicio();
            
            _Pasar_Foco_Numero();

            // The button is found by name through all nested controls. Its new-document action
            // runs with false only on touch forms whose document already has a number.
            if (_TipoFormulario == formul._TiposFormulario.Tactil && !string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                //Boto Nou
                _castFind = this.Controls.Find("btDocNuevoVentas", true);
                if (_castFind.Length > 0)
                {
                    new EventArgs();
                    ((brinoria.botones.btDocNuevoVentas)_castFind[0])._Ejecutar_Accion_BtNuevo_Click(false);
                }
            }
        }
        #endregion
    }// Partial CMP frmDocVentaTpv, Fin
}
