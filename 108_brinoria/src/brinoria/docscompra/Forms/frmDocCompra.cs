/*
 * Purchase-document form built on the profile-management form: `_Init` either creates a new
 * document (first parameter "AUTOMATIC") or loads an existing one from the parameters, then moves
 * focus to the lines grid once the document has a number. As controls are linked to the header, a
 * `gridArtDocCompra` gets its row-change event wired so the selected line refreshes the
 * line-dependent controls. When the closing handler is attached, closing runs the "new document"
 * button action and is cancelled if a document with number and supplier still remains. `Dispose`
 * unsubscribes the form's events once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.perfiles.Forms;

using brinoria.objetos.UserControls;

using brinoria.docscompra.UserControls;


using brinoria.@global;
using static brinoria.docscompra.DocsCompra;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra.Forms
{
    public class frmDocCompra : frmGestionPerfil
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set at the end of `Dispose` so that repeated calls return immediately instead of
        /// unsubscribing and disposing twice.
        /// </summary>
        private bool disposed;

        #region Constructor

        public frmDocCompra()
        {
            this.InitializeComponent();
            // The closing handler is attached only outside the designer and only when either
            // `_lSage50` or `_Mantener_Ejecucion` is true; otherwise the form closes without the
            // check in `frmDocCompra_FormClosing`.
            if (!this.DesignMode)
            {
                //Añadir la subscripción al evento FormClosing
                if (this._lSage50 || this._Mantener_Ejecucion)
                {
                    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDocCompra_FormClosing);
                }
            }
        }
        #endregion
        #region Inicializar y gestionar el Perfil 
        /// <summary>
        /// Inicializa el perfil cargandolo y dejandolo preparado para su consulta o edición
        /// </summary>
        /// <param name="taParams">Parametros del perfil</param>
        /// <returns>Correcto o incorrecto</returns>
        public override bool _Init(object[] taParams)
        {
            // Tipo.
            string lcTipo = string.Empty;

            // Denominación tipo.
            string lcDenominacion = string.Empty;

            // Definición código de cliente o proveedor.
            string lcCodigoClienteProveedor = string.Empty;

            #region Lanzamiento automático desde Factura

            if (taParams != null && taParams.Length != 0)
            {
                // The "AUTOMATIC" marker selects creation of a new document; any other first value
                // is treated as a key identifying an existing document to load.
                if (taParams[0].ToString() == "AUTOMATIC")
                {
                    #region Lanzamiento automático desde Factura

                    // Verificar si viene el tipo.
                    if (taParams.Length >= 2)
                    {
                        // The type comes from the second element; if it is absent or null,
                        // `lcTipo` stays empty and is passed as such to `_New`.
                        if (taParams[1] != null)
                        {
                            lcTipo = Convert.ToString(taParams[1]).Trim();
                        }
                    }

                    // Código Cliente Proveedor.
                    lcCodigoClienteProveedor = taParams[2].ToString().Trim();

                    // Fijar el documento.
                    this._Documento._Empresa = lcTipo;

                    // The delivery-note subclass receives the supplier through `_New` itself;
                    // other document kinds create the document first and then set the supplier on
                    // the header.
                    if (this is frmDocCompraAlbaran)
                    {
                        // Nuevo documento.
                        this._Documento._New(lcTipo, tcProveedor: lcCodigoClienteProveedor);
                    }
                    else
                    {
                        // Nuevo documento.
                        this._Documento._New(lcTipo);

                        // Fijar el proveedor.
                        this._Documento._Cabecera._Proveedor = lcCodigoClienteProveedor;
                    }

                    #endregion
                }
                else
                {
                    if (this is frmDocCompraAlbaran)
                    {
                        //Recuperamos el número de dígitos definidos en prodotnet y configuración.
                        int ln_wnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

                        // Each part is cut only if the string is long enough to contain it, so a
                        // short key leaves the later parts empty rather than throwing on
                        // `Substring`.
                        if ((taParams[0]).ToString().Length >= 2)
                        {
                            lcTipo = (taParams[0]).ToString().Substring(0, 2);
                        }
                        if ((taParams[0]).ToString().Length >= (2 + ln_wnDigitos))
                        {
                            lcCodigoClienteProveedor = (taParams[0]).ToString().Substring(2, ln_wnDigitos);
                        }
                        if ((taParams[0]).ToString().Length >= (2 + ln_wnDigitos + 10))
                        {
                            lcDenominacion = (taParams[0]).ToString().Substring(2 + ln_wnDigitos, 10);
                        }

                        // All three parts must be non-blank, so a truncated key leaves the
                        // document unloaded instead of loading with partial data.
                        if (!string.IsNullOrWhiteSpace(lcTipo)
                            && !string.IsNullOrWhiteSpace(lcDenominacion)
                            && !string.IsNullOrWhiteSpace(lcCodigoClienteProveedor))
                        {
                            this._Documento._Load(lcTipo, lcDenominacion, lcCodigoClienteProveedor);
                        }
                    }
                    else
                    {
                        // For non-delivery-note forms, the global "wc_empresa" value is read into
                        // `lcCodigoClienteProveedor` and passed as the first argument of `_Load`,
                        // while the whole first parameter is taken as the denomination.
                        lcCodigoClienteProveedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                        lcDenominacion = ((taParams[0]).ToString());

                        if (!string.IsNullOrWhiteSpace(lcCodigoClienteProveedor) && !string.IsNullOrWhiteSpace(lcDenominacion))
                        {
                            this._Documento._Load(lcCodigoClienteProveedor, lcDenominacion);
                        }

                    }
                }

            }
            #endregion

            #region Ponemos el foco para que se pueda navegar

            // A number is present only after a successful load or creation, so an empty form keeps
            // its default focus.
            if (!string.IsNullOrWhiteSpace(this._Documento._Numero))
            {
                this._PasarFocoGrid("_Init");
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Sobreescritura del evento _Pasar_Foco_Numero
        /// </summary>
        public override void _Pasar_Foco_Numero()
        {
            // Focus handling is skipped entirely while `_lGestion` is true.
            if (!this._lGestion)
            {
                #region Control que el documento tiene número y proveedor.

                // With both number and supplier set, navigation continues in the lines grid;
                // otherwise focus returns to the number field so the user can complete the
                // document.
                if (!string.IsNullOrWhiteSpace(this._Documento._Numero) && !string.IsNullOrWhiteSpace(this._Documento._Cabecera._Proveedor))
                {
                    this._PasarFocoGrid("_Pasar_Foco_Numero");
                }
                else
                {
                    #region Control para ponernos encima del campo número de documento.
                    ////Obtenemos control perfil del campo número de factura
                    dynamic loControlPerfil_Numero_Factura = this.Devolver_Control_Del_Perfil("txtNumDocCompra");

                    //Control que exista el contro
                    if (loControlPerfil_Numero_Factura != null &&
                        loControlPerfil_Numero_Factura.Enabled == true)
                    {
                        // The control is `dynamic`, so `_Pasar_Foco_Numero` is resolved at run
                        // time on whatever object `Devolver_Control_Del_Perfil` returned for
                        // "txtNumDocCompra".
                        loControlPerfil_Numero_Factura._Pasar_Foco_Numero();
                    }
                    #endregion

                }
                #endregion


            }
        }

        /// <summary>
        /// Añadimos los elementos individuales que necesiten un tratamiento particular a la lista de controles ligados a la cabecera del perfil
        /// </summary>
        /// <param name="toControl_Panelado">Control ligado a la cabecera</param>
        /// <param name="tcClase">Clase del control</param>
        /// <param name="toType">Tipo de control</param>
        protected override void _Nuevo_Control_Anadir_Control_Listas_Internas_Enlazar(Control toControl_Panelado, string tcClase, Type toType)
        {
            Type loType = toControl_Panelado.GetType();
            // The match is on the exact runtime type name, so only a control whose class is named
            // `gridArtDocCompra` gets the row-change subscription.
            if (loType.Name == "gridArtDocCompra")
            {
                ((gridArtDocCompra)toControl_Panelado)._RowChange += _Refrescar_Controles_Cambio_Linea_GridArtDocCompra;
            }
            // The runtime type of the control is passed on to the base method in place of the
            // `toType` argument.
            base._Nuevo_Control_Anadir_Control_Listas_Internas_Enlazar(toControl_Panelado, tcClase, loType);
        }


        #region FormClosing

        protected virtual void frmDocCompra_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this._Documento._Numero))
            {
                // The search is recursive through all child controls, so the button is found even
                // when nested in panels.
                Control[] lac_ControlBtNuevo = Controls.Find("btDocNuevoCompras", true);

                if (lac_ControlBtNuevo.Length != 0)
                {
                    ((brinoria.botones.btDocNuevoCompras)lac_ControlBtNuevo[0])._Ejecutar_Accion_BtNuevo_Click(false);

                    // If the document still has a number and a supplier after the button action,
                    // closing is cancelled and the form stays open.
                    if (!string.IsNullOrWhiteSpace(this._Documento._Numero) && !string.IsNullOrWhiteSpace(this._Documento._Cabecera._Proveedor))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        public void _Refrescar_Controles_Cambio_Linea_GridArtDocCompra(DataGridViewRow tdgvCurrentRow)
        {
            // A null row (no current row in the grid) causes no refresh.
            if (tdgvCurrentRow == null)
            {
                return;
            }

            // The cast requires the grid rows to be bound to `ewDocCompraLin` items; any other
            // bound type throws `InvalidCastException`.
            ewDocCompraLin toDocumentoLinea = (ewDocCompraLin)tdgvCurrentRow.DataBoundItem;
            this._Refrescar_Controles_Cambio_Linea_Documento(toDocumentoLinea);

        }


        #endregion


        #region ICore

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Si se está disponiendo</param>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed) return;
            if (disposing)
            {
                //Cancelar la subscripción de los eventos del gestor específicos de este formulario y documento
                this.CancelarSuscripcion_Eventos();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            this.disposed = true;
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        /// <summary>
        /// The container created here is the one disposed in `Dispose`.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmDocCompra";
            this.Location = new System.Drawing.Point(0, 0);
        }
    }
}
