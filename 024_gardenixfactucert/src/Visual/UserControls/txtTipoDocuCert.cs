using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;

namespace gardenix.factucert.Visual.UserControls
{
    public class txtTipoDocuCert : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each entry is {code, description}, in the column order that _Preparar_Datatable creates,
        /// because whole rows are added positionally. Codes are one character long to fit _Len = 1.
        /// </summary>
        protected static readonly string[][] TIPOS_DOCUMENTOS_CERTIFICADOS =
        {
            new string[]{"0" , "Factura"},
            new string[]{"2" , "Factura anulada"},
            new string[]{"4" , "Ticket"}
        };

        protected DataTable _dtTipoDocuCert;

        public txtTipoDocuCert()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            // The table must be filled before it is assigned to _DataTable and the browser below.
            _Preparar_Datatable();

            _Tactil = false;
            _Codigo = "";
            _Clave = "Codigo";
            _Expandir = false;

            _DataTable = _dtTipoDocuCert;

            _Mostrar_Mante = false;
            _Mostrar_Mensaje = true;
            _Validar_Codigo = true;
            _ReadOnly = false;
            _Mensaje_No_Existe = "El código {0} de tipo de documento certificado no existe.";
            // Codes longer than one character cannot be typed, so every code in the table must
            // stay one character long.
            _Len = 1;

            _Browser_Datatable_Personalizado = _dtTipoDocuCert;
            _Browser_Clave = "Codigo";
            _Browser_Campos = "Codigo,Descripcion";
            _Browser_Titulos_Campos = "Código,Descripción";
            _Browser_Campo_Predet = "Codigo";

            _Browser_Titulo = "Tipos de documentos certificados";
        }

        protected void _Preparar_Datatable()
        {
            //  Si no existe el datatable para guardar las clases de tipo se crea, si existe se limpia
            if (_dtTipoDocuCert == null)
                _dtTipoDocuCert = new DataTable();
            else
            {
                // Columns are cleared before the rows are reloaded, so calling this again does not
                // fail on duplicate column names.
                if (_dtTipoDocuCert.Columns != null) _dtTipoDocuCert.Columns.Clear();
                _dtTipoDocuCert.Clear();
            }

            //  Columnas del datatable de instancia
            _dtTipoDocuCert.Columns.Add("Codigo", typeof(String));
            _dtTipoDocuCert.Columns.Add("Descripcion", typeof(String));

            //  Cargando datos del datatable de clase de tipo
            foreach (var tipo in TIPOS_DOCUMENTOS_CERTIFICADOS)
                _dtTipoDocuCert.Rows.Add(tipo);
        }

        /// <summary>
        /// Comprueba que el código o clave informada exista. Si no existe lo indica.
        /// </summary>
        /// <param name="tcCodigo">Este parámetro contiene el código o no</param>
        /// <param name="tlValidar">Si el valor de este parámetro es verdadero avisará si no existe.</param>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            //  Si la validación da correcto el código era evualuable
            if (tlValidar || (!tlValidar && _Validar_Codigo))
            {
                bool llRetorno = false;
                if (_Browser_Datatable_Personalizado == null)
                    llRetorno = base._Existe_Codigo(ref tcCodigo, tlValidar);
                else
                {
                    // Single quotes are doubled so the code cannot break the DataTable.Select
                    // filter. A null code is searched as an empty string; for example O'X becomes
                    // Codigo='O''X'.
                    llRetorno = _Browser_Datatable_Personalizado.Select(string.Format("{0}='{1}'" , _Clave, (tcCodigo ?? "").Replace("'", "''"))).Length > 0;
                    if (!llRetorno && _Mostrar_Mensaje)
                    {
                        // In read-only mode a missing code still counts as valid. The message only
                        // goes to the error provider, and only in visual mode.
                        if (_ReadOnly)
                        {
                            //  Si está en modo visual será porque está rellenando el errorprovider
                            if (_Tipo_Visual == _Tipos_Visuales.Estandar)
                                _ErrorProviderText = string.Format(_Mensaje_No_Existe, tcCodigo);

                            //  En modo solo lectura se da por correcto aunque no exista el código
                            llRetorno = true;
                        }
                        else
                            //  Mostrando mensaje para evitar, es decir advirtiendo al usuario
                            FUNCTIONS._MessageBox(string.Format(_Mensaje_No_Existe, tcCodigo), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }
                }

                return llRetorno;
            }
            else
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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
