/*
 * Reads a purchase invoice header from a data row and shows or hides its stamp controls. _Load
 * fills the invoice fields, lets the base header load the rest, then sets the accounted,
 * year-transfer and self-invoice stamps. The two-argument _Mostrar_Sellos creates the stamp
 * controls on first use and then sets their visibility. Stamp calls do nothing unless the
 * referenced document is linked to a form.
 */
using System;
using System.Data;

namespace brinoria.docscompra {
    public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN {
        #region Declaracion de las variables 'protected'
        /// <summary>
        /// Created by _Cargar_Sellos the first time its stamp is toggled.
        /// </summary>
        protected internal brinoria.objetos.UserControls.ewSelloContabilizada _loSelloContabilizada;
        protected internal brinoria.objetos.UserControls.ewSelloAutoFactura _loSelloAutoFactura;

        #endregion //Fin Declaracion de las variables 'protected'
        #region Funcion Load
        public override bool _Load(DataRow tdrCab) {
            // The date is copied only when the column holds a real DateTime, so a null or other
            // value leaves _dFechaFac unchanged.
            if (tdrCab["fecha_fac"].GetType().ToString().Trim().ToLower() == "system.datetime") {
                _dFechaFac = Convert.ToDateTime(tdrCab["fecha_fac"]);
            }
            _cAsi = Convert.ToString(tdrCab["asicab"]).Trim();
            _lFacturaDirecta = Convert.ToBoolean(tdrCab["fradirecta"]);
            _cReferencia = Convert.ToString(tdrCab["referencia"]);
            LoadFacturaCEE();
            bool res = base._Load(tdrCab);
            // Cleared after the base load, so any observation value present at that point is
            // discarded.
            _cObservacio = "";
            // On load, the accounted stamp depends on the referenced document's entry, not on this
            // header's _cAsi.
            _Mostrar_Sellos(global._TipoSello.Contabilizada, !String.IsNullOrWhiteSpace(_oDocumentoRef._Asi));
            _Mostrar_Sellos(global._TipoSello.TraspEjer, _TraspasadoEjercicio);
            _Mostrar_Sellos(global._TipoSello.Autofactura, ((ewDocCompraFACTURA)_oDocumentoRef)._FacturaCompraEsAutoFacturaFactura);
            return res;
        }
        #endregion
        #region Funciones para Mostrar u Ocultar Sellos
        protected internal override void _Mostrar_Sellos() {
            base._Mostrar_Sellos();
            if (_oDocumentoRef._LinkForm) {//Si tenemos referencia el documento y no esta el formulario cargado no realiza ninguna acción
                // Here the stamp needs both an invoice number and an entry.
                _Mostrar_Sellos(global._TipoSello.Contabilizada, !String.IsNullOrWhiteSpace(_cFactura) && !String.IsNullOrWhiteSpace(_cAsi));
                _Mostrar_Sellos(global._TipoSello.TraspEjer, _TraspasadoEjercicio);
                _Mostrar_Sellos(global._TipoSello.Autofactura, ((ewDocCompraFACTURA)this._oDocumentoRef)._FacturaCompraEsAutoFacturaFactura);
            }
        }
        protected internal override void _Mostrar_Sellos(global._TipoSello teSello, bool tlActivo) {
            if (_oDocumentoRef._LinkForm) {//Si tenemos referencia el documento y no esta el formulario cargado no realiza ninguna acción
                switch (teSello) {
                    case global._TipoSello.Contabilizada:
                        // Loads the stamps only when the control is still null, so later calls
                        // reuse it.
                        if (_loSelloContabilizada == null) {
                            _Cargar_Sellos(false);
                        }
                        _loSelloContabilizada.Visible = tlActivo;
                        break;
                    case global._TipoSello.Autofactura:
                        if (_loSelloAutoFactura == null) {
                            _Cargar_Sellos(false);
                        }
                        _loSelloAutoFactura.Visible = tlActivo;
                        break;
                    // Handled entirely by the base class; other stamp types are ignored.
                    case global._TipoSello.TraspEjer:
                        base._Mostrar_Sellos(teSello, tlActivo);
                        break;
                }
            }
        }
        #endregion
    }
}
