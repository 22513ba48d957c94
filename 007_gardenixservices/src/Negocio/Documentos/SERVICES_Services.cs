/*
 * Defines, inside the Services document, the grid of technician cost lines stored in table
 * d_servicios of the SERVICES database, plus helpers the document uses. ServicesDetalle builds its
 * columns once at construction, copies company, number and letter from the owning Services
 * document in _Load to filter which rows load, and passes validation errors on through its own
 * event. Each Linia checks technician and expense-type codes against their lookup tables and, when
 * either code changes outside loading, fetches a cost for the pair. The _Coste setter then
 * recomputes the line total and asks the document to recalculate, and deleting a line also
 * triggers that recalculation. Two small line subclasses expose the inherited stock loader,
 * _MessageBox either shows a dialog or records the message when no form is linked, and static
 * masks give the grid columns their number formats.
 */
using System;
using System.Runtime.CompilerServices;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.usuario;
using gardenix.services.Visual.UserControls;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        /// <summary>
        /// Line subtype of obveVanLinTPV that is bound to a given parent document at construction
        /// and exposes the inherited stock-loading step under a public name.
        /// </summary>
        public class obveVanLinTPV_Services : obveVanLinTPV {

            public obveVanLinTPV_Services(object toParent)
            {
                // The parent is kept in the inherited _oDocVentaRef reference; it arrives as
                // object, and nothing here checks its type.
                _oDocVentaRef = toParent;
            }

            /// <summary>
            /// Public pass-through to the inherited _Cargar_Valores_Stock; it adds no logic of its
            /// own, so its behaviour is that of the base class.
            /// </summary>
            public void _Cargar_Valores_Stock_Services()
            {

                base._Cargar_Valores_Stock();
            }

        }

        /// <summary>
        /// Same pattern as obveVanLinTPV_Services, built on the obveVanLinPRESUP line type instead.
        /// </summary>
        public class obveVanLinPresup_Services : obveVanLinPRESUP
        {

            public obveVanLinPresup_Services(object toParent)
            {
                _oDocVentaRef = toParent;
            }

            /// <summary>
            /// Pass-through to the inherited _Cargar_Valores_Stock, with no added logic.
            /// </summary>
            public void _Cargar_Valores_Stock_Services()
            {

                base._Cargar_Valores_Stock();
            }

        }

        /// <summary>
        /// Declared with new, so it hides the inherited _MessageBox rather than overriding it: only
        /// calls made through a Services-typed reference reach this version, while calls through
        /// the base type still reach the base one.
        /// </summary>
        public new DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1, DialogResult toResultadoDefecte = DialogResult.None)
        {
            DialogResult result = DialogResult.None;
            // The dialog title is always empty here.
            string lcTitulo = "";

            // With a linked form the dialog is owned by _oForm and the user's choice is returned.
            if (_LinkForm)
            {
                result = FUNCTIONS._MessageBox(tcMensaje, lcTitulo, toBotones, toIcono, toBotonDefecto, _oForm);
            }
            else
            {
                // With no linked form nothing is shown. The text is kept in _Mensaje_Error for the
                // caller to read, and the caller's default is returned; for example, passing
                // DialogResult.Yes makes a run without a form carry on as if confirmed.
                // toBotonDefecto plays no part in this branch.
                _Mensaje_Error = tcMensaje;
                result = toResultadoDefecte;
            }
            return result;
        }
        public partial class ServicesDetalle : ewManteTRel<ServicesDetalle.Linia, ServicesDetalle.Clave>
        {
            /// <summary>
            /// Raised by ServicesDetalle__Error_Validar_Valor with each validation message the base
            /// class reports; the owning screen learns of rejected values by subscribing to it.
            /// </summary>
            public event _Error_Validar_ServicesDetalle_Handler _Error_Validar_ServicesDetalle;

            /// <summary>
            /// Key layout of a line: company, number and letter are filters, so only rows matching
            /// the values _Load copies from the header are fetched, and _Linea is the line field
            /// within that document. _Ejercicio is not part of this key.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Letra { get; set; }
                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Numero = new ClaveTRel();
                    _Numero._EsFiltro = true;
                    _Letra = new ClaveTRel();
                    _Letra._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                }
            }

            /// <summary>
            /// As a field initializer this runs before the constructor body, so its result is ready
            /// when CrearEstructura sets the visibility of _Coste and _CosteTotal; a true result
            /// hides both. It is evaluated once per instance, so a change in the user's options
            /// only affects grids created afterwards.
            /// </summary>
            private bool llAccesoDenegadoUsuarioVerCostesServicio = Usuario._This._Opcesp("0082");

            /// <summary>
            /// Builds the whole column layout at construction; the key values are filled in later
            /// by _Load.
            /// </summary>
            public ServicesDetalle()
            {
                CrearEstructura();
            }

            public ServicesDetalle(string codigo)
            {
                CrearEstructura();

            }

            private void CrearEstructura()
            {
                // These locals are used only as arguments for the two name columns, _NombreTecnico
                // and _NombreTipoGasto, whose text comes from a data column called Nombre.
                bool Claves = true;
                bool Relacion = false;
                bool _Llave_Busqueda = false;
                string _NombreCampo_Dato = "Nombre";

                // Subscribing inside the shared builder means every instance passes base
                // validation errors on to its own _Error_Validar_ServicesDetalle event.
                base._Error_Validar_Valor += new _Error_Validar_Valor_Handler(ServicesDetalle__Error_Validar_Valor);

                base._DataBase = "SERVICES";
                base._Tabla = "d_servicios";
                // An empty condition adds no filter beyond the Clave filters set in _Load.
                base._Condicion = "";
                base._Titulo_Browser = "Buscar ServicesDetalle";

                #region CAMPOS ServicesDetalle

                // This and the next four key columns are hidden (_Visible false), so users never
                // type them; each of these fields repeats the same duplicate and not-found error
                // texts.
                ewCampoTRel campo = base._AddCampoTRel("_Ejercicio", "Ejercicio", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AnchoColumna = 7;
                campo._Editable = true;
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Texto;
                campo._Titulo = "EJERCICIO";
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = false;

                campo = base._AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AnchoColumna = 7;
                campo._Editable = true;
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Texto;
                campo._Titulo = "EMPRESA";
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = false;

                campo = base._AddCampoTRel("_Numero", "Numero", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AnchoColumna = 7;
                campo._Editable = true;
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Texto;
                campo._Titulo = "NUMERO";
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = false;

                campo = base._AddCampoTRel("_Letra", "Letra", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AnchoColumna = 7;
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                campo._Editable = true;
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Texto;
                campo._Titulo = "LETRA";
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = false;

                // Typed Entero to match the int _Linea property of Linia.
                campo = base._AddCampoTRel("_Linea", "Linea", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AnchoColumna = 7;
                campo._Editable = true;
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Entero;
                campo._Titulo = "LINEA";
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = false;

                // First visible column; it is typed Fecha to match the DateTime _Fecha property of
                // Linia.
                campo = base._AddCampoTRel("_Fecha", "Fecha", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AnchoColumna = System.Convert.ToDecimal(6.5);
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._Editable = true;
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Fecha;
                campo._Titulo = "Fecha";
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = true;

                // The technician code is checked against table Tecnicos in SERVICES by its Codigo
                // column, and the Nombre found there is copied into _NombreTecnico.
                // _Validar_Asignar_Cargando is true here, unlike on the plain columns.
                campo = base._AddCampoTRel("_Tecnico", "Tecnico", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._Editable = true;
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Texto;
                campo._Updatable = true;
                campo._Validar_Dato_BaseDatos = "SERVICES";
                campo._Validar_Dato_CampoTRel_Asignar = "_NombreTecnico";
                campo._Validar_Dato_Tabla = "Tecnicos";
                campo._Validar_Dato_Clave = "Codigo";
                campo._Validar_Dato_Campos = "Nombre";
                campo._Validar_Asignar_Cargando = true;
                campo._Visible = true;
                campo._Browser = new browserTecnicos();
                campo._Mante = new manteTecnicos();

                //Propiedades Comunes
                campo._Titulo = "Técnico";
                campo._Relleno = '0';
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                // Display column for the technician name that the _Tecnico lookup writes; Fill
                // makes it take up the remaining width.
                base._AddCampoTRel("_NombreTecnico", "", Claves, Relacion, _Llave_Busqueda, _NombreCampo_Dato, gridColumnsTypes.Texto, null, Decimal.Zero, null, "")._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;

                campo = base._AddCampoTRel("_Tipogasto", "Tipogasto", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._Editable = true;
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Texto;
                campo._Updatable = true;
                campo._Validar_Dato_BaseDatos = "SERVICES";
                // The target fields pair with the source columns by position, Nombre going to
                // _NombreTipoGasto and Facturable to _Facturable, so both lists must keep the same
                // order and length.
                campo._Validar_Dato_CampoTRel_Asignar = "_NombreTipoGasto,_Facturable";
                campo._Validar_Dato_Tabla = "tipogastos";
                campo._Validar_Dato_Clave = "Codigo";
                campo._Validar_Dato_Campos = "Nombre,Facturable";
                campo._Validar_Asignar_Cargando = true;
                campo._Visible = true;
                campo._Browser = new browserTipoGastos();
                campo._Mante = new manteTipoGastos();
                //Propiedades Comunes
                campo._Titulo = "Tipo de coste";
                campo._Relleno = '0';
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                base._AddCampoTRel("_NombreTipoGasto", "", Claves, Relacion, _Llave_Busqueda, _NombreCampo_Dato, gridColumnsTypes.Texto, null, Decimal.Zero, null, "")._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;

                // Added through the overload that takes the Visible, Updatable and Editable enums,
                // all Si; it is a boolean column with width 5, filled by the expense-type lookup
                // and reset to true when the type is cleared.
                base._AddCampoTRel("_Facturable", "Facturable", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Facturable", gridColumnsTypes.Lógico, null, 5, null, "");
                campo = base._AddCampoTRel("_Coste", "Coste", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                // Whether the cost can be typed in comes from the services configuration, read
                // when the grid is built; when it cannot, only the lookups in the Linia setters
                // change it.
                campo._Editable = SERVICES._ServicesConfig._PermitirModificarCosteTecnico;
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Número;
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Titulo = "Coste";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                // Hidden when the option check held in llAccesoDenegadoUsuarioVerCostesServicio is
                // true; whether it can be edited still depends only on the configuration above.
                campo._Visible = !llAccesoDenegadoUsuarioVerCostesServicio;
                campo._Mascara = _oMascaraPrecio;


                // Hours are stored as text with the entry pattern "99:99"; _Configurar_Grid
                // applies the same pattern to the display style of the grid column.
                campo = base._AddCampoTRel("_Hora_Ini", "Hora_Ini", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._Editable = true;
                campo._ExpandirPunto = false;
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.TextoFormateado;
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = true;
                campo._Titulo = "Hora inicio";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._FormatString = "99:99";

                campo = base._AddCampoTRel("_Hora_Fin", "Hora_Fin", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._Editable = true;
                campo._ExpandirPunto = false;
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.TextoFormateado;
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = true;
                campo._Titulo = "Hora fin";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._FormatString = "99:99";

                // Unidades is multiplied by Coste in the _Coste setter of Linia to give
                // CosteTotal; for example, 2 units at 30 give 60.
                campo = base._AddCampoTRel("_Unidades", "Unidades", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._Editable = true;
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Número;
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = true;
                campo._Titulo = "Unidades";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Mascara = _oMascaraUnidades;

                // Hidden but still updatable, and it uses the same mask as Unidades.
                campo = base._AddCampoTRel("_Tiempo", "Tiempo", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._Editable = true;
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Número;
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Titulo = "Tiempo";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Mascara = _oMascaraUnidades;
                campo._Visible = false;

                // Not editable because the _Coste setter computes its value; its visibility
                // follows the same user check as _Coste.
                campo = base._AddCampoTRel("_CosteTotal", "CosteTotal", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.DisplayedCells;
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Número;
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Titulo = "Coste Total";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                campo._Visible = !llAccesoDenegadoUsuarioVerCostesServicio;
                campo._Mascara = _oMascaraImport;
                campo._Editable = false;

                // Notes take the remaining width, like the name columns.
                campo = base._AddCampoTRel("_Notas", "Notas", true, true, true, "", gridColumnsTypes.Texto, null, Decimal.Zero, null, "");
                campo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                campo._Editable = true;
                campo._ExpandirPunto = false;
                campo._FormatString = "";
                campo._PermiteDuplicados = true;
                campo._TipoColumna = gridColumnsTypes.Texto;
                campo._Updatable = true;
                campo._Validar_Asignar_Cargando = false;
                campo._Validar_Dato_BaseDatos = "";
                campo._Validar_Dato_Campos = "";
                campo._Validar_Dato_CampoTRel_Asignar = "";
                campo._Validar_Dato_Clave = "";
                campo._Validar_Dato_Tabla = "";
                campo._Visible = true;
                campo._Titulo = "Notas";
                campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                #endregion

            }

            /// <summary>
            /// Runs after the base class has built the grid. Columns are looked up by the names
            /// given as the first argument of _AddCampoTRel; if one of those names changes without
            /// this code changing too, the lookup returns null and the Format assignment throws
            /// NullReferenceException.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                _Grid._Grid.Columns["_Hora_Ini"].DefaultCellStyle.Format = "99:99";
                _Grid._Grid.Columns["_Hora_Fin"].DefaultCellStyle.Format = "99:99";
            }

            /// <summary>
            /// The grid is refreshed only when someone is listening; with no subscribers the
            /// message is dropped and no refresh happens.
            /// </summary>
            private void ServicesDetalle__Error_Validar_Valor(string errorMessage)
            {
                if (_Error_Validar_ServicesDetalle != null)
                {
                    _Error_Validar_ServicesDetalle(errorMessage);
                    this._Refresh("");
                }
            }

            /// <summary>
            /// The owning maintenance object must be a Services instance, or the cast throws
            /// InvalidCastException. The header keys are copied into the filters before base._Load,
            /// because the load reads them; copying them afterwards would fetch rows for the
            /// previous filter values.
            /// </summary>
            public override void _Load()
            {
                Services m = (Services)_ewMantePrincipal;
                _Claves._Empresa._Valor = m._Empresa;
                this._Claves._Numero._Valor = m._Numero;
                this._Claves._Letra._Valor = m._Letra;
                base._Load();
            }

            /// <summary>
            /// The line's document recalculates its lines whatever result base._DeleteItem gave,
            /// and that result is returned unchanged.
            /// </summary>
            public override bool _DeleteItem(Linia toItem)
            {
                bool lTodoOk = base._DeleteItem(toItem);
                
                toItem._Document._RecalculoLineas(true);


                return lTodoOk;
            }

            public partial class Linia : ILinTRel
            {
                #region Campos Locales

                /// <summary>
                /// Backing fields; the cost-related ones are decimal, so Unidades × Coste is
                /// computed in exact decimal arithmetic.
                /// </summary>
                private int _privateLinea;
                private decimal _privateCoste;
                private decimal _privateUnidades;
                private decimal _privateTiempo;
                private decimal _privateCosteTotal;

                /// <summary>
                /// Parent grid of the line. When it is null, the _Tecnico and _Tipogasto setters
                /// store values without validation, and the _Coste setter skips the document
                /// recalculation.
                /// </summary>
                private ServicesDetalle loParent;

                /// <summary>
                /// Written from ILinTRel, which the line grid calls: a technician line counts as filled when it names a technician.
                /// </summary>
                public bool Fila_Plena()
                {
                    // Null, empty and whitespace-only codes all count as not filled.
                    return !string.IsNullOrWhiteSpace(this._Tecnico);
                }

                /// <summary>
                /// Constant report group key, so all technician lines fall into one group;
                /// _SageReportsGroupLin adds the line number to this prefix.
                /// </summary>
                [ReportProperty("SageReportsGroup", "", "SageReportsGroup")]
                public string _SageReportsGroup
                {
                    get { return "tecnicos"; }
                }

                [ReportProperty("SageReportsGroupLin", "", "SageReportsGroupLin")]
                public string _SageReportsGroupLin
                {
                    get { return "tecnicos_" + this._Linea; }
                }

                /// <summary>
                /// This and the other plain properties below store their value as given, with no
                /// lookup or recalculation.
                /// </summary>
                public string _Ejercicio
                {
                    get
                    {
                        return _privateEjercicio;
                    }
                    set
                    {
                        _privateEjercicio = value;
                    }
                }

                public string _Empresa
                {
                    get
                    {
                        return _privateEmpresa;
                    }
                    set
                    {
                        _privateEmpresa = value;
                    }
                }

                public string _Numero
                {
                    get
                    {
                        return _privateNumero;
                    }
                    set
                    {
                        _privateNumero = value;
                    }
                }
                [ReportProperty("Letra", "", "LETRA")]
                public string _Letra
                {
                    get
                    {
                        return _privateLetra;
                    }
                    set
                    {
                        _privateLetra = value;
                    }
                }
                public int _Linea
                {
                    get
                    {
                        return _privateLinea;
                    }
                    set
                    {
                        _privateLinea = value;
                    }
                }
                /// <summary>
                /// Reports print this date in the dd/MM/yyyy format.
                /// </summary>
                [ReportProperty("FECHA", "dd/MM/yyyy", "FECHA")]
                public DateTime _Fecha
                {
                    get
                    {
                        return _privateFecha;
                    }
                    set
                    {
                        _privateFecha = value;
                    }
                }
                [ReportProperty("TECNICO", "", "TECNICO")]
                public string _Tecnico
                {
                    get
                    {
                        return _privateTecnico;
                    }
                    set
                    {
                        // Without a parent grid the code is stored as given.
                        if (this.loParent != null)
                        {
                            object NombreTecnico = value;
                            // Null, empty or whitespace input goes to the else branch, which
                            // clears both the code and the name.
                            if (NombreTecnico != null && !string.IsNullOrWhiteSpace(value))
                            {
                                // The current name is saved before validation so it can be put
                                // back if the value is rejected.
                                String lcNombreTecnico = this._NombreTecnico;

                                // A true result is treated as a rejection: value becomes the
                                // current _Tecnico, so the stored code does not change, and the
                                // saved name is restored. On false, the out value carries the code
                                // to store.
                                if (this.loParent.CamposTRel_Validar_Valor(this.loParent._ListDefCampos["_Tecnico"], value, this, out NombreTecnico))
                                {
                                    value = this._Tecnico;
                                    this._NombreTecnico = lcNombreTecnico;
                                }
                                else
                                {
                                    // The cost is fetched again only outside loading and only when
                                    // the code actually changes. For example, changing T01 to T02
                                    // while editing looks up the cost for T02 with the current
                                    // _Tipogasto, while loading a saved line or re-entering the
                                    // same code keeps the stored cost. Assigning _Coste also runs
                                    // its setter, which recomputes the total.
                                    if (loParent._bIsLoading == false && _privateTecnico != NombreTecnico.ToString())
                                        this._Coste = _ObtenerCosteArticuloDeTecnico(NombreTecnico.ToString(), this._Tipogasto);
                                    // The code stored is the value returned by validation, not the
                                    // raw input.
                                    value = NombreTecnico.ToString();
                                }
                            }
                            else
                            {
                                value = "";
                                this._NombreTecnico = "";
                            }
                        }
                        // Every branch stores the code through this single write.
                        _privateTecnico = value;
                    }
                }

                [ReportProperty("TIPOGASTO", "", "TIPOGASTO")]
                public String _Tipogasto
                {
                    get
                    {
                        return _privateTipogasto;
                    }
                    set
                    {
                        // Same pattern as _Tecnico, but here _Facturable is saved and restored as
                        // well, because the expense-type lookup also writes that flag.
                        if (this.loParent != null)
                        {
                            object lvRetorno = value;
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                String lcDescripTipocoste = this._NombreTipoGasto;
                                bool llFacturable = this._Facturable;
                                // On a true result the previous code, name and billable flag are
                                // all kept.
                                if (this.loParent.CamposTRel_Validar_Valor(this.loParent._ListDefCampos["_Tipogasto"], value, this, out lvRetorno))
                                {
                                    value = this._Tipogasto;
                                    this._NombreTipoGasto = lcDescripTipocoste;
                                    this._Facturable = llFacturable;
                                    this._privateTipogasto = value;
                                }
                                else
                                {
                                    value = lvRetorno.ToString();
                                    // The new code is stored before the cost lookup, so it is
                                    // already in place when the _Coste setter asks the document to
                                    // recalculate. The lookup reads _privateTecnico directly, so
                                    // the technician and the expense type together select the
                                    // cost.
                                    if (loParent._bIsLoading == false && _privateTipogasto != lvRetorno.ToString())
                                    {
                                        this._privateTipogasto = value;
                                        this._Coste = this._ObtenerCosteArticuloDeTecnico(this._privateTecnico, value);
                                    }
                                    else
                                    {
                                        this._privateTipogasto = value;
                                    }
                                }
                            }
                            else
                            {
                                value = "";
                                this._NombreTipoGasto = "";
                                // Clearing the type empties the name and resets billable to true;
                                // the cost is left as it was.
                                this._Facturable = true;
                                this._privateTipogasto = value;
                            }
                        }
                        else
                        {
                            // Without a parent grid the value is stored as given.
                            this._privateTipogasto = value;
                        }
                    }
                }

                [ReportProperty("FACTURABLE", "", "FACTURABLE")]
                public bool _Facturable
                {
                    get
                    {
                        return _privateFacturable;
                    }
                    set
                    {
                        _privateFacturable = value;
                    }
                }

                [ReportProperty("COSTE", "", "COSTE")]
                public decimal _Coste
                {
                    get
                    {
                        return _privateCoste;
                        
                    }
                    set
                    {
                        _privateCoste = value;
                        // For example, Unidades 3 and Coste 12.50 give a total of 37.50. The
                        // backing field of Unidades is read, not a property.
                        _CosteTotal = _privateUnidades * _privateCoste;
                        // The document is recalculated only when the line has a parent, that
                        // parent is not loading, and units are not zero; with zero units the total
                        // becomes 0 and no recalculation runs.
                        if (loParent != null && false == loParent._bIsLoading)
                        {
                            if (_Unidades != 0)
                            {
                                this._Document._RecalculoLineas(true);
                            }
                            
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Masks are built once from the global mask dictionary when the type is initialised, which
        /// happens before any ServicesDetalle reads them. _oMascaraImporte and _oMascaraImport both
        /// use the wc_total key; the grid uses _oMascaraImport for CosteTotal, _oMascaraPrecio for
        /// Coste and _oMascaraUnidades for Unidades and Tiempo.
        /// </summary>
        public static ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        public static ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        private static ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private static ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpcdto));
        private static ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private static ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
    }
}
