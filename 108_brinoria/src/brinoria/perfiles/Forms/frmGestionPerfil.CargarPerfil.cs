/*
 * Loads a stored screen profile into the form, either for the profile designer (_lGestion) or for
 * the running screen. Cargar_Perfil reads the profile text and splits it at the "</CABECERA>"
 * marker into a header part and a control part, and turns each into a DataTable through
 * Pasar_Xml_To_Datatable. It applies the header row to the form: resolution, colours, display,
 * document type and defaults. The control rows are renamed to current class and object names by
 * Cargar_Perfil_Revisar_Controles, then Cargar_Perfil_Dimensiones_GridArt reads the grid bounds,
 * and InstanciarControles creates the controls. The flags _lCargando_Perfil and
 * FUNCIONESESTILOS._CargandoPerfil mark the load in progress, and _LockScreen brackets the work to
 * stop flicker.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.files;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Runs only when _lPerfilS50 is set. It takes the first control row whose Clase equals
        /// Devolver_Clase_Documento("grid") and copies its X, Y, Ancho and Alto into
        /// _pointGridArtDesign, _sizeGridArtDesign and _ctrlBoundsGridArtDesign. If no row matches,
        /// the previous values stay as they were. Cargar_Perfil calls it after
        /// Cargar_Perfil_Revisar_Controles, so it sees the renamed classes.
        /// </summary>
        private void Cargar_Perfil_Dimensiones_GridArt(DataTable tdtObjetosCarga_Perfil)
        {
            if (_lPerfilS50)
            {
                // The class name is placed inside single quotes in the filter expression, so the
                // text returned for "grid" must not itself contain a quote.
                DataRow[] dr = tdtObjetosCarga_Perfil.Select("Clase = '" + Devolver_Clase_Documento("grid") + "' ");
                if (dr.Count() > 0)
                {
                    // Each cell goes through Convert.ToInt16. A stored size of 40000 raises
                    // OverflowException instead of being clipped, and a DBNull cell raises
                    // InvalidCastException.
                    int qAnchoGridArt = Convert.ToInt16(Convert.ToInt16(dr[0]["Ancho"]));
                    int qAltoGridArt = Convert.ToInt16(Convert.ToInt16(dr[0]["Alto"]));
                    int qXGridArt = Convert.ToInt16(Convert.ToInt16(dr[0]["X"]));
                    int qYGridArt = Convert.ToInt16(Convert.ToInt16(dr[0]["Y"]));
                    _pointGridArtDesign = new Point(qXGridArt, qYGridArt);
                    _sizeGridArtDesign = new Size(qAnchoGridArt, qAltoGridArt);
                    // The same position and size also go into the bounds object, so all three
                    // design values describe one rectangle.
                    _ctrlBoundsGridArtDesign.Location = new Point(qXGridArt, qYGridArt);
                    _ctrlBoundsGridArtDesign.Size = new Size(qAnchoGridArt, qAltoGridArt);
                }
            }
        }

        /// <summary>
        /// Rewrites old control definitions in place to the class, object name and listing code
        /// used now. The rows come from the profile's control table. Each row gets a new Clase that
        /// defaults to "btListados" and may also get a NombreListado code and a new Nombre_Objeto.
        /// For example, btLis_Abonos becomes Clase "btListados" with NombreListado "L_ABONOS", and
        /// btComparaClientes becomes "btGraficas" with "COM_CLI". Old and new names in each pair
        /// map to the same result, so a row that has already been migrated is left as it is.
        /// </summary>
        private void Cargar_Perfil_Revisar_Controles(ref DataTable tdtCargarPerfil)
        {
            string cClase = string.Empty;
            string cClaseNueva = string.Empty;
            string cListado = string.Empty;
            string cNombre_Objeto = string.Empty;
            // The filter below refers to the clase and nombre_objeto columns, so a table with no
            // columns is skipped instead of being filtered.
            if (tdtCargarPerfil.Columns.Count > 0)
            {
                string qBuscarBoton = "";
                // btVerAlbaranesVentaLinea is only picked up for sales orders and sales invoices;
                // for other document types those rows are not touched.
                if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.PEDIDOVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.FACTURAVENTA)
                {
                    qBuscarBoton = " OR clase = 'btVerAlbaranesVentaLinea' ";
                }
                // Rows are matched by old class names, and also by old object names. The second
                // case lets rows such as the ewlabel work-site labels reach the switch even though
                // their class is not in the list. The empty sort string keeps the table order.
                foreach (DataRow oRow in tdtCargarPerfil.Select("clase = 'btComparaClientes' OR clase = 'btComparaRutas' OR clase = 'btComparaArticulos' OR clase = 'btComparaLetras' OR clase = 'btLis_Abonos' OR clase = 'btListAlbaranesReservados' OR clase = 'btListadoFacturas' OR clase = 'btLis_TiqCredit' OR clase = 'btLis_OperCaja' OR clase = 'btListPedidosVenta' OR clase = 'btLis_Reposi' OR clase = 'btLis_Retiros' OR clase = 'btPedidosInternosListado' OR clase = 'btValesPendientes' OR clase = 'btLis_VenDiarCajas' OR clase = 'btLis_VenCajas' OR clase = 'btLis_VenOper' OR clase = 'btDirecciones' OR clase = 'btTelefonos' OR clase = 'btTraspaso' OR clase = 'ewDateDocVenta' OR clase = 'txtObra' OR clase = 'txtFormaPago' OR clase = 'btDocNuevo' or clase='btPedidoTraspasar' or clase='btPedidoCancelar' OR clase = 'btVerDepositoLinea' or clase='btVerPedidoLinea' or clase='btVerAlbaranLinea' or  clase='btVerPresupuestoLinea' or clase='btVerPedido' OR clase = 'btNavegacionOrden' OR nombre_objeto = 'btTraspaso' OR nombre_objeto = 'btDirecciones' OR nombre_objeto = 'btTelefonos'  OR nombre_objeto = 'ewDateDocVenta' OR nombre_objeto = 'txtObra' OR nombre_objeto = 'txtFormaPago'  OR nombre_objeto = 'btDocNuevo' OR nombre_objeto = 'btPedidoTraspasar' OR nombre_objeto = 'btPedidoCancelar' OR nombre_objeto = 'lbl_txtObra' OR nombre_objeto = 'lbl_txtObraVentas' OR nombre_objeto = 'lbl_txtObraCompras' " + qBuscarBoton + " ", ""))
                {
                    // These are reset for each row. Without the reset, a listing code or object
                    // name from the previous row would be written into this one.
                    cListado = "";
                    cNombre_Objeto = "";
                    cClase = Convert.ToString(oRow["Clase"]);
                    cClaseNueva = "btListados";
                    switch (cClase)
                    {
                        // Only this exact stored tooltip text is replaced with the corrected
                        // wording. The empty new class means the row's Clase is left unchanged.
                        case "btNavegacionOrden":
                            if (Convert.ToString(oRow["tooltip"]).Trim() == "Bonones para indicar le órden en los botones de navegación entre documentos")
                            {
                                oRow["tooltip"] = "Botones para indicar el orden en los botones de navegación entre documentos";
                            }
                            cClaseNueva = string.Empty;
                            break;
                        // Work-site labels whose text is exactly "Obra:" or "Obras:" get the
                        // "[wc_desobra]:" placeholder instead. Both names are then cleared so
                        // neither Clase nor Nombre_Objeto is rewritten.
                        case "ewlabel":
                            cNombre_Objeto = Convert.ToString(oRow["Nombre_Objeto"]);
                            if(cNombre_Objeto == "lbl_txtObra" || cNombre_Objeto == "lbl_txtObraVentas" || cNombre_Objeto == "lbl_txtObraCompras")
                            {
                                if (Convert.ToString(oRow["Texto"]) == "Obra:" || Convert.ToString(oRow["Texto"]) == "Obras:")
                                {
                                    oRow["Texto"] = "[wc_desobra]:";
                                }
                            }
                            cClaseNueva = "";
                            cNombre_Objeto = "";
                            break;
                        // Each old/new pair sets both Clase and Nombre_Objeto to the new name, so
                        // a row found by either name ends up identical.
                        case "btTraspaso":
                        case "btTraspasoVentas":
                            cClaseNueva = "btTraspasoVentas";
                            cNombre_Objeto = "btTraspasoVentas";
                            break;
                        case "btDirecciones":
                        case "btDireccionesCliente":
                            cClaseNueva = "btDireccionesCliente";
                            cNombre_Objeto = "btDireccionesCliente";
                            break;
                        case "btTelefonos":
                        case "btTelefonosCliente":
                            cClaseNueva = "btTelefonosCliente";
                            cNombre_Objeto = "btTelefonosCliente";
                            break;
                        // The four comparison buttons become chart buttons ("btGraficas") that
                        // carry a listing code.
                        case "btComparaClientes":
                            cListado = "COM_CLI";
                            cClaseNueva = "btGraficas";
                            break;
                        case "btComparaRutas":
                            cListado = "COM_RTA";
                            cClaseNueva = "btGraficas";
                            break;
                        case "btComparaArticulos":
                            cListado = "COM_ART";
                            cClaseNueva = "btGraficas";
                            break;
                        case "btComparaLetras":
                            cListado = "COMP_SER";
                            cClaseNueva = "btGraficas";
                            break;
                        // Plain listing buttons keep the default "btListados" class and differ
                        // only in the NombreListado code.
                        case "btLis_Abonos":
                            cListado = "L_ABONOS";
                            break;
                        case "btListAlbaranesReservados":
                            cListado = "ALBRES_TPV";
                            break;
                        case "btListadoFacturas":
                            cListado = "FACT_LIS";
                            break;
                        case "btLis_TiqCredit":
                            cListado = "L_CREDIT";
                            break;
                        case "btLis_OperCaja":
                            cListado = "L_OPCAJA";
                            break;
                        case "btListPedidosVenta":
                            cListado = "PEDI_LIS";
                            break;
                        case "btLis_Reposi":
                            cListado = "L_REPOSI";
                            break;
                        case "btLis_Retiros":
                            cListado = "L_RETIROS";
                            break;
                        case "btPedidosInternosListado":
                            cListado = "LISPEDINT";
                            break;
                        case "btValesPendientes":
                            cListado = "VALESPTES";
                            break;
                        case "btLis_VenDiarCajas":
                            cListado = "L_CAJVEN";
                            break;
                        case "btLis_VenCajas":
                            cListado = "L_CAJAS";
                            break;
                        case "btLis_VenOper":
                            cListado = "VENTASOPER";
                            break;
                        case "ewDateDocVenta":
                        case "ewDateDoc":
                            cClaseNueva = "ewDateDoc";
                            cNombre_Objeto = "ewDateDoc";
                            break;
                        case "txtObra":
                        case "txtObraVentas":
                            cClaseNueva = "txtObraVentas";
                            cNombre_Objeto = "txtObraVentas";
                            break;
                        case "txtFormaPagoVentas":
                        case "txtFormaPago":
                            cClaseNueva = "txtFormaPagoVentas";
                            cNombre_Objeto = "txtFormaPagoVentas";
                            break;
                        case "btDocNuevo":
                        case "btDocNuevoVentas":
                            cClaseNueva = "btDocNuevoVentas";
                            cNombre_Objeto = "btDocNuevoVentas";
                            break;
                        case "btPedidoTraspasar":
                        case "btDocumentoTraspasado":
                            cClaseNueva = "btDocumentoTraspasado";
                            cNombre_Objeto= "btDocumentoTraspasado";
                            break;
                        case "btPedidoCancelar":
                        case "btDocumentoCancelado":
                            cClaseNueva = "btDocumentoCancelado";
                            cNombre_Objeto = "btDocumentoCancelado";
                            break;
                        // The result depends on _Tipodoc: some document types turn it into a
                        // destination-line button, others into an origin-line button. The letter
                        // added to Nombre_Objeto keeps the rows apart when several old buttons
                        // share one new class.
                        case "btVerDepositoLinea":
                            if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.PEDIDOVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.DEPOSITOVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.PEDIDOCOMPRA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.DEPOSITOVENTA)
                            {
                                cClaseNueva = "btVerDocDestinoLinea";
                                cNombre_Objeto = "btVerDocDestinoLineaD";
                            }
                            else if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.TICKETVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.ALBARANCOMPRA)
                            {
                                cClaseNueva = "btVerDocOrigenLinea";
                                cNombre_Objeto = "btVerDocOrigenLineaD";
                            }
                            else
                            {
                                // For other document types the row keeps its own class, so writing
                                // it back changes nothing.
                                cClaseNueva = cClase;
                                cNombre_Objeto = cClase;
                            }
                            break;
                        // Example: under PEDIDOVENTA both names become btVerDocDestinoLinea /
                        // btVerDocDestinoLineaA. Under FACTURAVENTA they become btVerAlbaranLinea.
                        // Under TICKETVENTA or FACTURACOMPRA they stay as they are.
                        case "btVerAlbaranLinea":
                        case "btVerAlbaranesVentaLinea":
                            if (_Tipodoc != (int)brinoria.files.Constantes._TipoDocumentosTPV.TICKETVENTA && _Tipodoc != (int)brinoria.files.Constantes._TipoDocumentosTPV.FACTURAVENTA && _Tipodoc != (int)brinoria.files.Constantes._TipoDocumentosTPV.FACTURACOMPRA)
                            {
                                cClaseNueva = "btVerDocDestinoLinea";
                                cNombre_Objeto = "btVerDocDestinoLineaA";
                            }
                            else if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.FACTURAVENTA)
                            {
                                cClaseNueva = "btVerAlbaranLinea";
                                cNombre_Objeto = "btVerAlbaranLinea";
                            }
                            else
                            {
                                cClaseNueva = cClase;
                                cNombre_Objeto = cClase;
                            }
                            break;
                        // Quotes give a destination-line button and deposits or purchase delivery
                        // notes give an origin-line button; any other type keeps the old class.
                        case "btVerPedidoLinea":
                            if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.PRESUPUESTOVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.PRESUPUESTOCOMPRA)
                            {
                                cClaseNueva = "btVerDocDestinoLinea";
                                cNombre_Objeto = "btVerDocDestinoLineaC";
                            }
                            else if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.DEPOSITOVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.DEPOSITOCOMPRA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.ALBARANCOMPRA)
                            {
                                cClaseNueva = "btVerDocOrigenLinea";
                                cNombre_Objeto = "btVerDocOrigenLineaC";
                            }
                            else
                            {
                                cClaseNueva = cClase;
                                cNombre_Objeto = cClase;
                            }
                            break;
                        // Only ticket documents turn the order button into an origin-line button
                        // with suffix V.
                        case "btVerPedido":
                            if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.TICKETVENTA    )
                            {
                                cClaseNueva = "btVerDocOrigenLinea";
                                cNombre_Objeto = "btVerDocOrigenLineaV";
                            }
                            else
                            {
                                cClaseNueva = cClase;
                                cNombre_Objeto = cClase;
                            }
                            break;
                        // Tickets, sales orders, purchase delivery notes and purchase orders get
                        // the origin-line button with suffix P; others keep the class.
                        case "btVerPresupuestoLinea":
                            if (_Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.TICKETVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.PEDIDOVENTA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.ALBARANCOMPRA || _Tipodoc == (int)brinoria.files.Constantes._TipoDocumentosTPV.PEDIDOCOMPRA)
                            {
                                cClaseNueva = "btVerDocOrigenLinea";
                                cNombre_Objeto = "btVerDocOrigenLineaP";
                            }
                            else
                            {
                                cClaseNueva = cClase;
                                cNombre_Objeto = cClase;
                            }
                            break;
                        // Only cListado is cleared here. cClaseNueva still holds "btListados", so
                        // a row that matched the filter by object name alone still has its Clase
                        // set to btListados below.
                        default:
                            cListado = string.Empty;
                            break;
                    }
                    // A listing code always rewrites Clase together with NombreListado. Without a
                    // code, Clase is only rewritten when a non-blank new class was chosen, which
                    // leaves the tooltip and label cases alone.
                    if (!string.IsNullOrWhiteSpace(cListado))
                    {
                        oRow["Clase"] = cClaseNueva;
                        oRow["NombreListado"] = cListado;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(cClaseNueva)) { oRow["Clase"] = cClaseNueva; }
                    }
                    // Nombre_Objeto changes only for cases that set a new name. Listing buttons
                    // keep their object name.
                    if (!string.IsNullOrWhiteSpace(cNombre_Objeto))
                    {
                        oRow["Nombre_Objeto"] = cNombre_Objeto;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the per-profile lists and tables of controls, event subscriptions, defaults and
        /// grid-linked controls, so entries from the previous profile do not carry over. In
        /// Cargar_Perfil it runs on the profile-switch path right after
        /// _Cancelar_Suscripcion_Eventos.
        /// </summary>
        private void CargarPerfilClear()
        {
            _Lista_Controles_Cambio_Linea.Clear();
            _controlesSuscripcionEventos.Clear();
            _dtValores_Defecto_Perfil.Clear();
            _controlesRefresh.Clear();
            _controlesEnlazar_txtNumero.Clear();
            _controlesEnlazar_GridArt.Clear();
            _DicDefecto.Clear();
            _listControlsLineaGridArtLocationF2.Clear();
            _listControlsLineaGridArtChangeVisibilityF2.Clear();
            _listControlsNoChangeHeight.Clear();
        }
        
        /// <summary>
        /// tcTipo names the caller and chooses the branches, for example "frm_perfil_Load",
        /// "_Cambiar_Perfil_Click", "Nuevo_Perfil" or "Importar_Perfil". It returns false when it
        /// stops early or when the running screen reports an error while loading defaults.
        /// Otherwise it returns true, including when the designer finds no stored profile.
        /// </summary>
        private bool Cargar_Perfil(string tcTipo, int tnPerfil_Base = 0, int tnCodigo_Nuevo = 0, bool tlRevisarControles = false)
        {
            string cError = string.Empty;
            string cOrden = string.Empty;
            string cNombre = string.Empty;
            string cClase = string.Empty;
            string cPadre = string.Empty;
            string cControl = string.Empty;
            string cWL_NombreEstilo = string.Empty;
            string cPerfil = string.Empty;
            string cBackcolor = string.Empty;
            string cResolucion = string.Empty;
            string cNombre_Objeto = string.Empty;
            string cTipoFormulario = string.Empty;
            string cPosicion_Z = string.Empty;
            int nPosBlanco = 0;
            int nLengthPerfil = 0;
            bool lTabulacion = true;
            bool lDisplay = false;
            bool lError = false;
            bool lSalir;
            bool lError_Nuevo_Perfil = true;
            bool lCancelar = false;
            // Refreshing means the designer's load event with a profile already chosen. In that
            // case the user list is neither cleared nor reloaded, and the resolution and scaling
            // step further down is skipped.
            bool lRefrescando = tcTipo == "frm_perfil_Load" && _lGestion && _Codigo != 0;
            bool lDefecto = false;
            bool lLockScreen = false;
            // Path.GetTempFileName creates a uniquely named empty file and returns its path. One
            // file is used for the header and one for the control XML handed to
            // Pasar_Xml_To_Datatable.
            string cFilename_Cabecera = Path.GetTempFileName();
            string cFilenameDetalle = Path.GetTempFileName();
            DataTable dtPerfil_Control = new DataTable();
            DataTable dtPerfil_Control_C = new DataTable();
            // These flags are raised before any work. Each early return below clears
            // FUNCIONESESTILOS._CargandoPerfil before leaving, so style code is not left thinking
            // a load is still running.
            _lCargando_Perfil = true;
            brinoria.objetos.FUNCIONESESTILOS._CargandoPerfil = true;
            _lParalelismo = true;
            _lPerfil_Modificado = false;
            _lError_Perfil = false;

            lRefrescando = tcTipo == "frm_perfil_Load" && _lGestion && _Codigo != 0;
            Vaciar_Estilos("Cargar_Perfil");

            // In the designer the order list, selection, clipboard and default values are reset.
            // The ListBox is detached and reattached to the same list so it reads its now-empty
            // contents again.
            if (_lGestion)
            {// Solo reiniciamos las propiedades en la programación de perfiles que no se decide hacerlo en la parte superior del programa de CrearControles
                Reiniciar_Propiedades_Perfil("Cargar_Perfil");
                listBoxOrden.DataSource = null;
                _listElementos_Orden.Clear();
                listBoxOrden.DataSource = _listElementos_Orden;
                listBoxOrden.Refresh();
                _Lista_Controles_Seleccionados.Clear();
                _Lista_Controles_Invisibles.Clear();
                _oControl_Copiar = null;
                _oControl_Cortar = null;
                _dtValores_Defecto_Perfil.Clear();
                if (!lRefrescando) { _dtUsuarios.Clear(); }                // Borraremos los usuarios tocados
                _cNombre = cmbPerfil.Text.Trim();
            }
            // When switching or restoring a profile, Buscar_Perfil_Usuario must succeed first. If
            // it fails, the method returns before any screen lock has been taken.
            if (_lGestion || tcTipo == "_Cambiar_Perfil_Click" || tcTipo == "Restaurar_Perfil_Anterior")
            {
                switch (tcTipo)
                {
                    case "_Cambiar_Perfil_Click":
                    case "Restaurar_Perfil_Anterior":
                        // Events are cancelled before CargarPerfilClear empties the lists, and the
                        // screen is locked only when the form is showing.
                        if (!Buscar_Perfil_Usuario("_Cambiar_Perfil_Click", 0))
                        {
                            brinoria.objetos.FUNCIONESESTILOS._CargandoPerfil = false;
                            return false;
                        }
                        _Cancelar_Suscripcion_Eventos();
                        CargarPerfilClear();
                        if (Visible)
                        {
                            lLockScreen = true;
                        }
                        break;
                    case "cmbPerfil_SelectedIndexChanged":
                        if(Visible) lLockScreen = true;
                        break;
                }
                if (lLockScreen) // Esto lo hacemos para que no parpadee la pantalla en "w_perfiles_gestion". Realmente lo que no nos cargajunta los controles es la programación del BackGroundWork en "w_perfiles".
                {
                    _LockScreen(true);
                }
                this.Limpiar_Perfil("Cargar_Perfil");
            }
            // The designer also locks the screen for other callers, except profile switch and
            // delete. lLockScreen stops a second lock when one was already taken above.
            if (_lGestion && tcTipo != "_Cambiar_Perfil_Click" && tcTipo != "Borrar_Perfil")
            {
                if (this.Visible && !lLockScreen)
                {
                    lLockScreen = true;
                    _LockScreen(true);
                }
            }
            DataTable dtPerfiles = new DataTable();
            // The profile code comes from the combo unless the call is a refresh or a new profile.
            // It is set before Consultar_Perfil fills dtPerfiles.
            if (_lGestion && !lRefrescando && tcTipo != "Nuevo_Perfil") _Codigo = cmbPerfil._Codigo;
            this.Consultar_Perfil("Cargar_Perfil", ref dtPerfiles);
            // The running screen cannot go on without a profile, so it warns and fails. The
            // designer carries on with nothing loaded, and later _Codigo 0 leaves it in state 1.
            if (dtPerfiles.Rows.Count == 0)
            {
                if (!_lGestion)
                {
                    this._MessageBox("El Perfil de la pantalla actual no existe.", "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    brinoria.objetos.FUNCIONESESTILOS._CargandoPerfil = false;
                    if (lLockScreen) _LockScreen(false);
                    return false;
                }
            }
            else
            {
                // Only the first row found is used.
                DataRow oRow = dtPerfiles.Rows[0];
                cPerfil = Convert.ToString(oRow["perfil"]);
                if (!_lGestion || _lSage50) _Caption = Convert.ToString(oRow["nombre"]); // Solo lo montamos en el programa.                
                if (!string.IsNullOrWhiteSpace(cPerfil))
                {
                    // The first 10 characters are skipped, the header is read up to the marker,
                    // and the 11-character "</CABECERA>" marker is skipped too. Example:
                    // "<CABECERA>abc</CABECERA><x/>" gives IndexOf 13, header "abc", start 24, and
                    // control part "<x/>".
                    nLengthPerfil = cPerfil.Length;
                    nPosBlanco = cPerfil.IndexOf("</CABECERA>");
                    cOrden = cPerfil.Substring(10, nPosBlanco - 10).Trim();
                    if (nPosBlanco > 0) nPosBlanco = nPosBlanco + 11;
                    cControl = cPerfil.Substring(nPosBlanco, nLengthPerfil - nPosBlanco).Trim();
                    // An empty control part is an error. On the running screen
                    // Presentar_Mensaje_Perfil_Incorrecto is asked, and a true answer makes the
                    // method return false. Otherwise lError is set and loading goes on with an
                    // empty header.
                    if (string.IsNullOrWhiteSpace(cControl))
                    {
                        if (!_lGestion)
                        {
                            if (this.Presentar_Mensaje_Perfil_Incorrecto("Detalle_Incorrecto", "El Perfil actual no es correcto. (1)")) // Nos confirman que queremos forzar para poder continuar
                            {
                                brinoria.objetos.FUNCIONESESTILOS._CargandoPerfil = false;
                                if (lLockScreen) _LockScreen(false);
                                return false;
                            }
                        }
                        lError = true; // Esto lo tenemos que dejar aunque luego nos digan que aún puedes continuar                        
                    }
                    else // No salimos ya que si hay algún problema no tiene que ver con nosotros!
                    {
                        this.Pasar_Xml_To_Datatable(cFilenameDetalle, cControl, ref dtPerfil_Control);
                        if (dtPerfil_Control != null && dtPerfil_Control.Rows.Count == 0)
                        {
                            if (!_lGestion & lError && Presentar_Mensaje_Perfil_Incorrecto("Detalle_Incorrecto", "El Perfil actual no es correcto. (2)")) // Nos confirman que queremos forzar para poder continuar
                            {
                                brinoria.objetos.FUNCIONESESTILOS._CargandoPerfil = false;
                                if (lLockScreen) this._LockScreen(false);
                                return false;
                            }
                            // A control part that parses to zero rows is treated the same as an
                            // empty one.
                            lError = true;
                        }
                        // Revisar_Controles_Permitidos may remove controls and reports it through
                        // lCancelar, which later triggers CargarPerfilAvisarControles. New and
                        // imported profiles never show that warning.
                        if (tlRevisarControles)
                        {
                            lCancelar = Revisar_Controles_Permitidos("Cargar_Perfil", ref dtPerfil_Control);
                            if (tcTipo == "Nuevo_Perfil" || tcTipo == "Importar_Perfil") lCancelar = false;
                        }
                    }
                    // On error the header table becomes an empty copy of _dtPerfil's columns. With
                    // zero rows, the header block below is skipped.
                    if (lError)
                    {
                        _dtPerfil.Clear();
                        dtPerfil_Control_C = _dtPerfil.Clone();
                    }
                    else this.Pasar_Xml_To_Datatable(cFilename_Cabecera, cOrden, ref dtPerfil_Control_C);
                    _dtPerfil_C.Clear();
                    if (dtPerfil_Control_C.Rows.Count > 0)
                    {
                        // Header values come from its first row. Custom height and width default
                        // to 0 when their columns are absent, and a DBNull cell makes
                        // Convert.ToInt32 throw.
                        cResolucion = Convert.ToString(dtPerfil_Control_C.Rows[0]["Resolucion"]);
                        _cResolucion = cResolucion;
                        if (dtPerfil_Control_C.Columns.Contains("Personalizada_Alto")) _nPersonalizada_Alto = Convert.ToInt32(dtPerfil_Control_C.Rows[0]["Personalizada_Alto"]); else _nPersonalizada_Alto = 0;
                        if (dtPerfil_Control_C.Columns.Contains("Personalizada_Ancho")) _nPersonalizada_Ancho = Convert.ToInt32(dtPerfil_Control_C.Rows[0]["Personalizada_Ancho"]); else _nPersonalizada_Ancho = 0;

                        // If the form cannot take the profile's resolution, the code is reset to
                        // 0, the combo is emptied, the screen is unlocked when visible, and the
                        // load fails.
                        if (!this.Cambiar_Resolucion("Cargar_Perfil", true)) // Reconfiguramos el formulario con respecto a la resolución del perfil
                        {
                            _Codigo = 0;
                            this.cmbPerfil._Perfil_Vacio();
                            if (this.Visible) _LockScreen(false);
                            brinoria.objetos.FUNCIONESESTILOS._CargandoPerfil = false;
                            return false;
                        }

                        cWL_NombreEstilo = Convert.ToString(dtPerfil_Control_C.Rows[0]["Control"]);
                        // Calcular_Checksum receives the control XML, the resolution and a fixed
                        // suffix joined into one string.
                        this.Calcular_Checksum(cControl + cResolucion + "Gestion_Perfil");
                        // Tab order display defaults to true when the header has no
                        // Presentar_Orden column.
                        if (dtPerfil_Control_C.Columns.Contains("Presentar_Orden")) lTabulacion = Convert.ToBoolean(dtPerfil_Control_C.Rows[0]["Presentar_Orden"]);
                        chkPresentar_Orden.Checked = lTabulacion;
                        this.Color_Fondo_Inicial_Pantalla();
                        // A stored background colour goes to the form on the running screen, and
                        // to the rsRejilla design grid in the designer.
                        if (dtPerfil_Control_C.Columns.Contains("Backcolor"))
                        {
                            cBackcolor = Convert.ToString(dtPerfil_Control_C.Rows[0]["BackColor"]);
                            if (!string.IsNullOrWhiteSpace(cBackcolor))
                            {
                                if (!_lGestion)
                                {
                                    this.BackColor = Html_To_Color(cBackcolor);
                                }
                                else
                                {
                                    rsRejilla.BackColor = Html_To_Color(cBackcolor);
                                }
                            }
                        }
                        this.Cargar_Perfil_Es_Escalable(tcTipo, dtPerfil_Control_C);
                        if (dtPerfil_Control_C.Columns.Contains("Display")) lDisplay = Convert.ToBoolean(dtPerfil_Control_C.Rows[0]["Display"]);
                        // If setting _Display throws, a message is shown only when the global
                        // wl_prueva is true or in the designer, after
                        // Integracion_Fox_NET("integrar", false). In every other case the error is
                        // dropped and loading continues.
                        try
                        {
                            _Display = lDisplay;
                        }
                        catch (Exception oEr)
                        {
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || _lGestion)
                            {
                                this.Integracion_Fox_NET("integrar", false);
                                _MessageBox("Se ha producido un error al asignar el Display. " + System.Environment.NewLine + System.Environment.NewLine + oEr.ToString(), "Creación de controles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        // Without a Tipo_Documento column _cTipo_Documento ends up empty. Without
                        // Documento_Habitual it stays "Según caja".
                        if (dtPerfil_Control_C.Columns.Contains("Tipo_Documento"))
                        {
                            cPosicion_Z = Convert.ToString(dtPerfil_Control_C.Rows[0]["Tipo_Documento"]);
                        }
                        _cTipo_Documento = cPosicion_Z;
                        _cDocumento_Habitual = "Según caja";
                        if (dtPerfil_Control_C.Columns.Contains("Documento_Habitual"))
                        {
                            _cDocumento_Habitual = Convert.ToString(dtPerfil_Control_C.Rows[0]["Documento_Habitual"]);
                        }
                        // A Defecto column, even an empty one, sets lDefecto, and that later makes
                        // Incluir_Valores_Defecto_Datatable_Perfil run.
                        if (dtPerfil_Control_C.Columns.Contains("Defecto"))
                        {
                            _cDefecto = Convert.ToString(dtPerfil_Control_C.Rows[0]["Defecto"]);
                            lDefecto = true;
                        }
                        else
                        {
                            _cDefecto = string.Empty;
                        }
                    }
                    if (!lRefrescando)
                    {// Cargas los usuarios dependiendo de cual es la tabla de control_ad_perfiles_usuarios
                        Consultar_Usuarios_Perfil("Cargar_Perfil", ref _dtUsuarios);
                        // _cResolucion was set to cResolucion when the header had rows. So this
                        // second call only runs when the header was empty and the form still held
                        // another resolution. Its result is not checked.
                        if (_cResolucion != cResolucion)
                        { // Solo la ejecutamos en en caso de empezar el formulario si hay que cambiar
                            this.Cambiar_Resolucion("Cargar_Perfil", true); // Reconfiguramos el formulario con respecto a la resolución del perfil
                        }
                        this.Cargar_Perfil_Escalable();
                    }
                    // The form type also sets the global wl_tactil to true for touch forms and
                    // false for any other type.
                    if (dtPerfil_Control_C.Columns.Contains("TipoFormulario"))
                    {
                        _TipoFormulario = Devolver_TipoFormulario("Cargar_Perfil", dtPerfil_Control_C);
                        if (_TipoFormulario == formul._TiposFormulario.Tactil) { EW_GLOBAL._SetVariable("wl_tactil", true); }
                        else { EW_GLOBAL._SetVariable("wl_tactil", false); }
                    }
                    if (_Codigo != 0)
                    {
                        _cCodigo_Estilo_Perfil_Anterior = EW_GLOBAL._CodiPerfilCarregat;
                        string cFitxerWL = string.Empty;
                        // The style key joins document type and profile code. For example, type 3
                        // and code 12 give "_3_12".
                        string cCodiPerfilCarregat = "_" + _Tipodoc.ToString() + "_" + _Codigo.ToString();
                        this.Cargar_Estilo("Cargar_perfil", cCodiPerfilCarregat, true);
                        if (!string.IsNullOrWhiteSpace(cFitxerWL)) cFitxerWL = Path.GetFileNameWithoutExtension(cFitxerWL);
                        if (!string.IsNullOrWhiteSpace(cCodiPerfilCarregat))
                        {
                            _lAplicarEstilos = true;
                        }
                        else
                        {
                            _lAplicarEstilos = false;
                        }
                        // lFormWhite is true when the form still has the system Control or Window
                        // colour. In the designer a styled colour is copied to the grid. On the
                        // running screen the header colour is put back when the style left the
                        // form at a system colour.
                        bool lFormWhite = this.BackColor.Name == "Control" | this.BackColor.Name == "Window";
                        if (_lGestion && _lAplicarEstilos && !lFormWhite)
                        {
                            rsRejilla.BackColor = this.BackColor;
                        }
                        if (!_lGestion && _lAplicarEstilos && lFormWhite && !string.IsNullOrWhiteSpace(cBackcolor))
                        {
                            this.BackColor = Html_To_Color(cBackcolor);
                        }
                    }
                    // The order matters. Rows are renamed before the grid bounds are read and
                    // before InstanciarControles creates controls, so both see current class
                    // names.
                    this.Actualizar_Datatable_Cabecera_Perfil("");
                    this.Cargar_Perfil_Revisar_Controles(ref dtPerfil_Control);
                    Cargar_Perfil_Dimensiones_GridArt(dtPerfil_Control);
                    this.Control_Barra_Existencias_Ventas(dtPerfil_Control);
                    this.RevisarExistenciaColumnas(dtPerfil_Control);
                    InstanciarControles(dtPerfil_Control);
                    // The background worker gets a reference to the same control table, not a
                    // copy.
                    if (_lBackGroundWorker)
                    {
                        // Solo lo montamos en el backgroundworker
                        _dtCargar_ControlesBackGroundWorker = dtPerfil_Control;
                    }
                    // The designer's tab order list is rebuilt from _dtPerfil after
                    // Actualizar_Ordenacion_Tabulacion. It takes tab-stop rows whose menu and
                    // padre are a single space, leaves out TabPage rows, and sorts by Tabindex.
                    if (_lGestion)
                    {
                        this.Actualizar_Ordenacion_Tabulacion("Cargar_Perfil", "", false, "Tabulacion");
                        DataRow[] oDrTabulacion = _dtPerfil.Select("tabulacion=true and menu=' ' and padre=' ' and clase<>'TabPage'", "Tabindex ASC");
                        string cNombreObjeto = "";
                        string cClaseObjeto = "";
                        foreach (DataRow item in oDrTabulacion)
                        {
                            cNombreObjeto = Convert.ToString(item["nombre"]);
                            cClaseObjeto = Convert.ToString(item["clase"]);
                            // Objects with no name are listed under their class description, so
                            // each entry in the list has readable text.
                            if (string.IsNullOrWhiteSpace(cNombreObjeto)) // Para los objetos que no tienen nombre, y al mismo tiempo no disponen de él!
                            {
                                cNombreObjeto = Devolver_Descripcion_Clase(cClaseObjeto);
                            }
                            _listElementos_Orden.Add(new KEY_elementos(cNombreObjeto, cClaseObjeto, Convert.ToString(item["nombre_objeto"]), 0, 0, Convert.ToBoolean(item["Obligatorio"])));
                        }
                        listBoxOrden.DataSource = null;
                        listBoxOrden.DataSource = _listElementos_Orden;
                    }
                    this.Cargar_Perfil_Asignar_Tooltips();

                    // Esta línea la tenemos que dejar donde está
                    if (lError || tlRevisarControles)
                    {
                        // Mandatory controls are added whenever the detail was faulty or controls
                        // were reviewed, so a profile rebuilt in either way still has them.
                        Nuevo_Perfil_Controles_Obligatorios("Cargar_Perfil");
                    }

                    this.Cargar_Addons_Perfil();
                    // Creamos la suscripción a eventos y realizamos otros filtros en el objeto.
                    if (!_lGestion)
                    {
                        this.Actualizar_Propiedad_Documento_Habitual_Formulario("Cargar_Perfil");
                        this.Filtrar_Mantenimientos_Relacionados("Cargar_Perfil", "");
                        Letra_Defecto();
                        this.Ocultar_Etiquetas();
                        _Suscripcion_Eventos();
                    }
                    brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtPerfil_Control_C);
                }
            }
            // Both loading flags are cleared here, before default values and state changes run.
            dtPerfiles = null;
            _lCargando_Perfil = false;
            brinoria.objetos.FUNCIONESESTILOS._CargandoPerfil = false;
            // _Codigo 0 puts the designer in state 1. Otherwise, on the running screen, a message
            // from the default values step is shown, _lSalir is set, and the method skips state 4
            // and Z-order and returns false.
            if (_Codigo == 0)
            {
                Cambiar_Estado_Perfil(1, false); // Lo dejamos en estado nuevo.
            }
            else
            {
                if (lDefecto)
                {
                    cError = this.Incluir_Valores_Defecto_Datatable_Perfil();
                    if (!_lGestion && !string.IsNullOrWhiteSpace(cError))
                    {
                        _MessageBox(cError, "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _lSalir = true;
                        lError_Nuevo_Perfil = false;
                    }
                }
                if (lError_Nuevo_Perfil)
                {
                    if (tcTipo != "Nuevo_Perfil")
                    {
                        Cambiar_Estado_Perfil(4, false); // Lo dejamos en estado guardado
                        // The screen is unlocked here as well as at the end, so state 4 and
                        // Z-order handling happen with the lock released.
                        if (this.Visible) _LockScreen(false);
                    }
                    Controlar_Posicion_Z("Cargar_Perfil", null);
                }
            }
            // The host window gets caption and size through "frm_net". _lEventResize is false
            // during the call so resize handling ignores it. When _Mantener_Ejecucion or _lSage50
            // is set, only RefrescarCaption runs.
            if (lError_Nuevo_Perfil && tcTipo != "Nuevo_Perfil")
            {
                if (!_Mantener_Ejecucion && !_lSage50)
                {
                    _lEventResize = false;
                    if (this._lGestion) { brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("frm_net", new object[] { "caption", "Diseño Terminal Punto de Venta personalizado", _Size_Integracion.Width, _Size_Integracion.Height }, false); }
                    else 
                    { 
                        // The running screen also passes _lEscalable_Defecto and records the size
                        // in _sizeOld for later resize comparisons.
                        brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("frm_net", new object[] { "caption", this._Caption, _Size_Integracion.Width, _Size_Integracion.Height, _lEscalable_Defecto }, false); 
                        _sizeOld = _Size_Integracion;
                    }
                    _lEventResize = true;
                }
                else { RefrescarCaption(); }
            }
            if (this._lGestion)
            {
                // In the designer, a state above 1 makes the profile be saved at this point.
                if (_nEstado > 1) this.Guardar_Perfil("Cargar_Perfil", "", "", true); // Cambiamos el programa, y el perfil ha sido chocado, provocando que se guarde el perfil configurado al anterior programa
                // Touch forms cannot stay on the second tab, so the first one is selected.
                if (this._TipoFormulario.ToString() == "Tactil" && tabControl.SelectedIndex == 1) { tabControl.SelectTab(0); }
            }
            if (lCancelar)
            {
                this.CargarPerfilAvisarControles();
            }
            AddonsMantegrid();
            if (!_lGestion)
            {
                // On the running screen article filters are initialised and _lEscalable is forced
                // to true after loading.
                _Inicializar_Filtros_Articulos("");
                if (!_lEscalable) { _lEscalable = true; }
            }
            CargarPerfilControlesFinales();
            // The lock is released only if this call took it, and TimerRefrescoPerfil runs after
            // that.
            if (lLockScreen) _LockScreen(false);
            TimerRefrescoPerfil();
            
            return lError_Nuevo_Perfil;
        }

        /// <summary>
        /// On the "albatpv" screen, when neither _lOperari nor _lPerfilS50 is set, the profile's
        /// txtOperario control is made visible if it exists and is hidden.
        /// </summary>
        private void CargarPerfilControlesFinales()
        {
            if (!_lOperari && !_lPerfilS50)
            {
                if (_Pantalla == "albatpv") { Control oControl = Devolver_Control_Del_Perfil("txtOperario"); if (oControl != null && !oControl.Visible) oControl.Visible = true; }
            }
        }    

        private void CargarPerfilRefrescosFinales()
        {
        }

        /// <summary>
        /// Maps _Tipodoc to the Spanish document name used in CargarPerfilAvisarControles. Any type
        /// not listed gives an empty string, so the message reads with no document name.
        /// </summary>
        private string NombreDocumento()
        {
            string qNombdoc = string.Empty;
            switch (_Tipodoc)
            {
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.TICKETVENTA:
                    qNombdoc = "ticket / albarán";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.PEDIDOVENTA:
                    qNombdoc = "pedidos";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.FACTURAVENTA:
                    qNombdoc = "facturas";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.PRESUPUESTOVENTA:
                    qNombdoc = "presupuestos";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.DEPOSITOVENTA:
                    qNombdoc = "depósitos";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.ALBARANCOMPRA:
                    qNombdoc = "albarán de compra";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.PEDIDOCOMPRA:
                    qNombdoc = "pedidos de compra";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.FACTURACOMPRA:
                    qNombdoc = "facturas de compra";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.PRESUPUESTOCOMPRA:
                    qNombdoc = "presupuestos de compra";
                    break;
                case (int)brinoria.files.Constantes._TipoDocumentosTPV.DEPOSITOCOMPRA:
                    qNombdoc = "depósitos de compra";
                    break;
            }
            return qNombdoc;
        }

        /// <summary>
        /// Tells the user that controls belonging to another document type were left out of the new
        /// profile. Cargar_Perfil shows it only when Revisar_Controles_Permitidos reported
        /// removals.
        /// </summary>
        private void CargarPerfilAvisarControles()
        {
            string qNombreDocumento = NombreDocumento();
            this._MessageBox("Se han encontrado controles no específicos del perfil de " + qNombreDocumento + " que no han sido añadidos al nuevo perfil.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Copies the paralel=false setting from _dtObjetos onto the given control table. For each
        /// such object class, every row of that class gets Paralel false. For example, a class
        /// marked false in _dtObjetos turns off Paralel on all its profile rows. Other rows are not
        /// changed.
        /// </summary>
        private void ObjetosParalel(DataTable tdtControlesPerfil)
        {
            DataRow[] dr = _dtObjetos.Select("paralel=false");
            if (dr != null)
            {
                foreach (DataRow item in dr)
                {
                    // The class value is inserted between single quotes in the filter, so a class
                    // name containing a quote would break the expression.
                    foreach (DataRow item2 in tdtControlesPerfil.Select("clase='"+item["clase"]+"'"))
                    {
                        item2["Paralel"]=false;
                    }
                    
                }
            }
        }
    }
}
