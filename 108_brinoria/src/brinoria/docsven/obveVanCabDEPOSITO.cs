/*
 * Header of a deposit sales document that adds a transferred flag and a note to the base header
 * and keeps a transferred stamp control on the parent document's form in step with that flag.
 * Assigning _Traspasado or _Nota reports to the parent document whether the value changed.
 * _Activar_Sello runs add-on hooks around marking the document and then saves it. _Load and
 * _DescargarDatos fill and reset the flag and note, and the stamp control is created on demand by
 * _Cargar_Sellos.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos.UserControls;

namespace brinoria.docsven {
    public class obveVanCabDEPOSITO : Docsven.obveVanCab {

        /// <summary>
        /// Null until _Cargar_Sellos creates the control and adds it to the parent form.
        /// </summary>
        protected internal ewSelloTraspasado _loSelloTraspasado;
        protected internal ewSelloCancelado _loSelloCancelado;

        /// <summary>
        /// _Activar_Sello writes this field directly, so that path never calls _Control_Modificado.
        /// </summary>
        protected internal bool _lTraspasado;
        protected internal string _cNota = string.Empty;


        #region Constructores

        public obveVanCabDEPOSITO() { }
        public obveVanCabDEPOSITO(object toParent) { _oDocVentaRef = toParent; }

        #endregion // Constructores

        public bool _Traspasado {
            get { return _lTraspasado; }
            set {
                // Only a real change is reported, so assigning the same value leaves the document
                // unmodified, but the stamp's visibility is refreshed either way.
                _oDocVentaRef._Control_Modificado(_lTraspasado != value);
                _lTraspasado = value;
                _Mostrar_Sellos(global._TipoSello.Traspasado, value);
            }
        }
        public string _Nota {
            get { return _cNota; }
            set {
                _oDocVentaRef._Control_Modificado(_cNota != value);
                _cNota = value;
            }
        }

        public override void _Activar_Sello(global._TipoSello teSello, bool tlActivo) {
            Boolean ret = true;
            switch (teSello) {
                case global._TipoSello.Traspasado:
                    // The Before hook can veto the change: when it returns false, the flag, the
                    // stamp and the After hook are all skipped and nothing is saved. For any other
                    // stamp type, ret stays true and the document is still saved.
                    ret = this._AddOns_MarcaTraspasar(interficies.TipoExecute.Before, tlActivo);

                    if (ret) {
                        _lTraspasado = tlActivo;
                        _Mostrar_Sellos(teSello, tlActivo);

                        _AddOns_MarcaTraspasar(interficies.TipoExecute.After, tlActivo);
                    }
                    break;
            }

            if (ret) {
                // _Solo_Lectura_disabled is set to true for the duration of _Save and then set
                // back to false.
                _oDocVentaRef._Solo_Lectura_disabled = true;
                _oDocVentaRef._Save();
                _oDocVentaRef._Solo_Lectura_disabled = false;
            }
        }

        protected internal override void _Mostrar_Sellos() {
            base._Mostrar_Sellos();
            if (_oDocVentaRef._LinkForm) {
                _Mostrar_Sellos(global._TipoSello.Traspasado, _lTraspasado);
               
            }
        }
        protected internal override void _Mostrar_Sellos(global._TipoSello teSello, Boolean tlActivo) {
            base._Mostrar_Sellos(teSello, tlActivo);
            if (_oDocVentaRef._LinkForm) {

                if (teSello == global._TipoSello.Traspasado) {
                    if (_loSelloTraspasado == null)
                        this._Cargar_Sellos();
                    // Visible only when tlActivo is true and _lTraspasadoEjercicio is false.
                    this._loSelloTraspasado.Visible = tlActivo && !this._lTraspasadoEjercicio;
                }
              
            }
        }

        public override void _Cargar_Sellos(Boolean tlForzar = false) {
            base._Cargar_Sellos(tlForzar);

            // With tlForzar, an existing undisposed control is reused and only brought to front
            // and repositioned. The lookup below finds it by the name "sello_traspasado", so that
            // name must stay unique on the form.
            if (this._loSelloTraspasado == null | tlForzar) {
                if ((this._loSelloTraspasado == null) || this._loSelloTraspasado.IsDisposed) {
                    this._loSelloTraspasado = new ewSelloTraspasado {
                        _Documento = this._oDocVentaRef,
                        Visible = false,
                        Name = "sello_traspasado"
                    };
                    ((dynamic)_oDocVentaRef)._oForm.Controls.Add(this._loSelloTraspasado);
                }

                ((System.Windows.Forms.Control)((dynamic)_oDocVentaRef)._oForm.Controls["sello_traspasado"]).BringToFront();
                // The stamp is placed relative to gridArtDocVenta, and the _loSelloTraspEjer stamp
                // is then placed relative to this one.
                this._Posicion_Objeto_Documento("gridArtDocVenta", this._loSelloTraspasado, null);
                if (this._loSelloTraspEjer != null)
                    this._Posicion_Objeto_Documento("gridArtDocVenta", this._loSelloTraspEjer, this._loSelloTraspasado);


            }
        }

        public override Boolean _Load(System.Data.DataRow tdrCab) {
            // The note goes straight into the field, so loading it reports no change. The
            // traspasado flag goes through the property, which reports a change and refreshes the
            // stamp. traspejer is read first so that refresh sees the loaded value.
            this._cNota = tdrCab["nota"].ToString();
            this._TraspasadoEjercicio = System.Convert.ToBoolean(tdrCab["traspejer"]);
            this._Traspasado = Convert.ToBoolean(tdrCab["traspasado"]);

            return base._Load(tdrCab);
        }

        public override bool _DescargarDatos() {
            // Going through the property reports a change when the flag was true.
            this._Traspasado = false;
            this._cNota =  string.Empty;
            return  base._DescargarDatos();
        }

        public override void _Clonar(object toCabecera) {
            // Each cast selects the matching base _Clonar overload. Any other type skips the base
            // clone, but its _Nota is still read through dynamic.
            if (toCabecera is obveVanCabDEPOSITO) {
                base._Clonar((obveVanCabDEPOSITO)toCabecera);
            } else if (toCabecera is obveVanCabPRESUP)
                base._Clonar((obveVanCabPRESUP)toCabecera);

            this._cNota = ((dynamic)toCabecera)._Nota;
        }
    }
}
