/*
 * Prints a payment forecast (PrevisionCobro) as a receipt. The _Recibo property builds a Recibo
 * once and caches it, choosing the subclass from _TipoRecibo and filling it from the forecast, the
 * customer's default address and the forecast's bank; changing _TipoRecibo discards the cached
 * receipt. _Print takes its print settings from the DocPrint attached to the forecast document. It
 * copies them onto either the receipt's own DocPrint or a MultiDocPrint that wraps the receipt,
 * prints, and then calls _PresentarFichero. When exporting with the print screen enabled, the path
 * of the finished export is captured in _cPDF_File.
 */
namespace brinoria.cliente
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using brinoria.enumerations;
    using brinoria.ewbase;
    using brinoria.functions;

    public class DocPrintPrevisionCobro : DocPrintRecibo
    {
        /// <summary>
        /// Receipt cache filled lazily by _Recibo; the _TipoRecibo setter sets it back to null so
        /// the next read rebuilds the receipt with the new type.
        /// </summary>
        Recibo _oRecibo;
        /// <summary>
        /// Options control created on first read of _UserControlAdicional and reused afterwards
        /// unless replaced through its setter.
        /// </summary>
        UserControl oRecibosPresentados;

        /// <summary>
        /// Builds the receipt on first access and returns the cached one afterwards. The document
        /// must be a PrevisionCobro, and its emission and due dates must have values, since .Value
        /// on an empty nullable throws InvalidOperationException.
        /// </summary>
        public Recibo _Recibo
        {
            get
            {
                if (_oRecibo == null)
                {
                    PrevisionCobro lcPrevisionCobro = (PrevisionCobro)_Documento;
                    DocPrintPrevisionCobro lePrevisionCobro = (DocPrintPrevisionCobro)lcPrevisionCobro._DocPrint;

                    Cliente loCliente = new Cliente(lcPrevisionCobro._Cliente);
                    string lcClientesDatos = "";
                    Dictionary<string, object> lisDirecciones = null;
                    // The receipt class follows the receipt type. For a forecast with invoice F100
                    // and order 2, the letter type stores "F100/2" in _Nombre, the quota and
                    // default types store it in _Recibo, and the special type gets no identifier
                    // here.
                    switch (_TipoRecibo)
                    {
                        case TipoRecibo.LetraCanvio:
                            _oRecibo = new ReciboLetraCnv();
                            _oRecibo._Nombre = string.Format("{0}/{1}", lcPrevisionCobro._Factura, lcPrevisionCobro._Orden);
                            break;
                        case TipoRecibo.ReciboEspecial:
                            _oRecibo = new ReciboEspecial();
                            break;
                        case TipoRecibo.Cuota:
                            _oRecibo = new ReciboCuota();
                            _oRecibo._Recibo = string.Format("{0}/{1}", lcPrevisionCobro._Factura, lcPrevisionCobro._Orden);
                            ((ReciboCuota)_oRecibo)._Factura = lcPrevisionCobro._Factura;
                            break;
                        default:
                            _oRecibo = new Recibo();
                            _oRecibo._Recibo = string.Format("{0}/{1}", lcPrevisionCobro._Factura, lcPrevisionCobro._Orden);
                            break;
                    }
                    _oRecibo._Cliente = lcPrevisionCobro._Cliente;
                    _oRecibo._ClienteERP = lcPrevisionCobro._ClienteERP;
                    _oRecibo._Divisa = lcPrevisionCobro._Divisa;
                    // The amount is taken in the forecast's currency (_ImporteDiv), which matches
                    // the _Divisa set just above.
                    _oRecibo._Importe = lcPrevisionCobro._ImporteDiv;
                    _oRecibo._Fecha_Expedicion = lcPrevisionCobro._Fecha_Emision.Value;
                    _oRecibo._Fecha_Vencimiento = lcPrevisionCobro._Fecha_Vencim.Value;
                    // An empty concept falls back to text built from the invoice, so invoice F100
                    // gives "Recibo factura F100".
                    _oRecibo._Concepto = (string.IsNullOrEmpty(lcPrevisionCobro._Concepto) ? string.Format("Recibo factura {0}", lcPrevisionCobro._Factura) : lcPrevisionCobro._Concepto);
                    _oRecibo._Lugar = _Empresa._Poblacion;
                    // The address block stays empty when the forecast has no customer or the
                    // customer has no default address.
                    if (!string.IsNullOrEmpty(lcPrevisionCobro._Cliente))
                    {
                        //Si no hay direccion predeterminada, select la primera direccion que encuentre.
                        lisDirecciones = loCliente._Direccion_Predeterminada();
                        // Each address part that is present ends with a newline, and blank parts
                        // are left out; the town is printed only together with a non-empty postal
                        // code. With name "Cliente A", street "Mayor 1", postal code 28001, town
                        // Madrid and an empty province, the block becomes "Cliente A\nMayor
                        // 1\n28001 Madrid\n".
                        if (lisDirecciones.Count > 0)
                        {
                            lcClientesDatos = lcClientesDatos + loCliente._Nombre + Environment.NewLine;
                            lcClientesDatos = lcClientesDatos + (string.IsNullOrEmpty(lisDirecciones["direccion"].ToString().Trim()) ? string.Empty : lisDirecciones["direccion"].ToString().Trim() + Environment.NewLine);
                            lcClientesDatos = lcClientesDatos + (string.IsNullOrEmpty(lisDirecciones["codpos"].ToString().Trim()) ? string.Empty : lisDirecciones["codpos"].ToString().Trim() + " " + lisDirecciones["poblacion"].ToString().Trim() + Environment.NewLine);
                            lcClientesDatos = lcClientesDatos + (string.IsNullOrEmpty(lisDirecciones["provincia"].ToString().Trim()) ? string.Empty : lisDirecciones["provincia"].ToString().Trim() + Environment.NewLine);
                        }
                    }
                    _oRecibo._DatosCliente = lcClientesDatos;

                    // Bank data is looked up for every bank number other than 99; when the
                    // customer has no matching bank entry, the bank fields are left unset.
                    if (lcPrevisionCobro._Num_Banco != 99)
                    {
                        Dictionary<string, object> lisBancos = loCliente._Banco(Convert.ToString(lcPrevisionCobro._Num_Banco));
                        if (lisBancos.Count > 0)
                        {
                            // The account text is formatted from the tipocta, iban and cuentaiban
                            // values returned by the customer's bank lookup.
                            _oRecibo._Banco_Cuenta = FUNCTIONS._Formatear_Cuenta_Bancaria(Convert.ToString(lisBancos["tipocta"]), Convert.ToString(lisBancos["iban"]), Convert.ToString(lisBancos["cuentaiban"]).Trim(), false, false);
                            _oRecibo._Banco_Domicilio = lisBancos["direccion"].ToString().Trim();
                            _oRecibo._Banco_Entidad = lisBancos["banco"].ToString().Trim();
                            _oRecibo._Banco_Poblacion = lisBancos["poblacion"].ToString().Trim();
                        }
                    }

                }

                return _oRecibo;
            }
        }

        public bool _AllowEditMode { get; set; } = true;

        /// <summary>
        /// Stores the printable document and starts with the normal receipt type and the print
        /// screen enabled; going through the overridden _TipoRecibo setter also clears any cached
        /// receipt.
        /// </summary>
        public DocPrintPrevisionCobro(brinoria.interficies.IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            _Documento = loDocumentoImprimible;
            _TipoRecibo = TipoRecibo.Normal;
            _PresentarPantallaImpresion = true;

        }

        /// <summary>
        /// Records the path of a finished export in _cPDF_File; _Print attaches it only when
        /// exporting with the print screen enabled.
        /// </summary>
        private void EventoDocPrint_Exportacion_Finalizada(object sender, ewbase.DocPrint.ExportEventArgs e)
        {
            if (sender != null)
            {
                this._cPDF_File = e._Path;
            }
        }

        /// <summary>
        /// Reads and writes the printer of the receipt's own DocPrint, so any access builds the
        /// receipt through _Recibo first.
        /// </summary>
        public override string _Printer
        {
            get
            {
                return ((DocPrint)_Recibo._DocPrint)._Printer;
            }
            set
            {
                ((DocPrint)_Recibo._DocPrint)._Printer = value;
            }
        }

        public override TipoRecibo _TipoRecibo
        {
            get
            {
                return base._TipoRecibo;
            }
            set
            {
                base._TipoRecibo = value;
                // Drops the cached receipt so that _Recibo rebuilds it as the class of the new
                // type.
                _oRecibo = null;
            }
        }

        /// <summary>
        /// Created once with the current copy count and an identifier made of invoice and order
        /// joined by an underscore, for example F100_2; later changes to the copy count are not
        /// pushed into an existing control.
        /// </summary>
        public override UserControl _UserControlAdicional
        {
            get
            {
                if (this.oRecibosPresentados == null)
                {
                    this.oRecibosPresentados = new UserControls.OpcionesImpresionRecibos();
                    ((UserControls.OpcionesImpresionRecibos)oRecibosPresentados)._Copias = base._Numero_Copias;
                    if (_Documento != null)
                    {
                        ((UserControls.OpcionesImpresionRecibos)oRecibosPresentados)._Factura = string.Format("{0}_{1}", ((PrevisionCobro)this._Documento)._Factura, ((PrevisionCobro)this._Documento)._Orden);
                    }
                }
                return oRecibosPresentados;
            }
            set
            {
                this.oRecibosPresentados = value;
            }
        }

        /// <summary>
        /// Prints the receipt using the settings of the DocPrint attached to the forecast document,
        /// which can be a different instance from this one.
        /// </summary>
        public override bool _Print()
        {
            bool lRetorno = true;
            DocPrint loDocPrint;
            DocPrint._ImpresionVistaPreliminarEvent lDelegateImpresionVistaPreliminar;

            Recibo loRecibo = this._Recibo;

            //Clon de DocPrint para el cobro del recibo:
            DocPrintPrevisionCobro loDocPrintCobro = ((DocPrintPrevisionCobro)((PrevisionCobro)_Documento)._DocPrint);
            // Multiple printing with at least one copy wraps the single receipt in a
            // MultiDocPrint; otherwise the receipt's own DocPrint prints it.
            if (loDocPrintCobro._ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple && loDocPrintCobro._Numero_Copias > 0)
            {
                loDocPrint = new MultiDocPrint<Recibo>();
                ((MultiDocPrint<Recibo>)loDocPrint)._Items.Add(loRecibo);
            }
            else
            {
                loDocPrint = (DocPrint)(loRecibo)._DocPrint;
            }
            loDocPrint._Vista_Preliminar = loDocPrintCobro._Vista_Preliminar;
            // In preview mode, a handler marks the document as printed through IMarcaImpreso when
            // the preview raises its print event.
            if (loDocPrint._Vista_Preliminar)
            {
                lDelegateImpresionVistaPreliminar = new DocPrint._ImpresionVistaPreliminarEvent(
                delegate ()
                {
                    // Actualizamos el campo imprimible con Si.
                    ((interficies.IMarcaImpreso)this._Documento)._Printed();
                });

                loDocPrint._ImpresionVistaPreliminar += lDelegateImpresionVistaPreliminar;
            }
            loDocPrint._Numero_Copias = loDocPrintCobro._Numero_Copias;
            loDocPrint._Printer = loDocPrintCobro._Printer;
            loDocPrint._Exportar = loDocPrintCobro._Exportar;
            loDocPrint._EditMode = loDocPrintCobro._EditMode;
            loDocPrint._FieldRandomBackColor = loDocPrintCobro._FieldRandomBackColor;
            loDocPrint._Formato_exportacion = loDocPrintCobro._Formato_exportacion;
            loDocPrint._Ruta_Fichero = loDocPrintCobro._Ruta_Fichero;
            if (_PresentarPantallaImpresion)
            {
                // Removing the handler before adding it keeps at most one subscription when _Print
                // runs again on the same DocPrint; without exporting, the handler stays detached.
                loDocPrint._Evento_Exportacion_Finalizada -= EventoDocPrint_Exportacion_Finalizada;
                if (loDocPrint._Exportar)
                {
                    loDocPrint._Evento_Exportacion_Finalizada += EventoDocPrint_Exportacion_Finalizada;
                }
            }

            loDocPrint._Print();

            _PresentarFichero();

            // lRetorno is never changed, so the method returns true whatever the print did.
            return lRetorno;
        }

        public override DocPrint _Clonar(DocPrint toDocPrint)
        {
            // The receipt type is copied onto the target before the base clone; assigning it
            // through the target's setter also clears the target's cached receipt.
            if (toDocPrint is DocPrintPrevisionCobro)
            {
                ((DocPrintPrevisionCobro)toDocPrint)._TipoRecibo = base._TipoRecibo;
            }

            toDocPrint = base._Clonar(toDocPrint);

            return toDocPrint;
        }


    }
}
