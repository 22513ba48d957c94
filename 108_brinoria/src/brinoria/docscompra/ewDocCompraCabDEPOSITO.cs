/*
 * Deposit-type purchase document header that adds a note, a cancelled flag and a reservations flag
 * to the base header, and on-screen "transferred" and "cancelled" stamps. _Load fills the extra
 * fields from a data row before the base load, and _DescargarDatos resets them. _Activar_Sello
 * runs add-on hooks before and after changing a flag and then saves the parent document. The stamp
 * controls are created only when first needed, added to the parent form and positioned against the
 * article grid. A warehouse change is refused once any line has served units.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.@global;

using static brinoria.docscompra.DocsCompra;


namespace brinoria.docscompra
{
 public class ewDocCompraCabDEPOSITO : ewDocCompraCab
    {

        #region "=====> atributos"

        /// <summary>
        /// Read from the "nota" column, emptied by _DescargarDatos and copied by _Clonar.
        /// </summary>
        protected internal string _cNota=string.Empty; 


        /// <summary>
        /// Set through _Cancelado, which also refreshes the stamp, or directly by _Activar_Sello
        /// after its add-on check passes.
        /// </summary>
        protected internal bool _lCancelado;
        protected internal bool _lReservas;

        /// <summary>
        /// Both stamp controls stay null until _Cargar_Sellos creates them on the parent form, so
        /// callers check for null before use.
        /// </summary>
        protected internal ewSelloTraspasado _loSelloTraspasado = null;
        protected internal ewSelloCancelado _loSelloCancelado = null;

        #endregion

        #region "====> constructores" 

        public ewDocCompraCabDEPOSITO()
        {
        }

        /// <summary>
        /// Parent document through which lines, the form, the linked form and _Save are reached;
        /// the parameterless constructor leaves it unset.
        /// </summary>
        public ewDocCompraCabDEPOSITO(object toParent)
        {
            _oDocumentoRef = toParent;
        }
        #endregion

        #region "======> propiedades" 


        public string _Nota
        {
            get
            {
                return this._cNota;
            }
            set
            {
                this._cNota = value;
            }
        }

        public bool _Cancelado
        {
            get
            {
                return (this._lCancelado);
            }
            // The stamp refresh only changes a control when the document has a linked form.
            set
            {
                this._lCancelado = value;
                _Mostrar_Sellos(_TipoSello.Cancelado, value);
            }
        }

        public bool _Reservas
        {
            get
            {
                return (this._lReservas);
            }
            set
            {
                this._lReservas = value;
            }
        }


        public override string _Almacen
        {
            get
            {
                return base._Almacen;
            }
            // Si cambiamos de almacén no permitimos que se cambie si ya hay líneas servidas
            set
            {
                if (!string.IsNullOrWhiteSpace(base._Almacen))
                {
                    if (base._Almacen != value)
                    {
                        bool lCabTraspasado = false;
                        foreach (ewDocCompraLinDEPOSITO loLin in _oDocumentoRef._Lineas)
                        {
                            if (loLin._Servidas != 0)
                            {
                                lCabTraspasado = true;
                                break;
                            }
                        }
                        if (!lCabTraspasado)
                            base._Almacen = value;
                        else
                            FUNCTIONS._MessageBox("Hay unidades servidas, no se permite el cambio de almacén", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                    base._Almacen = value;

            }
        }
        #endregion

        #region "=====>metodos"
        /// <summary>
        /// The extra columns are read before base._Load, and Convert.ToBoolean throws on a DBNull
        /// value. The cancelled flag goes through its setter so the stamp follows the loaded value.
        /// </summary>
        public override bool _Load(DataRow tdrCab)
        {
            this._cNota = tdrCab["nota"].ToString();
            this._Cancelado = Convert.ToBoolean(tdrCab["cancelado"]);
            this._Reservas = Convert.ToBoolean(tdrCab["reservas"]);
            return base._Load(tdrCab);
        }
        /// <summary>
        /// Setting _Cancelado to false also hides the cancelled stamp when a form is linked.
        /// </summary>
        public override bool _DescargarDatos()
        {
            this._cNota = string.Empty;
            this._Cancelado = false;
            this._Reservas = false;
            return base._DescargarDatos();
        }

        public override bool _Cambiar_Caracteristicas_Proveedor(Proveedor toProveedorNuevo)
        {
            return (base._Cambiar_Caracteristicas_Proveedor(toProveedorNuevo));
        }

        /// <summary>
        /// The argument must be an ewDocCompraCabDEPOSITO or the cast throws; at this level only
        /// the note is copied after the base clone.
        /// </summary>
        public override void _Clonar(object toCabecera) // Es distinto de Open
        {
            ewDocCompraCabDEPOSITO loCab = (ewDocCompraCabDEPOSITO)toCabecera;
            base._Clonar(loCab);
            this._cNota = loCab._Nota;
        }

        /// <summary>
        /// The assignment inside each if stores the Before hook's result. When it is false the flag
        /// and stamp are unchanged and nothing is saved. A stamp type outside the switch leaves
        /// llValido true, so the document is still saved. The read-only block is lifted only around
        /// _Save so a read-only document can still store the change.
        /// </summary>
        public override void _Activar_Sello(_TipoSello teSello, bool tlActivo)
        {
            bool llValido = true;
            switch (teSello)
            {
                case _TipoSello.Traspasado:
                    if (llValido = _AddOns_MarcaTraspasar(TipoExecute.Before, tlActivo))
                    {
                        _lTraspasado = tlActivo;
                        _Mostrar_Sellos(teSello, tlActivo);

                        _AddOns_MarcaTraspasar(TipoExecute.After, tlActivo);
                    }
                    break;

                case _TipoSello.Cancelado:
                    if (llValido = _AddOns_MarcaCancelar(TipoExecute.Before, tlActivo))
                    {
                        _lCancelado = tlActivo;
                        _Mostrar_Sellos(teSello, tlActivo);

                        _AddOns_MarcaCancelar(TipoExecute.After, tlActivo);
                    }
                    break;
            }


            if (llValido)
            {
                _oDocumentoRef._Solo_Lectura_disabled = true;
                _oDocumentoRef._Save();
                _oDocumentoRef._Solo_Lectura_disabled = false;
            }

        }

        /// <summary>
        /// The base stamps are drawn first, then this header's two stamps from their stored flags,
        /// only when a form is linked.
        /// </summary>
        protected internal override void _Mostrar_Sellos()
        {
            base._Mostrar_Sellos();

            if (this._oDocumentoRef._LinkForm != null)
            {
                _Mostrar_Sellos(_TipoSello.Traspasado, this._lTraspasado);
                _Mostrar_Sellos(_TipoSello.Cancelado, this._lCancelado);
            }
        }

        protected internal override void _Mostrar_Sellos(_TipoSello teSello, bool tlActivo)
        {
            base._Mostrar_Sellos(teSello, tlActivo);

            if (this._oDocumentoRef._LinkForm != null)
            {
                switch (teSello)
                {
                    case _TipoSello.Traspasado:
                        // Creates the controls on first use so that Visible can be set right
                        // after.
                        if (this._loSelloTraspasado == null)
                            this._Cargar_Sellos();
                        // An active transfer stamp is still hidden while _lTraspasadoEjercicio is
                        // true.
                        this._loSelloTraspasado.Visible = (tlActivo && !this._lTraspasadoEjercicio);
                        break;

                    case _TipoSello.Cancelado:
                        if (this._loSelloCancelado == null)
                            this._Cargar_Sellos();
                        this._loSelloCancelado.Visible = (tlActivo);
                        break;
                }



            }
        }
        public override void _Cargar_Sellos(bool tlForzar = false)
        {
            base._Cargar_Sellos(tlForzar);

            // The non-short-circuit | behaves like || here because both operands are plain reads.
            // A forced call skips creation for existing controls but still brings them to the
            // front and repositions them.
            if (this._loSelloTraspasado == null | tlForzar)
            {
                if (this._loSelloTraspasado == null)
                {
                    this._loSelloTraspasado = new ewSelloTraspasado
                    {
                        _Documento = this._oDocumentoRef,
                        Visible = false,
                        Name = "sello_traspasado",
                    };
                    this._oDocumentoRef._oForm.Controls.Add(this._loSelloTraspasado);
                }
                ((Control)this._oDocumentoRef._oForm.Controls["sello_traspasado"]).BringToFront();

                this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloTraspasado, null);

                // The _loSelloTraspEjer stamp is placed using the transfer stamp as its reference,
                // so the transfer stamp is positioned first.
                if (this._loSelloTraspEjer != null)
                    this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloTraspEjer, this._loSelloTraspasado);


            }

            if (this._loSelloCancelado == null | tlForzar)
            {
                if (this._loSelloCancelado == null)
                {
                    this._loSelloCancelado = new ewSelloCancelado
                    {
                        Visible = false,
                        Name = "sello_cancelado",
                    };
                    this._oDocumentoRef._oForm.Controls.Add(this._loSelloCancelado);
                }
                ((Control)this._oDocumentoRef._oForm.Controls["sello_cancelado"]).BringToFront();

                // The cancelled stamp uses the transfer stamp as its reference, which is why the
                // transfer block runs before this one.
                this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloCancelado, this._loSelloTraspasado);
            }
        }
        #endregion
    }
}
