/*
 * Provides a Windows Forms screen for an obveVanPRESUP document on top of frmGestionPerfil. Every
 * constructor goes through FrmDocVentaPres_Constructor, which uses a supplied document or creates
 * one. It points the document's navigation at the C_PRESUV header table joined to D_PRESUV for the
 * current company and moves to that document or to a blank one. It then loads the profile for the
 * "presuven" screen. When that load succeeds, it sets grid column behaviour and subscribes to the
 * document's header, line and footer change events. _Init runs afterwards with optional
 * parameters: "AUTOMATIC" creates a new document for a client, and any other first parameter is
 * read as series plus number and loaded.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.perfiles.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static brinoria.db.DB;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.docsven.Forms
{
    public class frmDocVentaPresupuesto : frmGestionPerfil
    {
        /// <summary>
        /// Result of frm_Perfil_Load; when false, _Init returns false at once and the constructor
        /// skips the grid setup and event subscriptions.
        /// </summary>
        private bool _lOk;
        private System.ComponentModel.IContainer components;
        
        //---------------------------------
        public frmDocVentaPresupuesto() { FrmDocVentaPres_Constructor(0); }
        /// <summary>
        /// tcPantalla is not used; _Mantener_Ejecucion is cleared before the shared constructor
        /// runs with code 0.
        /// </summary>
        public frmDocVentaPresupuesto(string tcPantalla)
        {
            _Mantener_Ejecucion = false;
            FrmDocVentaPres_Constructor(0);
        }
        public frmDocVentaPresupuesto(int tnCodigo) { FrmDocVentaPres_Constructor(tnCodigo); }
        /// <summary>
        /// The document is stored before the shared constructor so the null check there keeps it,
        /// and its company, letter and number become the starting record.
        /// </summary>
        public frmDocVentaPresupuesto(obveVanPRESUP toobveVanPRESUP)
        {
            _Documento = toobveVanPRESUP;
            this.FrmDocVentaPres_Constructor();
        }


        //---------------------------------
        /// <summary>
        /// Constructor común para ambos casos.
        /// </summary>
        private void FrmDocVentaPres_Constructor(int tnCodigo = 0)
        {
            InitializeComponent();

            Dictionary<string, object> aCamposForzar;

            if ((this._Documento == null))
            {
                this._Documento = new obveVanPRESUP(this);
            }

            // Records are keyed by company, letter and number, and navigation only sees rows of
            // the company held in the global "wc_empresa", whose value is written straight into
            // the SQL condition.
            this._Documento._Navegacion._Clave = "C.EMPRESA,C.LETRA,C.NUMERO";
            this._Documento._Navegacion._Condicion = $"C.EMPRESA='{Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))}'";
            this._Documento._Navegacion._DataBase = "";

            this._Documento._Navegacion._Tabla = $"{SQLDatabase("GESTION", "C_PRESUV")} C ";

            // The LEFT JOIN matches lines on all three key columns and still returns headers that
            // have no lines.
            this._Documento._Navegacion._Tabla +=
                $" LEFT JOIN {SQLDatabase("GESTION", "D_PRESUV")} D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.LETRA=D.LETRA ";

            aCamposForzar = new Dictionary<string, object>();
            // A blank number means no existing document, so navigation targets the current
            // company, the default letter for EW_GLOBAL._Empresa and an empty number; otherwise it
            // targets the document's own three keys.
            if (string.IsNullOrWhiteSpace(this._Documento._Numero))
            {
                aCamposForzar.Add("C.EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                aCamposForzar.Add("C.LETRA", this._Documento._Letra_Defecto(EW_GLOBAL._Empresa));
                aCamposForzar.Add("C.NUMERO", "");
            }
            else
            {
                aCamposForzar.Add("C.EMPRESA", _Documento._Empresa);
                aCamposForzar.Add("C.LETRA", _Documento._Letra);
                aCamposForzar.Add("C.NUMERO", _Documento._Numero);

            }

            this._Documento._Navegacion._GoTo(aCamposForzar, true);

            _lGestion = false;
            this._Pantalla = "presuven";

            // ********************************************
            // Hay que pasarle primero _Documento antes de llamar _Load()
            // ********************************************
            this._lOk = this.frm_Perfil_Load(tnCodigo);
            // ********************************************
            if (_lOk == true)
            {
                // The grid is looked up from the loaded profile and may be absent, hence the null
                // check.
                brinoria.docsven.UserControls.gridArtDocVenta erect = this.Devolver_Control_GridArtDoc();
                if ((erect != null))
                {
                    // Each call passes the negation of a global flag: wl_paracantidad drives
                    // Unidades, wl_paraprecio the four price columns and wl_paradtos the six
                    // discount columns, so a flag set to true passes false.
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Unidades, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Precio, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.PrecioIVA, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.PrecioDivisa, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.PrecioDivisaIVA, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Dto1, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Dto2, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Dto3, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Dto4, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Dto5, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos"))));
                    erect._NoParar(brinoria.docsven.UserControls.gridArtDocVenta.NomColsArtDocVenta.Dto6, !(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos"))));
                }
                // The cast holds because the constructors only ever store an obveVanPRESUP in
                // _Documento.
                obveVanPRESUP doc = (obveVanPRESUP)this._Documento;
                doc._Event_Camps_Cab_Presup_Change += new obveVanPRESUP._Event_Camps_Cab_Presup_Change_Handler(this._Events_DocVen__Event_Camps_Cab_Presup_Change);
                doc._Event_Camps_Lin_Presup_Change += new obveVanPRESUP._Event_Camps_Lin_Presup_Change_Handler(this._Events_DocVen__Event_Camps_Lin_Presup_Change);
                doc._Event_Camps_Pie_Presup_Change += new obveVanPRESUP._Event_Camps_Pie_Presup_Change_Handler(this._Events_DocVen__Event_Camps_Pie_Presup_Change);
            }
        }

        /// <summary>
        /// Removes the same three handlers added in the constructor before the base class runs its
        /// own unsubscription; a new delegate to the same instance method matches the one that was
        /// added.
        /// </summary>
        protected override void CancelarSuscripcion_Eventos()
        {
            obveVanPRESUP doc = (obveVanPRESUP)this._Documento;
            doc._Event_Camps_Cab_Presup_Change -= new obveVanPRESUP._Event_Camps_Cab_Presup_Change_Handler(this._Events_DocVen__Event_Camps_Cab_Presup_Change);
            doc._Event_Camps_Lin_Presup_Change -= new obveVanPRESUP._Event_Camps_Lin_Presup_Change_Handler(this._Events_DocVen__Event_Camps_Lin_Presup_Change);
            doc._Event_Camps_Pie_Presup_Change -= new obveVanPRESUP._Event_Camps_Pie_Presup_Change_Handler(this._Events_DocVen__Event_Camps_Pie_Presup_Change);
            base.CancelarSuscripcion_Eventos();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void _Events_DocVen__Event_Camps_Cab_Presup_Change(CampsDocVentaCab teCampo, ewCampo toewCampo)
        {
            // No lo borro por si alguna vez se hace un control personalizado para este campo.
            if (teCampo == CampsDocVentaCab.EntregaPedido)
            {
                // The search is recursive through child controls, and only the first match is
                // refreshed, on the assumption that it is a txtFechaEntrega.
                string fieldName = "txtFechaEntrega";
                var ctrls = Controls.Find(fieldName, true);
                if (ctrls.Length > 0)
                {
                    ((brinoria.objetos.txtFechaEntrega)ctrls[0])._Refresh();
                }
            }
        }

        private void _Events_DocVen__Event_Camps_Lin_Presup_Change(CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo)
        {

        }

        private void _Events_DocVen__Event_Camps_Pie_Presup_Change(CampsDocVentaPie teCampo, ewCampo toewCampo)
        {

        }

        protected override void _Cargar_Pantallas_Inicio()
        {

        }

        /// <summary>
        /// Creates a new document for the current company through _New. On success, the client is
        /// set from the second parameter, trimmed, or left empty when that parameter is missing or
        /// null, and focus moves to the grid once a number has been assigned. On failure, any error
        /// message is shown, the form closes and false is returned. For example, {"AUTOMATIC", "
        /// C001 "} gives client "C001".
        /// </summary>
        private bool DocumentoAutomatico(object[] taParams)
        {
            string lcEmpresa = "";
            string lcCliente = "";

            lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            this._Documento._Empresa = lcEmpresa;
            if ((this._Documento._New(lcEmpresa)))
            {
                if (taParams.Length >= 2 && taParams[1] != null)
                {
                    lcCliente = taParams[1].ToString().Trim();
                }
                this._Documento._Cabecera._Cliente = lcCliente;

                if (!string.IsNullOrWhiteSpace(this._Documento._Numero))
                {
                    this._PasarFocoGrid("_Init");
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(this._Documento._Mensaje_Error))
                {
                    _MessageBox(this._Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                this.Close();
                return false;
            }

            return true;
        }

        public override bool _Init(object[] taParams)
        {
            if ((this._lOk == false)) { return false; }

            bool lbOk = true;
            string lcEmpresa = "", lcPresupuesto = "", lcSerie = "";

            // *******************************************************************
            // Ejecutamos si viene algún parámetro:
            // Convertir Automaticamente todo un Presupuesto a un Documento
            // *******************************************************************
            if ((taParams != null))
            {
                // A null or empty parameter array loads nothing and returns true.
                if (taParams.Length != 0)
                {
                    lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                    if (taParams.Length >= 1)
                    {
                        // The match is exact and case-sensitive, so any other text is treated as a
                        // document reference.
                        if (taParams[0].ToString() == "AUTOMATIC")
                        {
                            return DocumentoAutomatico(taParams);
                        }
                    }

                    if (taParams.Length >= 1 && taParams[0] != null)
                    {
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                        {
                            // With serial invoicing on, the first two characters of the parameter
                            // are the series and the rest is the number, right-aligned to 10
                            // characters; "A1 25" gives series "A1" and number "        25". A
                            // parameter shorter than two characters gives a blank number, so
                            // nothing is loaded.
                            lcSerie = taParams[0].ToString().PadRight(2).Substring(0, 2);
                            lcPresupuesto = taParams[0].ToString().PadRight(2).Substring(2).Trim().PadLeft(10);
                        }
                        else
                        {
                            // Without serial invoicing, the series is two spaces and the whole
                            // trimmed parameter is the number, right-aligned to 10 characters:
                            // "25" becomes "        25".
                            lcSerie = new string(' ', 2);
                            lcPresupuesto = taParams[0].ToString().Trim().PadLeft(10);
                        }
                    }

                    // An empty number padded to 10 characters is all spaces, so this check also
                    // covers a serial parameter that carries only the series.
                    if (!string.IsNullOrWhiteSpace(lcPresupuesto))
                    {
                        // Arguments go in the order company, number, series; the result is not
                        // checked, so _Init still returns true if the document is not found.
                        this._Documento._Load(lcEmpresa, lcPresupuesto, lcSerie);
                    }
                }
            }

            return lbOk;
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // components can be null because InitializeComponent never creates it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Only resizes the inherited cmbPerfil and sets the form's scaling, size and name; the
        /// rest of the layout comes from the base form and the loaded profile.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // cmbPerfil
            // 
            this.cmbPerfil.Size = new System.Drawing.Size(292, 24);
            // 
            // frmDocVentaPresupuesto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1344, 865);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmDocVentaPresupuesto";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
