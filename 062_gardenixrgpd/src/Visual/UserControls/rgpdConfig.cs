/*
 * A WinForms tab control edits an ExtensionMantenimientoEmpresa object: the delegate's personal
 * and address data, observations, four communication templates and two flags for managing clients
 * and suppliers from the accounting record. The constructors that take a business object build the
 * designer layout, then prune tabs and fill the document-folder paths. Next they read the group
 * code and hook the postal-code events, and finally call _Binding, which adds two-way data
 * bindings or refreshes existing ones. The postal-code handlers write city and province into the
 * business object and then re-read the bound text boxes, because those values change in code
 * rather than through the controls.
 */
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using gardenix.rgpd.Negocio.Mantes;
using gardenix.rgpd.Negocio;
using brinoria.txtbox.Clases;

namespace gardenix.rgpd.Visual.UserControls
{
    /// <summary>
    /// Usercontrol de configuración de la extensión del mantenimiento de empresas
    /// </summary>
    public class rgpdConfig : UserControl, ITabMante
    {
        /// <summary>
        /// Backing field for _Negocio; it stays null until a constructor assigns it or the getter
        /// first creates it.
        /// </summary>
        private ExtensionMantenimientoEmpresa _oNegocio;
        private IContainer components;
        private ewlabel ewlabelNombrergpd;
        private ewtextbox ewtextboxNombrergpd;
        private ewlabel ewlabelRazon_Socialrgpd;
        private ewtextbox ewtextboxRazon_Socialrgpd;
        private ewlabel ewlabelCargorgpd;
        private ewtextbox ewtextboxCargorgpd;
        private ewlabel ewlabelCifrgpd;
        private ewlabel ewlabelDireccionrgpd;
        private ewtextbox ewtextboxDireccionrgpd;
        private ewlabel ewlabelCodpostrgpd;
        private ewlabel ewlabelPoblacionrgpd;
        private ewtextbox ewtextboxPoblacionrgpd;
        private ewlabel ewlabelProvinciargpd;
        private ewtextbox ewtextboxProvinciargpd;
        private ewlabel ewlabelPaisrgpd;
        private ewlabel ewlabelTelefonorgpd;
        private ewtextbox ewtextboxTelefonorgpd;
        private ewlabel ewlabelMovilrgpd;
        private ewtextbox ewtextboxMovilrgpd;
        private ewlabel ewlabelEmailrgpd;
        private ewlabel ewlabelWebrgpd;
        private ewlabel ewlabelObservargpd;
        private ewtabcontrol tpPrincipal;
        private TabPage tpResponsable;
        private TabPage tpGestDoc;
        private ewtabcontrol tpDatosResponsable;
        private TabPage tpPersona;
        private TabPage tpDireccion;
        private TabPage tpObservaciones;
        private txtWeb ewtextboxWebrgpd;
        private txtEmail ewtextboxEmailrgpd;
        private txtCodPos ewtextboxCodpostrgpd;
        private ewTxtCIF ewtextboxCifrgpd;
        private txtPaises ewtextboxPaisrgpd;
        private TabPage tabPage1;
        private ewlabel ewlabel1;
        private txtPlantillaComunicado txtPlantillaSupresion;
        private ewlabel ewlabel4;
        private txtPlantillaComunicado txtPlantillaRecogidaDatos;
        private ewlabel ewlabel3;
        private txtPlantillaComunicado txtPlantillaPortabilidad;
        private ewlabel ewlabel2;
        private txtPlantillaComunicado txtPlantillaAcceso;
        /// <summary>
        /// Set by obtenerGrupoActual to the main group code derived from the common database name.
        /// </summary>
        private string _grupoActual = "";
        private TabPage tpDocumentos;
        private ewPanelTitulo ewPanelTituloRutas;
        private ewtextbox txtRutaDocumentos;
        private ewtablelayoutpanel ewTableRutasGestdoc;
        private ewPanelTitulo ewPanelTituloRutasGestdoc;
        private ewlabel lblSolicitudes;
        private ewlabel lblSupresion;
        private ewlabel lblDerecho;
        private ewtextbox txtCarpetaDerecho;
        private ewtextbox txtCarpetaSolicitudes;
        private ewtextbox txtCarpetaSupresion;
        private ewbutton btDerecho;
        private ewbutton btSupresion;
        private ewbutton btCarpetaSolicitudes;
        private ewlabel lblRutaDocumentos;
        private TabPage tpConfiguracionEntidades;
        private ewlabel lblGestionEntidades;
        private ewcheckbox chkGestionProveedoresPorCuentas;
        private ewPanelTitulo TituloGestionEntidades;
        private ewtablelayoutpanel _oTableConfigEntidades;
        private ewcheckbox chkGestionClientesPorCuentas;
        private ewtablelayoutpanel tableControl;
        private ewpanel panelAviso;
        private ewlabel lblAvisoGrupo;
        private ewtablelayoutpanel _oTablePlantillas;
        private ewPanelTitulo TituloPlantillas;
        private ewtextbox ewtextboxObservargpd;

        #region Propiedades

        /// <summary>
        /// The getter creates an empty ExtensionMantenimientoEmpresa when none is set, so the
        /// bindings in _Binding always get a non-null source. Assigning null only defers creation
        /// of a fresh object until the next get.
        /// </summary>
        public ExtensionMantenimientoEmpresa _Negocio
        {
            get 
            {
                if (_oNegocio == null)
                    _oNegocio = new ExtensionMantenimientoEmpresa();
                return _oNegocio;
            }
            set { _oNegocio = value; }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Builds only the layout and the group code. It sets no Dock, adds no bindings, attaches
        /// no postal-code handlers and leaves every tab in place.
        /// </summary>
        public rgpdConfig()
        {
            InitializeComponent();
            obtenerGrupoActual();
        }

        /// <summary>
        /// _Binding runs last so that it binds to the business object assigned above. The handlers
        /// are attached only after InitializeComponent has created ewtextboxCodpostrgpd.
        /// </summary>
        public rgpdConfig(ExtensionMantenimientoEmpresa toNegocio)
        {
            InitializeComponent();
            _Negocio = toNegocio;
            Dock = DockStyle.Fill;
            determinarVisibilidadTabpages();
            obtenerDatosDeCarpetas();
            obtenerGrupoActual();
            ewtextboxCodpostrgpd._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(ewtextboxCodpostrgpd__Codigo_Cambiado);
            ewtextboxCodpostrgpd._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(ewtextboxCodpostrgpd__CodigoDiccionario_Establecido);
            _Binding();
        }

        public rgpdConfig(_ExtensionMante toNegocio)
        {
            InitializeComponent();
            // With `as`, an argument that is not an ExtensionMantenimientoEmpresa becomes null,
            // and the getter then supplies a new empty object instead of the one passed in.
            _Negocio = toNegocio as ExtensionMantenimientoEmpresa;
            Dock = DockStyle.Fill;
            determinarVisibilidadTabpages();
            obtenerDatosDeCarpetas();
            obtenerGrupoActual();
            ewtextboxCodpostrgpd._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(ewtextboxCodpostrgpd__Codigo_Cambiado);
            ewtextboxCodpostrgpd._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(ewtextboxCodpostrgpd__CodigoDiccionario_Establecido);
            _Binding();
        }

        private void obtenerGrupoActual()
        {
            // Substring(4, 4) takes characters five to eight of the trimmed name, so "ABCDEFGHIJ"
            // yields "EFGH". A trimmed name shorter than eight characters makes Substring throw
            // ArgumentOutOfRangeException.
            _grupoActual = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));

            accesoDatosOtrosGrupos();
        }

        /// <summary>
        /// Reads the document-management folder tree and shows three paths, each made from the root
        /// folder's name and a child folder picked by its _IdRgpd. The value 20 feeds the
        /// Solicitudes box, 30 the Supresion box and 40 the Derecho box.
        /// </summary>
        private void obtenerDatosDeCarpetas()
        {
            GestorCarpetas oCarpetas = new GestorCarpetas(RgpdGestdocOperation._GestdocManager);
            
            // An empty folder list leaves the boxes blank and the buttons visible.
            if (oCarpetas._Carpetas.Count > 0)
            {
                // FirstOrDefault with ?. gives null instead of throwing when no folder matches,
                // and the null check below relies on that.
                string strRaiz = oCarpetas._Carpetas.Where(loEle => loEle._IsRoot()).FirstOrDefault()?._Nombre;
                string strSolicitudes = oCarpetas._Carpetas.Where(loEle => loEle._IdRgpd == 20).FirstOrDefault()?._Nombre;
                string strSupresion = oCarpetas._Carpetas.Where(loEle => loEle._IdRgpd == 30).FirstOrDefault()?._Nombre;
                string strDerecho = oCarpetas._Carpetas.Where(loEle => loEle._IdRgpd == 40).FirstOrDefault()?._Nombre;
                // If any of these folders is missing, the boxes stay empty and the buttons visible.
                if (strRaiz == null || strSolicitudes == null || strSupresion == null || strDerecho == null)
                    return;
                // Path.Combine joins with the platform separator, so a root "R" and a folder "S"
                // give "R\S" on Windows.
                txtCarpetaSolicitudes.Text = Path.Combine(strRaiz, strSolicitudes);
                txtCarpetaSupresion.Text = Path.Combine(strRaiz, strSupresion);
                txtCarpetaDerecho.Text = Path.Combine(strRaiz, strDerecho);

                // The three "..." buttons are hidden only when every path was resolved.
                btCarpetaSolicitudes.Visible = false;
                btDerecho.Visible = false;
                btSupresion.Visible = false;
            }
        }


