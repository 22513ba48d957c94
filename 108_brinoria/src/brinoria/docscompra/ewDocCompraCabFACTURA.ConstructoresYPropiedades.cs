using System;
using Microsoft.VisualBasic;
using System.ComponentModel;
using CallaBex.SII.Interfaces;
using brinoria.functions;
using static brinoria.functions.FUNCTIONS;
using brinoria.@global;
using brinoria.ewbase.Clases;
using System.Windows.Forms;


namespace brinoria.docscompra
{
    public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN  // Cabecera de factura de Compra (hereda de ewDocAlbaran)
    {
        // Variables privadas
        private int _nOrden;
        private int _nFacturaCEE;
        private BindingList<int> lsGiros = new BindingList<int>();
        private BindingList<LineaGiro> lsGirosPrc = new BindingList<LineaGiro>();

        // Variables públicas
        public System.Nullable<DateTime> _FechaFac
        {
            get { return _dFechaFac; }
            set
            {
                System.Nullable<DateTime> OldDate = _dFechaFac;
                // The time part is dropped before comparing, so setting the same day at another
                // hour counts as no change and fires no side effects.
                if (value != null)
                    value = ((DateTime)value).Date;
                if (_dFechaFac != value)
                {
                    _dFechaFac = value;
                    // Rates are revised only when date-change updates are enabled, so the new
                    // invoice date reaches the document's exchange rate before any later step
                    // reads it.
                    if (_ActualizarCambioFecha) _oDocumentoRef._RevisarCotizacion();
                    if (_FacturaDirecta)
                    {
                        // A direct invoice has no separate delivery note, so the document date
                        // follows the invoice date; a null value passes through Convert.ToDateTime
                        // to its default rather than being kept as null.
                        _Fecha = Convert.ToDateTime(value);
                    }
                    // Fiscal-year checks run only when both the old and new dates are set; setting
                    // the date for the first time or clearing it skips them.
                    if (OldDate != null && value != null)
                    {
                        if (Convert.ToDateTime(value) != Convert.ToDateTime(OldDate))
                        {
                            // Only a change of calendar year triggers the move check, so 30/12 to
                            // 31/12 does nothing while 31/12 to 02/01 does.
                            if (Convert.ToDateTime(value).Year != Convert.ToDateTime(OldDate).Year)
                            {
                                FUNCTIONS._ControlModiFechaDocTraspEjerAnter(_oDocumentoRef, Convert.ToDateTime(OldDate), Convert.ToDateTime(value));
                            }
                        }
                    }
                }
            }
        }
        public int _FacturaCEE
        {
            get { return _nFacturaCEE; }
            set { _nFacturaCEE = value; }
        }
        public System.Nullable<DateTime> _FechaFacturaCEE
        {
            get { return _dFechaFacturaCEE; }
            set { _dFechaFacturaCEE = value; }
        }
        public string _ConceptoFacturaCEE
        {
            get { return _cConceptoFacturaCEE; }
            set { _cConceptoFacturaCEE = value; }
        }

        // Campos GW
        private string _cConceptoFacturaCEE = "";

        // Campos privados
        public System.Nullable<DateTime> _Fecha_Asi  // Campo 'Fecha Asiento'
        {
            get { return _dFecha_Asi; }
            set { _dFecha_Asi = value; }
        }
        public int _Orden  // Campo 'Orden'
        {
            get { return _nOrden; }
            set { _nOrden = value; }
        }
        public override string _Observacio //Observaciones
        {
            get
            {
                return this.ObservacionesFactura();
            }
            set
            {
                // Only a direct invoice stores observations; on any other invoice the assignment
                // is ignored and the getter keeps returning the invoice's own observations.
                if (_FacturaDirecta)
                {
                    // Si la factura directa procede de un albarán, las observaciones se guardan en la cabecera del albarán
                    if (!string.IsNullOrWhiteSpace(this._oDocumentoRef._NumeroAlb) && this._oDocumentoRef._dicAlbaranes.ContainsKey(this._oDocumentoRef._NumeroAlb.Trim()))
                    {
                        this._oDocumentoRef._dicAlbaranes[this._oDocumentoRef._NumeroAlb.Trim()]._Cabecera._Observacio = value;
                        return;
                    }
                    base._Observacio = value;
                }
            }
        }
        public bool _FacturaDirecta
        {
            get { return _lFacturaDirecta; }
        }
        /// <summary>
        /// Al modificar el Almacen tenemos que revisar los campos asociados ya que esto no es posible configurar
        /// en la matriz.  Además, sólo permitiremos grabar un cambio en el Almacen del documento si el documento
        /// origen estaba indicado o no (!this._bWithAlmacen).  Cuando tenemos algún documento origen ya no se podrá
        /// modificar el almacen del documento destino (la relación físico por el momento no lo permite).
        /// </summary>
        public override string _Almacen
        {
            get
            {
                return base._Almacen;
            }
            set
            {
                // The comparison trims both sides, so padding differences never count as a change
                // and are not blocked; a null value throws here.
                if (base._Almacen.Trim() != value.Trim() && !this._PuedoModificarValor(CampsDocCompraCab.Almacen, true)) return;
                base._Almacen = value;
            }
        }
        /// <summary>
        /// Al modificar el cambio tenemos que revisar los campos asociados ya que esto no es posible configurar
        /// en la matriz.  Además, sólo permitiremos grabar un cambio en el cambio del documento si el documento
        /// origen estaba indicado o no (!this._bWithCambio).  Cuando tenemos algún documento origen ya no se podrá
        /// modificar el cambio del documento destino (la relación físico por el momento no lo permite).
        /// </summary>
        public override decimal _Cambio
        {
            get
            {
                return base._Cambio;
            }
            set
            {
                // Assigning the current rate always succeeds; only a real change has to pass the
                // permission check, which is asked to warn the user.
                if (base._Cambio != value && !this._PuedoModificarValor(CampsDocCompraCab.Cambio, true)) return;
                base._Cambio = value;
            }
        }
        /// <summary>
        /// Al modificar el Operario tenemos que revisar los campos asociados ya que esto no es posible configurar
        /// en la matriz.  Además, sólo permitiremos grabar un cambio en el Operario del documento si el documento
        /// origen estaba indicado o no (!this._bWithOperario).  Cuando tenemos algún documento origen ya no se podrá
        /// modificar el Operario del documento destino (la relación físico por el momento no lo permite).
        /// </summary>
        public override string _Operario
        {
            get
            {
                return base._Operario;
            }
            set
            {
                // The same trimmed comparison as the warehouse, so reassigning an equal operator
                // never runs the permission check.
                if (base._Operario.Trim() != value.Trim() && !this._PuedoModificarValor(CampsDocCompraCab.Operario, true)) return;
                base._Operario = value;
            }
        }
        /// <summary>
        /// Al modificar el Obra tenemos que revisar los campos asociados ya que esto no es posible configurar
        /// en la matriz.  Además, sólo permitiremos grabar un cambio en el Obra del documento si el documento
        /// origen estaba indicado o no (!this._bWithObra).  Cuando tenemos algún documento origen ya no se podrá
        /// modificar el Obra del documento destino (la relación físico por el momento no lo permite).
        /// </summary>
        public override string _Obra
        {
            get
            {
                return base._Obra;
            }
            set
            {
                // A rejected change returns silently, leaving the previous project in place.
                if (base._Obra.Trim() != value.Trim() && !this._PuedoModificarValor(CampsDocCompraCab.Obra, true)) return;
                base._Obra = value;
            }
        }
        /// <summary>
        /// Al modificar el Encargado tenemos que revisar los campos asociados ya que esto no es posible configurar
        /// en la matriz.  Además, sólo permitiremos grabar un cambio en el Encargado del documento si el documento
        /// origen estaba indicado o no (!this._bWithEncargado).  Cuando tenemos algún documento origen ya no se podrá
        /// modificar el Encargado del documento destino (la relación físico por el momento no lo permite).
        /// </summary>
        public override string _Encargado
        {
            get
            {
                return base._Encargado;
            }
            set
            {
                // A rejected change returns silently, leaving the previous manager in place.
                if (base._Encargado.Trim() != value.Trim() && !this._PuedoModificarValor(CampsDocCompraCab.Encargado, true)) return;
                base._Encargado = value;
            }
        }
        public string _Portes_Tipo_Iva = string.Empty;

        // Constructores
        public ewDocCompraCabFACTURA()
            : base()
        {
        }
        public ewDocCompraCabFACTURA(Object toParent)
            : base()
        {
            // The owning document must be supplied before the date or observations setters run,
            // since both dereference it.
            _oDocumentoRef = toParent;
        }

        // Métodos heredados
        public override bool _DescargarDatos()
        {
            _nOrden = 0;
            // Both the new and old supplier values are cleared together, so the reset is not read
            // as a supplier change.
            _ewCampoProveedor._NewVal = _ewCampoProveedor._OldVal = string.Empty;
            // The backing field is set directly to avoid the date setter's rate revision and
            // fiscal-year checks during the reset.
            _dFechaFac = DateTime.Now.Date;
            _dFecha_Asi = null;  // no pongo Date.Now.Date para no provocar una actualización del asiento
            _Portes_Inc_pp = false;
            _Portes_Iva_Inc = false;
            _Portes_Tipo_Iva = string.Empty;
            _nFacturaCEE = 0;
            _dFechaFacturaCEE = null;
            _cConceptoFacturaCEE = "";
            _cReferencia = "";
            // The posted, self-invoice and year-transfer stamps are hidden so a cleared header
            // shows none of the previous document's states.
            this._Mostrar_Sellos(_TipoSello.Contabilizada, false);
            this._Mostrar_Sellos(_TipoSello.Autofactura, false);
            this._Mostrar_Sellos(_TipoSello.TraspEjer, false);
            // The local fields are reset before the base reset runs, and the base result is
            // returned as this method's result.
            return base._DescargarDatos();
        }
    }  // Cabecera de factura de Compra (hereda de ewDocAlbaran)
}  // Namespace 'brinoria.docscompra'
