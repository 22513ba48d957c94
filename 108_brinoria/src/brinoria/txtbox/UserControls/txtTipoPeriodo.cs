/*
 * Code field for period types whose valid codes come from the TipoPeriodicidad enum rather than a
 * database table. _Cargar_Propiedades fills a private DataTable with one row per enum value,
 * taking the code and name from the extension methods. It points both the field's data source and
 * its search list at that same table. _Existe_Codigo then validates a typed code by filtering that
 * table in memory instead of querying SQL, and reports a missing code either through error text or
 * a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.formul.UserControls;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public class txtTipoPeriodo : ewtxtcodlabel
    {
        /// <summary>
        /// Shared by _DataTable and _Browser_Datatable_Personalizado; _Preparar_Datatable rebuilds
        /// it in place, so both keep referring to the same object.
        /// </summary>
        private DataTable _dtDatosPersonalizados;
        private System.ComponentModel.IContainer components = null;

        public txtTipoPeriodo()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            // The table is built before the assignments below, so they receive it already filled.
            _Preparar_Datatable();
            _Tactil = false;

            _Codigo = "";
            _Clave = "Codigo";
            _Expandir = false;

            // Datos procedentes del enum TipoPeriodicidad
            _DataTable = _dtDatosPersonalizados;

            // Sin mante para evitar que salte al solo encontrar una coincidencia
            _Mostrar_Mante = false;

            _Mostrar_Mensaje = true;
            _Validar_Codigo = true;
            _ReadOnly = false;
            _Mensaje_No_Existe = "El tipo de período no existe.";

            _Len = 2;

            // Propiedades del browser
            // Utilizaremos el mismo datatable que para nuestro seleccion, no necesitamos un browser
            // que no existe realmente
            _Browser_Datatable_Personalizado = _dtDatosPersonalizados;
            _Browser_Clave = "Codigo";
            _Browser_Campos = "Codigo, Tipo período";
            _Browser_Titulos_Campos = "Código, Tipo período";

            _Browser_Campo_Predet = "Codigo";
            _Browser_Titulo = "Tipos de período";
            _TooltipBrowser = "Consultar períodos";
        }

        /// <summary>
        /// Carga en el datatable interno los tipos de período del enum TipoPeriodicidad
        /// </summary>
        protected void _Preparar_Datatable()
        {
            // On a repeated call the existing table is emptied of columns and rows and then
            // refilled, keeping the same reference.
            if (_dtDatosPersonalizados == null)
            {
                _dtDatosPersonalizados = new DataTable();
            }
            else
            {
                if (_dtDatosPersonalizados.Columns != null)
                {
                    _dtDatosPersonalizados.Columns.Clear();
                }

                _dtDatosPersonalizados.Clear();
            }

            _dtDatosPersonalizados.Columns.Add("Codigo", typeof(String));
            _dtDatosPersonalizados.Columns.Add("Tipo período", typeof(String));

            // Rows are added in the order Enum.GetValues returns the values. The column name
            // Codigo must match _Clave and _Browser_Clave.
            foreach (TipoPeriodicidad loTipo in Enum.GetValues(typeof(TipoPeriodicidad)))
            {
                string[] laFila = new string[]
                {
                    TipoPeriodicidadExtensions.__ObtenerCodigoPeriodicidad(loTipo),
                    TipoPeriodicidadExtensions.__ObtenerNombrePeriodicidad(loTipo)
                };
                _dtDatosPersonalizados.Rows.Add(laFila);
            }
        }

        /// <summary>
        /// Comprueba si existe el código de tipo de período en nuestro datatable interno
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <param name="tlValidar"></param>
        /// <returns></returns>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            // Checks run when the caller forces validation or _Validar_Codigo is set; otherwise
            // any code is accepted and true is returned.
            if (tlValidar ||
                !tlValidar && _Validar_Codigo)
            {
                bool tlEncontrado = false;

                // _Cargar_Propiedades sets the custom table, so the in-memory branch is the usual
                // path. There, single quotes are doubled for the filter, so 0'1 becomes
                // Codigo='0''1', and a null code is searched as an empty one.
                if (_Browser_Datatable_Personalizado == null)
                {
                    tlEncontrado = base._Existe_Codigo(ref tcCodigo, tlValidar);
                }
                else
                {
                    // Caso de datatable personalizado. Realizamos la búsqueda sobre el mismo y no a través de SQL
                    tlEncontrado = _Browser_Datatable_Personalizado.Select(
                        String.Format("{0}='{1}'", _Clave, (tcCodigo ?? "").Replace("'", "''"))).Length > 0;

                    // A missing code is reported only when _Mostrar_Mensaje is on; otherwise false
                    // is returned silently.
                    if (!tlEncontrado && _Mostrar_Mensaje)
                    {
                        // In read-only mode the miss appears as error text on standard visuals,
                        // and the method then reports the code as found.
                        if (_ReadOnly)
                        {
                            if (_Tipo_Visual == _Tipos_Visuales.Estandar)
                            {
                                _ErrorProviderText = _Mensaje_No_Existe;
                            }

                            tlEncontrado = true;
                        }
                        else
                        {
                            // An editable field shows a message box and returns false.
                            FUNCTIONS._MessageBox(_Mensaje_No_Existe, MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                        }
                    }
                }

                return tlEncontrado;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