        /// <summary>
        /// Safe to call repeatedly. The first call adds each binding, and later calls re-read
        /// values from _Negocio, so reassigning _Negocio's contents and calling this again
        /// refreshes the screen.
        /// </summary>
        public void _Binding()
        {
            // Copied as plain text rather than bound, so it changes only when _Binding runs again.
            txtRutaDocumentos.Text = RgpdConfig._RutaDocumentos;

            BindearControlPropiedad(ewtextboxNombrergpd, "Text", "_Nombre");
            BindearControlPropiedad(ewtextboxRazon_Socialrgpd, "Text", "_Razon_Social");
            BindearControlPropiedad(ewtextboxCargorgpd, "Text", "_Cargo");
            BindearControlPropiedad(ewtextboxCifrgpd, "Text", "_Cif");
            BindearControlPropiedad(ewtextboxDireccionrgpd, "Text", "_Direccion");
            BindearControlPropiedad(ewtextboxCodpostrgpd, "_Codigo", "_Codpost");
            BindearControlPropiedad(ewtextboxPoblacionrgpd, "Text", "_Poblacion");
            BindearControlPropiedad(ewtextboxProvinciargpd, "Text", "_Provincia");
            BindearControlPropiedad(ewtextboxPaisrgpd, "_Codigo", "_Pais");
            BindearControlPropiedad(ewtextboxTelefonorgpd, "Text", "_Telefono");
            BindearControlPropiedad(ewtextboxMovilrgpd, "Text", "_Movil");
            // On the email control the bound control property is "_Web", the same name the web
            // control uses, and it maps to the business property _Email.
            BindearControlPropiedad(ewtextboxEmailrgpd, "_Web", "_Email");
            BindearControlPropiedad(ewtextboxWebrgpd, "_Web", "_Web");
            BindearControlPropiedad(ewtextboxObservargpd, "Text", "_Observa");
            BindearControlPropiedad(chkGestionClientesPorCuentas, "Checked", "_GestionarClientesPorContabilidad");
            BindearControlPropiedad(chkGestionProveedoresPorCuentas, "Checked", "_GestionarProveedoresPorContabilidad");

            // The four template blocks repeat BindearControlPropiedad's logic inline for the
            // "_Codigo" property of each txtPlantillaComunicado.
            if (txtPlantillaAcceso.DataBindings["_Codigo"] != null)
                txtPlantillaAcceso.DataBindings[0].ReadValue();
            else
                txtPlantillaAcceso.DataBindings.Add("_Codigo", _Negocio, "_PlantillaAcceso", true);

            if (txtPlantillaPortabilidad.DataBindings["_Codigo"] != null)
                txtPlantillaPortabilidad.DataBindings[0].ReadValue();
            else
                txtPlantillaPortabilidad.DataBindings.Add("_Codigo", _Negocio, "_PlantillaPortabilidad", true);

            if (txtPlantillaSupresion.DataBindings["_Codigo"] != null)
                txtPlantillaSupresion.DataBindings[0].ReadValue();
            else
                txtPlantillaSupresion.DataBindings.Add("_Codigo", _Negocio, "_PlantillaSupresion", true);

            if (txtPlantillaRecogidaDatos.DataBindings["_Codigo"] != null)
                txtPlantillaRecogidaDatos.DataBindings[0].ReadValue();
            else
                txtPlantillaRecogidaDatos.DataBindings.Add("_Codigo", _Negocio, "_PlantillaRecogidaDatos", true);

            accesoDatosOtrosGrupos();
        }

        /// <summary>
        /// Takes no condition: it always shows the tab control and hides the group warning panel,
        /// whichever group is current.
        /// </summary>
        private void accesoDatosOtrosGrupos()
        {
            tpPrincipal.Visible = true;
            panelAviso.Visible = false;
        }

