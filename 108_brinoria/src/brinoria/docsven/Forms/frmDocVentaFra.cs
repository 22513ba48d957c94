using brinoria.db;
using brinoria.docsven.UserControls;
using brinoria.ewbase;
using brinoria.perfiles.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven.Forms
{
    /// <summary>
    /// Descripcion resumida de frmDocVentaFra.
    /// </summary>
    public class frmDocVentaFra : frmDocVentaTpv
    {
        #region Variables privadas

        private ewBonotera _oBotonera;
        private Dictionary<Control, int> _dicBotonesReposicionados = new Dictionary<Control, int>();
        private System.ComponentModel.IContainer components;

        #endregion
        public frmDocVentaFra()
            : base()
        {
        }



        public frmDocVentaFra(int tnCodigo)
            : base(tnCodigo)
        {
        }

        public frmDocVentaFra(String tcPantalla)
            : base(tcPantalla)
        {
        }

        public frmDocVentaFra(obveVanFRA toobveVanFRA) : base(toobveVanFRA)
        {
        }

        #region Métodos protegidos


        #region Métodos Virtuales

        /// <summary>
        /// Método que dimensiona la pantalla y ajusta sus controles
        /// </summary>
        /// <param name="tcTipo"></param>
        /// <param name="tlGestion"></param>
        /// <param name="tnAncho"></param>
        /// <param name="tnAlto"></param>
        /// <param name="tlResizeProperties"></param>
        protected override void ScaleControls(string tcTipo = "", bool tlGestion = false, int tnAncho = 0, int tnAlto = 0, bool tlResizeProperties = false)
        {
            base.ScaleControls(tcTipo, tlGestion, tnAncho, tnAlto, tlResizeProperties);
            // Called after base scaling so that the shift applies to the final, scaled positions.
            reposicionarBotonesFilaSuperior(false);
        }

        /// <summary>
        /// Preparar para la navegacion por grid
        /// </summary>
        protected override void _ConfigurarPropiedadesNavegacion() //Preparar para la navegacion por grid
        {
            this._oBotonera = this._Documento._Navegacion;
            if (System.Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Factser")) && System.Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                // When both wl_Factser and wl_Serfact are on, the series prefix (the first two
                // characters of FACTURA) becomes part of the sort key, so browsing groups invoices
                // by series.
                this._Documento._Navegacion._Clave = "C.EMPRESA,Left(C.FACTURA;2),C.FACTURA";
            }
            else
            {
                this._Documento._Navegacion._Clave = "C.EMPRESA,C.FACTURA";
            }
            this._Documento._Navegacion._Condicion = this.Condicion_Navegacion();
            this._Documento._Navegacion._DataBase = "";
            // The join to D_ALBVEN can repeat a header row once for each of its lines.
            String lcTabla = DB.SQLDatabase("GESTION", "C_ALBVEN") + " C ";
            lcTabla = lcTabla + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.LETRA=D.LETRA ";
            this._Documento._Navegacion._Tabla = lcTabla;
            // The handler has to be attached before _GoTo, so the first positioning already goes
            // through the condition refresh.
            this._oBotonera._ValorActual_Change_Before += this._oBotonera__ValorActual_Change_Before;

            Dictionary<String, Object> loElementos = new Dictionary<String, Object>();
            loElementos.Add("C.EMPRESA", Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")));

            if (this._Documento != null && !String.IsNullOrWhiteSpace(this._Documento._Cabecera._Factura))
            {
                if (System.Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Factser")))
                {
                    // Assumes Factura holds at least two characters. Substring(0, 2) throws on a
                    // one-character value.
                    loElementos.Add("LEFT(C.FACTURA,2)", this._Documento._Cabecera._Factura.Substring(0, 2));
                }
                loElementos.Add("C.FACTURA", this._Documento._Cabecera._Factura);
            }

            // Positions on the current company and, when a document is already loaded, on its
            // invoice. Otherwise only the company key is given.
            this._oBotonera._GoTo(loElementos, false, true);


        }

        /// <summary>
        /// Definir aquello que ocurre antes de realizar el cambio de contenido de todos los campos de los paneles.
        /// Gestión de Documentos (antecede a la de registros)
        /// 
        /// </summary>
        protected override void _Definir_Eventos_Documento()
        {
            reposicionarBotonesFilaSuperior(true);
        }

        /// <summary>
        /// Cancelar aquello que ocurre antes de realizar el cambio de contenido de todos los campos de los paneles.
        /// Gestión de Documentos (antecede a la de registros)
        /// </summary>
        protected override void _Cancelar_Eventos_Documento()
        {
        }

        /// <summary>
        /// Definir el documento a gestionar
        /// </summary>
        protected override void _Definir_Documento()     //Función para definir el documento a gestionar
        {
            // Keeps a document that was passed in through the constructor and creates one only
            // when none exists.
            if (this._Documento == null)
            {
                this._Documento = new obveVanFRA(this);
            }
            this._Pantalla = "VERFACT";
        }

        /// <summary>
        /// Asigna la letra por defecto a partir de las variables empresa y caja
        /// </summary>
        protected override void _Asignar_Letra_Defecto()
        {
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_factser")))
            {
                // Searches the whole control tree and takes the first match. The tcTipo argument
                // is ignored.
                txtFacturaDoc loFactura = this.Devolver_Control_txtFacturaDoc("");
                if (loFactura != null)
                {
                    loFactura._LetraDefecto(this._LetraDefecto);
                }
            }
        }

        /// <summary>
        /// Cargar documento
        /// </summary>
        /// <param name="taParams"></param>
        /// <returns></returns>
        public override bool _Init(params object[] taParams)     //Cargar documentos
        {
            bool llOk = true;

            String lcEmpresa = "";
            String lcAnotaciones = "";
            lcEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
            // ToString() is called on taParams[0] with no null check, so a null first argument
            // throws here.
            if (taParams != null && taParams.Length >= 1 && !String.IsNullOrWhiteSpace(taParams[0].ToString()))
            {
                // The key is padded on the left to 10 characters, so " 12" becomes "        12".
                // Loading only happens when both the company and the key are non-blank. Otherwise
                // the method returns true without loading anything.
                lcAnotaciones = taParams[0].ToString().Trim().PadLeft(10, ' ');
            }
            if (!String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcAnotaciones))
            {
                llOk = this._Documento._Load(lcEmpresa, lcAnotaciones);
            }
            return llOk;
        }

        /// <summary>
        /// Cargar las Pantallas del Documento que corrresponda
        /// </summary>
        protected override void _Cargar_Pantallas_Inicio()
        {
        }

        /// <summary>
        /// Preparar la navegacion por los paneles.
        /// </summary>
        public override void _Pasar_Foco_Numero()
        {
            Control loControl = null;

            // Focus is only moved in consultation mode (_lGestion false) and only when the invoice
            // control is enabled.
            if (!this._lGestion)
            {
                loControl = Devolver_Control_Del_Perfil("txtFacturaDoc");
                if (loControl != null)
                {
                    if (loControl.Enabled)
                    {
                        ((txtFacturaDoc)loControl)._Pasar_Foco_Numero();
                    }
                }
            }
        }

        #endregion Métodos Virtuales

        /// <summary>
        /// Devuelve si debe ser un formulario de solo consulta o no.
        /// </summary>         
        /// <returns></returns>
        public override Boolean _Controles_En_Formulario_De_Solo_Lectura()
        {
            // The form is read-only when there is no document, no number, or the document itself
            // is read-only. Only when none of these hold is Asi checked, and only that second
            // check sets _ReadOnlyAlbaranFacturado to true.
            bool tlOk = this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Numero) || this._Documento._Solo_Lectura;

            if (!tlOk)
            {
                tlOk = this._Documento == null || !string.IsNullOrWhiteSpace(this._Documento._Asi);
                this._ReadOnlyAlbaranFacturado = tlOk;
            }
            else
            {
                // Clears the flag so a value left over from a previously loaded invoice does not
                // carry into this one.
                this._ReadOnlyAlbaranFacturado = false;
            }
            return tlOk;      
        }

        #endregion Métodos protegidos

        #region Métodos privados

        /// <summary>
        /// Previo a un GoTo
        /// </summary>
        /// <param name="tlOk"></param>
        private void _oBotonera__ValorActual_Change_Before(ref Boolean tlOk)
        {
            // Another handler has already cancelled the move, so the condition is left as it is.
            if (tlOk == false) //No realiza las siguientes tareas
            {
                return;
            }
            // Rebuilds the condition before every move so that it reads wc_empresa at that moment
            // and never a company that was stored earlier.
            this._Documento._Navegacion._Condicion = this.Condicion_Navegacion();
        }

        /// <summary>
        /// Reposiciona los botones de la barra secundaria de la ficha.
        /// </summary>
        /// <param name="tlCargaFormulario">Si el método valor corresponde a si estamos o no en el evento principal de gestión _Definir_Eventos_Documento</param>
        private void reposicionarBotonesFilaSuperior(bool tlCargaFormulario)
        {
            // Solo se reposiciona si no estamos en el modo SNW
            if (!(System.Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_einvoice"))))
            {
                // Solo se reposiciona si no está cargado GestDoc o si estamos o no en el evento principal de gestión del Documento (_Definir_Eventos_Documento)
                if (!CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("GESTDOC") || !tlCargaFormulario)
                {
                    // When e-invoice sending is off, the send button is hidden and each of the
                    // listed buttons is shifted left by its width to close the gap. A button is
                    // shifted again only after scaling has put it back at its profile position.
                    CallaBex.S50.SageNetwork.Visual.UserControls.btEnviarFacturaSNW btenviar = (CallaBex.S50.SageNetwork.Visual.UserControls.btEnviarFacturaSNW)(object)this._FindControl("btEnviarFacturaSNW");
                    if (btenviar != null)
                    {
                        btenviar.Visible = false;
                        int TamanioBotonAEliminar = btenviar.Width;

                        Control ctrControl;
                        ctrControl = this._FindControl("btVerAsiento");
                        if (ctrControl != null)
                        {
                            desplazarBoton(ctrControl, TamanioBotonAEliminar);
                        }

                        ctrControl = this._FindControl("btFacturasCliente");
                        if (ctrControl != null)
                        {
                            desplazarBoton(ctrControl, TamanioBotonAEliminar);
                        }

                        ctrControl = this._FindControl("ewBotonOpciones1");
                        if (ctrControl != null)
                        {
                            desplazarBoton(ctrControl, TamanioBotonAEliminar);
                        }

                        ctrControl = this._FindControl("BtSeriesLotes");
                        if (ctrControl != null)
                        {
                            desplazarBoton(ctrControl, TamanioBotonAEliminar);
                        }

                        ctrControl = this._FindControl("btCobrosFra");
                        if (ctrControl != null)
                        {
                            desplazarBoton(ctrControl, TamanioBotonAEliminar);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shifts the button left by tnAncho, unless it still stands where the last shift left it.
        /// </summary>
        private void desplazarBoton(Control toControl, int tnAncho)
        {
            int lnLeft;
            if (_dicBotonesReposicionados.TryGetValue(toControl, out lnLeft) && toControl.Left == lnLeft)
            {
                return;
            }
            toControl.Left -= tnAncho;
            _dicBotonesReposicionados[toControl] = toControl.Left;
        }

        private String Condicion_Navegacion()
        {

            String lcEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));

            // Browses only rows that belong to the current company and either already carry an Asi
            // value or have a non-blank Factura that is not 'ALBARAN'. Factura values starting
            // with 'T' or 'V' pass only when their trimmed length is exactly 10.
            return " C.Empresa = " + DB.SQLString(lcEmpresa, 0, ' ') + " AND (c.Asi<>''  OR (c.Asi='' AND C.Factura<>'' AND (LEFT(C.Factura,1)<>'T' AND LEFT(C.Factura,1)<>'V' AND C.Factura<>'ALBARAN' OR ((LEFT(C.Factura,1)='T' OR LEFT(C.Factura,1)='V') AND LEN(RTRIM(LTRIM(C.Factura))) = 10))))";

        }

        private void frmDocVentaFra_Shown(object sender, EventArgs e)
        {
            // Focus is set on Shown because, before the form is visible, a focus call does not
            // take effect.
            this._Pasar_Foco_Numero();
        }

        /// <summary>
        /// Devuelve un control
        /// </summary>
        /// <param name="tcTipo"></param>
        /// <returns></returns>
        protected txtFacturaDoc Devolver_Control_txtFacturaDoc(String tcTipo)
        {
            Control[] laTexto = null;
            txtFacturaDoc loTexto = null;

            laTexto = this.Controls.Find("txtFacturaDoc", true);
            if (laTexto.Length != 0)
            {
                loTexto = (txtFacturaDoc)laTexto[0];

            }
            return loTexto;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmDocVentaFra";
            this.Name = "frmDocVentaFra";
        }

        #endregion Métodos privados
    }
}
