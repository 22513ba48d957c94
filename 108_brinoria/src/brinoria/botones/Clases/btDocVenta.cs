using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;
using brinoria.docventatpv.Forms;
using brinoria.docsven;
using brinoria.functions;
using brinoria.docventatpv;

namespace brinoria.botones.Clases
{
    /// <summary>
    /// The document is late-bound through dynamic, so its members are only resolved at run time.
    /// </summary>
    public class btDocVenta : ewbutton, IObjetoDocumento
    {
        object _oDocumento;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        private System.ComponentModel.IContainer components = null;

        #region Constructor y Destructor
        public btDocVenta()
        {
            InitializeComponent();

            this.Text = "Documentos de venta";

            CrearMenuContextual();
            this.Click += new EventHandler(btDocVenta_Click);
        }

        public virtual void CrearMenuContextual()
        {
        }
        public virtual string _Open_Fox()
        {
            return "";
        }

        public virtual frmDocumentosPorCliente _Open_Net()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Saves first so pending changes are stored before anything else is loaded over them; with
        /// no number there is nothing to save yet.
        /// </summary>
        public virtual void btDocVenta_Click(object sender, System.EventArgs e)
        {
            //---Verificamos que el documento y el control de documento no sea null y que el numero de documento sea distino null o espacios
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                //--------------- Salvar Documento cuando la ventana del documento esté abierta -------------------
                _Documento._Save();
                //-----------------------------------------------------------------------------------
            }

            //---Si hay documento: sin menu contextual hacemos la ejecucion directa, con menu contextual lo mostramos
            if (_Documento != null)
            {
                // Derived classes that set a context menu get the menu; without one the picker
                // opens straight away.
                if (this.ContextMenuStrip == null) 
                    EjecucionDirecta(); 
                else 
                    EjecucionPorMenuContextual();
            }
        }

        private void EjecucionPorMenuContextual()
        {
            this.ContextMenuStrip.Show(this, new Point(20, 20));
        }

        private void EjecucionDirecta()
        {
            //---Verificamos que el documento no sea null
            if (_Documento != null)
            {
                //---Salvamos el documento si el numero de documento es distinto de null o espacios
                if (!string.IsNullOrWhiteSpace(_Documento._Numero))
                    _Documento._Save();

                // The base returns null, so nothing opens unless a derived class overrides this.
                frmDocumentosPorCliente ofrmDocPorCliente = _Open_Net();
               
                GestionFormularioRetorno(ofrmDocPorCliente);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
        #endregion

        protected void GestionFormularioRetorno(frmDocumentosPorCliente toForm)
        {
            // A null form means nothing was picked and the document stays as it was.
            if (toForm != null)
            {
                string lsEmpresa = toForm._Empresa;
                string lsDocumento = toForm._Numero;
                string lsLetra = toForm._Letra;

                if (string.IsNullOrWhiteSpace(lsEmpresa))
                {
                    // With no company on the picker, the global "wc_empresa" value is used; if
                    // that is blank too, nothing is loaded.
                    lsEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }

                if (!string.IsNullOrWhiteSpace(lsEmpresa)
                    && !string.IsNullOrWhiteSpace(lsDocumento))
                {
                    // If the document matches none of the listed types, the type stays empty and
                    // is passed to the checks as is.
                    string lsTipodocumento = string.Empty;
                    string lsDocumentoBBDD = string.Empty;

                    if (_Documento is obveVanPRESUP)
                    {
                        lsTipodocumento = "PRESUVEN";
                    }
                    else if (_Documento is obveVanDEPOSITO)
                    {
                        lsTipodocumento = "DEPOVEN";
                    }
                    else if (_Documento is obveVanPED)
                    {
                        lsTipodocumento = "PEDIVEN";
                    }
                    else if (_Documento is obveVanTPV)
                    {
                        // The tenth character of the picked number tells a till ticket ("T") from
                        // a delivery note; a number shorter than ten characters makes Substring
                        // throw.
                        if (lsDocumento.Substring(9, 1) != "T")
                            lsTipodocumento = "ALBAVEN";
                        else
                            lsTipodocumento = "TICKET";
                    }
                    else if (_Documento is obveVanFRA)
                    {
                        lsTipodocumento = "FACTUVEN";
                    }

                    //Caso especial de facturas, pues hay que cargar la letra además del documento
                    if (_oDocumento is obveVanFRA)
                    {
                        lsTipodocumento = "FACTUVEN";
                        
                        
                        //Controlamos si se cargan o no las facturas de serie con la letra
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                        {
                            // With the "wl_factser" setting on, series invoices are checked with
                            // the letter prefixed; otherwise only the bare number is checked.
                            lsDocumentoBBDD = lsLetra + lsDocumento;
                        }
                        else
                        {
                            lsDocumentoBBDD = lsDocumento;
                        }
                    }
                    else
                    {
                        // Every other type is checked with letter plus number; the load below
                        // always takes number and letter separately.
                        lsDocumentoBBDD = lsLetra + lsDocumento;
                    }

                    bool lReservaNecesariaTachada = false;

                    FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(lsTipodocumento, lsDocumentoBBDD, out lReservaNecesariaTachada);

                    // The check reports a crossed-out required reservation through the out flag;
                    // the current document is then left untouched.
                    if (lReservaNecesariaTachada)
                        return;

                    //---Cargamos en el control documento de venta los datos del documento retornado
                    _Documento._DescargarDatos();
                    _Documento._Load(lsEmpresa, lsDocumento, lsLetra);

                }

            }

        }


    }
}
