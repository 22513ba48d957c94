/*
 * Code-and-label box whose valid codes come from a fixed in-memory list of communication types,
 * not from a database table. _Cargar_Propiedades builds that list into a two-column DataTable and
 * points both validation and the browser at it. _Existe_Codigo then checks codes against the same
 * table and reports misses with a message formatted with the typed code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox
{
    /// <summary>
    /// Control de texto para los tipos de comunicación configurados para envíos 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class txtTipoComunica : ewtxtcodlabel
    {
        /// <summary>
        /// Todos los tipos de comunicación
        /// </summary>
        protected static readonly string[][] TIPOS_COMUNICACION = new string[][]
        {
            new string[] { "0" , "Conexión con Automatizar cobros" },
            new string[] { "1" , "Envío de datos a Automatizar cobros" },
            new string[] { "2" , "Conexión con Servicios cloud" },
            new string[] { "3" , "Actualización de datos de empresa en Servicios cloud" },
            new string[] { "4" , "Desconexión de Automatizar cobros" },
            new string[] { "7" , "Conexión con Sage Expenses" },
            new string[] { "8" , "Envío de cuentas a Sage Expenses" },
            new string[] { "9" , "Importación de gastos de Sage Expenses" },
            new string[] { "10" , "Acceso de usuario a Automatizar cobros" },
            new string[] { "11" , "Quitar acceso a usuario a Automatizar cobros" },
            new string[] { "12" , "Reenviar invitación a usuario para Automatizar cobros" },
            new string[] { "13" , "Creación de usuario en Automatizar cobros" },
            new string[] { "14" , "Cambio de rol de usuario en Automatizar cobros" },
            new string[] { "20" , "Cambio de usuario administrador de Servicios cloud" },
            new string[] { "21" , "Actualización de información de usuarios de Servicios cloud" },
            new string[] { "22" , "Borrado de usuario en Servicios cloud" },
            new string[] { "23" , "Reconexión con Servicios cloud" },
            new string[] { "24" , "Acceso a Servicios cloud para cambio de gestor de datos" },
            new string[] { "25" , "Cambio de usuario gestor de datos de Servicios cloud" },
            new string[] { "26" , "Desconexión de servicio por cambio de licencia" },
            new string[] { "27" , "Reconexión de servicio por cambio de licencia" },
            new string[] { "28" , "Desconexión de Sage Expenses" }
        };

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// DataTable con los tipos de comunicación
        /// </summary>
        protected DataTable _dtTiposComunicacion;

        /// <summary>
        /// Constructor de la clase txtTipoComunica
        /// </summary>
        public txtTipoComunica()
        {

        }

        /// <summary>
        /// Carga las propiedades del control
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // Base properties load first so the settings below override them. The table has to be
            // filled before it is assigned to _DataTable and _Browser_Datatable_Personalizado.
            base._Cargar_Propiedades();
            _Preparar_Datatable();
            _Tactil = false;
            _Codigo = "";
            _Clave = "Codigo";
            _Expandir = false;
            _DataTable = _dtTiposComunicacion;
            _Mostrar_Mante = false;
            _Mostrar_Mensaje = true;
            _Validar_Codigo = true;
            _ReadOnly = false;
            // string.Format in _Existe_Codigo puts the rejected code in place of {0}.
            _Mensaje_No_Existe = "El código {0} del tipo de comunicación no existe.";
            _Len = 2;
            _Browser_Datatable_Personalizado = _dtTiposComunicacion;
            _Browser_Clave = "Codigo";
            _Browser_Campos = "Codigo,Descripcion";
            _Browser_Titulos_Campos = "Código,Tipo comunicación";
            _Browser_Campo_Predet = "Codigo";
            _Browser_Titulo = "Tipos de comunicación";
        }

        /// <summary>
        /// Prepara el datatable de tipos de comunicación
        /// </summary>
        protected void _Preparar_Datatable()
        {
            // The method can run more than once. An existing table has its columns and rows
            // cleared before it is rebuilt, so rows never repeat.
            if (_dtTiposComunicacion == null)
            {
                _dtTiposComunicacion = new DataTable();
            }
            else
            {
                if (_dtTiposComunicacion.Columns != null)
                {
                    _dtTiposComunicacion.Columns.Clear();
                }

                _dtTiposComunicacion.Clear();
            }

            // These column names must match _Clave, _Browser_Clave and _Browser_Campos as set in
            // _Cargar_Propiedades.
            _dtTiposComunicacion.Columns.Add("Codigo", typeof(string));
            _dtTiposComunicacion.Columns.Add("Descripcion", typeof(string));

            foreach (string[] lTipoComunica in TIPOS_COMUNICACION)
            {
                // Each string pair fills Codigo and then Descripcion, in that order.
                _dtTiposComunicacion.Rows.Add(lTipoComunica);
            }
        }

        /// <summary>
        /// Comprueba la existencia del código en la tabla origen.
        /// </summary>
        /// <param name="tcCodigo">Código a comprobar</param>
        /// <param name="tlValidar">TRUE para validar el código, FALSE para no validar el código</param>
        /// <returns>TRUE si no existe, FALSE si existe</returns>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            // A code is checked when the caller asks for it or when _Validar_Codigo is on.
            // Otherwise every code is accepted and true is returned.
            if (tlValidar || (!tlValidar && _Validar_Codigo))
            {
                // Starts as not found. True means the code was found in the table, or was accepted
                // in read-only mode.
                var llResultado = false;
                // Without the custom table, the lookup falls back to the base implementation.
                if (_Browser_Datatable_Personalizado == null)
                {
                    llResultado = base._Existe_Codigo(ref tcCodigo, tlValidar);
                }
                else
                {
                    // Single quotes are doubled so the code can sit inside the DataTable.Select
                    // filter. For example, 1'2 becomes Codigo='1''2'. A null code turns into
                    // Codigo=''.
                    llResultado = _Browser_Datatable_Personalizado.Select($"{_Clave}='{tcCodigo?.Replace("'", "''")}'").Length > 0;
                    if (!llResultado && _Mostrar_Mensaje)
                    {
                        // In read-only mode the miss is shown through _ErrorProviderText (only in
                        // the Estandar view) and the code counts as found, so the value is kept.
                        // Otherwise a message box is shown and false is returned.
                        if (_ReadOnly)
                        {
                            if (_Tipo_Visual == _Tipos_Visuales.Estandar)
                            {
                                _ErrorProviderText = string.Format(_Mensaje_No_Existe, tcCodigo);
                            }
                            llResultado = true;
                        }
                        else
                        {
                            FUNCTIONS._MessageBox(string.Format(_Mensaje_No_Existe, tcCodigo));
                        }
                    }
                }
                return llResultado;
            }

            return true;
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Component Designer
        //It can be modified using the Component Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
