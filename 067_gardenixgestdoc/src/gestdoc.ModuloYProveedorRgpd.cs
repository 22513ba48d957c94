/*
 * Connects the document-management add-on to the host's module lifecycle and forms, and serves as
 * its RGPD folder and file provider. _Load prepares the documents folder and the root folder
 * record. _Extension returns an extension object per screen, and _BindForm places a document
 * button on maintenance, document and profile forms. _Extension("empresa") keeps the company
 * extension that _BindForm later needs for frmempresa, so that call must come first. _Apertura
 * combines the query and log helpers of the other part with ClonarDocumento to carry links into a
 * new year. The RGPD methods create folders and upload files or new versions through Carpeta and
 * Documento.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.@global.Diccionarios;
using brinoria.formul.Forms;
using gardenix.gestdoc.Negocio.Clases;
using gardenix.gestdoc.Visual.UserControls;
using gardenix.gestdoc.Visual.Forms;
using brinoria.db;
using brinoria.docsven;
using System.IO;
using brinoria.@global;
using brinoria.docscompra;
using System.Collections.Generic;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using gardenix.gestdoc.Negocio.Interfices;
using gestdocConfig = gardenix.gestdoc.Negocio.Clases.gestdocConfig;

namespace gardenix.gestdoc
{
public partial class gestdoc : brinoria.nortatro.Modulo, brinoria.interficies.IRgpdGestdocOperationProvider
{
    /// <summary>
    /// Set when the company extension is created and read when frmempresa is bound. If it is still
    /// null at that point, the resulting exception is caught and logged in _BindForm.
    /// </summary>
    private _ExtensionMante _oExtensionManteEmpresa;
    /// <summary>
    /// Created on first access and reused for the life of the module.
    /// </summary>
    public gestdocConfig _Configuracion
    {
        get
        {
            if (_oConfiguracion == null)
            {
                _oConfiguracion = new gestdocConfig();
            }
            return _oConfiguracion;
        }
    }
    private gestdocConfig _oConfiguracion;
    /// <summary>
    /// Result of the licence check made in _Load.
    /// </summary>
    public Boolean _BajaSuscripcion;
    public gestdoc()
    {
        base._Error_Message = "";
        base._UrlAyudaAddon = "https://help.example/Content/ADDONS/Gestion-documental/addons-documental.htm";
    }
    /// <summary>
    /// Creates the add-on's documents folder under the server folder and the current group when it
    /// is missing. It also makes sure folder record 1 exists as "Documentos" with parent 0. That
    /// record is the default parent for folders created in RgpdGarantizarDirectorio.
    /// </summary>
    public override bool _Load()
    {
        string lcDirectorio = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")));
        string lcBaseDirectorio = FUNCTIONS._Grupo_Actual();
        lcDirectorio = lcDirectorio + @"\Modulos\Gestdoc\Docs" + lcBaseDirectorio + @"\Documentos\";
        if (!Directory.Exists(lcDirectorio))
        {
            Directory.CreateDirectory(lcDirectorio);
        }

        DataTable ldtTable = new DataTable();
        DB.SQLExec("select * from " +  DB.SQLDatabase("gestdoc","carpetas") + " where id=1", ref ldtTable);
        // A missing row is inserted, and a row with another name or parent is reset, so the root
        // always keeps id 1.
        if(ldtTable.Rows.Count == 0) {
            DB.SQLExec("insert into " + DB.SQLDatabase("gestdoc", "carpetas") + " (id, nombre, parent, usuario) values (1,'Documentos',0,'SUPERVISOR')");
        } else if(Convert.ToString(ldtTable.Rows[0]["nombre"]).Trim() != "Documentos" || Convert.ToInt32(ldtTable.Rows[0]["parent"]) != 0) {
            DB.SQLExec("update " + DB.SQLDatabase("gestdoc", "carpetas") + " set nombre='Documentos', parent=0, usuario='SUPERVISOR' where id=1");
        }

        _BajaSuscripcion = LICENCIAS._BajaSuscripcion(GESTDOC._NombreAddOn);

        return base._Load();
    }
    public override bool _Unload()
    {
        FunctionsGestDoc._SincronizarGestDocUnload();
        return base._Unload();
    }
    public override bool _Update()
    {
        return base._Update();
    }
    public override string _VFP_Open_Form(string tcForm, object[] toParams = null)
    {
        return base._VFP_Open_Form(tcForm, toParams);
    }
    public override string _VFP_Open_Maintenance(string tcForm, string tcCode)
    {
        return base._VFP_Open_Maintenance(tcForm, tcCode);
    }
    public override string _VFP_Run_Function(string tcFunction, object[] toParams = null, bool tlArray = false)
    {
        return base._VFP_Run_Function(tcFunction, toParams, tlArray);
    }
    public override void _SQLEXEC_Before(ref string tcSQL, ref bool tlOk)
    {
        base._SQLEXEC_Before(ref tcSQL, ref tlOk);
    }
    public override void _SQLEXEC_After(ref DataTable tdtResult)
    {
        base._SQLEXEC_After(ref tdtResult);
    }
    /// <summary>
    /// Returns the generic base extension for maintenance screens, for a null main maintenance, and
    /// for anything that is not a DocumentoBase. Only final documents get the document-level
    /// extension.
    /// </summary>
    public override object _Extension(string tcKey, IMante _mantePrincipal)
    {
        tcKey = tcKey.ToLower().Trim();
        if(IsMante(tcKey) || _mantePrincipal == null || (!(_mantePrincipal is DocumentoBase))) { //Si no es documento final
            return base._Extension(tcKey, _mantePrincipal);
        }
        return new ManteExtDocumentoBase_GestDoc();
    }
    /// <summary>
    /// Import and PROCESO_OTRO runs get no extension. Known sales and purchase document keys get
    /// their own extensions. Any other key gets the base maintenance extension only if IsMante
    /// recognises it; otherwise the result is null.
    /// </summary>
    public override object _Extension(string tcKey)
    {
        if (_TipoProceso == ProcesosEnEjecucion.PROCESO_IMPORT || _TipoProceso == ProcesosEnEjecucion.PROCESO_OTRO)
        {
            return null;
        }
        object toExt = null;
        tcKey = tcKey.ToLower().Trim();
        switch (tcKey)
        {
            case "empresa":
                toExt = new ManteExtEmpresa_GestDoc();
                // Kept for _BindForm, which loads the company configuration tab onto this
                // extension's maintenance.
                _oExtensionManteEmpresa = (_ExtensionMante)toExt;
                break;
            case "usuarios":
                toExt = new ManteExtUsuarios_GestDoc();
                break;
            case "albaranventa":
            case "facturaventa":
            case "pedidoventa":
            case "presupuestoventa":
            case "depositoventa":
                toExt = new ExtDocVenta_GestDoc();
                break;
            case "pedidocompra":
            case "albarancompra":
            case "facturacompra":
            case "propuestacompra":
            case "depositocompra":
                toExt = new ExtDocCompra_GestDoc();                
                break;

            default:
                if (IsMante(tcKey))
                {
                    toExt = new ManteExtBase_GestDoc();                    
                }
                break;
        }
        return toExt;
    }
    /// <summary>
    /// Tells whether a screen name is listed in the shared wo_MantesGestdoc dictionary, which is
    /// keyed by trimmed upper-case name. On the first call that global is missing, so an empty
    /// dictionary is registered, read back and filled from FUNCTIONS._GetMantes; for repeated
    /// screens the first name is kept. Later calls only look the name up. Blank names return false.
    /// </summary>
    private bool IsMante(string tcMante)
    {
        if (String.IsNullOrWhiteSpace(tcMante))
        {
            return false;
        }
        bool tlOk = false;
        tcMante = tcMante.Trim().ToUpper();
        object estructura = EW_GLOBAL._GetVariable("wo_MantesGestdoc");
        string lcPantalla,lcNombre;
        Dictionary<string, string> ldMantesGestdoc = null;
        if (estructura != null)
        {
            ldMantesGestdoc = (Dictionary<string, string>)estructura;
            if (ldMantesGestdoc.ContainsKey(tcMante))
            {
                // TryGetValue succeeds here because the key was just found.
                tlOk = ldMantesGestdoc.TryGetValue(tcMante, out lcNombre);
            }
        }
        else
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wo_MantesGestdoc", new Dictionary<string, string>());
            estructura = EW_GLOBAL._GetVariable("wo_MantesGestdoc");
            DataTable dt = new DataTable();
            FUNCTIONS._GetMantes(ref dt);
            if(dt != null && dt.Rows.Count>0)
            {
                if (ldMantesGestdoc == null)
                {
                    ldMantesGestdoc = (Dictionary<string, string>)estructura;
                }
                foreach (DataRow row in dt.Rows)
                {
                    lcPantalla = Convert.ToString(row["pantalla"]).Trim();
                    lcNombre = Convert.ToString(row["nombre"]).Trim();
                    if (tcMante == lcPantalla){
                        tlOk = true;
                    }
                    if (!ldMantesGestdoc.ContainsKey(lcPantalla))
                    {
                        ldMantesGestdoc.Add(lcPantalla,lcNombre);
                    }
                }
            }            
        }
        return tlOk;
    }
    /// <summary>
    /// Every form goes through BindFormGestionDocumental. The company form also gets a tab holding
    /// the add-on configuration, built on the company maintenance kept by _Extension. Errors while
    /// building that tab are logged rather than thrown.
    /// </summary>
    public override void _BindForm(String tcNombreForm, IFormBase toForm)
    {
        tcNombreForm = tcNombreForm.ToLower().Trim();
        BindFormGestionDocumental((FormBase)toForm);

        if (tcNombreForm == "frmempresa")
        {
            try
            {
                ewtabcontrol ewTabMenu = (ewtabcontrol)toForm._FindControl("ewtabcontrolModulos");
                if (ewTabMenu != null)
                {
                    ewTabPage ewtb = new ewTabPage();
                    ewtb.Text = base._Nombre2.Trim();
                    _Configuracion._ewMante = (ewMante)_oExtensionManteEmpresa._Mante;
                    _Configuracion._Load();
                    _Configuracion._Visible = true;
                    ewtb.Font = new Font("Segoe UI", 9.0f);
                    ewtb.Controls.Add(_Configuracion._Visual);
                    ewtb.AutoScroll = true;
                    ewTabMenu.TabPages.Add(ewtb);
                }
            }
            catch (Exception err)
            {
                DB.Registrar_Error(err);
            }
        }
    }
    /// <summary>
    /// In the Before phase, uninstalling is refused while any desktop still holds the
    /// document-management widget, and the message lists the desktops found. Other phases return
    /// true.
    /// </summary>
    public override bool _Desinstalar(TipoExecute tcExecute)
    {
        bool tlOk = true;
        if (tcExecute == TipoExecute.Before)
        {
            string lcDesktopWithWidgetGestDoc = string.Empty;
            if (FUNCTIONS.EscritoriosConWidget("WidgetGestDoc", out lcDesktopWithWidgetGestDoc))
            {
                FUNCTIONS._MessageBox("Se han encontrado escritorios con el widget de gestión documental." +
                    " Para poder desinstalar el Add-on hay que eliminar los widgets de los escritorios: " + Environment.NewLine + lcDesktopWithWidgetGestDoc, "Gestión documental",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        return tlOk;
    }
    /// <summary>
    /// Runs the add-on's backup for 1 and its restore for 2 on the given local path. Any other
    /// value does nothing and reports success.
    /// </summary>
    public override bool _CopiaSeguridad(int tnCopiaRestauracion, string tcRutaLocalCopia)
    {
        bool tlOk = true;
        CopiaGestDoc leCopia = new CopiaGestDoc(tcRutaLocalCopia);
        switch (tnCopiaRestauracion)
        {
            case 1:
                tlOk = leCopia.Copia();
                break;
            case 2:
                tlOk = leCopia.Restauracion();
                break;
        }
        return tlOk;
    }

    /// <summary>
    /// Carries the previous year's links into the new year once the log folder is ready. Each row
    /// is cloned and logged on its own, and a failure does not stop the rest, so lcError ends up
    /// holding only the last failure. The base implementation runs in every case.
    /// </summary>
    public override bool _Apertura(String tcEjerAnt, String tcEjerActual)
    {
        if(AperturaRutaLogs("NuevoEjercicio") == true)
        {
            DataTable ldtDocsApertura = new DataTable();
            ldtDocsApertura = ConsultarDocumentosApertura(tcEjerAnt, tcEjerActual);
            String mensaje = "Traspaso de datos del nuevo ejercicio del add-on de Gestión Documental.";
            string lcError = string.Empty;
            if (ldtDocsApertura != null && ldtDocsApertura.Rows.Count > 0)
            {
                _SaveLog(mensaje, true);
                ldtDocsApertura.AsEnumerable().ToList()
                                               .ForEach(rowDoc => ClonarDocumento(rowDoc, ref lcError));
            }
            else
            {
                _SaveLog(mensaje + Environment.NewLine + "No hay documentos a traspasar.", true);
            }
        }
        return base._Apertura(tcEjerAnt, tcEjerActual);
    }
    /// <summary>
    /// Clones one linked document to the key in valuekeys, from year origen to year destino,
    /// through Documento._Clonar, then logs the outcome. On failure tcError is overwritten with the
    /// document's error text; on success it is left unchanged.
    /// </summary>
    private bool ClonarDocumento(DataRow tdDataRow, ref string tcError, bool tlVersiones = false)
    {
        string origen = Convert.ToString(tdDataRow["origen"]).Trim();
        string destino = Convert.ToString(tdDataRow["destino"]).Trim();
        int lcIddoc = Convert.ToInt32(tdDataRow["iddoc"]);
        int lcIdEnlace = Convert.ToInt32(tdDataRow["enlace"]);
        string valueKeys = Convert.ToString(tdDataRow["valuekeys"]).Trim();
        IDocumento leSaveDocumento = new Negocio.Clases.Documento();
        bool tlOk = ((Negocio.Clases.Documento)leSaveDocumento)._Clonar(lcIdEnlace, valueKeys, lcIddoc, origen, destino);
        if (!tlOk)
        {
            tcError = leSaveDocumento._Error_message;            
        }
        DescripcionTraspasoDocumento(leSaveDocumento, tdDataRow, tlOk);
        return tlOk;
    }
    /// <summary>
    /// Writes one log line per cloned row: a success or failure prefix, the table's lower-cased
    /// description (or the document id when the table has none), then the key. Accounting entries
    /// show clave_aper, the original number key, instead of the guid key. For example, a successful
    /// ASIENTOS row with clave_aper "01|125" logs "Traspasar gestión documental del asiento
    /// contable con clave 01|125." Failures append the document's error text.
    /// </summary>
    private void DescripcionTraspasoDocumento(IDocumento toDocumento, DataRow tdDataRow, bool tlOk)
    {
        string valueKeys = Convert.ToString(tdDataRow["valuekeys"]).Trim();
        string mensaje = string.Empty;
        string lcTabla = Convert.ToString(tdDataRow["tabla"]).Trim();
        if(lcTabla == "ASIENTOS")
        {
            valueKeys = Convert.ToString(tdDataRow["clave_aper"]).Trim();
        }
        if (tlOk)
        {
            mensaje = "Traspasar gestión documental del";
        }
        else
        {
            mensaje = "Se ha producido un error al traspasar la gestión documental del";
        }
        if (_dictDescripcionEnlacesClaves.ContainsKey(lcTabla))
        {
            mensaje = mensaje + " " + _dictDescripcionEnlacesClaves[lcTabla].ToLower();
        }
        else
        {
            mensaje = mensaje + " documento de id "+ Convert.ToString(toDocumento._Id);
        }
        mensaje = mensaje + " con clave " + valueKeys + ".";
        if (!tlOk && !string.IsNullOrWhiteSpace(toDocumento._Error_message))
        {
            mensaje = mensaje + toDocumento._Error_message;
        }
        _SaveLog(mensaje, true);
    }
    /// <summary>
    /// Turns the COMUNES alias into a bare upper-case database name by removing the brackets and
    /// the "].dbo." suffix: "[abc].dbo." gives "ABC". The APERTURA query filters on this name.
    /// </summary>
    private string ConexionComunes()
    {
        string lcBBDDAdmin = string.Empty;
        DB._oAliasDB.TryGetValue("COMUNES",out lcBBDDAdmin);       
        lcBBDDAdmin = lcBBDDAdmin.Replace("].dbo.","").Replace("[","").Trim().ToUpper();
        return lcBBDDAdmin;
    }
    /// <summary>
    /// Profile placement is tried when the form is a maintenance form or when it is not a
    /// FormBaseDocumento. Any FormBaseDocumento, keyed or not, skips it.
    /// </summary>
    private void BindFormGestionDocumental(FormBase toForm)
    {
        if (BindFormMante(toForm) || !BindFormBaseDocumento(toForm))
        {
            BindFormBaseDocumentoPerfil(toForm);
        }
    }
    /// <summary>
    /// Adds a toolbar button to maintenance forms whose maintenance has keys. Returns false for
    /// other forms and true for every maintenance form, including keyless ones that get no button.
    /// </summary>
    private bool BindFormMante(FormBase toForm)
    {
        bool tlOk = (toForm is FormMante);
        if (tlOk)
        {
            FormMante loFormMante = (FormMante)toForm;
            if (loFormMante._ewMante._Keys.Count == 0)
            {
                return true;
            }
            ToolStripButtonMantegGestDoc leToolstripMantegGestDoc = new ToolStripButtonMantegGestDoc
            {
                _Documento = loFormMante._ewMante
            };
            toForm._InsertarObjetoAddon(leToolstripMantegGestDoc);
            leToolstripMantegGestDoc._Form = toForm;
            BindFormManteDocumentos(loFormMante, leToolstripMantegGestDoc);
            // Turns on drag and drop for the strip holding the button when it is off.
            if (leToolstripMantegGestDoc.GetCurrentParent() != null && !leToolstripMantegGestDoc.GetCurrentParent().AllowDrop)
            {
                leToolstripMantegGestDoc.GetCurrentParent().AllowDrop = true;
            }
        }
        return tlOk;
    }
    /// <summary>
    /// Links the maintenance extension registered under GESTDOC to the form and loads its
    /// documents, but only the first time, while _FormMante is still null. Any exception here, such
    /// as a failed cast, is caught and ignored, which leaves the button without loaded documents.
    /// </summary>
    private void BindFormManteDocumentos(FormMante toFormMante, ToolStripButtonMantegGestDoc toToolStripButtonMantegGestDoc)
    {
        try 
        {
            ManteExtBase_GestDoc lemanteExtBase = ((ManteExtBase_GestDoc)toFormMante._ewMante._Addons["GESTDOC"]);
            if (lemanteExtBase != null)
            {
                if (lemanteExtBase._FormMante == null)
                {
                    lemanteExtBase._FormMante = toFormMante;
                    toToolStripButtonMantegGestDoc._DocumentosGestionDocumental();
                }
            }
            
        }
        catch (Exception)
        {

        }
        
    }
    /// <summary>
    /// Searches the whole control tree for a name. With several matches, the first one inside an
    /// ewFlowLayoutPanel wins, otherwise the first found. Returns null when nothing matches.
    /// </summary>
    protected Control FindControl(Form toForm, string tcNombre_Objeto)
    {
        int lnTotalControles = 0;
        Control[] lcontrols = toForm.Controls.Find(tcNombre_Objeto, true);
        lnTotalControles = lcontrols.Length;
        if (lnTotalControles > 1)
        {
            var fps = lcontrols.AsEnumerable().Where(con => con.Parent is ewFlowLayoutPanel);
            var listFPs = fps.ToList();
            if (listFPs.Count > 0)
            {
                return listFPs[0];
            }
            return lcontrols[0];
        }
        else if (lnTotalControles > 0)
        {
            return lcontrols[0];
        }
        return null;
    }
    /// <summary>
    /// Adds the document button to document forms with keys. After insertion it is moved into the
    /// container of btObserva, and takes that button's size and style. Entries, bank remittances
    /// and forms without btObserva use ewbtOpciones instead.
    /// </summary>
    private bool BindFormBaseDocumento(FormBase toForm)
    {
        bool tlOk = (toForm is FormBaseDocumento);
        if (tlOk)
        {
            if (((FormBaseDocumento)toForm)._Documento._Keys.Count == 0)
            {
                return true;
            }
            ButtonDocumentoGestDoc ldocumentoGestDoc = new ButtonDocumentoGestDoc(true);
            ldocumentoGestDoc._Documento = ((FormBaseDocumento)toForm)._Documento;
            toForm._InsertarObjetoAddon(ldocumentoGestDoc);
            // Placement runs only when insertion gave the button a container.
            if (ldocumentoGestDoc.Parent != null)
            {
                String lcNameButtonObservacion = "btObserva";
                if (ldocumentoGestDoc._Documento is IAsientos || ldocumentoGestDoc._Documento is IRemesaBancaria || FindControl(toForm, lcNameButtonObservacion) == null)
                {
                    lcNameButtonObservacion = "ewbtOpciones";
                }
                // Documents are loaded before the button is moved into place.
                BindFormBaseDocumentos(toForm, ldocumentoGestDoc);
                Control toControlButtonOpciones = FindControl(toForm, lcNameButtonObservacion);
                if (toControlButtonOpciones != null && toControlButtonOpciones is ewbutton)
                {
                    Control ControlNuevoControlGestDoc = toControlButtonOpciones.Parent;
                    ldocumentoGestDoc.Parent = ControlNuevoControlGestDoc;
                    if (ldocumentoGestDoc != null)
                    {
                        CopyPropertiesButtonStyle(toForm,ldocumentoGestDoc,(ewbutton)toControlButtonOpciones);
                    }
                }
                
            }
        }
        return tlOk;
    }
    /// <summary>
    /// Gives the document its form when it has none, through a runtime-bound member, then loads the
    /// document list with false.
    /// </summary>
    private void BindFormBaseDocumentos(FormBase toForm, ButtonDocumentoGestDoc toButtonDocumentoGestDoc)
    {
        if (((dynamic)toButtonDocumentoGestDoc._Documento)._FormDocumento == null)
        {
            ((dynamic)toButtonDocumentoGestDoc._Documento)._FormDocumento = toForm;
        }
        toButtonDocumentoGestDoc._DocumentosGestionDocumental(false);
    }
    /// <summary>
    /// Places the document button on profile forms of default type whose document has keys. It
    /// copies size and style from the delete button (btDocBorrarFacturaCompra for purchase
    /// invoices). It goes into the slot CalculateBoundsPerfil finds, or to the left of btNavegacion
    /// when no slot is found. The profile form then recalculates the button's bounds.
    /// </summary>
    private bool BindFormBaseDocumentoPerfil(FormBase toForm)
    {
        bool tlOk = (toForm is brinoria.perfiles.Forms.frmGestionPerfil && ((brinoria.perfiles.Forms.frmGestionPerfil)toForm)._Documento != null && toForm._TipoFormulario == default(_TiposFormulario));
        if (tlOk)
        {
            if (((brinoria.perfiles.Forms.frmGestionPerfil)toForm)._Documento._Keys.Count == 0)
            {
                return true;
            }
            ButtonDocumentoGestDoc ldocumentoGestDoc = new ButtonDocumentoGestDoc(true);
            ldocumentoGestDoc._Documento = ((brinoria.perfiles.Forms.frmGestionPerfil)toForm)._Documento;
            string lcNameButton;
            if(ldocumentoGestDoc._Documento is ewDocCompraFACTURA)
            {
                lcNameButton = "btDocBorrarFacturaCompra";
            }
            else
            {
                lcNameButton = "btDocBorrar";
            }
            Control toControlButton = FindControl(toForm, lcNameButton);
            // Style is copied only when the delete button exists as an ewbutton.
            if ( toControlButton is ewbutton)
            {
                ewbutton toButtonProperties = (ewbutton)toControlButton;
                CopyPropertiesButtonStyle(toForm, ldocumentoGestDoc, toButtonProperties);
            }
            Rectangle ldimensionControl = CalculateBoundsPerfil(toForm);
            // (1,1) is the value CalculateBoundsPerfil returns when it found no slot.
            if(ldimensionControl.Location != new Point(1, 1))
            {
                ldocumentoGestDoc.Bounds = ldimensionControl;
            }
            else
            {
                _LinkToControl(ldocumentoGestDoc, toForm, "btNavegacion",toControlButton, AnchorStyles.Left);
            }            
            toForm._InsertarObjetoAddon(ldocumentoGestDoc);
            ((brinoria.perfiles.Forms.frmGestionPerfil)toForm)._CalcBoundsControl(ldocumentoGestDoc);
        }
        return tlOk;
    }
    /// <summary>
    /// Collects only direct children of type T; nested controls are not searched.
    /// </summary>
    private List<T> GetControls<T>(Control toContainer) where T : Control
    {
        List <T> ls = new List<T>();
        foreach (Control ctrl in toContainer.Controls)
        {
            if (ctrl is T)
            {
                ls.Add((T)ctrl);
            }
        }
        return ls;
    }
    /// <summary>
    /// Decides visibility from settings rather than from the control's state. The series buttons
    /// follow wl_series, btLotes follows the lots module, and BtSeriesLotes shows when either one
    /// is on. Any other button counts as visible.
    /// </summary>
    private bool ButtonVisible(ewbutton toButton)
    {
        List <string> lsDocCompraButtonName = new List<string>();

        lsDocCompraButtonName.Add("btDocCompraSeries");
        lsDocCompraButtonName.Add("btSeries");
        lsDocCompraButtonName.Add("btLotes");
        lsDocCompraButtonName.Add("BtSeriesLotes");
        bool tlVisible = true;
        string lcButtonName = toButton.Name;
        if (lsDocCompraButtonName.Contains(lcButtonName))
        {
            switch (lcButtonName)
            {
                case "btSeries":
                case "btDocCompraSeries":
                    tlVisible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
                    break;
                case "btLotes":
                    tlVisible = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
                    break;
                case "BtSeriesLotes":
                    LotesConfig lotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
                    tlVisible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series")) ? true : lotesConfig != null ? lotesConfig._ModuloLotes : false;
                    break;
            }
        }
        return tlVisible;
    }
    /// <summary>
    /// Reads the position and size saved for a control in the profile's object table, converting
    /// the values through Int16. Returns an empty rectangle when the control has no row.
    /// </summary>
    private Rectangle DimensionesControlPerfil(brinoria.perfiles.Forms.frmGestionPerfil lofrmGestionPerfil, Control toControlSearch)
    {
        Rectangle ldimensionControl = new Rectangle();
        DataRow[] lAcontrol = lofrmGestionPerfil._ObjetosPerfil().Select("Nombre_Objeto = '" + toControlSearch.Name + "'", "");
        if (lAcontrol.Count() > 0)
        {
            ldimensionControl.X = Convert.ToInt16(lAcontrol[0]["X"]);
            ldimensionControl.Y = Convert.ToInt16(lAcontrol[0]["Y"]);
            ldimensionControl.Width = Convert.ToInt16(lAcontrol[0]["Ancho"]);
            ldimensionControl.Height = Convert.ToInt16(lAcontrol[0]["Alto"]);
        }
        return ldimensionControl;
    }
    /// <summary>
    /// Finds where the document button can sit in the row of buttons that share a line with
    /// btNavegacion on a profile form. Row buttons are walked from left to right, and the first
    /// usable slot wins. Returns (1,1) when no row button is found.
    /// </summary>
    private Rectangle CalculateBoundsPerfil(FormBase toForm)
    {
        bool lbEInvoice = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice"));
        ewbutton loEnviarFacturaSNWButton = null;
        int lnEnviarFacturaSNWButtonWidth = -1;
        // On sales invoices with e-invoicing off, btEnviarFacturaSNW is hidden and the five
        // buttons named below are shifted left by its width.
        if (toForm is brinoria.docsven.Forms.frmDocVentaFra && !lbEInvoice)
        {
            loEnviarFacturaSNWButton = (ewbutton)toForm._FindControl("btEnviarFacturaSNW");
            if (loEnviarFacturaSNWButton != null)
            {
                loEnviarFacturaSNWButton.Visible = false;
                lnEnviarFacturaSNWButtonWidth = loEnviarFacturaSNWButton.Width;
                Control lbVerAsientoBtn_VentaFra = toForm._FindControl("btVerAsiento");
                if (lbVerAsientoBtn_VentaFra != null)
                {
                    lbVerAsientoBtn_VentaFra.Left = lbVerAsientoBtn_VentaFra.Left - lnEnviarFacturaSNWButtonWidth;
                }
                lbVerAsientoBtn_VentaFra = toForm._FindControl("btFacturasCliente");
                if (lbVerAsientoBtn_VentaFra != null)
                {
                    lbVerAsientoBtn_VentaFra.Left = lbVerAsientoBtn_VentaFra.Left - lnEnviarFacturaSNWButtonWidth;
                }
                lbVerAsientoBtn_VentaFra = toForm._FindControl("ewBotonOpciones1");
                if (lbVerAsientoBtn_VentaFra != null)
                {
                    lbVerAsientoBtn_VentaFra.Left = lbVerAsientoBtn_VentaFra.Left - lnEnviarFacturaSNWButtonWidth;
                }
                lbVerAsientoBtn_VentaFra = toForm._FindControl("BtSeriesLotes");
                if (lbVerAsientoBtn_VentaFra != null)
                {
                    lbVerAsientoBtn_VentaFra.Left = lbVerAsientoBtn_VentaFra.Left - lnEnviarFacturaSNWButtonWidth;
                }
                lbVerAsientoBtn_VentaFra = toForm._FindControl("btCobrosFra");
                if (lbVerAsientoBtn_VentaFra != null)
                {
                    lbVerAsientoBtn_VentaFra.Left = lbVerAsientoBtn_VentaFra.Left - lnEnviarFacturaSNWButtonWidth;
                }
            }
        }

        List<ewbutton> lsButtonsToProcess = this.GetControls<ewbutton>(toForm);
        Dictionary<object, int> lsDictionaryButtonLocationXSorted = new Dictionary<object, int>();
        Rectangle ldimensionControl = new Rectangle();
        ewbutton loButtonCurrentRight = null;
        ewbutton currentButton = null;
        int lnButtonLocationLeft = 0;
        int lnButtonLocationRight = 0;
        ldimensionControl.Location = new Point(1, 1);
        brinoria.perfiles.Forms.frmGestionPerfil listadoPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)toForm;
        Control lbNavegacion = this.FindControl(toForm, "btNavegacion");
        Rectangle lrect = lbNavegacion.Bounds;
        foreach (ewbutton lcButton in lsButtonsToProcess)
        {
            Rectangle lcButtonBounds = (lcButton).Bounds;
            Point loLocation = lcButtonBounds.Location;
            // Moving every button to btNavegacion's X turns the intersection test into a vertical
            // one, so only buttons on the same row are kept.
            loLocation.X = lbNavegacion.Location.X;
            lcButtonBounds.Location = loLocation;
            if (lrect.IntersectsWith(lcButtonBounds))
            {
                lsDictionaryButtonLocationXSorted.Add(lcButton, lcButton.Location.X);
            }
        }
        // Sorted by X so that the walk goes from left to right.
        var sortDic = from value in lsDictionaryButtonLocationXSorted orderby value.Value ascending select value;
        foreach(KeyValuePair<object,int> kvp in sortDic)
        {
            currentButton = (ewbutton)kvp.Key;
            // At the exit button, if the gap from the previous button to btNavegacion is more than
            // twice that button's width, the slot is placed just after the previous button's saved
            // position. The walk then continues, and a later case may replace that slot.
            if(currentButton.Name == "btDocSalir")
            {
                if(loButtonCurrentRight.Location.X + (loButtonCurrentRight.Size.Width*2) < lbNavegacion.Location.X)
                {
                    ldimensionControl = DimensionesControlPerfil(listadoPerfil, loButtonCurrentRight);
                    // The saved position is moved left by the hidden button's width, matching the
                    // shift applied to the live buttons above.
                    if (toForm is brinoria.docsven.Forms.frmDocVentaFra && !lbEInvoice && loEnviarFacturaSNWButton != null && lnEnviarFacturaSNWButtonWidth > 0)
                    {
                        ldimensionControl.X = ldimensionControl.X - lnEnviarFacturaSNWButtonWidth;
                    }
                    ldimensionControl.Location = new Point(ldimensionControl.Location.X + ldimensionControl.Size.Width, ldimensionControl.Location.Y);
                    loButtonCurrentRight = currentButton;
                    continue;
                }
            }
            // A button hidden by configuration leaves its saved place free, so the document button
            // takes that place.
            if (!ButtonVisible(currentButton))
            {
                ldimensionControl = DimensionesControlPerfil(listadoPerfil, currentButton);
                if (toForm is brinoria.docsven.Forms.frmDocVentaFra && !lbEInvoice && loEnviarFacturaSNWButton != null && lnEnviarFacturaSNWButtonWidth > 0)
                {
                    ldimensionControl.X = ldimensionControl.X - lnEnviarFacturaSNWButtonWidth;
                }
                break;
            }

            lnButtonLocationRight = kvp.Value;
            int lnCurrentRightButtonWidth = currentButton.Size.Width;
            // A gap between two neighbours wide enough for one more button becomes the slot.
            // Buttons at X 10 and 200 that are 80 wide leave 200 - 10 - 80 = 110 > 80, so the slot
            // starts at 10 + 80 + 1 = 91. A button at X 0 never opens a gap, because
            // lnButtonLocationLeft must be positive.
            if (lnButtonLocationLeft > 0 && (lnButtonLocationRight-lnButtonLocationLeft-lnCurrentRightButtonWidth) > lnCurrentRightButtonWidth)
            {
                ldimensionControl.Size = currentButton.Size; 
                ldimensionControl.Location = new Point(lnButtonLocationLeft + lnCurrentRightButtonWidth +1, currentButton.Location.Y);
                break;
            }
            else
            {
                lnButtonLocationLeft = lnButtonLocationRight;
            }
            loButtonCurrentRight = currentButton;
        }
        // With no slot found, the button goes to the left of btNavegacion's saved position, one
        // current-button width further left, and is sized like the last button walked.
        if (ldimensionControl.Location == new Point(1, 1) && currentButton != null)
        {
            ldimensionControl = DimensionesControlPerfil(listadoPerfil, lbNavegacion);
            ldimensionControl.Size = loButtonCurrentRight.Size;
            ldimensionControl.Location = new Point(ldimensionControl.Location.X - currentButton.Size.Width, currentButton.Location.Y);
        }
        return ldimensionControl;
    }
    /// <summary>
    /// Always copies the size. Unless tlStyle is false, it also copies the font, style properties,
    /// border width and flat style, so the document button matches its neighbour.
    /// </summary>
    private void CopyPropertiesButtonStyle(FormBase toForm, ewbutton toButton, ewbutton toButtonProperties, Boolean tlStyle = true)
    {
        toButton.Size = toButtonProperties.Size;
        if (tlStyle)
        {
            toButton.Font = toButtonProperties.Font;
            toButton._PropiedadesDeEstilos = toButtonProperties._PropiedadesDeEstilos;
            toButton.FlatAppearance.BorderSize = toButtonProperties.FlatAppearance.BorderSize;
            toButton.FlatStyle = toButtonProperties.FlatStyle;
        }
    }
    /// <summary>
    /// Moves toControl beside the named control. Bottom puts it directly below; Left puts it to the
    /// left with a two-pixel gap, at the base button's Y when one is given; Right puts it directly
    /// after. A link at X 500 and an 80-wide control give X 500 - 80 - 2 = 418 for Left. Nothing
    /// moves when the named control is not found.
    /// </summary>
    private bool _LinkToControl(Control toControl, FormBase toForm, string tcNameControlLink, Control toButtonBase, AnchorStyles toAnchorStyles = AnchorStyles.Bottom)
    {
        Control toControlLink = FindControl(toForm, tcNameControlLink);
        Point lPoint = toControl.Location;
        if (toControlLink != null)
        {
            switch (toAnchorStyles)
            {
                case AnchorStyles.Bottom:
                    lPoint = toControlLink.Location;
                    lPoint.Y = lPoint.Y + toControlLink.Height;
                    toControl.Location = lPoint;
                    break;
                case AnchorStyles.Left:
                    lPoint = toControlLink.Location;
                    lPoint.X = toControlLink.Location.X - toControl.Width - 2;
                    if(toButtonBase != null)
                    {
                        lPoint.Y = toButtonBase.Location.Y;
                    }
                    toControl.Location = lPoint;
                    break;
                case AnchorStyles.Right:
                    lPoint = toControlLink.Location;                    
                    lPoint.X = lPoint.X + toControlLink.Width;
                    toControl.Location = lPoint;
                    break;
            }
            
            if(lPoint != toControl.Location)
            {
                toControl.Location = lPoint;
                return true;
            }
        }
        return false;
    }

    #region RGPD Gestdoc provider

    /// <summary>
    /// Garantizar directorio, dado un nombre de carpeta y (opcional) el ID de la carpeta deseada, busca la carpeta y si no existe la crea.
    /// </summary>
    /// <param name="tnNombre">Nombre de la carpeta</param>
    /// <param name="tnIdCarperta">ID que use GestDoc</param>
    /// <param name="tnParentId">Carpeta Parent que se usará en caso de no encontrar la carpeta</param>
    public void RgpdGarantizarDirectorio(ref String tnNombre, ref int tnIdCarperta, int tnParentId = 0)
    {
        // When tnIdCarperta names an existing folder, its name is returned through tnNombre, all
        // users get full access, and nothing is created. Otherwise a folder named tnNombre is
        // created under tnParentId, or under root 1, and its id is returned. If the name cannot be
        // set, tnIdCarperta becomes the id of a sibling with the same name from existeCarpeta, or
        // -1. A failed save shows a message and leaves tnIdCarperta unchanged. The flag is true
        // when a folder must be created.
        bool tlCarpetaEncontrada = false;
        if (tnIdCarperta > 0)
        {
            Carpeta loCarpeta = new Carpeta(tnIdCarperta);
            if (loCarpeta._Id > 0)
            {
                tnNombre = loCarpeta._Nombre;
                GestorUsuarios lGestorUsuarios = new GestorUsuarios(loCarpeta);
                lGestorUsuarios._AddUsuariosAccesoCompleto();
            }
            else
            {
                tlCarpetaEncontrada = true;
            }
        }
        else
        {
            tlCarpetaEncontrada = true;
        }
        if (tlCarpetaEncontrada)
        {
            Carpeta loCarpeta = new Carpeta();
            if (tnParentId > 0)
            {
                loCarpeta._New(tnParentId);
            }
            else
            {
                loCarpeta._New(1); //1 = Parent de "Documentos" el cual cuelgan todos por defecto
            }
            if (loCarpeta._Upload(tnNombre))
            {
                GestorUsuarios lGestorUsuarios = new GestorUsuarios(loCarpeta);
                lGestorUsuarios._AddUsuariosAccesoCompleto();
                if (loCarpeta._Save())
                {
                    tnIdCarperta = loCarpeta._Id;
                    return;
                }
                else
                {
                    FUNCTIONS._MessageBox("No se ha podido crear la carpeta para " + tnNombre + "." + Environment.NewLine + Environment.NewLine + loCarpeta._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                tnIdCarperta = existeCarpeta(tnIdCarperta, (tnParentId > 0 ? tnParentId : 1), tnNombre);
            }
        }
    }
    /// <summary>
    /// Returns the id of the first folder under parentId, other than currentId, whose trimmed name
    /// matches nombreCarpeta ignoring case. Returns -1 when none matches or the query fails.
    /// </summary>
    private int existeCarpeta(int currentId, int parentId, string nombreCarpeta)
    {
        DataTable ldtCarpeta = new DataTable();
        int carpetaDestino = -1;
        if ((DB.SQLExec("SELECT ID, NOMBRE, PARENT " 
                    + " FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " " 
                    + " WHERE PARENT = " +
                        DB.SQLString(parentId)
                    + " AND ID != " + DB.SQLString(currentId)
                    + " AND RTRIM(LTRIM(UPPER(NOMBRE))) = " + DB.SQLString(nombreCarpeta.Trim().ToUpper()),
                ref ldtCarpeta) && ldtCarpeta.Rows.Count > 0))
        {
            carpetaDestino = Convert.ToInt32(ldtCarpeta.Rows[0]["ID"]);
        }
        return carpetaDestino;
    }

    /// <summary>
    /// Visualización de un documento, obtendrá el documento de GestDoc por el ID y lo ejercutará con sus sistema de visualización
    /// </summary>
    /// <param name="sender">Junto con toFileInfo podrá ser usado para acceder al objeto que ha lanzado la visualización y obtener los datos que necesite</param>
    /// <param name="toFileInfo">Contiene el ID del documento en GestDoc a visualizar</param>
    public void RgpdShowFile(object sender, IRgpdFileInfo toFileInfo)
    {
        // A non-positive id after loading is treated as a missing document and reported instead of
        // shown.
        Documento loDoc = new Documento(toFileInfo._IdFichero);
        if (loDoc._Id > 0)
        {
            loDoc._View();
        }
        else
        {
            FUNCTIONS._MessageBox("No existe el documento a visualizar.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Subida de un fichero a GestDoc, es el comportamiento principal para lo cual se ha añadido al RGPD este método dentro del provider GestDoc
    /// Crea una nueva versión de un fichero o el fichero entero si no se le indica un Id de fichero en GestDoc.
    /// </summary>
    /// <param name="sender">Junto con toFileInfo podrá ser usado para acceder al objeto que ha lanzado la visualización y obtener los datos que necesite</param>
    /// <param name="toFileInfo">Contiene los datos que GestDoc necesita para subir el fichero adecuadamente.</param>
    /// <returns>ID del documento en GestDoc que se ha subido</returns>
    public int RgpdUploadFile(object sender, IRgpdFileInfo toFileInfo)
    {
        // Returns 0 without uploading when the folder is missing. A given path is uploaded
        // directly; otherwise a file dialog asks for one. An existing file id adds a version, and
        // no id creates a new document.
        if (!validacionesPrevias(toFileInfo))
            return 0;

        int idResult = 0;
        if (!string.IsNullOrWhiteSpace(toFileInfo._Ruta))
        {
            if (toFileInfo._IdFichero > 0) {
                idResult = rgpdActualizarVersion(toFileInfo, sender);
            }
            else {
                idResult = rgpdNuevoFichero(toFileInfo, sender);
            }
        }
        else
        {
            if (toFileInfo._IdFichero > 0)
            {
                idResult = rgpdActualizarVersionConSeleccionDeArchivo(toFileInfo, sender);
            }
            else
            {
                idResult = rgpdNuevoFicheroConSeleccionDeArchivo(toFileInfo, sender);
            }
        }
        // When the upload yields no id, the incoming _IdFichero is returned, which is 0 for a
        // failed new upload.
        idResult = (idResult > 0 ? idResult : toFileInfo._IdFichero);
        return idResult;
    }
    /// <summary>
    /// Fails with a message when the folder id loads no folder. When the current user lacks full
    /// access, a user entry built from the folder is added to it before the upload goes on.
    /// </summary>
    private Boolean validacionesPrevias(IRgpdFileInfo toFileInfo)
    {
        Carpeta loCarpeta = new Carpeta(toFileInfo._IdCarpeta);
        if (loCarpeta._Id == 0)
        {
            FUNCTIONS._MessageBox("Error interno no determinado, no se ha podido identificar la carpeta donde guardar el documento.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        eTipoAcceso llTipoAcceso = loCarpeta._AccesoUsuario(brinoria.usuario.Usuario._This._Codigo);
        if (llTipoAcceso != eTipoAcceso.Completo)
        {
            Usuario loAcceso = new Usuario(loCarpeta);
            loCarpeta._AddUsuario(loAcceso);
        }
        return true;
    }
    /// <summary>
    /// Cancelling the dialog or choosing nothing returns 0.
    /// </summary>
    private int rgpdNuevoFicheroConSeleccionDeArchivo(IRgpdFileInfo toFileInfo, object sender)
    {
        string tcRuta = "";
        if (rgpdSeleccionarFichero(ref tcRuta)){
            if (!string.IsNullOrWhiteSpace(tcRuta))
            {
                toFileInfo._Ruta = tcRuta;
                return rgpdNuevoFichero(toFileInfo, sender);
            }
        }
        return 0;
    }
    /// <summary>
    /// When true, uploaded files are renamed and titled with the caller's identifying name, if one
    /// is given.
    /// </summary>
    Boolean rgpdUsarNombreSignificativo = true;
    /// <summary>
    /// Creates a document in the target folder, bound to the sender's maintenance. The sender must
    /// implement IExtensionMante, and its _Mante is passed as an ewMante, or as null when it is not
    /// one. Returns the new id, or 0 after showing a message when the upload fails.
    /// </summary>
    private int rgpdNuevoFichero(IRgpdFileInfo toFileInfo, object sender)
    {
        Documento loDocument = new Documento();        
        loDocument._New(toFileInfo._IdCarpeta, (IGestionDocumental)((IExtensionMante)sender)._Mante as ewMante);
        if (loDocument._Upload(toFileInfo._Ruta))
        {
            if(rgpdUsarNombreSignificativo && !string.IsNullOrWhiteSpace(toFileInfo._NombreIndentificativo))
            {
                loDocument._Rename(toFileInfo._NombreIndentificativo);
                loDocument._Titulo = toFileInfo._NombreIndentificativo;
            }
            loDocument._Save();
            return loDocument._Id;
        }
        else
        {
            FUNCTIONS._MessageBox("No se ha podido realizar el upload del documento '" + toFileInfo._Ruta.Trim() + "'." + Environment.NewLine + Environment.NewLine
                + "'" + loDocument._Error_message, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        return 0;
    }
    private int rgpdActualizarVersionConSeleccionDeArchivo(IRgpdFileInfo toFileInfo, object sender)
    {
        string tcRuta = "";
        if (rgpdSeleccionarFichero(ref tcRuta))
        {
            if (!string.IsNullOrWhiteSpace(tcRuta))
            {
                toFileInfo._Ruta = tcRuta;
                return rgpdActualizarVersion(toFileInfo, sender);
            }
        }
        return 0;
    }
    /// <summary>
    /// Adds a version to an existing document when the new file has the same extension, compared in
    /// lower case with a leading dot: stored "PDF" and "a.Pdf" both give ".pdf". A different
    /// extension or an unknown id creates a new document instead. After _AddVersion and _Upload, a
    /// file named after the document is expected in the temp folder. It is replaced by the new
    /// file, then the document is saved and renamed. The id is returned even when a file is missing
    /// or saving throws.
    /// </summary>
    private int rgpdActualizarVersion(IRgpdFileInfo toFileInfo, object sender)
    {
        Documento loDocument = new Documento(toFileInfo._IdFichero);
        if (loDocument._Id > 0)
        {
            string origenExt = loDocument._Extension.TrimEnd().ToLower();
            if (!origenExt.StartsWith("."))
            {
                origenExt = "." + origenExt;
            }
            string destinoExt = Path.GetExtension(toFileInfo._Ruta).TrimEnd().ToLower();
            if (string.Compare(origenExt, destinoExt) == 0)
            {
                string currentTempPath = System.IO.Path.GetTempPath();
                loDocument._AddVersion(currentTempPath);
                loDocument._Upload(toFileInfo._Ruta);

                string tempFile = Path.Combine(currentTempPath, loDocument._Nombre + origenExt);

                if (File.Exists(tempFile))
                {
                    if (File.Exists(toFileInfo._Ruta))
                    {
                        try
                        {
                            File.Delete(tempFile);
                            File.Copy(toFileInfo._Ruta, tempFile);
                            loDocument._SaveDoc();
                            // When no identifying name is given, the document takes the new file's
                            // own name.
                            if (rgpdUsarNombreSignificativo && !string.IsNullOrWhiteSpace(toFileInfo._NombreIndentificativo))
                            {
                                loDocument._Rename(toFileInfo._NombreIndentificativo);
                            } else
                            {
                                loDocument._Rename(Path.GetFileNameWithoutExtension(toFileInfo._Ruta));
                            }
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                        return loDocument._Id;
                    }
                    _Error_Message = "No se encuentra el fichero destino";
                    return loDocument._Id;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, "RGPD-GESTDOC Se intenta crear una versión de un fichero que no existe");
                    _Error_Message = "No se encuentra el fichero sobre el que añadir una versión";
                    return loDocument._Id;
                }
            }
            else
            {
                return rgpdNuevoFichero(toFileInfo, sender);
            }
        }
        else {
           System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, "RGPD-GESTDOC Se intenta crear una versión de un fichero que no existe");
            return rgpdNuevoFichero(toFileInfo, sender);
        }
    }
    /// <summary>
    /// Shows an open-file dialog for any file type, starting in the parent of the roaming
    /// application-data folder. Returns true with the chosen path, or false when cancelled.
    /// RestoreDirectory puts the process's current directory back after the dialog closes.
    /// </summary>
    private bool rgpdSeleccionarFichero(ref string tcRuta)
    {
        string currentRootPath = System.IO.Directory.GetParent(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)).FullName;
        OpenFileDialog fileDlg = new OpenFileDialog();
        fileDlg.InitialDirectory = currentRootPath;
        fileDlg.Filter = "Todos (*.*)|*.*";
        fileDlg.FilterIndex = 1;
        fileDlg.RestoreDirectory = true;

        if (fileDlg.ShowDialog() == DialogResult.OK)
        {
            tcRuta = fileDlg.FileName;
            return true;
        }
        return false;
    }
    #endregion RGPD
}
}
