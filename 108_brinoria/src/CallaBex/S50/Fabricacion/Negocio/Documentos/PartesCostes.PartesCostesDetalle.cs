/*
 * Models the detail lines of a cost report document as a grid-backed collection nested in
 * PartesCostes, stored in the GESTION table d_partes, with one Linia object per row.
 * CrearEstructura declares every grid column with its width and mask, and for the operation and
 * delivery note columns also the lookup that validates them. The Linia property setters carry the
 * line logic. They refuse edits while the linked delivery note is finished or transferred, derive
 * units and hours from the start and end times, and keep Total as units times cost. They also ask
 * the owning document to rebuild its per-operation-type summary and header totals. Each Linia
 * reaches the document through _Parent, which has to be assigned before the setters that read
 * loParent.
 */
using System;
using System.ComponentModel;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.botones;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.functions;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Negocio.Mantes;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class PartesCostes
    {
        /// <summary>
        /// Line collection for one cost report. Linia is the row type and Clave the key type handed
        /// to the ewManteTRel base, and the document reaches this object through _ewMantePrincipal
        /// the other way round.
        /// </summary>
        public class PartesCostesDetalle : ewManteTRel<PartesCostesDetalle.Linia, PartesCostesDetalle.Clave>
        {
            #region Propiedades internas

            /// <summary>
            /// Casts the base's principal maintenance object to PartesCostes. The line setters use
            /// it to reach header state such as _lbTipoCalculoSaldo, _lnValor, the summary table
            /// and the delivery note checks, so it only works once this collection belongs to a
            /// PartesCostes.
            /// </summary>
            internal PartesCostes _oDocument
            {
                get
                {
                    return (PartesCostes)this._ewMantePrincipal;
                }
            }

            #endregion

            /// <summary>
            /// Raised with the message text whenever the base reports a field validation failure;
            /// PartesCostes__Error_Validar_Valor below forwards it and then refreshes the grid.
            /// </summary>
            public event _Error_Validar_PartesCostesDetalle_Handler _Error_Validar_PartesCostesDetalle;
            public delegate void _Error_Validar_PartesCostesDetalle_Handler(string tcErrorMessage);

            #region constructores

            /// <summary>
            /// Both constructors build the same column layout through CrearEstructura, so a detail
            /// created either way has every field and the validation handler in place.
            /// </summary>
            public PartesCostesDetalle()
            {
                CrearEstructura();
            }

            public PartesCostesDetalle(string codigo)
            {
                CrearEstructura();
            }
            #endregion

            #region Métodos internos

            /// <summary>
            /// Wires the validation handler, names the table and then adds the columns in display
            /// order; each column's settings decide its grid width, type, visibility, whether it is
            /// editable and saved, and which table an entered value is checked against.
            /// </summary>
            private void CrearEstructura()
            {
                // Subscribing here routes every base validation error through
                // PartesCostesDetalle__Error_Validar_Valor and from there to
                // _Error_Validar_PartesCostesDetalle.
                this._Error_Validar_Valor += new _Error_Validar_Valor_Handler(PartesCostesDetalle__Error_Validar_Valor);
                this._DataBase = "GESTION";
                // Lines are read from and written to d_partes in the GESTION database; the header
                // sits in c_partes, set in PartesCostes.Inicializar.
                this._Tabla = "d_partes";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar Artículo";
                


                // Line number column, hidden and shown as an integer; it backs Linia._Linea and
                // the Clave field flagged as the line field.
                ewCampoTRel _Campo1 = this._AddCampoTRel("_Linea",  "Linea", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo1._AnchoColumna = 7;
                _Campo1._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo1._Editable = true;
                _Campo1._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo1._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo1._ExpandirPunto = false;
                _Campo1._FormatString = "";
                _Campo1._PermiteDuplicados = true;
                _Campo1._TipoColumna = gridColumnsTypes.Entero;
                _Campo1._Titulo = "LINEA";
                _Campo1._Updatable = true;
                _Campo1._Validar_Asignar_Cargando = false;
                _Campo1._Validar_Dato_BaseDatos = "";
                _Campo1._Validar_Dato_Campos = "";
                _Campo1._Validar_Dato_CampoTRel_Asignar = "";
                _Campo1._Validar_Dato_Clave = "";
                _Campo1._Validar_Dato_Tabla = "";
                _Campo1._Visible = false;

                // Date column; Linia._Fecha drops the time part, and a new line takes its default
                // date from the previous line when _Parent is assigned.
                ewCampoTRel _Campo2 = this._AddCampoTRel("_Fecha",  "Fecha", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo2._AnchoColumna = 7;
                _Campo2._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo2._MinimumWidth = 40;
                _Campo2._Editable = true;
                _Campo2._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo2._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo2._ExpandirPunto = false;
                _Campo2._FormatString = "";
                _Campo2._PermiteDuplicados = true;
                _Campo2._TipoColumna = gridColumnsTypes.Fecha;
                _Campo2._Titulo = "Fecha";
                _Campo2._Updatable = true;
                _Campo2._Validar_Asignar_Cargando = false;
                _Campo2._Validar_Dato_BaseDatos = "";
                _Campo2._Validar_Dato_Campos = "";
                _Campo2._Validar_Dato_CampoTRel_Asignar = "";
                _Campo2._Validar_Dato_Clave = "";
                _Campo2._Validar_Dato_Tabla = "";
                _Campo2._Visible = true;

                // Operation code column. An entered code is looked up by CODIGO in GESTION's
                // operacion table, and the NOMBRE found is written into the _Nombre column. The
                // browser lists Codigo and Nombre from the same table with Codigo as default, and
                // _Mante names the OPERACION maintenance reachable from the cell.
                ewCampoTRel _Campo31 = this._AddCampoTRel("_Operacion",  "Operacion", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo31._AnchoColumna = 7;
                _Campo31._MinimumWidth = 40;
                _Campo31._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo31._Editable = true;
                _Campo31._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo31._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo31._ExpandirPunto = false;
                _Campo31._FormatString = "";
                _Campo31._PermiteDuplicados = true;
                _Campo31._TipoColumna = gridColumnsTypes.Texto;
                _Campo31._Titulo = "Operación";
                _Campo31._Updatable = true;
                _Campo31._Validar_Asignar_Cargando = false;
                _Campo31._Validar_Dato_BaseDatos = "GESTION";
                _Campo31._Validar_Dato_Campos = "NOMBRE";
                _Campo31._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                // This second assignment overrides the false set a few lines above, so for the
                // operation column the setting that takes effect is true.
                _Campo31._Validar_Asignar_Cargando = true;
                _Campo31._Validar_Dato_Clave = "CODIGO";
                _Campo31._Validar_Dato_Tabla = "operacion";
                _Campo31._Visible = true;
                _Campo31._Browser = new btBrowser();
                _Campo31._Browser._Campos = "Codigo,Nombre";
                _Campo31._Browser._Campo_Predet = "Codigo";
                _Campo31._Browser._Clave = "CODIGO";
                _Campo31._Browser._DataBase = "GESTION";
                _Campo31._Browser._Tabla = "operacion";
                _Campo31._Browser._Titulo = "Buscar Operación";
                _Campo31._Browser._Titulos_Campos = "Código,Nombre";
                _Campo31._Mante = new btMante();
                _Campo31._Mante._NombreManteNet = "OPERACION";

                // Operation name column with an empty database field name, not editable and not
                // updatable; its text arrives from the operation lookup configured above through
                // _Validar_Dato_CampoTRel_Asignar.
                ewCampoTRel _Campo3 = this._AddCampoTRel("_Nombre",  "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo3._AnchoColumna = 7;
                _Campo3._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo3._MinimumWidth = 200;
                _Campo3._Editable = false;
                _Campo3._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo3._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo3._ExpandirPunto = false;
                _Campo3._FormatString = "";
                _Campo3._PermiteDuplicados = true;
                _Campo3._TipoColumna = gridColumnsTypes.Texto;
                _Campo3._Titulo = "Nombre";
                _Campo3._Updatable = false;
                _Campo3._Validar_Asignar_Cargando = false;
                _Campo3._Validar_Dato_BaseDatos = "";
                _Campo3._Validar_Dato_Campos = "";
                _Campo3._Validar_Dato_CampoTRel_Asignar = "";
                _Campo3._Validar_Dato_Clave = "";
                _Campo3._Validar_Dato_Tabla = "";
                _Campo3._Visible = true;

                // Start time column, edited as formatted text with the 99:99 mask set at the end
                // of this block; Linia._Hora_Ini checks the text and recomputes units and hours
                // when an end time exists.
                ewCampoTRel _Campo4 = this._AddCampoTRel("_Hora_Ini",  "Hora_Ini", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo4._MinimumWidth = 40;
                _Campo4._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo4._Editable = true;
                _Campo4._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo4._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo4._ExpandirPunto = false;
                _Campo4._PermiteDuplicados = true;
                _Campo4._TipoColumna = gridColumnsTypes.TextoFormateado;
                _Campo4._Titulo = "Hora inicio";
                _Campo4._Updatable = true;
                _Campo4._Validar_Asignar_Cargando = false;
                _Campo4._Validar_Dato_BaseDatos = "";
                _Campo4._Validar_Dato_Campos = "";
                _Campo4._Validar_Dato_CampoTRel_Asignar = "";
                _Campo4._Validar_Dato_Clave = "";
                _Campo4._Validar_Dato_Tabla = "";
                _Campo4._Visible = true;
                _Campo4._FormatString = @"99:99";


                // End time column with the same mask; Linia._Hora_Fin treats an end earlier than
                // the start as falling on the next day.
                ewCampoTRel _Campo5 = this._AddCampoTRel("_Hora_Fin",  "Hora_Fin", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo5._MinimumWidth = 40;
                _Campo5._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo5._Editable = true;
                _Campo5._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo5._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo5._ExpandirPunto = false;
                _Campo5._PermiteDuplicados = true;
                _Campo5._TipoColumna = gridColumnsTypes.TextoFormateado;
                _Campo5._Titulo = "Hora fin";
                _Campo5._Updatable = true;
                _Campo5._Validar_Asignar_Cargando = false;
                _Campo5._Validar_Dato_BaseDatos = "";
                _Campo5._Validar_Dato_Campos = "";
                _Campo5._Validar_Dato_CampoTRel_Asignar = "";
                _Campo5._Validar_Dato_Clave = "";
                _Campo5._Validar_Dato_Tabla = "";
                _Campo5._Visible = true;
                _Campo5._FormatString = @"99:99";


                // Elapsed hours column, also masked as 99:99; editing it moves the end time when a
                // start time is present.
                ewCampoTRel _Campo6 = this._AddCampoTRel("_Horas",  "Horas", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo6._AnchoColumna = 7;
                _Campo6._MinimumWidth = 40;
                _Campo6._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo6._Editable = true;
                _Campo6._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo6._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo6._ExpandirPunto = false;
                _Campo6._PermiteDuplicados = true;
                _Campo6._TipoColumna = gridColumnsTypes.TextoFormateado;
                _Campo6._Titulo = "Horas";
                _Campo6._Updatable = true;
                _Campo6._Validar_Asignar_Cargando = false;
                _Campo6._Validar_Dato_BaseDatos = "";
                _Campo6._Validar_Dato_Campos = "";
                _Campo6._Validar_Dato_CampoTRel_Asignar = "";
                _Campo6._Validar_Dato_Clave = "";
                _Campo6._Validar_Dato_Tabla = "";
                _Campo6._Visible = true;
                _Campo6._FormatString = @"99:99";


                // Units column using the shared units mask. When _lbTipoCalculoSaldo is false the
                // time setters fill it from the span between start and end; when true a new line
                // starts at 1.
                ewCampoTRel _Campo7 = this._AddCampoTRel("_Unidades",  "Unidades", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo7._AnchoColumna = 7;
                _Campo7._MinimumWidth = 70;
                _Campo7._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo7._Editable = true;
                _Campo7._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo7._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo7._ExpandirPunto = false;
                _Campo7._FormatString = "";
                _Campo7._PermiteDuplicados = true;
                _Campo7._TipoColumna = gridColumnsTypes.Número;
                _Campo7._Titulo = "Unidades";
                _Campo7._Updatable = true;
                _Campo7._Validar_Asignar_Cargando = false;
                _Campo7._Validar_Dato_BaseDatos = "";
                _Campo7._Validar_Dato_Campos = "";
                _Campo7._Validar_Dato_CampoTRel_Asignar = "";
                _Campo7._Validar_Dato_Clave = "";
                _Campo7._Validar_Dato_Tabla = "";
                _Campo7._Visible = true;
                _Campo7._Mascara = _oMascaraUnidades;

                // Unit cost column using the cost mask; a new line takes the document's _lnValor,
                // the value loaded for its cost type.
                ewCampoTRel _Campo8 = this._AddCampoTRel("_Coste",  "Coste", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo8._AnchoColumna = 7;
                _Campo8._MinimumWidth = 70;
                _Campo8._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo8._Editable = true;
                _Campo8._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo8._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo8._ExpandirPunto = false;
                _Campo8._FormatString = "";
                _Campo8._PermiteDuplicados = true;
                _Campo8._TipoColumna = gridColumnsTypes.Número;
                _Campo8._Titulo = "Coste";
                _Campo8._Updatable = true;
                _Campo8._Validar_Asignar_Cargando = false;
                _Campo8._Validar_Dato_BaseDatos = "";
                _Campo8._Validar_Dato_Campos = "";
                _Campo8._Validar_Dato_CampoTRel_Asignar = "";
                _Campo8._Validar_Dato_Clave = "";
                _Campo8._Validar_Dato_Tabla = "";
                _Campo8._Visible = true;
                _Campo8._Mascara = _oMascaraCoste;

                // Total column, read-only in the grid: Linia recomputes it as units times cost
                // whenever _Unidades or _Coste changes, and it uses the cost mask for display.
                ewCampoTRel _Campo9 = this._AddCampoTRel("_Total",  "Total", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo9._AnchoColumna = 7;
                _Campo9._MinimumWidth = 70;
                _Campo9._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo9._Editable = false;
                _Campo9._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo9._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo9._ExpandirPunto = false;
                _Campo9._FormatString = "";
                _Campo9._PermiteDuplicados = true;
                _Campo9._TipoColumna = gridColumnsTypes.Número;
                _Campo9._Titulo = "Total coste";
                _Campo9._Updatable = true;
                _Campo9._Validar_Asignar_Cargando = false;
                _Campo9._Validar_Dato_BaseDatos = "";
                _Campo9._Validar_Dato_Campos = "";
                _Campo9._Validar_Dato_CampoTRel_Asignar = "";
                _Campo9._Validar_Dato_Clave = "";
                _Campo9._Validar_Dato_Tabla = "";
                _Campo9._Visible = true;
                _Campo9._Mascara = _oMascaraCoste;

                // Stored delivery note type, 0, 1 or 2 as in TipoAlb, hidden from the grid and
                // passed with different flags to _AddCampoTRel than the other columns; the visible
                // combo below edits it through Linia._TipoCombo.
                ewCampoTRel _Campo10 = this._AddCampoTRel("_Tipo_Alb",  "Tipo_Alb", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo10._AnchoColumna = 7;
                _Campo10._MinimumWidth = 70;
                _Campo10._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo10._Editable = true;
                _Campo10._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo10._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo10._ExpandirPunto = false;
                _Campo10._FormatString = "";
                _Campo10._PermiteDuplicados = true;
                _Campo10._TipoColumna = gridColumnsTypes.Entero;
                _Campo10._Titulo = "Tipo doc.";
                _Campo10._Updatable = true;
                _Campo10._Validar_Asignar_Cargando = false;
                _Campo10._Validar_Dato_BaseDatos = "";
                _Campo10._Validar_Dato_Campos = "";
                _Campo10._Validar_Dato_CampoTRel_Asignar = "";
                _Campo10._Validar_Dato_Clave = "";
                _Campo10._Validar_Dato_Tabla = "";
                _Campo10._Visible = false;

                // Combo column with no database field, whose items are the TipoAlb descriptions
                // from _getTipoAlbaran. It is not updatable, so what reaches the table is the
                // numeric _Tipo_Alb that Linia._TipoCombo sets.
                ewCampoTRel _Campo11 = this._AddCampoTRel("_TipoCombo",  "", true, false, true, "", gridColumnsTypes.Combo, null, 0, _getTipoAlbaran(), "");
                _Campo11._AnchoColumna = 7;
                _Campo11._MinimumWidth = 70;
                _Campo11._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo11._Editable = true;
                _Campo11._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo11._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo11._ExpandirPunto = false;
                _Campo11._FormatString = "";
                _Campo11._PermiteDuplicados = true;
                _Campo11._TipoColumna = gridColumnsTypes.Combo;
                _Campo11._Titulo = "Tipo doc.";
                _Campo11._Updatable = false;
                _Campo11._Validar_Asignar_Cargando = false;
                _Campo11._Validar_Dato_BaseDatos = "";
                _Campo11._Validar_Dato_Campos = "";
                _Campo11._Validar_Dato_CampoTRel_Asignar = "";
                _Campo11._Validar_Dato_Clave = "";
                _Campo11._Validar_Dato_Tabla = "";
                _Campo11._Visible = true;

                // Delivery note number column, checked by NUMERO against GESTION's c_prod table;
                // Linia._Albaran pads it to ten characters and stores an empty string when no
                // article is found for it.
                ewCampoTRel _Campo12 = this._AddCampoTRel("_Albaran",  "Albaran", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo12._AnchoColumna = 7;
                _Campo12._MinimumWidth = 70;
                _Campo12._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo12._Editable = true;
                _Campo12._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo12._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo12._ExpandirPunto = false;
                _Campo12._FormatString = "";
                _Campo12._PermiteDuplicados = true;
                _Campo12._TipoColumna = gridColumnsTypes.Texto;
                _Campo12._Titulo = "Nº albarán";
                _Campo12._Updatable = true;
                _Campo12._Validar_Asignar_Cargando = false;
                _Campo12._Validar_Dato_BaseDatos = "GESTION";
                _Campo12._Validar_Dato_Campos = "NUMERO";
                _Campo12._Validar_Dato_CampoTRel_Asignar = "_Albaran";
                _Campo12._Validar_Dato_Clave = "NUMERO";
                _Campo12._Validar_Dato_Tabla = "c_prod";
                _Campo12._Visible = true;
                _Campo12._Browser = new btBrowser();

                // Article column, read-only in the grid; Linia._Albaran fills it from the delivery
                // note's articulo field.
                ewCampoTRel _Campo13 = this._AddCampoTRel("_Articulo",  "Articulo", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo13._AnchoColumna = 7;
                _Campo13._MinimumWidth = 90;
                _Campo13._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo13._Editable = false;
                _Campo13._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo13._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo13._ExpandirPunto = false;
                _Campo13._FormatString = "";
                _Campo13._PermiteDuplicados = true;
                _Campo13._TipoColumna = gridColumnsTypes.Texto;
                _Campo13._Titulo = "Artículo";
                _Campo13._Updatable = true;
                _Campo13._Validar_Asignar_Cargando = false;
                _Campo13._Validar_Dato_BaseDatos = "";
                _Campo13._Validar_Dato_Campos = "";
                _Campo13._Validar_Dato_Clave = "";
                _Campo13._Validar_Dato_Tabla = "";
                _Campo13._Visible = true;

                // Company, number and user are saved with every line but hidden; company and
                // number are the Clave filters, taken from the header in _Load.
                ewCampoTRel _Campo14 = this._AddCampoTRel("_Empresa",  "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo14._AnchoColumna = 7;
                _Campo14._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo14._Editable = true;
                _Campo14._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo14._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo14._ExpandirPunto = false;
                _Campo14._FormatString = "";
                _Campo14._PermiteDuplicados = true;
                _Campo14._TipoColumna = gridColumnsTypes.Texto;
                _Campo14._Titulo = "EMPRESA";
                _Campo14._Updatable = true;
                _Campo14._Validar_Asignar_Cargando = false;
                _Campo14._Validar_Dato_BaseDatos = "";
                _Campo14._Validar_Dato_Campos = "";
                _Campo14._Validar_Dato_CampoTRel_Asignar = "";
                _Campo14._Validar_Dato_Clave = "";
                _Campo14._Validar_Dato_Tabla = "";
                _Campo14._Visible = false;

                ewCampoTRel _Campo15 = this._AddCampoTRel("_Numero",  "Numero", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo15._AnchoColumna = 7;
                _Campo15._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo15._Editable = true;
                _Campo15._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo15._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo15._ExpandirPunto = false;
                _Campo15._FormatString = "";
                _Campo15._PermiteDuplicados = true;
                _Campo15._TipoColumna = gridColumnsTypes.Texto;
                _Campo15._Titulo = "NUMERO";
                _Campo15._Updatable = true;
                _Campo15._Validar_Asignar_Cargando = false;
                _Campo15._Validar_Dato_BaseDatos = "";
                _Campo15._Validar_Dato_Campos = "";
                _Campo15._Validar_Dato_CampoTRel_Asignar = "";
                _Campo15._Validar_Dato_Clave = "";
                _Campo15._Validar_Dato_Tabla = "";
                _Campo15._Visible = false;

                ewCampoTRel _Campo16 = this._AddCampoTRel("_Usuario",  "Usuario", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                _Campo16._AnchoColumna = 7;
                _Campo16._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                _Campo16._Editable = true;
                _Campo16._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                _Campo16._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                _Campo16._ExpandirPunto = false;
                _Campo16._FormatString = "";
                _Campo16._PermiteDuplicados = true;
                _Campo16._TipoColumna = gridColumnsTypes.Texto;
                _Campo16._Titulo = "USUARIO";
                _Campo16._Updatable = true;
                _Campo16._Validar_Asignar_Cargando = false;
                _Campo16._Validar_Dato_BaseDatos = "";
                _Campo16._Validar_Dato_Campos = "";
                _Campo16._Validar_Dato_CampoTRel_Asignar = "";
                _Campo16._Validar_Dato_Clave = "";
                _Campo16._Validar_Dato_Tabla = "";
                _Campo16._Visible = false;
            }

            /// <summary>
            /// Forwards the base's validation message to subscribers and then refreshes the grid.
            /// With no subscriber nothing happens at all, not even the refresh.
            /// </summary>
            private void PartesCostesDetalle__Error_Validar_Valor(String errorMessage)
            {
                if (_Error_Validar_PartesCostesDetalle != null)
                {
                    _Error_Validar_PartesCostesDetalle(errorMessage);
                    _Refresh("");
                }
            }

            /// <summary>
            /// Builds the combo items from TipoAlb in value order, giving " ", "Producción" and
            /// "Transformación". Their positions line up with the numeric values 0, 1 and 2, and
            /// Linia._TipoCombo maps the chosen text back to those numbers.
            /// </summary>
            private System.Collections.Generic.List<Object> _getTipoAlbaran()
            {
                var loLista = new System.Collections.Generic.List<Object>();

                foreach (var loTipoAlb in System.Enum.GetValues(typeof(TipoAlb)).Cast<TipoAlb>())
                {
                    loLista.Add(FUNCTIONS._GetEnumDescription(loTipoAlb));
                }
                
                return loLista;
            }
            #endregion

            #region Métodos públicos

            /// <summary>
            /// Loads the lines of the current header. It first prepares the key filters and the
            /// cost type settings, then lets the base read the rows, and then rebuilds the
            /// per-operation-type summary from the loaded lines.
            /// </summary>
            public override void _Load()
            {
                PartesCostes loPartesCostes = (PartesCostes)this._ewMantePrincipal;
                // Company and number are the filter keys declared in Clave, so they must hold the
                // header's values before base._Load reads the rows.
                this._Claves._Empresa._Valor = this._oDocument._Empresa;
                this._Claves._Numero._Valor = this._oDocument._Numero;

                // Resets the flag and lets _ValorTipoCoste set it again, together with _lnValor,
                // from the header's current _Tipo_Coste. The line time setters and the _Parent
                // defaults consult this flag.
                loPartesCostes._lbTipoCalculoSaldo = false;
                loPartesCostes._ValorTipoCoste();

                base._Load();

                // With no lines the summary table is left untouched and may still be null; the
                // header's clear and percentage steps both check it for null.
                if (this._oDocument._Detalle._Items.Count > 0)
                {
                    // The summary table is created once per document with three columns: the
                    // operation type name, defaulting to empty, and the total cost and percentage,
                    // both defaulting to 0. The column names come from
                    // frmPartesCostes.NomColsTipoOperaciones.
                    if (this._oDocument._dtResumenPorTipoOperacion == null)
                    {
                        this._oDocument._dtResumenPorTipoOperacion = new System.Data.DataTable();                        
                        this._oDocument._dtResumenPorTipoOperacion.Columns.Add(CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString(), typeof(String)).DefaultValue = string.Empty;
                        this._oDocument._dtResumenPorTipoOperacion.Columns.Add(CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString(), typeof(Decimal)).DefaultValue = 0.0;
                        this._oDocument._dtResumenPorTipoOperacion.Columns.Add(CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.PorcTipoOperacion.ToString(), typeof(Decimal)).DefaultValue = 0.0;
                    }
                    // The clear must come before _LineasTipoOperacion, because that method adds
                    // each line total onto an existing row of the same name; without it a reload
                    // would double every amount.
                    this._oDocument._dtResumenPorTipoOperacion.Clear();
                    this._oDocument._LineasTipoOperacion();
                }                 
            }
          

       
            #endregion

            #region Clase Anidada Clave
            /// <summary>
            /// Key fields of a line. Company and number are filters selecting the lines of one
            /// header, and _Linea is flagged as the line field within them.
            /// </summary>
            public class Clave : IClaves
            {
                #region Propiedades

                public ClaveTRel _Linea { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Empresa { get; set; }

                #endregion

                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;

                    this._Numero = new ClaveTRel();
                    this._Numero._EsFiltro = true;

                    this._Linea = new ClaveTRel();
                    this._Linea._EsCampoLinea = true;
                }
            }
            #endregion

            #region Clase Anidada Linia
            /// <summary>
            /// One row of the cost report. The editable setters generally ignore an assignment that
            /// changes nothing. They refuse a change while the line's delivery note is finished or
            /// transferred, as decided by PartesCostes._ComprobarAlbaran, which also shows the
            /// error. Otherwise they store the value and, unless the detail is loading, call
            /// PartesCostes._RecalcularLineasGrid. The setters that read loParent need _Parent to
            /// be assigned first.
            /// </summary>
            public class Linia : ILinTRel
            {
                #region Variables privadas

                /// <summary>
                /// Previous values, saved just before a setter overwrites the current one.
                /// </summary>
                decimal _Total_old = 0.0M;
                decimal _Unidades_old = 0.0M;

                string _Horas_old = string.Empty;
                string _Operacion_old = string.Empty;
                int _privateLinea;
                /// <summary>
                /// A fresh line starts on today's date with the time part removed.
                /// </summary>
                DateTime _privateFecha = DateTime.Now.Date;

                string _privateOperacion = "";
                string _privateNombre = string.Empty;
                string _privateHora_Ini = "";
                string _privateHora_Fin = "";
                string _privateHoras = string.Empty;
                decimal _privateUnidades;
                decimal _privateCoste;
                decimal _privateTotal;
                string _privateAlbaran = "";
                int _privateTipo_Alb;
                string _privateArticulo = "";
                string _privateEmpresa = "";
                string _privateNumero = "";
                /// <summary>
                /// Stamped with the session user name plus "_NET" when the line object is created,
                /// in the same way as the header's _Usuario.
                /// </summary>
                string _privateUsuario = EW_GLOBAL._GetVariable("wc_usuario") + "_NET";

                /// <summary>
                /// Owning detail collection, assigned through _Parent and null until then.
                /// </summary>
                PartesCostesDetalle loParent;

                #endregion

                public Linia()
                {
                }

                #region propiedades públicas de la Clase

                public int _Linea { get { return _privateLinea; } set { _privateLinea = value; } }

                /// <summary>
                /// Assigning a different day is refused while the linked delivery note is finished
                /// or transferred; _ComprobarAlbaran has then already shown its error, and the old
                /// date stays. Only value.Date is compared and kept, so any time of day on the
                /// stored day counts as no change.
                /// </summary>
                [ReportProperty("Fecha", "dd/MM/yyyy", "Fecha")]
                public DateTime _Fecha
                {
                    get { return Convert.ToDateTime(this._privateFecha); }
                    set
                    {
                        if (this._privateFecha != value.Date)
                        {
                            var tlAlbAcabado = false;
                            if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                            {
                                // A blank delivery note skips the lookup, so the date of a line
                                // without one can always be changed here.
                                tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                            }
                            if (!tlAlbAcabado) { this._privateFecha = value.Date; }
                        }
                    }
                }


                /// <summary>
                /// Operation code setter. Clearing an operation that is already set is refused with
                /// an error. A changed code goes through CamposTRel_Validar_Valor, and when that
                /// call returns true the previous code is kept. A code that passes both checks is
                /// stored unless the delivery note is closed, and the summary is then rebuilt
                /// outside loading.
                /// </summary>
                [ReportProperty("Operacion", "", "Operación")]
                public string _Operacion
                {
                    get { return this._privateOperacion; }
                    set
                    {
                        // Example: stored "OP1" and incoming "  " show the message and change
                        // nothing, while stored "" and incoming "" pass on and are treated as no
                        // change below.
                        if (!string.IsNullOrEmpty(this._privateOperacion.Trim()) && string.IsNullOrEmpty(value.Trim()))
                        {
                            loParent._oDocument._Mensaje_Error = "Debe de indicar 'Operación' en las líneas de detalle del parte.";
                            value = this._privateOperacion;
                            return;
                        }
                        // A true result from the validation is handled as a rejection: value is
                        // reset to the stored code, so the comparison that follows finds no
                        // change.
                        if (this._privateOperacion.Trim() != value.Trim() && this.loParent != null)
                        {
                            if (this.loParent.CamposTRel_Validar_Valor("_Operacion", value, this))
                            {
                                value = this._privateOperacion;
                            }
                        }
                        if (this._privateOperacion.Trim() != value.Trim())
                        {
                            var tlAlbAcabado = false;
                            if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                            {
                                tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                            }
                            // _Operacion_old keeps the code being replaced before the new one is
                            // stored.
                            if (!tlAlbAcabado)
                            {
                                this._Operacion_old = this._privateOperacion;
                                this._privateOperacion = value;
                                this.loParent._Exportar_Null();
                                // While the detail is loading the summary is not rebuilt row by
                                // row; the detail's _Load and the header's _Load rebuild it once
                                // afterwards.
                                if (!this.loParent._bIsLoading)
                                {
                                    loParent._oDocument._RecalcularLineasGrid();
                                }
                            }

                        }
                    }
                } 

                /// <summary>
                /// Display name of the operation, filled by the operation lookup; it has no checks
                /// of its own.
                /// </summary>
                public string _Nombre
                {
                    get { return this._privateNombre; }
                    set { this._privateNombre = value; }
                }


                /// <summary>
                /// Start time setter. It does nothing while the document's _lbTipoCalculoSaldo is
                /// true or when the text is only ":". Otherwise a changed value must match the hour
                /// pattern and pass the delivery note check; once stored, and when an end time
                /// exists, units and hours are recomputed from the span.
                /// </summary>
                [ReportProperty("Hora_Ini", "", "Hora inicio")]
                public string _Hora_Ini
                {
                    get { return this._privateHora_Ini; }
                    set
                    {
                        if (!loParent._oDocument._lbTipoCalculoSaldo && value.Trim() != ":")
                        {
                            if (value.Trim() != this._privateHora_Ini.Trim())
                            {
                                var expresiones = new ExpresionesRegulares();
                                // A malformed value shows the error and returns, leaving the old
                                // start time in place.
                                if (!expresiones._Validate(FormatoExpresionRegular.Hora, value))
                                {
                                    loParent._oDocument._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() +
                                                                " no tiene un formato correcto.";
                                    return;
                                }
                                var tlAlbAcabado = false;
                                if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                                {
                                    tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                                }
                                if (!tlAlbAcabado)
                                {
                                    this._privateHora_Ini = value;
                                    this.loParent._Exportar_Null();
                                    if (!string.IsNullOrEmpty(this._Hora_Ini) &&
                                        !string.IsNullOrEmpty(this._Hora_Fin))
                                    {
                                        // Convert.ToDateTime on a bare "HH:mm" text gives today's
                                        // date at that time, so the comparison and the differences
                                        // below depend only on the clock times.
                                        var comparaHora = DateTime.Compare(Convert.ToDateTime(value),
                                            Convert.ToDateTime(this._privateHora_Fin));
                                        if (comparaHora < 0)
                                        {
                                            // Start before end: for example 08:00 to 12:30 gives
                                            // 4.5, rounded with the cost mask and assigned through
                                            // _Unidades, which also recomputes Total.
                                            this._Unidades =
                                                _oMascaraCoste.Redondeo(Convert.ToDecimal(
                                                    (Convert.ToDateTime(this._Hora_Fin) -
                                                     Convert.ToDateTime(this._Hora_Ini)).TotalHours));
                                        }
                                        else
                                        {
                                            // When the start is not earlier than the end, the end
                                            // is moved to the next day. Example: start 22:00 and
                                            // end 02:00 give 26:00 − 22:00 = 4 hours, so _Unidades
                                            // becomes 4 and _Horas becomes "04:00". Equal times
                                            // also land here and span 24 hours.
                                            this._Unidades =
                                                _oMascaraCoste.Redondeo(Convert.ToDecimal(
                                                    (Convert.ToDateTime(this._Hora_Fin).AddDays(1) -
                                                     Convert.ToDateTime(this._Hora_Ini)).TotalHours));
                                        }
                                        // The same span is computed again to fill _Horas as hh:mm.
                                        // Assigning _Horas runs its setter, which sets _Hora_Fin
                                        // to start plus hours, normally the end already stored,
                                        // and _Hora_Fin ignores an unchanged value.
                                        DateTime tdHoraIni = Convert.ToDateTime(this._Hora_Ini);
                                        DateTime tdHoraFin;
                                        if (comparaHora < 0)
                                        {
                                            tdHoraFin = Convert.ToDateTime(this._Hora_Fin);
                                        }
                                        else
                                        {
                                            tdHoraFin = Convert.ToDateTime(this._Hora_Fin).AddDays(1);
                                        }
                                        TimeSpan tSpan = tdHoraFin - tdHoraIni;
                                        this._Horas = tSpan.ToString(@"hh\:mm");
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// End time setter that works like _Hora_Ini: it is skipped under
                /// _lbTipoCalculoSaldo or for ":", checked against the hour pattern and refused
                /// while the delivery note is closed. The stored text is the value as typed, while
                /// the span uses loValue, which is pushed to the next day when the end is earlier
                /// than the start.
                /// </summary>
                [ReportProperty("Hora_Fin", "", "Hora fin")]
                public string _Hora_Fin
                {
                    get { return this._privateHora_Fin; }
                    set
                    {
                        if (!loParent._oDocument._lbTipoCalculoSaldo && value.Trim() != ":")
                        {
                            if (value.Trim() != this._privateHora_Fin.Trim())
                            {
                                var expresiones = new ExpresionesRegulares();
                                if (!expresiones._Validate(FormatoExpresionRegular.Hora, value))
                                {
                                    loParent._oDocument._Mensaje_Error = "La hora final del parte de coste " + value.Trim() +
                                                                " no tiene un formato correcto.";
                                    return;
                                }
                                // Example: start 22:00 and end 06:00 make loValue tomorrow at
                                // 06:00, giving 8 units and _Horas "08:00". Equal times are not
                                // shifted and give 0.
                                string loValue = value;
                                if (!string.IsNullOrEmpty(this._privateHora_Ini.Trim()) &&
                                    DateTime.Compare(Convert.ToDateTime(value), Convert.ToDateTime(this._privateHora_Ini)) < 0)
                                {
                                    DateTime dt = Convert.ToDateTime(value);
                                    dt = dt.AddDays(1);
                                    loValue = dt.ToString();
                                }

                                var tlAlbAcabado = false;
                                if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                                {
                                    tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                                }
                                if (!tlAlbAcabado)
                                {
                                    // The end is stored before the recomputation. The _Horas
                                    // assignment below can call back into this setter with the end
                                    // time already stored, and the equality check at the top then
                                    // stops the chain.
                                    this._privateHora_Fin = value;
                                    this.loParent._Exportar_Null();
                                    if (!string.IsNullOrEmpty(this._privateHora_Ini) &&
                                        !string.IsNullOrEmpty(loValue))
                                    {
                                        this._Unidades = _oMascaraCoste.Redondeo(Convert.ToDecimal(
                                            (Convert.ToDateTime(loValue) - Convert.ToDateTime(this._Hora_Ini))
                                            .TotalHours));

                                        DateTime tdHoraIni = Convert.ToDateTime(this._Hora_Ini);
                                        DateTime tdHoraFin = Convert.ToDateTime(loValue);
                                        TimeSpan tSpan = tdHoraFin - tdHoraIni;
                                        this._Horas = tSpan.ToString(@"hh\:mm");
                                    }
                                }
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Elapsed hours setter. Text that is only ":" is ignored, and other text must
                /// match the hour pattern and pass the delivery note check. After storing it,
                /// outside loading, the end time and the summary are updated as described below.
                /// </summary>
                [ReportProperty("Horas", "", "Horas")]
                public string _Horas
                {
                    get { return this._privateHoras; }
                    set
                    {
                        // The ":" guard applies even when the cost type uses _lbTipoCalculoSaldo,
                        // because this setter does not look at that flag.
                        if (value.Trim() != ":")
                        {
                            if (!string.IsNullOrEmpty(value.Trim()) || value.Trim() != this._privateHoras.Trim())
                            {
                                var expresiones = new ExpresionesRegulares();
                                if (!expresiones._Validate(FormatoExpresionRegular.Hora, value))
                                {
                                    loParent._oDocument._Mensaje_Error = "La hora inicial del parte de coste " + value.Trim() +
                                                                " no tiene un formato correcto.";
                                    return;
                                }
                                var tlAlbAcabado = false;
                                if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                                {
                                    tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                                }
                                if (!tlAlbAcabado)
                                {
                                    // _Horas_old keeps the previous text, and the recalculation
                                    // below runs when either the new or the previous text is
                                    // non-empty.
                                    this._Horas_old = this._Horas;
                                    this._privateHoras = value;
                                    this.loParent._Exportar_Null();
                                    if (!this.loParent._bIsLoading)
                                    {
                                        if (!string.IsNullOrEmpty(this._Horas) || !string.IsNullOrEmpty(this._Horas_old))
                                        {
                                            // When a start time is set, editing horas moves the end
                                            // time to start time plus horas. That assignment goes
                                            // through _Hora_Fin, which then recomputes units and
                                            // horas from the two times.
                                            if (!string.IsNullOrEmpty(this._Hora_Ini.Trim()))
                                            {
                                                // Example: start 22:00 and hours "04:00" give 02:00
                                                // formatted as HH:mm. _Hora_Fin then sees an end
                                                // before the start, moves it to the next day and
                                                // recomputes 4 units. Its nested _Horas assignment
                                                // carries the same text, so the end time it sets
                                                // again is unchanged and ignored.
                                                var tdHoraIni = Convert.ToDateTime(this._Hora_Ini);
                                                var tsHoras = TimeSpan.Parse(this._Horas);
                                                var tdHoraFin = tdHoraIni.Add(tsHoras);
                                                this._Hora_Fin = tdHoraFin.ToString(@"HH:mm");
                                            }
                                            if (!this.loParent._bIsLoading)
                                            {
                                                loParent._oDocument._RecalcularLineasGrid();
                                            }
                                        }
                                    }
                                }
                            }
                        }   
                    }
                }

                /// <summary>
                /// Units setter. On a change that the delivery note allows it records the old
                /// units, stores the new value, recomputes Total as units times cost and, outside
                /// loading, rebuilds the summary. Example: 2.5 units at cost 30 give Total 75.
                /// </summary>
                [ReportProperty("Unidades", "wc_unidades", "Unidades")]
                public decimal _Unidades
                {
                    get { return this._privateUnidades; }
                    set
                    {                        
                        if (value != this._privateUnidades)
                        {
                            var tlAlbAcabado = false;
                            if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                            {
                                tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                            }
                            if (!tlAlbAcabado)
                            {
                                this._Unidades_old = this._Unidades;
                                this._privateUnidades = value;
                                // Total is assigned through its property so that _Total_old keeps
                                // the previous total.
                                this._Total = this._privateUnidades * this._privateCoste;
                                var laTotal = this._privateUnidades * this._privateCoste;
                                // Totals above 999,999,999.999999 are compared as double, replaced
                                // by 0 and reported, so the line has to be changed to get a valid
                                // amount.
                                var Maxim = 9.99999999999999e+08;
                                if (System.Convert.ToDouble(laTotal) > Maxim)
                                {
                                    loParent._oDocument._Mensaje_Error = "Ha introducido unos valores en la línea que sobrepasan el valor máximo permitido para importes." + Environment.NewLine + Environment.NewLine +
                                                                "Se cambia el valor del importe a 0 y deberá modificar la línea para que el resultado sea un valor válido.";
                                    this._Total = 0;
                                }
                                // The grid summary is skipped during loading for the same reason
                                // as in _Operacion.
                                if (!this.loParent._bIsLoading)
                                { 
                                    loParent._oDocument._RecalcularLineasGrid(); 
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Cost setter that follows the same steps as _Unidades: it stores the cost, sets
                /// Total to units times cost with the same upper bound and rebuilds the summary
                /// outside loading. Unlike _Unidades it records no old value.
                /// </summary>
                [ReportProperty("Coste", "wc_precioven", "Coste")]
                public decimal _Coste
                {
                    get { return this._privateCoste; }
                    set
                    {
                        
                        if (value != this._privateCoste)
                        {
                            var tlAlbAcabado = false;
                            if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                            {
                                tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                            }
                            if (!tlAlbAcabado)
                            {
                                this._privateCoste = value;
                                // Units must already hold their final value when the cost arrives,
                                // which is why _Parent sets units before cost.
                                this._Total = this._privateUnidades * this._privateCoste;
                                var laTotal = this._privateUnidades * this._privateCoste;
                                var Maxim = 9.99999999999999e+08;
                                if (System.Convert.ToDouble(laTotal) > Maxim)
                                {
                                    loParent._oDocument._Mensaje_Error = "Ha introducido unos valores en la línea que sobrepasan el valor máximo permitido para importes." + Environment.NewLine + Environment.NewLine +
                                                                "Se cambia el valor del importe a 0 y deberá modificar la línea para que el resultado sea un valor válido.";
                                    this._Total = 0;
                                }
                                if (!this.loParent._bIsLoading)
                                { 
                                    loParent._oDocument._RecalcularLineasGrid(); 
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Plain store that first remembers the previous total in _Total_old; the range
                /// check is done by the callers.
                /// </summary>
                [ReportProperty("Total", "wc_precioven", "Total coste")]
                public decimal _Total
                {
                    get { return this._privateTotal; }
                    set 
                    {
                        this._Total_old = _Total;
                        this._privateTotal = value; 
                    }
                }

                /// <summary>
                /// Numeric delivery note type as in TipoAlb: 0 none, 1 production, 2
                /// transformation. _ComprobarAlbaran checks type 1 in C_PROD and any other non-zero
                /// type in C_TRANS.
                /// </summary>
                [ReportProperty("Tipo_Alb", "", "Tipo_Alb")]
                public int _Tipo_Alb
                {
                    get { return this._privateTipo_Alb; }
                    set { this._privateTipo_Alb = value; }
                }

                /// <summary>
                /// Text view of _Tipo_Alb for the combo column.
                /// </summary>
                public string _TipoCombo
                {
                    get
                    {
                        // Enum.Parse on the number as text, for example "1" gives
                        // TipoAlb.Produccion and its description "Producción".
                        return
                           ((TipoAlb)Enum.Parse(typeof(TipoAlb),
                                  Convert.ToString(this._Tipo_Alb))).__GetDescription();
                    }
                    set
                    {
                        if (Convert.ToString(this._Tipo_Alb) != value)
                        {
                            var tlAlbAcabado = false;
                            if (!string.IsNullOrEmpty(this._privateAlbaran.Trim()))
                            {
                                tlAlbAcabado = loParent._oDocument._ComprobarAlbaran(this._privateAlbaran.Trim(), this._privateTipo_Alb);
                            }
                            // The result is also left in the document's _lbAlbAcabado for other
                            // code to read.
                            loParent._oDocument._lbAlbAcabado = tlAlbAcabado;
                            if (!tlAlbAcabado)
                            {
                                // Maps the chosen text back to the stored number: the blank
                                // description " " gives 0, "Producción" gives 1, and any other
                                // text gives 2.
                                if (TipoAlb.Vacio.__GetDescription() == null || TipoAlb.Vacio.__GetDescription() == value)
                                {
                                    this._Tipo_Alb = 0;
                                    return;
                                }
                                if (TipoAlb.Produccion.__GetDescription() == value)
                                {
                                    this._Tipo_Alb = 1;
                                    return;
                                }
                                this._Tipo_Alb = 2;
                            }
                        }

                    }
                } 

                /// <summary>
                /// Delivery note setter. The value is padded to ten characters. When it differs and
                /// is not blank, the document looks up its article in C_PROD or C_TRANS according
                /// to the current _Tipo_Alb, and a found article is copied to _Articulo. A number
                /// with no article is stored as an empty string, which also drops the number held
                /// before.
                /// </summary>
                [ReportProperty("Albaran", "", "Nº albarán")]
                public string _Albaran
                {
                    get { return this._privateAlbaran; }
                    set
                    {
                        // Example: "123" becomes seven spaces followed by "123", the same width
                        // the delivery note queries use for NUMERO.
                        value = value.PadLeft(10);
                        var lcArticulo = string.Empty;
                        if (this._privateAlbaran.Trim() != value.Trim() && !string.IsNullOrEmpty(value.Trim()))
                        {
                            // _Tipo_Alb should be set before the number, since
                            // AsignarValorArticulo searches C_PROD only for type 1 and C_TRANS for
                            // any other type, including 0.
                            lcArticulo = this.loParent._oDocument.AsignarValorArticulo(value, this._Tipo_Alb);
                            if (!string.IsNullOrEmpty(lcArticulo.Trim()))
                            {
                                this._Articulo = lcArticulo;
                            }
                        }

                        if ((this._privateAlbaran.Trim() != value.Trim()))
                        {
                            if (string.IsNullOrEmpty(lcArticulo.Trim()))
                            {
                                value = "";
                            }

                            this._privateAlbaran = value;
                            this.loParent._Exportar_Null();

                        }
                    }
                }

                /// <summary>
                /// Article setter. A changed value goes through CamposTRel_Validar_Valor, and a
                /// true result keeps the previous article; unlike the other setters it does not
                /// check the delivery note state.
                /// </summary>
                [ReportProperty("Articulo", "", "Artículo")]
                public string _Articulo
                {
                    get { return this._privateArticulo; }
                    set
                    {
                        if (this._privateArticulo.Trim() != value.Trim() && this.loParent != null)
                        {
                            if (this.loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {
                                value = this._privateArticulo;
                            }
                        }
                        if (this._privateArticulo.Trim() != value.Trim())
                        {
                            this._privateArticulo = value;
                            this.loParent._Exportar_Null();

                        }
                    }
                }

                public string _Empresa
                {
                    get { return this._privateEmpresa; }
                    set { this._privateEmpresa = value; }
                }

                public string _Numero
                {
                    get { return this._privateNumero; }
                    set { this._privateNumero = value; }
                }
                public string _Usuario
                {
                    get { return this._privateUsuario; }
                    set { this._privateUsuario = value; }
                }

                /// <summary>
                /// Links the line to its detail collection and, outside a load, fills the defaults
                /// of a new line. The setters it calls read loParent, so the assignment comes
                /// first, and _ClonarLineas also sets _Parent before copying the other properties.
                /// </summary>
                public Object _Parent
                {
                    get { return loParent; }
                    set
                    {
                        loParent = ((PartesCostesDetalle)value);

                        // Loaded rows keep their stored values; the defaults below run only when
                        // the principal maintenance is not loading.
                        if (!loParent._ewMantePrincipal._IsLoading)
                        {
                            // When _lbTipoCalculoSaldo is true the hour setters do nothing, so
                            // units start at 1. Otherwise units start at 0 and the start time is
                            // the current clock time; no end time exists yet, so nothing is
                            // derived from it.
                            if (loParent._oDocument._lbTipoCalculoSaldo)
                            {
                                this._Unidades = 1;                                                 //por defecto 1 
                            }
                            else
                            {
                                this._Unidades = 0;
                                this._Hora_Ini = DateTime.Now.ToString("HH:mm");
                            }
                            
                            // Units are already set, so this cost assignment makes Total equal
                            // units times the document value, for example 1 × 25 = 25.
                            this._Coste = loParent._oDocument._lnValor;                                         //por defecto el valor del tipo de coste
                            if (loParent._Items.Count > 0)
                            {
                                // Date and start time continue from the last existing line, so
                                // consecutive lines follow one another in time.
                                var liCantidadLineas = loParent._Items.Count;
                                this._Fecha = loParent._Items[liCantidadLineas - 1]._Fecha;       //por defecto la fecha de la linea anterior
                                if (!string.IsNullOrEmpty(loParent._Items[liCantidadLineas - 1]._Hora_Fin.Trim()))
                                {
                                    // Example: last line on the 5th from 22:00 to 02:00 has a
                                    // start later than its end, so the new line is dated the 6th
                                    // and starts at 02:00. When the last line has no end time,
                                    // only its date is copied.
                                    var tSHoraini = Convert.ToDateTime(loParent._Items[liCantidadLineas - 1]._Hora_Ini);
                                    var tSHorafin = Convert.ToDateTime(loParent._Items[liCantidadLineas - 1]._Hora_Fin);
                                    if (DateTime.Compare(tSHoraini, tSHorafin) > 0)
                                    {
                                        this._Fecha = loParent._Items[liCantidadLineas - 1]._Fecha.AddDays(1);          //por defecto a +1 si en la linea anterior la primera hora que he puesto es mas grande que la queda
                                    }
                                    this._Hora_Ini = Convert.ToString(tSHorafin.ToString(@"HH:mm"));  //por defecto la hora final de la linea anterior
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Exposes _Linea unchanged.
                /// </summary>
                public int _LineaReal
                {
                    get { return _Linea; }
                }

                #endregion

                /// <summary>
                /// Every line is reported as complete.
                /// </summary>
                public bool Fila_Plena()
                {
                    return true;
                }

                /// <summary>
                /// Compares two "HH:mm" texts and returns false only when all four hour and minute
                /// parts are non-zero and the start is later than the end. Example: "10:15" and
                /// "09:30" give false, while "10:00" and "09:30" give true because a minute part is
                /// 0. Blank texts, ":" and texts that are not five characters long give true.
                /// </summary>
                private bool _Validar_Hora(string tcInicio, string tcFinal)
                {
                    var tlResultado = true;
                    if (!string.IsNullOrWhiteSpace(tcInicio) && !string.IsNullOrWhiteSpace(tcFinal) &&
                        tcInicio.Trim() != ":" && tcFinal.Trim() != ":" &&
                        tcInicio.Trim().Length == 5 && tcFinal.Trim().Length == 5)
                    {
                        var tnHoraIni = Convert.ToInt32(tcInicio.Substring(0, 2));
                        var tnMinutoIni = Convert.ToInt32(tcInicio.Substring(3, 2));
                        var tnHoraFin = Convert.ToInt32(tcFinal.Substring(0, 2));
                        var tnMinutoFin = Convert.ToInt32(tcFinal.Substring(3, 2));
                        if (tnHoraIni != 0 && tnHoraFin != 0 && tnMinutoIni != 0 && tnMinutoFin != 0)
                        {
                            if (tnHoraIni > tnHoraFin || (tnHoraIni == tnHoraFin && tnMinutoIni > tnMinutoFin))
                            {
                                tlResultado = false;
                            }
                        }
                    }
                    return tlResultado;
                }

                /// <summary>
                /// Returns 23:59 on the date of the given value.
                /// </summary>
                private DateTime HoraFinalDia(DateTime tdFecha)
                {
                    var tdHoraFinal = tdFecha.Date;
                    tdHoraFinal = tdHoraFinal.AddHours(23);
                    return tdHoraFinal.AddMinutes(59);
                }

            }
            #endregion
        }
    }
}