        /// <summary>
        /// A binding's default update mode writes the control value back to _Negocio on validation.
        /// On a repeated call, ReadValue refreshes DataBindings[0], which is the binding added here
        /// as long as each control has only this one.
        /// </summary>
        protected void BindearControlPropiedad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            if (toControl.DataBindings[tcPropiedadControl] != null)
                toControl.DataBindings[0].ReadValue();
            else
                toControl.DataBindings.Add(tcPropiedadControl, this._Negocio, tcPropiedadNegocio, true);
        }

        /// <summary>
        /// Standard text boxes use ReadOnly, the composite code and template controls use
        /// _ReadOnly, and the check boxes are disabled instead. The folder-path boxes are read-only
        /// from the designer and are not touched here.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            accesoDatosOtrosGrupos();

            ewtextboxNombrergpd.ReadOnly = tlReadOnly;
            ewtextboxRazon_Socialrgpd.ReadOnly = tlReadOnly;
            ewtextboxCargorgpd.ReadOnly = tlReadOnly;
            ewtextboxCifrgpd.ReadOnly = tlReadOnly;
            ewtextboxDireccionrgpd.ReadOnly = tlReadOnly;
            ewtextboxCodpostrgpd._ReadOnly = tlReadOnly;
            ewtextboxPoblacionrgpd.ReadOnly = tlReadOnly;
            ewtextboxProvinciargpd.ReadOnly = tlReadOnly;
            ewtextboxPaisrgpd._ReadOnly = tlReadOnly;
            ewtextboxTelefonorgpd.ReadOnly = tlReadOnly;
            ewtextboxMovilrgpd.ReadOnly = tlReadOnly;
            ewtextboxEmailrgpd._ReadOnly = tlReadOnly;
            ewtextboxWebrgpd._ReadOnly = tlReadOnly;
            ewtextboxObservargpd.ReadOnly = tlReadOnly;
            txtPlantillaAcceso._ReadOnly = tlReadOnly;
            txtPlantillaPortabilidad._ReadOnly = tlReadOnly;
            txtPlantillaSupresion._ReadOnly = tlReadOnly;
            txtPlantillaRecogidaDatos._ReadOnly = tlReadOnly;
            chkGestionClientesPorCuentas.Enabled = !tlReadOnly;
            chkGestionProveedoresPorCuentas.Enabled = !tlReadOnly;            
        }

        #endregion

        #region ITabMante Members
        /// <summary>
        /// Part of ITabMante; the host assigns it, and the code here never reads it.
        /// </summary>
        public ewMante _ewMante { get; set; }

        #endregion

        #region Eventos

        private void ewtextboxCodpostrgpd__Codigo_Cambiado()
        {
            CPostal oCPostal = new CPostal(ewtextboxCodpostrgpd._Codigo, "00000");

            if (oCPostal._Estado == ewMante._EstadosMantenimiento.Todo)
            {
                _Negocio._Poblacion = oCPostal._Poblacion;
                // The Count checks skip the refresh for an unbound box instead of throwing on
                // DataBindings[0].
                if (ewtextboxPoblacionrgpd.DataBindings.Count > 0) ewtextboxPoblacionrgpd.DataBindings[0].ReadValue();

                _Negocio._Provincia = oCPostal._Provincia;
                if (ewtextboxProvinciargpd.DataBindings.Count > 0) ewtextboxProvinciargpd.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Runs when the postal-code control sets its dictionary. The code, city and province are
        /// read from the "codigo", "poblacion" and "provincia" entries. A null entry makes ToString
        /// throw NullReferenceException.
        /// </summary>
        private void ewtextboxCodpostrgpd__CodigoDiccionario_Establecido()
        {
            //Stuff the property object with the dictionary
            _Negocio._Codpost = ewtextboxCodpostrgpd._CodigosDiccionario["codigo"].ToString();
            // The postal-code box is refreshed too, because _Codpost was written straight into the
            // business object.
            if (ewtextboxCodpostrgpd.DataBindings.Count > 0) ewtextboxCodpostrgpd.DataBindings[0].ReadValue();

            _Negocio._Poblacion = ewtextboxCodpostrgpd._CodigosDiccionario["poblacion"].ToString();
            if (ewtextboxPoblacionrgpd.DataBindings.Count > 0) ewtextboxPoblacionrgpd.DataBindings[0].ReadValue();

            _Negocio._Provincia = ewtextboxCodpostrgpd._CodigosDiccionario["provincia"].ToString();
            if (ewtextboxProvinciargpd.DataBindings.Count > 0) ewtextboxProvinciargpd.DataBindings[0].ReadValue();
        }
        #endregion

        /// <summary>
        /// Removes the document-management tab when the "GESTDOC" add-on is not loaded. It always
        /// removes the Documentos tab. The Contains checks keep a repeated call from failing.
        /// </summary>
        private void determinarVisibilidadTabpages()
        {
            if (!CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("GESTDOC") && tpPrincipal.TabPages.Contains(tpGestDoc))
                tpPrincipal.TabPages.Remove(tpGestDoc);
            if (tpPrincipal.TabPages.Contains(tpDocumentos))
                tpPrincipal.TabPages.Remove(tpDocumentos);
        }
        #region Codigo generado por el diseñador
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed explicitly, and only when disposing is true.
            // The base call releases the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rgpdConfig));
            this.lblRutaDocumentos = new brinoria.objetos.ewlabel();
            this.lblGestionEntidades = new brinoria.objetos.ewlabel();
            this.tpPrincipal = new brinoria.objetos.ewtabcontrol();
            this.tpResponsable = new System.Windows.Forms.TabPage();
            this.tpDatosResponsable = new brinoria.objetos.ewtabcontrol();
            this.tpPersona = new System.Windows.Forms.TabPage();
            this.ewtextboxCifrgpd = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewtextboxWebrgpd = new brinoria.txtbox.UserControls.txtWeb();
            this.ewtextboxEmailrgpd = new brinoria.txtbox.UserControls.txtEmail();
            this.ewlabelNombrergpd = new brinoria.objetos.ewlabel();
            this.ewlabelWebrgpd = new brinoria.objetos.ewlabel();
            this.ewlabelMovilrgpd = new brinoria.objetos.ewlabel();
            this.ewtextboxMovilrgpd = new brinoria.objetos.ewtextbox();
            this.ewlabelCifrgpd = new brinoria.objetos.ewlabel();
            this.ewlabelEmailrgpd = new brinoria.objetos.ewlabel();
            this.ewlabelCargorgpd = new brinoria.objetos.ewlabel();
            this.ewtextboxCargorgpd = new brinoria.objetos.ewtextbox();
            this.ewtextboxRazon_Socialrgpd = new brinoria.objetos.ewtextbox();
            this.ewtextboxNombrergpd = new brinoria.objetos.ewtextbox();
            this.ewlabelRazon_Socialrgpd = new brinoria.objetos.ewlabel();
            this.ewlabelTelefonorgpd = new brinoria.objetos.ewlabel();
            this.ewtextboxTelefonorgpd = new brinoria.objetos.ewtextbox();
            this.tpDireccion = new System.Windows.Forms.TabPage();
            this.ewtextboxPaisrgpd = new brinoria.txtbox.UserControls.txtPaises();
            this.ewtextboxCodpostrgpd = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlabelDireccionrgpd = new brinoria.objetos.ewlabel();
            this.ewlabelPaisrgpd = new brinoria.objetos.ewlabel();
            this.ewtextboxProvinciargpd = new brinoria.objetos.ewtextbox();
            this.ewtextboxDireccionrgpd = new brinoria.objetos.ewtextbox();
            this.ewlabelProvinciargpd = new brinoria.objetos.ewlabel();
            this.ewlabelCodpostrgpd = new brinoria.objetos.ewlabel();
            this.ewtextboxPoblacionrgpd = new brinoria.objetos.ewtextbox();
            this.ewlabelPoblacionrgpd = new brinoria.objetos.ewlabel();
            this.tpObservaciones = new System.Windows.Forms.TabPage();
            this.ewlabelObservargpd = new brinoria.objetos.ewlabel();
            this.ewtextboxObservargpd = new brinoria.objetos.ewtextbox();
            this.tpGestDoc = new System.Windows.Forms.TabPage();
            this.ewTableRutasGestdoc = new brinoria.objetos.ewtablelayoutpanel();
            this.btDerecho = new brinoria.objetos.ewbutton();
            this.btSupresion = new brinoria.objetos.ewbutton();
            this.btCarpetaSolicitudes = new brinoria.objetos.ewbutton();
            this.txtCarpetaDerecho = new brinoria.objetos.ewtextbox();
            this.lblSolicitudes = new brinoria.objetos.ewlabel();
            this.lblSupresion = new brinoria.objetos.ewlabel();
            this.ewPanelTituloRutasGestdoc = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblDerecho = new brinoria.objetos.ewlabel();
            this.txtCarpetaSolicitudes = new brinoria.objetos.ewtextbox();
            this.txtCarpetaSupresion = new brinoria.objetos.ewtextbox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtPlantillaRecogidaDatos = new brinoria.txtbox.UserControls.txtPlantillaComunicado();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtPlantillaPortabilidad = new brinoria.txtbox.UserControls.txtPlantillaComunicado();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtPlantillaAcceso = new brinoria.txtbox.UserControls.txtPlantillaComunicado();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtPlantillaSupresion = new brinoria.txtbox.UserControls.txtPlantillaComunicado();
            this.tpDocumentos = new System.Windows.Forms.TabPage();
            this.ewPanelTituloRutas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtRutaDocumentos = new brinoria.objetos.ewtextbox();
            this.tpConfiguracionEntidades = new System.Windows.Forms.TabPage();
            this._oTableConfigEntidades = new brinoria.objetos.ewtablelayoutpanel();
            this.TituloGestionEntidades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkGestionProveedoresPorCuentas = new brinoria.objetos.ewcheckbox();
            this.chkGestionClientesPorCuentas = new brinoria.objetos.ewcheckbox();
            this.tableControl = new brinoria.objetos.ewtablelayoutpanel();
            this.panelAviso = new brinoria.objetos.ewpanel();
            this.lblAvisoGrupo = new brinoria.objetos.ewlabel();
            this._oTablePlantillas = new brinoria.objetos.ewtablelayoutpanel();
            this.TituloPlantillas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpPrincipal.SuspendLayout();
            this.tpResponsable.SuspendLayout();
            this.tpDatosResponsable.SuspendLayout();
            this.tpPersona.SuspendLayout();
            this.tpDireccion.SuspendLayout();
            this.tpObservaciones.SuspendLayout();
            this.tpGestDoc.SuspendLayout();
            this.ewTableRutasGestdoc.SuspendLayout();
            this.ewPanelTituloRutasGestdoc.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tpDocumentos.SuspendLayout();
            this.ewPanelTituloRutas.SuspendLayout();
            this.tpConfiguracionEntidades.SuspendLayout();
            this._oTableConfigEntidades.SuspendLayout();
            this.TituloGestionEntidades.SuspendLayout();
            this.tableControl.SuspendLayout();
            this.panelAviso.SuspendLayout();
            this._oTablePlantillas.SuspendLayout();
            this.TituloPlantillas.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRutaDocumentos
            // 
            this.lblRutaDocumentos.AutoSize = true;
            this.lblRutaDocumentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRutaDocumentos.Location = new System.Drawing.Point(17, 54);
            this.lblRutaDocumentos.Name = "lblRutaDocumentos";
            this.lblRutaDocumentos.Size = new System.Drawing.Size(184, 17);
            this.lblRutaDocumentos.TabIndex = 1;
            this.lblRutaDocumentos.Text = "Ubicación de los documentos:";
            // 
            // lblGestionEntidades
            // 
            this.lblGestionEntidades.AutoSize = true;
            this.lblGestionEntidades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGestionEntidades.Location = new System.Drawing.Point(13, 25);
            this.lblGestionEntidades.Name = "lblGestionEntidades";
            this.lblGestionEntidades.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblGestionEntidades.Size = new System.Drawing.Size(618, 61);
            this.lblGestionEntidades.TabIndex = 2;
            this.lblGestionEntidades.Text = resources.GetString("lblGestionEntidades.Text");
            // 
            // tpPrincipal
            // 
            this.tpPrincipal._NavegacionTeclasEspeciales = false;
            this.tpPrincipal.Controls.Add(this.tpResponsable);
            this.tpPrincipal.Controls.Add(this.tpGestDoc);
            this.tpPrincipal.Controls.Add(this.tabPage1);
            this.tpPrincipal.Controls.Add(this.tpDocumentos);
            this.tpPrincipal.Controls.Add(this.tpConfiguracionEntidades);
            this.tpPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tpPrincipal.Location = new System.Drawing.Point(3, 49);
            this.tpPrincipal.Name = "tpPrincipal";
            this.tpPrincipal.SelectedIndex = 0;
            this.tpPrincipal.Size = new System.Drawing.Size(694, 297);
            this.tpPrincipal.TabIndex = 29;
            // 
            // tpResponsable
            // 
            this.tpResponsable.BackColor = System.Drawing.SystemColors.Control;
            this.tpResponsable.Controls.Add(this.tpDatosResponsable);
            this.tpResponsable.Location = new System.Drawing.Point(4, 25);
            this.tpResponsable.Name = "tpResponsable";
            this.tpResponsable.Padding = new System.Windows.Forms.Padding(3);
            this.tpResponsable.Size = new System.Drawing.Size(686, 268);
            this.tpResponsable.TabIndex = 0;
            this.tpResponsable.Text = "Delegado";
            // 
            // tpDatosResponsable
            // 
            this.tpDatosResponsable._NavegacionTeclasEspeciales = false;
            this.tpDatosResponsable.Controls.Add(this.tpPersona);
            this.tpDatosResponsable.Controls.Add(this.tpDireccion);
            this.tpDatosResponsable.Controls.Add(this.tpObservaciones);
            this.tpDatosResponsable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpDatosResponsable.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tpDatosResponsable.Location = new System.Drawing.Point(3, 3);
            this.tpDatosResponsable.Name = "tpDatosResponsable";
            this.tpDatosResponsable.SelectedIndex = 0;
            this.tpDatosResponsable.Size = new System.Drawing.Size(680, 262);
            this.tpDatosResponsable.TabIndex = 30;
            // 
            // tpPersona
            // 
            this.tpPersona.BackColor = System.Drawing.SystemColors.Control;
            this.tpPersona.Controls.Add(this.ewtextboxCifrgpd);
            this.tpPersona.Controls.Add(this.ewtextboxWebrgpd);
            this.tpPersona.Controls.Add(this.ewtextboxEmailrgpd);
            this.tpPersona.Controls.Add(this.ewlabelNombrergpd);
            this.tpPersona.Controls.Add(this.ewlabelWebrgpd);
            this.tpPersona.Controls.Add(this.ewlabelMovilrgpd);
            this.tpPersona.Controls.Add(this.ewtextboxMovilrgpd);
            this.tpPersona.Controls.Add(this.ewlabelCifrgpd);
            this.tpPersona.Controls.Add(this.ewlabelEmailrgpd);
            this.tpPersona.Controls.Add(this.ewlabelCargorgpd);
            this.tpPersona.Controls.Add(this.ewtextboxCargorgpd);
            this.tpPersona.Controls.Add(this.ewtextboxRazon_Socialrgpd);
            this.tpPersona.Controls.Add(this.ewtextboxNombrergpd);
            this.tpPersona.Controls.Add(this.ewlabelRazon_Socialrgpd);
            this.tpPersona.Controls.Add(this.ewlabelTelefonorgpd);
            this.tpPersona.Controls.Add(this.ewtextboxTelefonorgpd);
            this.tpPersona.Location = new System.Drawing.Point(4, 25);
            this.tpPersona.Name = "tpPersona";
            this.tpPersona.Padding = new System.Windows.Forms.Padding(3);
            this.tpPersona.Size = new System.Drawing.Size(672, 233);
            this.tpPersona.TabIndex = 0;
            this.tpPersona.Text = "General";
            // 
            // ewtextboxCifrgpd
            // 
            this.ewtextboxCifrgpd._CanChangeStyle = false;
            this.ewtextboxCifrgpd._NoMostrarTecladoTactil = false;
            this.ewtextboxCifrgpd._PasswordChar = '\0';
            this.ewtextboxCifrgpd._SoloNumeros = false;
            this.ewtextboxCifrgpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxCifrgpd._Tooltip = "";
            this.ewtextboxCifrgpd._Validacion = true;
            this.ewtextboxCifrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxCifrgpd.Location = new System.Drawing.Point(106, 132);
            this.ewtextboxCifrgpd.Name = "ewtextboxCifrgpd";
            this.ewtextboxCifrgpd.Size = new System.Drawing.Size(161, 24);
            this.ewtextboxCifrgpd.TabIndex = 11;
            // 
            // ewtextboxWebrgpd
            // 
            this.ewtextboxWebrgpd._Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxWebrgpd._MaxLength = 32767;
            this.ewtextboxWebrgpd._Web = "";
            this.ewtextboxWebrgpd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtextboxWebrgpd.Location = new System.Drawing.Point(106, 194);
            this.ewtextboxWebrgpd.Name = "ewtextboxWebrgpd";
            this.ewtextboxWebrgpd.Size = new System.Drawing.Size(500, 23);
            this.ewtextboxWebrgpd.TabIndex = 15;
            // 
            // ewtextboxEmailrgpd
            // 
            this.ewtextboxEmailrgpd._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxEmailrgpd._ForzarEnviarActivado = false;
            this.ewtextboxEmailrgpd._MaxLength = 32767;
            this.ewtextboxEmailrgpd._Web = "";
            this.ewtextboxEmailrgpd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtextboxEmailrgpd.Location = new System.Drawing.Point(106, 162);
            this.ewtextboxEmailrgpd.Name = "ewtextboxEmailrgpd";
            this.ewtextboxEmailrgpd.Size = new System.Drawing.Size(500, 25);
            this.ewtextboxEmailrgpd.TabIndex = 13;
            // 
            // ewlabelNombrergpd
            // 
            this.ewlabelNombrergpd.AutoSize = true;
            this.ewlabelNombrergpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNombrergpd.Location = new System.Drawing.Point(6, 15);
            this.ewlabelNombrergpd.Name = "ewlabelNombrergpd";
            this.ewlabelNombrergpd.Size = new System.Drawing.Size(60, 17);
            this.ewlabelNombrergpd.TabIndex = 0;
            this.ewlabelNombrergpd.Text = "Nombre:";
            // 
            // ewlabelWebrgpd
            // 
            this.ewlabelWebrgpd.AutoSize = true;
            this.ewlabelWebrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelWebrgpd.Location = new System.Drawing.Point(6, 194);
            this.ewlabelWebrgpd.Name = "ewlabelWebrgpd";
            this.ewlabelWebrgpd.Size = new System.Drawing.Size(38, 17);
            this.ewlabelWebrgpd.TabIndex = 14;
            this.ewlabelWebrgpd.Text = "Web:";
            // 
            // ewlabelMovilrgpd
            // 
            this.ewlabelMovilrgpd.AutoSize = true;
            this.ewlabelMovilrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMovilrgpd.Location = new System.Drawing.Point(339, 105);
            this.ewlabelMovilrgpd.Name = "ewlabelMovilrgpd";
            this.ewlabelMovilrgpd.Size = new System.Drawing.Size(43, 17);
            this.ewlabelMovilrgpd.TabIndex = 8;
            this.ewlabelMovilrgpd.Text = "Móvil:";
            // 
            // ewtextboxMovilrgpd
            // 
            this.ewtextboxMovilrgpd._CanChangeStyle = false;
            this.ewtextboxMovilrgpd._NoMostrarTecladoTactil = false;
            this.ewtextboxMovilrgpd._PasswordChar = '\0';
            this.ewtextboxMovilrgpd._SoloNumeros = false;
            this.ewtextboxMovilrgpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxMovilrgpd._Tooltip = "";
            this.ewtextboxMovilrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxMovilrgpd.Location = new System.Drawing.Point(404, 102);
            this.ewtextboxMovilrgpd.MaxLength = 15;
            this.ewtextboxMovilrgpd.Name = "ewtextboxMovilrgpd";
            this.ewtextboxMovilrgpd.Size = new System.Drawing.Size(134, 24);
            this.ewtextboxMovilrgpd.TabIndex = 9;
            // 
            // ewlabelCifrgpd
            // 
            this.ewlabelCifrgpd.AutoSize = true;
            this.ewlabelCifrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCifrgpd.Location = new System.Drawing.Point(6, 135);
            this.ewlabelCifrgpd.Name = "ewlabelCifrgpd";
            this.ewlabelCifrgpd.Size = new System.Drawing.Size(26, 17);
            this.ewlabelCifrgpd.TabIndex = 10;
            this.ewlabelCifrgpd.Text = "Cif:";
            // 
            // ewlabelEmailrgpd
            // 
            this.ewlabelEmailrgpd.AutoSize = true;
            this.ewlabelEmailrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEmailrgpd.Location = new System.Drawing.Point(6, 164);
            this.ewlabelEmailrgpd.Name = "ewlabelEmailrgpd";
            this.ewlabelEmailrgpd.Size = new System.Drawing.Size(42, 17);
            this.ewlabelEmailrgpd.TabIndex = 12;
            this.ewlabelEmailrgpd.Text = "Email:";
            // 
            // ewlabelCargorgpd
            // 
            this.ewlabelCargorgpd.AutoSize = true;
            this.ewlabelCargorgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCargorgpd.Location = new System.Drawing.Point(6, 75);
            this.ewlabelCargorgpd.Name = "ewlabelCargorgpd";
            this.ewlabelCargorgpd.Size = new System.Drawing.Size(47, 17);
            this.ewlabelCargorgpd.TabIndex = 4;
            this.ewlabelCargorgpd.Text = "Cargo:";
            // 
            // ewtextboxCargorgpd
            // 
            this.ewtextboxCargorgpd._CanChangeStyle = false;
            this.ewtextboxCargorgpd._NoMostrarTecladoTactil = false;
            this.ewtextboxCargorgpd._PasswordChar = '\0';
            this.ewtextboxCargorgpd._SoloNumeros = false;
            this.ewtextboxCargorgpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxCargorgpd._Tooltip = "";
            this.ewtextboxCargorgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxCargorgpd.Location = new System.Drawing.Point(106, 72);
            this.ewtextboxCargorgpd.MaxLength = 50;
            this.ewtextboxCargorgpd.Name = "ewtextboxCargorgpd";
            this.ewtextboxCargorgpd.Size = new System.Drawing.Size(432, 24);
            this.ewtextboxCargorgpd.TabIndex = 5;
            // 
            // ewtextboxRazon_Socialrgpd
            // 
            this.ewtextboxRazon_Socialrgpd._CanChangeStyle = false;
            this.ewtextboxRazon_Socialrgpd._NoMostrarTecladoTactil = false;
            this.ewtextboxRazon_Socialrgpd._PasswordChar = '\0';
            this.ewtextboxRazon_Socialrgpd._SoloNumeros = false;
            this.ewtextboxRazon_Socialrgpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxRazon_Socialrgpd._Tooltip = "";
            this.ewtextboxRazon_Socialrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxRazon_Socialrgpd.Location = new System.Drawing.Point(106, 42);
            this.ewtextboxRazon_Socialrgpd.MaxLength = 120;
            this.ewtextboxRazon_Socialrgpd.Name = "ewtextboxRazon_Socialrgpd";
            this.ewtextboxRazon_Socialrgpd.Size = new System.Drawing.Size(500, 24);
            this.ewtextboxRazon_Socialrgpd.TabIndex = 3;
            // 
            // ewtextboxNombrergpd
            // 
            this.ewtextboxNombrergpd._CanChangeStyle = false;
            this.ewtextboxNombrergpd._NoMostrarTecladoTactil = false;
            this.ewtextboxNombrergpd._PasswordChar = '\0';
            this.ewtextboxNombrergpd._SoloNumeros = false;
            this.ewtextboxNombrergpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxNombrergpd._Tooltip = "";
            this.ewtextboxNombrergpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNombrergpd.Location = new System.Drawing.Point(106, 12);
            this.ewtextboxNombrergpd.MaxLength = 120;
            this.ewtextboxNombrergpd.Name = "ewtextboxNombrergpd";
            this.ewtextboxNombrergpd.Size = new System.Drawing.Size(500, 24);
            this.ewtextboxNombrergpd.TabIndex = 1;
            // 
            // ewlabelRazon_Socialrgpd
            // 
            this.ewlabelRazon_Socialrgpd.AutoSize = true;
            this.ewlabelRazon_Socialrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRazon_Socialrgpd.Location = new System.Drawing.Point(6, 45);
            this.ewlabelRazon_Socialrgpd.Name = "ewlabelRazon_Socialrgpd";
            this.ewlabelRazon_Socialrgpd.Size = new System.Drawing.Size(84, 17);
            this.ewlabelRazon_Socialrgpd.TabIndex = 2;
            this.ewlabelRazon_Socialrgpd.Text = "Razón social:";
            // 
            // ewlabelTelefonorgpd
            // 
            this.ewlabelTelefonorgpd.AutoSize = true;
            this.ewlabelTelefonorgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTelefonorgpd.Location = new System.Drawing.Point(6, 105);
            this.ewlabelTelefonorgpd.Name = "ewlabelTelefonorgpd";
            this.ewlabelTelefonorgpd.Size = new System.Drawing.Size(62, 17);
            this.ewlabelTelefonorgpd.TabIndex = 6;
            this.ewlabelTelefonorgpd.Text = "Teléfono:";
            // 
            // ewtextboxTelefonorgpd
            // 
            this.ewtextboxTelefonorgpd._CanChangeStyle = false;
            this.ewtextboxTelefonorgpd._NoMostrarTecladoTactil = false;
            this.ewtextboxTelefonorgpd._PasswordChar = '\0';
            this.ewtextboxTelefonorgpd._SoloNumeros = false;
            this.ewtextboxTelefonorgpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxTelefonorgpd._Tooltip = "";
            this.ewtextboxTelefonorgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxTelefonorgpd.Location = new System.Drawing.Point(106, 102);
            this.ewtextboxTelefonorgpd.MaxLength = 15;
            this.ewtextboxTelefonorgpd.Name = "ewtextboxTelefonorgpd";
            this.ewtextboxTelefonorgpd.Size = new System.Drawing.Size(161, 24);
            this.ewtextboxTelefonorgpd.TabIndex = 7;
            // 
            // tpDireccion
            // 
            this.tpDireccion.BackColor = System.Drawing.SystemColors.Control;
            this.tpDireccion.Controls.Add(this.ewtextboxPaisrgpd);
            this.tpDireccion.Controls.Add(this.ewtextboxCodpostrgpd);
            this.tpDireccion.Controls.Add(this.ewlabelDireccionrgpd);
            this.tpDireccion.Controls.Add(this.ewlabelPaisrgpd);
            this.tpDireccion.Controls.Add(this.ewtextboxProvinciargpd);
            this.tpDireccion.Controls.Add(this.ewtextboxDireccionrgpd);
            this.tpDireccion.Controls.Add(this.ewlabelProvinciargpd);
            this.tpDireccion.Controls.Add(this.ewlabelCodpostrgpd);
            this.tpDireccion.Controls.Add(this.ewtextboxPoblacionrgpd);
            this.tpDireccion.Controls.Add(this.ewlabelPoblacionrgpd);
            this.tpDireccion.Location = new System.Drawing.Point(4, 25);
            this.tpDireccion.Name = "tpDireccion";
            this.tpDireccion.Padding = new System.Windows.Forms.Padding(3);
            this.tpDireccion.Size = new System.Drawing.Size(672, 233);
            this.tpDireccion.TabIndex = 1;
            this.tpDireccion.Text = "Dirección";
            // 
            // ewtextboxPaisrgpd
            // 
            this.ewtextboxPaisrgpd._Alto_Despleg_Combo = 106;
            this.ewtextboxPaisrgpd._Ancho_Despleg_Combo = 197;
            this.ewtextboxPaisrgpd._Autoload_Mante_FirstValue = false;
            this.ewtextboxPaisrgpd._CaracterAncho = ' ';
            this.ewtextboxPaisrgpd._Consultar_Usuario_Seleccion_Multiple = true;
            this.ewtextboxPaisrgpd._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxPaisrgpd._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("ewtextboxPaisrgpd._ListaTodosCodigos")));
            this.ewtextboxPaisrgpd._Mostrar_Mensaje = true;
            this.ewtextboxPaisrgpd._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.ewtextboxPaisrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxPaisrgpd.Location = new System.Drawing.Point(106, 134);
            this.ewtextboxPaisrgpd.Margin = new System.Windows.Forms.Padding(2);
            this.ewtextboxPaisrgpd.Name = "ewtextboxPaisrgpd";
            this.ewtextboxPaisrgpd.Size = new System.Drawing.Size(586, 25);
            this.ewtextboxPaisrgpd.TabIndex = 10;
            // 
            // ewtextboxCodpostrgpd
            // 
            this.ewtextboxCodpostrgpd._Alto_Despleg_Combo = 106;
            this.ewtextboxCodpostrgpd._Ancho_Despleg_Combo = 197;
            this.ewtextboxCodpostrgpd._Autoload_Mante_FirstValue = false;
            this.ewtextboxCodpostrgpd._CaracterAncho = ' ';
            this.ewtextboxCodpostrgpd._CodigosDiccionarioBrowser = false;
            this.ewtextboxCodpostrgpd._Consultar_Usuario_Seleccion_Multiple = true;
            this.ewtextboxCodpostrgpd._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxCodpostrgpd._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("ewtextboxCodpostrgpd._ListaTodosCodigos")));
            this.ewtextboxCodpostrgpd._Mostrar_Mensaje = true;
            this.ewtextboxCodpostrgpd._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.ewtextboxCodpostrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxCodpostrgpd.Location = new System.Drawing.Point(106, 44);
            this.ewtextboxCodpostrgpd.Margin = new System.Windows.Forms.Padding(2);
            this.ewtextboxCodpostrgpd.Name = "ewtextboxCodpostrgpd";
            this.ewtextboxCodpostrgpd.Size = new System.Drawing.Size(586, 25);
            this.ewtextboxCodpostrgpd.TabIndex = 3;
            // 
            // ewlabelDireccionrgpd
            // 
            this.ewlabelDireccionrgpd.AutoSize = true;
            this.ewlabelDireccionrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDireccionrgpd.Location = new System.Drawing.Point(6, 17);
            this.ewlabelDireccionrgpd.Name = "ewlabelDireccionrgpd";
            this.ewlabelDireccionrgpd.Size = new System.Drawing.Size(65, 17);
            this.ewlabelDireccionrgpd.TabIndex = 0;
            this.ewlabelDireccionrgpd.Text = "Dirección:";
            // 
            // ewlabelPaisrgpd
            // 
            this.ewlabelPaisrgpd.AutoSize = true;
            this.ewlabelPaisrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPaisrgpd.Location = new System.Drawing.Point(6, 137);
            this.ewlabelPaisrgpd.Name = "ewlabelPaisrgpd";
            this.ewlabelPaisrgpd.Size = new System.Drawing.Size(82, 17);
            this.ewlabelPaisrgpd.TabIndex = 8;
            this.ewlabelPaisrgpd.Text = "Código país:";
            // 
            // ewtextboxProvinciargpd
            // 
            this.ewtextboxProvinciargpd._CanChangeStyle = false;
            this.ewtextboxProvinciargpd._NoMostrarTecladoTactil = false;
            this.ewtextboxProvinciargpd._PasswordChar = '\0';
            this.ewtextboxProvinciargpd._SoloNumeros = false;
            this.ewtextboxProvinciargpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxProvinciargpd._Tooltip = "";
            this.ewtextboxProvinciargpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxProvinciargpd.Location = new System.Drawing.Point(106, 104);
            this.ewtextboxProvinciargpd.MaxLength = 30;
            this.ewtextboxProvinciargpd.Name = "ewtextboxProvinciargpd";
            this.ewtextboxProvinciargpd.Size = new System.Drawing.Size(353, 24);
            this.ewtextboxProvinciargpd.TabIndex = 7;
            // 
            // ewtextboxDireccionrgpd
            // 
            this.ewtextboxDireccionrgpd._CanChangeStyle = false;
            this.ewtextboxDireccionrgpd._NoMostrarTecladoTactil = false;
            this.ewtextboxDireccionrgpd._PasswordChar = '\0';
            this.ewtextboxDireccionrgpd._SoloNumeros = false;
            this.ewtextboxDireccionrgpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxDireccionrgpd._Tooltip = "";
            this.ewtextboxDireccionrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxDireccionrgpd.Location = new System.Drawing.Point(106, 14);
            this.ewtextboxDireccionrgpd.MaxLength = 80;
            this.ewtextboxDireccionrgpd.Name = "ewtextboxDireccionrgpd";
            this.ewtextboxDireccionrgpd.Size = new System.Drawing.Size(500, 24);
            this.ewtextboxDireccionrgpd.TabIndex = 1;
            // 
            // ewlabelProvinciargpd
            // 
            this.ewlabelProvinciargpd.AutoSize = true;
            this.ewlabelProvinciargpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProvinciargpd.Location = new System.Drawing.Point(6, 107);
            this.ewlabelProvinciargpd.Name = "ewlabelProvinciargpd";
            this.ewlabelProvinciargpd.Size = new System.Drawing.Size(63, 17);
            this.ewlabelProvinciargpd.TabIndex = 6;
            this.ewlabelProvinciargpd.Text = "Provincia:";
            // 
            // ewlabelCodpostrgpd
            // 
            this.ewlabelCodpostrgpd.AutoSize = true;
            this.ewlabelCodpostrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCodpostrgpd.Location = new System.Drawing.Point(6, 47);
            this.ewlabelCodpostrgpd.Name = "ewlabelCodpostrgpd";
            this.ewlabelCodpostrgpd.Size = new System.Drawing.Size(94, 17);
            this.ewlabelCodpostrgpd.TabIndex = 2;
            this.ewlabelCodpostrgpd.Text = "Código postal:";
            // 
            // ewtextboxPoblacionrgpd
            // 
            this.ewtextboxPoblacionrgpd._CanChangeStyle = false;
            this.ewtextboxPoblacionrgpd._NoMostrarTecladoTactil = false;
            this.ewtextboxPoblacionrgpd._PasswordChar = '\0';
            this.ewtextboxPoblacionrgpd._SoloNumeros = false;
            this.ewtextboxPoblacionrgpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxPoblacionrgpd._Tooltip = "";
            this.ewtextboxPoblacionrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxPoblacionrgpd.Location = new System.Drawing.Point(106, 74);
            this.ewtextboxPoblacionrgpd.MaxLength = 30;
            this.ewtextboxPoblacionrgpd.Name = "ewtextboxPoblacionrgpd";
            this.ewtextboxPoblacionrgpd.Size = new System.Drawing.Size(353, 24);
            this.ewtextboxPoblacionrgpd.TabIndex = 5;
            // 
            // ewlabelPoblacionrgpd
            // 
            this.ewlabelPoblacionrgpd.AutoSize = true;
            this.ewlabelPoblacionrgpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPoblacionrgpd.Location = new System.Drawing.Point(6, 77);
            this.ewlabelPoblacionrgpd.Name = "ewlabelPoblacionrgpd";
            this.ewlabelPoblacionrgpd.Size = new System.Drawing.Size(68, 17);
            this.ewlabelPoblacionrgpd.TabIndex = 4;
            this.ewlabelPoblacionrgpd.Text = "Población:";
            // 
            // tpObservaciones
            // 
            this.tpObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tpObservaciones.Controls.Add(this.ewlabelObservargpd);
            this.tpObservaciones.Controls.Add(this.ewtextboxObservargpd);
            this.tpObservaciones.Location = new System.Drawing.Point(4, 25);
            this.tpObservaciones.Name = "tpObservaciones";
            this.tpObservaciones.Size = new System.Drawing.Size(672, 233);
            this.tpObservaciones.TabIndex = 2;
            this.tpObservaciones.Text = "Observaciones";
            // 
            // ewlabelObservargpd
            // 
            this.ewlabelObservargpd.AutoSize = true;
            this.ewlabelObservargpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelObservargpd.Location = new System.Drawing.Point(6, 16);
            this.ewlabelObservargpd.Name = "ewlabelObservargpd";
            this.ewlabelObservargpd.Size = new System.Drawing.Size(97, 17);
            this.ewlabelObservargpd.TabIndex = 27;
            this.ewlabelObservargpd.Text = "Observaciones:";
            // 
            // ewtextboxObservargpd
            // 
            this.ewtextboxObservargpd._CanChangeStyle = false;
            this.ewtextboxObservargpd._NoMostrarTecladoTactil = false;
            this.ewtextboxObservargpd._PasswordChar = '\0';
            this.ewtextboxObservargpd._SoloNumeros = false;
            this.ewtextboxObservargpd._Tactil_Teclat_Numeric = false;
            this.ewtextboxObservargpd._Tooltip = "";
            this.ewtextboxObservargpd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxObservargpd.Location = new System.Drawing.Point(115, 13);
            this.ewtextboxObservargpd.MaxLength = 0;
            this.ewtextboxObservargpd.Multiline = true;
            this.ewtextboxObservargpd.Name = "ewtextboxObservargpd";
            this.ewtextboxObservargpd.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxObservargpd.Size = new System.Drawing.Size(500, 201);
            this.ewtextboxObservargpd.TabIndex = 28;
            // 
            // tpGestDoc
            // 
            this.tpGestDoc.BackColor = System.Drawing.SystemColors.Control;
            this.tpGestDoc.Controls.Add(this.ewTableRutasGestdoc);
            this.tpGestDoc.Location = new System.Drawing.Point(4, 25);
            this.tpGestDoc.Name = "tpGestDoc";
            this.tpGestDoc.Padding = new System.Windows.Forms.Padding(3);
            this.tpGestDoc.Size = new System.Drawing.Size(686, 268);
            this.tpGestDoc.TabIndex = 1;
            this.tpGestDoc.Text = "Gestion documental";
            // 
            // ewTableRutasGestdoc
            // 
            this.ewTableRutasGestdoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTableRutasGestdoc.ColumnCount = 4;
            this.ewTableRutasGestdoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.ewTableRutasGestdoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewTableRutasGestdoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableRutasGestdoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewTableRutasGestdoc.Controls.Add(this.btDerecho, 3, 6);
            this.ewTableRutasGestdoc.Controls.Add(this.btSupresion, 3, 4);
            this.ewTableRutasGestdoc.Controls.Add(this.btCarpetaSolicitudes, 3, 2);
            this.ewTableRutasGestdoc.Controls.Add(this.txtCarpetaDerecho, 2, 6);
            this.ewTableRutasGestdoc.Controls.Add(this.lblSolicitudes, 1, 2);
            this.ewTableRutasGestdoc.Controls.Add(this.lblSupresion, 1, 4);
            this.ewTableRutasGestdoc.Controls.Add(this.ewPanelTituloRutasGestdoc, 0, 0);
            this.ewTableRutasGestdoc.Controls.Add(this.lblDerecho, 1, 6);
            this.ewTableRutasGestdoc.Controls.Add(this.txtCarpetaSolicitudes, 2, 2);
            this.ewTableRutasGestdoc.Controls.Add(this.txtCarpetaSupresion, 2, 4);
            this.ewTableRutasGestdoc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTableRutasGestdoc.Location = new System.Drawing.Point(15, 18);
            this.ewTableRutasGestdoc.Name = "ewTableRutasGestdoc";
            this.ewTableRutasGestdoc.RowCount = 8;
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableRutasGestdoc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableRutasGestdoc.Size = new System.Drawing.Size(654, 231);
            this.ewTableRutasGestdoc.TabIndex = 0;
            // 
            // btDerecho
            // 
            this.btDerecho._Tooltip = "";
            this.btDerecho.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btDerecho.Location = new System.Drawing.Point(622, 121);
            this.btDerecho.Name = "btDerecho";
            this.btDerecho.Size = new System.Drawing.Size(28, 23);
            this.btDerecho.TabIndex = 14;
            this.btDerecho.Text = "...";
            this.btDerecho.UseVisualStyleBackColor = true;
            // 
            // btSupresion
            // 
            this.btSupresion._Tooltip = "";
            this.btSupresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btSupresion.Location = new System.Drawing.Point(622, 82);
            this.btSupresion.Name = "btSupresion";
            this.btSupresion.Size = new System.Drawing.Size(28, 23);
            this.btSupresion.TabIndex = 13;
            this.btSupresion.Text = "...";
            this.btSupresion.UseVisualStyleBackColor = true;
            // 
            // btCarpetaSolicitudes
            // 
            this.btCarpetaSolicitudes._Tooltip = "";
            this.btCarpetaSolicitudes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCarpetaSolicitudes.Location = new System.Drawing.Point(622, 43);
            this.btCarpetaSolicitudes.Name = "btCarpetaSolicitudes";
            this.btCarpetaSolicitudes.Size = new System.Drawing.Size(28, 23);
            this.btCarpetaSolicitudes.TabIndex = 1;
            this.btCarpetaSolicitudes.Text = "...";
            this.btCarpetaSolicitudes.UseVisualStyleBackColor = true;
            // 
            // txtCarpetaDerecho
            // 
            this.txtCarpetaDerecho._CanChangeStyle = false;
            this.txtCarpetaDerecho._NoMostrarTecladoTactil = false;
            this.txtCarpetaDerecho._PasswordChar = '\0';
            this.txtCarpetaDerecho._SoloNumeros = false;
            this.txtCarpetaDerecho._Tactil_Teclat_Numeric = false;
            this.txtCarpetaDerecho._Tooltip = "";
            this.txtCarpetaDerecho.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCarpetaDerecho.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCarpetaDerecho.Location = new System.Drawing.Point(150, 121);
            this.txtCarpetaDerecho.Name = "txtCarpetaDerecho";
            this.txtCarpetaDerecho.ReadOnly = true;
            this.txtCarpetaDerecho.Size = new System.Drawing.Size(466, 22);
            this.txtCarpetaDerecho.TabIndex = 9;
            // 
            // lblSolicitudes
            // 
            this.lblSolicitudes.AutoSize = true;
            this.lblSolicitudes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSolicitudes.Location = new System.Drawing.Point(13, 43);
            this.lblSolicitudes.Margin = new System.Windows.Forms.Padding(3);
            this.lblSolicitudes.Name = "lblSolicitudes";
            this.lblSolicitudes.Size = new System.Drawing.Size(73, 17);
            this.lblSolicitudes.TabIndex = 6;
            this.lblSolicitudes.Text = "Solicitudes:";
            // 
            // lblSupresion
            // 
            this.lblSupresion.AutoSize = true;
            this.lblSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSupresion.Location = new System.Drawing.Point(13, 82);
            this.lblSupresion.Margin = new System.Windows.Forms.Padding(3);
            this.lblSupresion.Name = "lblSupresion";
            this.lblSupresion.Size = new System.Drawing.Size(131, 17);
            this.lblSupresion.TabIndex = 1;
            this.lblSupresion.Text = "Supresión / bloqueo:";
            // 
            // ewPanelTituloRutasGestdoc
            // 
            this.ewPanelTituloRutasGestdoc._Panel.AllowDrop = true;
            this.ewPanelTituloRutasGestdoc._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRutasGestdoc._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloRutasGestdoc._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRutasGestdoc._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloRutasGestdoc._Panel.Name = "_Panel";
            this.ewPanelTituloRutasGestdoc._Panel.Size = new System.Drawing.Size(654, 25);
            this.ewPanelTituloRutasGestdoc._Panel.TabIndex = 1;
            this.ewPanelTituloRutasGestdoc._Titulo = "Carpetas del RGPD/LOPDGDD en la gestión documental";
            // 
            // ewPanelTituloRutasGestdoc
            // 
            this.ewPanelTituloRutasGestdoc.AllowDrop = true;
            this.ewPanelTituloRutasGestdoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloRutasGestdoc.BackColor = System.Drawing.SystemColors.Control;
            this.ewTableRutasGestdoc.SetColumnSpan(this.ewPanelTituloRutasGestdoc, 4);
            this.ewPanelTituloRutasGestdoc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRutasGestdoc.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRutasGestdoc.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRutasGestdoc.Name = "ewPanelTituloRutasGestdoc";
            this.ewPanelTituloRutasGestdoc.Size = new System.Drawing.Size(654, 25);
            this.ewPanelTituloRutasGestdoc.TabIndex = 1;
            // 
            // lblDerecho
            // 
            this.lblDerecho.AutoSize = true;
            this.lblDerecho.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDerecho.Location = new System.Drawing.Point(13, 121);
            this.lblDerecho.Margin = new System.Windows.Forms.Padding(3);
            this.lblDerecho.Name = "lblDerecho";
            this.lblDerecho.Size = new System.Drawing.Size(123, 17);
            this.lblDerecho.TabIndex = 2;
            this.lblDerecho.Text = "Derecho de acceso:";
            // 
            // txtCarpetaSolicitudes
            // 
            this.txtCarpetaSolicitudes._CanChangeStyle = false;
            this.txtCarpetaSolicitudes._NoMostrarTecladoTactil = false;
            this.txtCarpetaSolicitudes._PasswordChar = '\0';
            this.txtCarpetaSolicitudes._SoloNumeros = false;
            this.txtCarpetaSolicitudes._Tactil_Teclat_Numeric = false;
            this.txtCarpetaSolicitudes._Tooltip = "";
            this.txtCarpetaSolicitudes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCarpetaSolicitudes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCarpetaSolicitudes.Location = new System.Drawing.Point(150, 43);
            this.txtCarpetaSolicitudes.Name = "txtCarpetaSolicitudes";
            this.txtCarpetaSolicitudes.ReadOnly = true;
            this.txtCarpetaSolicitudes.Size = new System.Drawing.Size(466, 22);
            this.txtCarpetaSolicitudes.TabIndex = 7;
            // 
            // txtCarpetaSupresion
            // 
            this.txtCarpetaSupresion._CanChangeStyle = false;
            this.txtCarpetaSupresion._NoMostrarTecladoTactil = false;
            this.txtCarpetaSupresion._PasswordChar = '\0';
            this.txtCarpetaSupresion._SoloNumeros = false;
            this.txtCarpetaSupresion._Tactil_Teclat_Numeric = false;
            this.txtCarpetaSupresion._Tooltip = "";
            this.txtCarpetaSupresion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCarpetaSupresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCarpetaSupresion.Location = new System.Drawing.Point(150, 82);
            this.txtCarpetaSupresion.Name = "txtCarpetaSupresion";
            this.txtCarpetaSupresion.ReadOnly = true;
            this.txtCarpetaSupresion.Size = new System.Drawing.Size(466, 22);
            this.txtCarpetaSupresion.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this._oTablePlantillas);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(686, 268);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Comunicados";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(13, 24);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(213, 17);
            this.ewlabel4.TabIndex = 7;
            this.ewlabel4.Text = "Consentimiento de recodiga datos:";
            // 
            // txtPlantillaRecogidaDatos
            // 
            this.txtPlantillaRecogidaDatos._Alto_Despleg_Combo = 106;
            this.txtPlantillaRecogidaDatos._Ancho_Despleg_Combo = 197;
            this.txtPlantillaRecogidaDatos._Autoload_Mante_FirstValue = false;
            this.txtPlantillaRecogidaDatos._CaracterAncho = ' ';
            this.txtPlantillaRecogidaDatos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaRecogidaDatos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaRecogidaDatos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaRecogidaDatos._ListaTodosCodigos")));
            this.txtPlantillaRecogidaDatos._Mostrar_Mensaje = true;
            this.txtPlantillaRecogidaDatos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaRecogidaDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaRecogidaDatos.Location = new System.Drawing.Point(15, 43);
            this.txtPlantillaRecogidaDatos.Margin = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.txtPlantillaRecogidaDatos.Name = "txtPlantillaRecogidaDatos";
            this.txtPlantillaRecogidaDatos.Size = new System.Drawing.Size(636, 25);
            this.txtPlantillaRecogidaDatos.TabIndex = 0;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(13, 132);
            this.ewlabel3.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(219, 17);
            this.ewlabel3.TabIndex = 5;
            this.ewlabel3.Text = "Atención a derecho de portabilidad:";
            // 
            // txtPlantillaPortabilidad
            // 
            this.txtPlantillaPortabilidad._Alto_Despleg_Combo = 106;
            this.txtPlantillaPortabilidad._Ancho_Despleg_Combo = 197;
            this.txtPlantillaPortabilidad._Autoload_Mante_FirstValue = false;
            this.txtPlantillaPortabilidad._CaracterAncho = ' ';
            this.txtPlantillaPortabilidad._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaPortabilidad._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaPortabilidad._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaPortabilidad._ListaTodosCodigos")));
            this.txtPlantillaPortabilidad._Mostrar_Mensaje = true;
            this.txtPlantillaPortabilidad._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaPortabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaPortabilidad.Location = new System.Drawing.Point(15, 151);
            this.txtPlantillaPortabilidad.Margin = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.txtPlantillaPortabilidad.Name = "txtPlantillaPortabilidad";
            this.txtPlantillaPortabilidad.Size = new System.Drawing.Size(636, 25);
            this.txtPlantillaPortabilidad.TabIndex = 2;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(13, 78);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(187, 17);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "Atención a derecho de acceso:";
            // 
            // txtPlantillaAcceso
            // 
            this.txtPlantillaAcceso._Alto_Despleg_Combo = 106;
            this.txtPlantillaAcceso._Ancho_Despleg_Combo = 197;
            this.txtPlantillaAcceso._Autoload_Mante_FirstValue = false;
            this.txtPlantillaAcceso._CaracterAncho = ' ';
            this.txtPlantillaAcceso._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaAcceso._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaAcceso._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaAcceso._ListaTodosCodigos")));
            this.txtPlantillaAcceso._Mostrar_Mensaje = true;
            this.txtPlantillaAcceso._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaAcceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaAcceso.Location = new System.Drawing.Point(15, 97);
            this.txtPlantillaAcceso.Margin = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.txtPlantillaAcceso.Name = "txtPlantillaAcceso";
            this.txtPlantillaAcceso.Size = new System.Drawing.Size(636, 25);
            this.txtPlantillaAcceso.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(13, 186);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(204, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Atención a derecho de supresión:";
            // 
            // txtPlantillaSupresion
            // 
            this.txtPlantillaSupresion._Alto_Despleg_Combo = 106;
            this.txtPlantillaSupresion._Ancho_Despleg_Combo = 197;
            this.txtPlantillaSupresion._Autoload_Mante_FirstValue = false;
            this.txtPlantillaSupresion._CaracterAncho = ' ';
            this.txtPlantillaSupresion._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaSupresion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaSupresion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaSupresion._ListaTodosCodigos")));
            this.txtPlantillaSupresion._Mostrar_Mensaje = true;
            this.txtPlantillaSupresion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaSupresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaSupresion.Location = new System.Drawing.Point(15, 205);
            this.txtPlantillaSupresion.Margin = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.txtPlantillaSupresion.Name = "txtPlantillaSupresion";
            this.txtPlantillaSupresion.Size = new System.Drawing.Size(636, 25);
            this.txtPlantillaSupresion.TabIndex = 3;
            // 
            // tpDocumentos
            // 
            this.tpDocumentos.BackColor = System.Drawing.SystemColors.Control;
            this.tpDocumentos.Controls.Add(this.ewPanelTituloRutas);
            this.tpDocumentos.Controls.Add(this.lblRutaDocumentos);
            this.tpDocumentos.Controls.Add(this.txtRutaDocumentos);
            this.tpDocumentos.Location = new System.Drawing.Point(4, 25);
            this.tpDocumentos.Name = "tpDocumentos";
            this.tpDocumentos.Padding = new System.Windows.Forms.Padding(3);
            this.tpDocumentos.Size = new System.Drawing.Size(686, 268);
            this.tpDocumentos.TabIndex = 3;
            this.tpDocumentos.Text = "Documentos";
            // 
            // ewPanelTituloRutas
            // 
            this.ewPanelTituloRutas._Panel.AllowDrop = true;
            this.ewPanelTituloRutas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRutas._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloRutas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRutas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloRutas._Panel.Name = "_Panel";
            this.ewPanelTituloRutas._Panel.Size = new System.Drawing.Size(656, 25);
            this.ewPanelTituloRutas._Panel.TabIndex = 1;
            this.ewPanelTituloRutas._Titulo = "Configuración de carpetas";
            // 
            // ewPanelTituloRutas
            // 
            this.ewPanelTituloRutas.AllowDrop = true;
            this.ewPanelTituloRutas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloRutas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRutas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRutas.Location = new System.Drawing.Point(12, 12);
            this.ewPanelTituloRutas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRutas.Name = "ewPanelTituloRutas";
            this.ewPanelTituloRutas.Size = new System.Drawing.Size(656, 25);
            this.ewPanelTituloRutas.TabIndex = 2;
            // 
            // txtRutaDocumentos
            // 
            this.txtRutaDocumentos._CanChangeStyle = false;
            this.txtRutaDocumentos._NoMostrarTecladoTactil = false;
            this.txtRutaDocumentos._PasswordChar = '\0';
            this.txtRutaDocumentos._SoloNumeros = false;
            this.txtRutaDocumentos._Tactil_Teclat_Numeric = false;
            this.txtRutaDocumentos._Tooltip = "";
            this.txtRutaDocumentos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRutaDocumentos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtRutaDocumentos.Location = new System.Drawing.Point(207, 52);
            this.txtRutaDocumentos.Name = "txtRutaDocumentos";
            this.txtRutaDocumentos.ReadOnly = true;
            this.txtRutaDocumentos.Size = new System.Drawing.Size(455, 22);
            this.txtRutaDocumentos.TabIndex = 0;
            // 
            // tpConfiguracionEntidades
            // 
            this.tpConfiguracionEntidades.BackColor = System.Drawing.SystemColors.Control;
            this.tpConfiguracionEntidades.Controls.Add(this._oTableConfigEntidades);
            this.tpConfiguracionEntidades.Location = new System.Drawing.Point(4, 25);
            this.tpConfiguracionEntidades.Name = "tpConfiguracionEntidades";
            this.tpConfiguracionEntidades.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfiguracionEntidades.Size = new System.Drawing.Size(686, 268);
            this.tpConfiguracionEntidades.TabIndex = 4;
            this.tpConfiguracionEntidades.Text = "Configuración de entidades";
            // 
            // _oTableConfigEntidades
            // 
            this._oTableConfigEntidades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTableConfigEntidades.ColumnCount = 2;
            this._oTableConfigEntidades.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._oTableConfigEntidades.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableConfigEntidades.Controls.Add(this.TituloGestionEntidades, 0, 0);
            this._oTableConfigEntidades.Controls.Add(this.lblGestionEntidades, 1, 1);
            this._oTableConfigEntidades.Controls.Add(this.chkGestionProveedoresPorCuentas, 1, 3);
            this._oTableConfigEntidades.Controls.Add(this.chkGestionClientesPorCuentas, 1, 2);
            this._oTableConfigEntidades.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oTableConfigEntidades.Location = new System.Drawing.Point(15, 16);
            this._oTableConfigEntidades.Name = "_oTableConfigEntidades";
            this._oTableConfigEntidades.RowCount = 5;
            this._oTableConfigEntidades.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConfigEntidades.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConfigEntidades.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConfigEntidades.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTableConfigEntidades.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTableConfigEntidades.Size = new System.Drawing.Size(654, 226);
            this._oTableConfigEntidades.TabIndex = 3;
            // 
            // TituloGestionEntidades
            // 
            this.TituloGestionEntidades._Panel.AllowDrop = true;
            this.TituloGestionEntidades._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloGestionEntidades._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.TituloGestionEntidades._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGestionEntidades._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloGestionEntidades._Panel.Name = "_Panel";
            this.TituloGestionEntidades._Panel.Size = new System.Drawing.Size(654, 25);
            this.TituloGestionEntidades._Panel.TabIndex = 1;
            this.TituloGestionEntidades._Titulo = "Gestión de entidades";
            // 
            // TituloGestionEntidades
            // 
            this.TituloGestionEntidades.AllowDrop = true;
            this.TituloGestionEntidades.BackColor = System.Drawing.SystemColors.Control;
            this._oTableConfigEntidades.SetColumnSpan(this.TituloGestionEntidades, 2);
            this.TituloGestionEntidades.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloGestionEntidades.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGestionEntidades.Location = new System.Drawing.Point(0, 0);
            this.TituloGestionEntidades.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGestionEntidades.Name = "TituloGestionEntidades";
            this.TituloGestionEntidades.Size = new System.Drawing.Size(654, 25);
            this.TituloGestionEntidades.TabIndex = 0;
            // 
            // chkGestionProveedoresPorCuentas
            // 
            this.chkGestionProveedoresPorCuentas._GuardarEnSettings = false;
            this.chkGestionProveedoresPorCuentas._OpcionConfiguracion = "";
            this.chkGestionProveedoresPorCuentas.AutoSize = true;
            this.chkGestionProveedoresPorCuentas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkGestionProveedoresPorCuentas.Location = new System.Drawing.Point(13, 125);
            this.chkGestionProveedoresPorCuentas.Name = "chkGestionProveedoresPorCuentas";
            this.chkGestionProveedoresPorCuentas.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.chkGestionProveedoresPorCuentas.Size = new System.Drawing.Size(375, 30);
            this.chkGestionProveedoresPorCuentas.TabIndex = 1;
            this.chkGestionProveedoresPorCuentas.Text = "Gestionar RGPD/LOPDGDD de proveedores a partir de la ficha contable";
            this.chkGestionProveedoresPorCuentas.UseVisualStyleBackColor = true;
            // 
            // chkGestionClientesPorCuentas
            // 
            this.chkGestionClientesPorCuentas._GuardarEnSettings = false;
            this.chkGestionClientesPorCuentas._OpcionConfiguracion = "";
            this.chkGestionClientesPorCuentas.AutoSize = true;
            this.chkGestionClientesPorCuentas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkGestionClientesPorCuentas.Location = new System.Drawing.Point(13, 89);
            this.chkGestionClientesPorCuentas.Name = "chkGestionClientesPorCuentas";
            this.chkGestionClientesPorCuentas.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.chkGestionClientesPorCuentas.Size = new System.Drawing.Size(351, 30);
            this.chkGestionClientesPorCuentas.TabIndex = 1;
            this.chkGestionClientesPorCuentas.Text = "Gestionar RGPD/LOPDGDD de clientes a partir de la ficha contable";
            this.chkGestionClientesPorCuentas.UseVisualStyleBackColor = true;
            // 
            // tableControl
            // 
            this.tableControl.ColumnCount = 1;
            this.tableControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableControl.Controls.Add(this.panelAviso, 0, 0);
            this.tableControl.Controls.Add(this.tpPrincipal, 0, 1);
            this.tableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableControl.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tableControl.Location = new System.Drawing.Point(0, 0);
            this.tableControl.Name = "tableControl";
            this.tableControl.RowCount = 2;
            this.tableControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableControl.Size = new System.Drawing.Size(700, 348);
            this.tableControl.TabIndex = 30;
            // 
            // panelAviso
            // 
            this.panelAviso.Controls.Add(this.lblAvisoGrupo);
            this.panelAviso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAviso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelAviso.Location = new System.Drawing.Point(3, 3);
            this.panelAviso.Name = "panelAviso";
            this.panelAviso.Size = new System.Drawing.Size(694, 40);
            this.panelAviso.TabIndex = 31;
            // 
            // lblAvisoGrupo
            // 
            this.lblAvisoGrupo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAvisoGrupo.AutoSize = true;
            this.lblAvisoGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAvisoGrupo.Location = new System.Drawing.Point(4, 11);
            this.lblAvisoGrupo.Name = "lblAvisoGrupo";
            this.lblAvisoGrupo.Size = new System.Drawing.Size(530, 17);
            this.lblAvisoGrupo.TabIndex = 0;
            this.lblAvisoGrupo.Text = "Sólo se permite la edición y visualización de los datos que corresponden al grupo" +
    " actual.";
            // 
            // _oTablePlantillas
            // 
            this._oTablePlantillas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oTablePlantillas.AutoSize = true;
            this._oTablePlantillas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oTablePlantillas.ColumnCount = 2;
            this._oTablePlantillas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this._oTablePlantillas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePlantillas.Controls.Add(this.TituloPlantillas, 0, 0);
            this._oTablePlantillas.Controls.Add(this.ewlabel4, 1, 1);
            this._oTablePlantillas.Controls.Add(this.txtPlantillaSupresion, 1, 8);
            this._oTablePlantillas.Controls.Add(this.ewlabel1, 1, 7);
            this._oTablePlantillas.Controls.Add(this.txtPlantillaPortabilidad, 1, 6);
            this._oTablePlantillas.Controls.Add(this.ewlabel3, 1, 5);
            this._oTablePlantillas.Controls.Add(this.txtPlantillaRecogidaDatos, 1, 2);
            this._oTablePlantillas.Controls.Add(this.ewlabel2, 1, 3);
            this._oTablePlantillas.Controls.Add(this.txtPlantillaAcceso, 1, 4);
            this._oTablePlantillas.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oTablePlantillas.Location = new System.Drawing.Point(10, 19);
            this._oTablePlantillas.Name = "_oTablePlantillas";
            this._oTablePlantillas.RowCount = 9;
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePlantillas.Size = new System.Drawing.Size(653, 232);
            this._oTablePlantillas.TabIndex = 13;
            // 
            // TituloPlantillas
            // 
            this.TituloPlantillas._Panel.AllowDrop = true;
            this.TituloPlantillas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloPlantillas._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.TituloPlantillas._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloPlantillas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloPlantillas._Panel.Name = "_Panel";
            this.TituloPlantillas._Panel.Size = new System.Drawing.Size(653, 24);
            this.TituloPlantillas._Panel.TabIndex = 1;
            this.TituloPlantillas._Titulo = "Plantillas para comunicaciones";
            // 
            // TituloPlantillas
            // 
            this.TituloPlantillas.AllowDrop = true;
            this.TituloPlantillas.BackColor = System.Drawing.SystemColors.Control;
            this._oTablePlantillas.SetColumnSpan(this.TituloPlantillas, 2);
            this.TituloPlantillas.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloPlantillas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloPlantillas.Location = new System.Drawing.Point(0, 0);
            this.TituloPlantillas.Margin = new System.Windows.Forms.Padding(0);
            this.TituloPlantillas.Name = "TituloPlantillas";
            this.TituloPlantillas.Size = new System.Drawing.Size(653, 24);
            this.TituloPlantillas.TabIndex = 14;
            // 
            // rgpdConfig
            // 
            this.Controls.Add(this.tableControl);
            this.Name = "rgpdConfig";
            this.Size = new System.Drawing.Size(700, 348);
            this.tpPrincipal.ResumeLayout(false);
            this.tpResponsable.ResumeLayout(false);
            this.tpDatosResponsable.ResumeLayout(false);
            this.tpPersona.ResumeLayout(false);
            this.tpPersona.PerformLayout();
            this.tpDireccion.ResumeLayout(false);
            this.tpDireccion.PerformLayout();
            this.tpObservaciones.ResumeLayout(false);
            this.tpObservaciones.PerformLayout();
            this.tpGestDoc.ResumeLayout(false);
            this.ewTableRutasGestdoc.ResumeLayout(false);
            this.ewTableRutasGestdoc.PerformLayout();
            this.ewPanelTituloRutasGestdoc.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tpDocumentos.ResumeLayout(false);
            this.tpDocumentos.PerformLayout();
            this.ewPanelTituloRutas.ResumeLayout(false);
            this.tpConfiguracionEntidades.ResumeLayout(false);
            this._oTableConfigEntidades.ResumeLayout(false);
            this._oTableConfigEntidades.PerformLayout();
            this.TituloGestionEntidades.ResumeLayout(false);
            this.tableControl.ResumeLayout(false);
            this.panelAviso.ResumeLayout(false);
            this.panelAviso.PerformLayout();
            this._oTablePlantillas.ResumeLayout(false);
            this._oTablePlantillas.PerformLayout();
            this.TituloPlantillas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
