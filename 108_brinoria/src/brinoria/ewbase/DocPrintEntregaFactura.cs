/*
 * Prints a delivery-invoice entry after the user confirms a print-options dialog. `_Print` copies
 * the dialog's choices into this instance: language, header, email, export, template, printer and
 * copy counts. For email or export it builds the target file from the parent `EntregasFactura`
 * name, then hands off to `_PrintNET`. `_Entrega` must be set before `_Print`, because its
 * `_Parent` is read on the confirmed path. `_oTipoOpcionesImpresion` configures the dialog and
 * picks the wording of the missing-email error.
 */
namespace brinoria.ewbase
{
    public class DocPrintEntregaFactura : DocPrint
    {
        private bool _lImprimirNumeroCopias;
        private bool _lImprimir_Cabecera;
        private string _cIdioma;
        private EntregasFactura.Entrega _oEntrega;
        private int _nTipoImpresion;
        protected brinoria.docsven.TipoOpcionesImpresion _oTipoOpcionesImpresion;

        public DocPrintEntregaFactura(brinoria.interficies.IDocumentoImprimible toDoc)
        {
            _oCamposOrdenacion = new System.Collections.Generic.List<brinoria.interficies.CampoOrdenacion>();
            _Documento = toDoc;
        }

        public EntregasFactura.Entrega _Entrega
        {
            get { return _oEntrega; }
            set { _oEntrega = value; }
        }

        public string _Idioma
        {
            get { return _cIdioma; }
            set { _cIdioma = value; }
        }

        public bool _Imprimir_Cabecera
        {
            get { return _lImprimir_Cabecera; }
            set { _lImprimir_Cabecera = value; }
        }

        public int _TipoImpresion
        {
            get { return _nTipoImpresion; }
            set { _nTipoImpresion = value; }
        }

        public bool _Imprimir_Numero_Copias
        {
            get { return _lImprimirNumeroCopias; }
            set { _lImprimirNumeroCopias = value; }
        }

        /// <summary>
        /// Returns false when the dialog is not confirmed, or when email is chosen with no
        /// recipient; otherwise it returns whatever `_PrintNET` returns.
        /// </summary>
        public override bool _Print()
        {
            bool lRet = false;
            brinoria.docsven.ewDocPrintFraProcesos oPF = new brinoria.docsven.ewDocPrintFraProcesos();
            brinoria.docsven.frmOpcionesImpresion oFrm = new brinoria.docsven.frmOpcionesImpresion(oPF);
            oFrm._MostrarMarcarImpreso = false;
            oFrm._TipoImpresion = _oTipoOpcionesImpresion;
            oFrm._ShowDialog();
            if (oFrm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                oPF._ObtenerConfigurarionOpcionesImpresionMultiple();
                this._Idioma = oPF._Idioma;
                this._Imprimir_Cabecera = oPF._Imprimir_Cabecera;
                this._Email = oPF._Email;
                // Automatic sending is kept only when email itself is selected.
                this._EmailAut = oPF._Email && oPF._EmailAut;
                this._Exportar = oPF._Exportar;
                string path = "";
                string nombre = (_oEntrega._Parent as EntregasFactura)._Nombre;
                // Slashes are swapped so the name cannot split the file path, e.g. "A/12" becomes
                // "A_12".
                nombre = nombre.Replace("/", "_").Trim();
                if (this._Email)
                {
                    // Email always sends a PDF to the PDF subfolder of the global export folder,
                    // and the full file path is written to both this instance and `oPF`.
                    this._Exportar = true;
                    this._Formato_exportacion = DocPrint.eFormato_exportacion.Pdf;
                    this._Destinatario_Email = (_oEntrega._Parent as EntregasFactura)?._EmailEnvio;
                    path = brinoria.@global.EW_GLOBAL._Ruta_Exportacion_Docs() + "\\PDF";
                    this._Ruta_Fichero = oPF._Ruta_Fichero = System.IO.Path.Combine(path, nombre + ".pdf");
                }
                else if (this._Exportar)
                {
                    this._Formato_exportacion = oPF._Formato_exportacion;
                    // `_TipoImpresion` takes the numeric value of the chosen export format.
                    _TipoImpresion = System.Convert.ToInt16(oPF._Formato_exportacion);
                    // The folder is read from `oPF._Ruta_Fichero` before that property is
                    // overwritten with the combined file path and checked extension.
                    path = oPF._Ruta_Fichero;
                    this._Ruta_Fichero = oPF._Ruta_Fichero = oPF._ValidaExtension(System.IO.Path.Combine(path, nombre ?? ""));
                }
                // The folder is created before printing; `path` stays empty when neither email nor
                // export is chosen, so nothing is created then.
                if (!string.IsNullOrEmpty(path) && !System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                this._Imprimir_Numero_Copias = oPF._Imprimir_Numero_Copias;
                this._Template = oPF._Template;
                this._Printer = oPF._Printer;
                // The copy count depends on the copy option: 0 adds company, client/provider and
                // current copies, e.g. 1 + 0 + 2 = 3, while 1, 2 and 3 each take one of them. Any
                // other value leaves `_Numero_Copias` unchanged.
                switch (oPF._CopiasImprimir)
                {
                    case 0:
                        _Numero_Copias = oPF._NumeroCopiasEmpresa + _CopiasClienteProveedor + oPF._NumeroCopiasActual;
                        break;
                    case 1:
                        _Numero_Copias = oPF._NumeroCopiasEmpresa;
                        break;
                    case 2:
                        _Numero_Copias = _CopiasClienteProveedor;
                        break;
                    case 3:
                        _Numero_Copias = oPF._NumeroCopiasActual;
                        break;
                }
                if (this._Email && string.IsNullOrEmpty(this._Destinatario_Email))
                {
                    lRet = false;
                    // The message names a supplier or a customer, according to the print options
                    // type.
                    this._ErrorMessage = "Debe indicar el email del " + (_oTipoOpcionesImpresion == brinoria.docsven.TipoOpcionesImpresion.EntregaProveedor ? "provedor" : "cliente") + " para hacer el envio.";
                }
                else
                {
                    this._ErrorMessage = "";
                    lRet = this._PrintNET();
                }
            }
            return lRet;
        }

        /// <summary>
        /// Returns zero here; subclasses can override it to add client or supplier copies to option
        /// 0 or option 2.
        /// </summary>
        public virtual int _CopiasClienteProveedor
        {
            get { return 0; }
        }
    }
}
