using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using System.Data;
using brinoria.functions;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    
    /// <summary>
    /// Text box for item codes whose maintenance button switches between the item screen and the
    /// billable-concepts screen depending on the item's type.
    /// </summary>
    public class txtArticulo : ewtxtcodlabel
    {
        /// <summary>
        /// Handlers may set tlOk to false to stop the key from reaching the base control's
        /// processing.
        /// </summary>
        public delegate void Delegar_ProcessCmdKey(ref bool tlOk, Keys keyData);
        
        public event Delegar_ProcessCmdKey _Delegar_ProcessCmdKey;


        public txtArticulo()
        {
            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            
            _Browser_Titulo = "Listado de artículos";

            //Si se trabaja en el diseñador evitar añadir el evento, que provoca excepciones inesperadas
            if (!DesignMode)
            {
                _btMante._Click_BeforeExtended += _btMante__Click_BeforeExtended;
            }
        }

        /// <summary>
        /// Antes de ejecutar el mante flotante tendremos que averiguar si en lugar del
        /// mante de artículo, hay que ejecutar el mante de servicios que es otro objeto flotante
        /// </summary>
        private void _btMante__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            //En este caso altamente improbable que se ejecute el mante con el campo
            //con código vacío, no se muestran avisos.

            int tiArticulo = 1;

            // TIPO is read from GESTION.ARTICULO for the typed code; a value of 2 opens
            // CONCEPTOSFACTURABLES, any other value opens ARTICULO.
            if (!string.IsNullOrWhiteSpace(_Codigo))
                tiArticulo = Convert.ToInt16(DB.SQLValor("ARTICULO", "CODIGO", _Codigo, "TIPO", "GESTION"));
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                tiArticulo = 2; //Si el artículo está vacío por defecto se solicitará el alta de un artículo

            // _Mante is rewritten on every click, so the choice always reflects the code present
            // at that moment.
            if (tiArticulo == 2)
                _Mante = "CONCEPTOSFACTURABLES";
            else
                _Mante = "ARTICULO";
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Clave = "CODIGO";
            // Length comes from the global field-length dictionary, so it follows the configured
            // item code size rather than a fixed number.
            _Len =Convert.ToInt32( EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));

            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "ARTICULO";
            _Nombre = "NOMBRE";
            _Mante = "ARTICULO";
            _Imagen = "IMAGEN";
            _Mensaje_No_Existe = "El código de artículo no existe";

            //Propiedades del Browser
            botones.btBrowArticulo Arg = new botones.btBrowArticulo();
            // Browser settings are copied from btBrowArticulo so this list matches the standalone
            // item browse button, except the condition, which is forced empty.
            _Browser_Clave = Arg._Clave;
            _Browser_Database = Arg._DataBase;
            _Browser_Campo_Predet = Arg._Campo_Predet;
            _Browser_Campos = Arg._Campos;
            _Browser_Condicion = "";
            _Browser_Tabla = Arg._Tabla;
            _Browser_Titulos_Campos = Arg._Titulos_Campos;
            _Browser_Titulo = Arg._Titulo;
            _Browser_Alias = Arg._Alias;
            _TooltipBrowser = "Consultar artículos";
            _TooltipMante = "Mantenimiento de artículos";
            // Selected codes are kept untrimmed, since padding is with spaces and the stored code
            // may keep them.
            _Trim_Codigo_Seleccionado = false;
        }

        /// <summary>
        /// Overriding porque existen dos modos de funcionamiento.
        /// 1) Validar contra la tabla artículos y verificar que el artículo existe
        /// 2) En base a un datatable (consultado desde el mantenimiento) verificar que el artículo existe en el datatable
        /// Esta segunda verificación es muy importante para verificar la integridad del datatable antes de guardar
        /// Desde el mantenimiento de artículos se utiliza este modo (sin validar contra la tabla, que todavía no se ha guardado)
        /// </summary>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            //Si es nueva línea no existirá en la BD
            if (tlValidar || (!tlValidar && _Validar_Codigo))
            {
                // Reached only when validation is requested or _Validar_Codigo is set; otherwise
                // any code is accepted.
                bool llOk = false;

                // A non-null custom DataTable switches validation to the in-memory rows instead of
                // the database.
                if (_Browser_Datatable_Personalizado == null)
                {
                    //Modo de funcionamiento habitual, verificar contra tabla física
                    llOk = base._Existe_Codigo(ref tcCodigo, tlValidar);
                }
                else
                {
                    //Modo de funcionamiento a partir de un datatable presente en memoria

                    if (_Browser_Datatable_Personalizado.Select("codigo = '" + (tcCodigo ?? "").Replace("'", "''") + "'").Count() > 0)
                        llOk = true;
                    else
                        llOk = false;

                    // With messages off, a missing code just returns false with no notice.
                    if (!llOk && _Mostrar_Mensaje)
                    {
                        if (_ReadOnly)
                        {
                            if (_Tipo_Visual == _Tipos_Visuales.Estandar)
                                _ErrorProviderText = _Mensaje_No_Existe;

                            // A read-only control never rejects the code; the error is shown
                            // through the error provider only in the standard visual, and is silent
                            // otherwise.
                            llOk = true; //En caso de readOnly siempre informo por _ErrorProviderText
                        }
                        else
                            FUNCTIONS._MessageBox(_Mensaje_No_Existe, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    }
                }

                return llOk;
            }

            return true;
        }

        /// <summary>
        ///     Evitar la pérdida del foco desde el TextBox si se ha pulsado
        ///     las tres FBs
        /// </summary>
        /// <param name="keyData"></param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Starts true so that, with no subscribers, keys go straight to the base handler.
            bool llOK = true;
            if (_Delegar_ProcessCmdKey != null)
                _Delegar_ProcessCmdKey(ref llOK, keyData);

            // When a subscriber clears the flag, the key is treated as handled and the base is
            // skipped, keeping focus in the box.
            if (llOK)
                llOK = base.ProcessCmdKey(ref msg, keyData);

            return llOK;
        }
    }
}
