/*
 * Gives purchase invoice document extensions the same shared members as the sales variant: status,
 * inherited error message, the header's _Impreso and _Ejercicio, lazily created seal controls, and
 * a stamp list. Everything derived from the document reads through _Documento, which comes from
 * _ExtensionDocCompraDocumentoFactura. None of these members depends on another being read first.
 */
using System.Collections.Generic;
using brinoria.ewbase;
using gardenix.portalcli.Negocio.Mantes;
using gardenix.portalcli.Visual.UserControls;
using gardenix.portalcli.Negocio.Interficies;
using System;
using static gardenix.portalcli.Negocio.Mantes.ExtensionAsientos;

namespace gardenix.portalcli.Negocio.Documentos
{
    public abstract class ExtensionBaseFacturaCompra : _ExtensionDocCompraDocumentoFactura
    {
        public Estado _Estado { get; set; }
        public string _MensajeError
        {
            get
            {
                return _Mensaje_Error;
            }
        }
        protected bool _Impreso
        {
            get
            {
                // Returns false when _Documento is null, because ?. short-circuits the whole chain
                // and ?? supplies the default.
                return _Documento?._Cabecera._Impreso ?? false;
            }
        }
        protected string _Ejercicio
        {
            get
            {
                // Yields null rather than an empty string when no document is loaded.
                return _Documento?._Cabecera._Ejercicio.Trim();
            }
        }
        protected internal SelloContabilizadaExportada _oSelloContabilizadaExportada
        {
            // The getter creates and caches a control when the field is empty, so assigning null
            // means the next read returns a brand-new instance.
            get { return _loSelloContabilizadaExportada ?? (_loSelloContabilizadaExportada = new SelloContabilizadaExportada()); }
            set { _loSelloContabilizadaExportada = value; }
        }

        protected internal SelloContabilizadaModificada _oSelloContabilizadaModificada
        {
            get { return _loSelloContabilizadaModificada ?? (_loSelloContabilizadaModificada = new SelloContabilizadaModificada()); }
            set { _loSelloContabilizadaModificada = value; }
        }
        protected internal List<IStamp> _Stamps
        {
            get
            {
                // The two stamps start hidden and hold their own seal controls, separate from
                // _oSelloContabilizadaExportada and _oSelloContabilizadaModificada.
                if (_oStamps == null)
                {
                    _oStamps = new List<IStamp>()
                    {
                        new Clases.Stamp() { _Control = new SelloContabilizadaExportada(), _Mostrar = false },
                        new Clases.Stamp() { _Control = new SelloContabilizadaModificada(), _Mostrar = false }
                    };
                }
                return _oStamps;
            }
            set { _oStamps = value; }
        }
        private SelloContabilizadaExportada _loSelloContabilizadaExportada;
        private SelloContabilizadaModificada _loSelloContabilizadaModificada;
        private List<IStamp> _oStamps;
    }
}
