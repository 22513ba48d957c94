/*
 * Extends a purchase document header with a note and a cancelled flag, and manages the
 * "transferred" and "cancelled" stamp controls on the linked form. Loading, unloading and cloning
 * set or reset the note and cancelled state, then delegate to the base header. Activating a stamp
 * runs the add-on Before hook, updates the flag and stamp visibility, runs the After hook, then
 * saves the parent document. Stamp controls are created on the first display request, added to the
 * form and positioned against the article grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.global;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace brinoria.docscompra
{
    /// <summary>
    /// Header variant that tracks a cancelled flag next to the base transferred flag and shows a
    /// stamp for each.
    /// </summary>
    public class ewDocCompraCabPROPUESTA : DocsCompra.ewDocCompraCab, IMarcaCancelado, IMarcaTraspasado
    {
        /// <summary>
        /// Backing field for _Cancelado; assigning it directly skips the stamp update, so
        /// _Activar_Sello calls _Mostrar_Sellos itself after writing it.
        /// </summary>
        protected internal bool _lCancelado;

        protected internal ewSelloTraspasado _loSelloTraspasado;

        protected internal ewSelloCancelado _loSelloCancelado;

        protected internal string _cNota = string.Empty;

        public ewDocCompraCabPROPUESTA() { }

        public ewDocCompraCabPROPUESTA(object toParent)
        {
            _oDocumentoRef = toParent;
        }

        #region Propiedades

        public string _Nota
        {
            get { return _cNota; }
            set { _cNota = value; }
        }

        /// <summary>
        /// Cuando se marca o se desmarca se mostara o no el sello
        /// </summary>
        public bool _Cancelado
        {
            get { return _lCancelado; }
            set
            {
                _lCancelado = value;
                // Every assignment refreshes the cancelled stamp, including those made while
                // loading or clearing the header.
                _Mostrar_Sellos(_TipoSello.Cancelado, value);
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Copia cabecera
        /// </summary>
        /// <param name="tdrCab"></param>
        /// <returns></returns>
        public override bool _Load(DataRow tdrCab)
        {
            _cNota = tdrCab["nota"].ToString();
            // A DBNull in the column makes Convert.ToBoolean throw. Note and cancelled are set
            // before the base load runs, so they keep these values even if that load returns
            // false.
            _Cancelado = Convert.ToBoolean(tdrCab["cancelado"]);
            return base._Load(tdrCab);
        }

        /// <summary>
        /// Descargar cabecera
        /// </summary>
        /// <returns></returns>
        public override bool _DescargarDatos()
        {
            _cNota = string.Empty;
            // Goes through the property so the cancelled stamp is hidden when the header is
            // cleared.
            _Cancelado = false;
            return base._DescargarDatos();
        }

        /// <summary>
        /// Clonar cabecera
        /// </summary>
        /// <param name="toCabecera"></param>
        public override void _Clonar(object toCabecera)
        {
            // The argument must be an ewDocCompraCabPROPUESTA or the dynamic conversion throws at
            // runtime; only the note is copied here beyond what the base clone copies.
            ewDocCompraCabPROPUESTA loOrigen = (dynamic)toCabecera;
            base._Clonar(loOrigen);
            _cNota = loOrigen._Nota;
        }

        /// <summary>
        /// Activar o desactivar sello del documento
        /// </summary>
        /// <param name="teSello"></param>
        /// <param name="tlActivo"></param>
        public override void _Activar_Sello(_TipoSello teSello, bool tlActivo)
        {
            // Starts true, so a stamp type matching no case still leads to the save below.
            bool lbResult = true;
            switch (teSello)
            {
                // Traspasado
                case _TipoSello.Traspasado:
                    // The assignment inside the condition lets a false from the Before hook veto
                    // the change and also skip the save.
                    if (lbResult = _AddOns_MarcaTraspasar(TipoExecute.Before, tlActivo))
                    {
                        _lTraspasado = tlActivo;
                        _Mostrar_Sellos(teSello, tlActivo);
                        _AddOns_MarcaTraspasar(TipoExecute.After, tlActivo);
                    }
                    break;

                // Cancelado
                case _TipoSello.Cancelado:
                    if (lbResult = _AddOns_MarcaCancelar(TipoExecute.Before, tlActivo))
                    {
                        _lCancelado = tlActivo;
                        _Mostrar_Sellos(teSello, tlActivo);
                        _AddOns_MarcaCancelar(TipoExecute.After, tlActivo);
                    }
                    break;
            }
            if (lbResult)
            {
                // Read-only is turned off just for the save and turned back on afterwards.
                _oDocumentoRef._Solo_Lectura_disabled = true;
                _oDocumentoRef._Save();
                _oDocumentoRef._Solo_Lectura_disabled = false;
            }
        }

        /// <summary>
        /// Eventos para indicar que mostrar y colocar en que lugar
        /// </summary>
        protected internal override void _Mostrar_Sellos()
        {
            // Todo el rato porque pueden mostrarse si teraspasado
            base._Mostrar_Sellos();

            // Stamps are only touched when the document is attached to a form.
            if (_oDocumentoRef._LinkForm)
            {
                _Mostrar_Sellos(_TipoSello.Traspasado, _lTraspasado);
                _Mostrar_Sellos(_TipoSello.Cancelado, _lCancelado);
            }
        }


        /// <summary>
        /// Eventos para indicar que mostrar y colocar en que lugar
        /// </summary>
        /// <param name="teSello"></param>
        /// <param name="tlActivo"></param>
        protected internal override void _Mostrar_Sellos(_TipoSello teSello, bool tlActivo)
        {
            // Todo el rato porque pueden mostrarse si teraspasado
            base._Mostrar_Sellos(teSello, tlActivo);

            if (_oDocumentoRef._LinkForm)
            {
                switch (teSello)
                {
                    case _TipoSello.Traspasado:
                        // Creates the stamps on first use, so _loSelloTraspasado is non-null on
                        // the next line.
                        if (_loSelloTraspasado == null) _Cargar_Sellos();
                        // An active transferred stamp stays hidden while _lTraspasadoEjercicio is
                        // true.
                        _loSelloTraspasado.Visible = tlActivo && !_lTraspasadoEjercicio;
                        break;

                    case _TipoSello.Cancelado:
                        if (_loSelloCancelado == null) _Cargar_Sellos();
                        _loSelloCancelado.Visible = tlActivo;
                        break;
                }
            }
        }

        /// <summary>
        /// Cargar Sellos en el Formulario
        /// </summary>
        /// <param name="tlForzar"></param>
        public override void _Cargar_Sellos(bool tlForzar = false)
        {
            base._Cargar_Sellos(tlForzar);

            // With tlForzar an existing stamp is not recreated, only brought to the front and
            // repositioned.
            if (_loSelloTraspasado == null | tlForzar)
            {
                if (_loSelloTraspasado == null)
                {
                    _loSelloTraspasado = new ewSelloTraspasado
                    {
                        _Documento = _oDocumentoRef,
                        Visible = false,
                        Name = "sello_traspasado"
                    };
                    _oDocumentoRef._oForm.Controls.Add(_loSelloTraspasado);
                }
                ((Control)_oDocumentoRef._oForm.Controls["sello_traspasado"]).BringToFront();

                // Placed against the article grid with no reference stamp; the year-transfer
                // stamp, if present, is placed relative to this one.
                _Posicion_Objeto_Documento("gridArtDocCompra", _loSelloTraspasado, null);
                if (_loSelloTraspEjer != null)
                {
                    _Posicion_Objeto_Documento("gridArtDocCompra", _loSelloTraspEjer, _loSelloTraspasado);
                }
            }

            if (_loSelloCancelado == null | tlForzar)
            {
                if (_loSelloCancelado == null)
                {
                    _loSelloCancelado = new ewSelloCancelado
                    {
                        Visible = false,
                        Name = "sello_cancelado"
                    };
                    _oDocumentoRef._oForm.Controls.Add(_loSelloCancelado);
                }
                ((Control)_oDocumentoRef._oForm.Controls["sello_cancelado"]).BringToFront();

                // Positioned relative to the transferred stamp, which the block above has already
                // created by this point.
                _Posicion_Objeto_Documento("gridArtDocCompra", _loSelloCancelado, _loSelloTraspasado);
            }
        }

        #endregion
    }
}
