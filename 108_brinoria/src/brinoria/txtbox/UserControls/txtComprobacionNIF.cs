/*
 * Code entry control whose valid codes come from an in-memory table of fixed NIF check types, not
 * from a database table. _Cargar_Propiedades builds that table through _Preparar_Datatable and
 * hands the same instance to both _DataTable and _Browser_Datatable_Personalizado. _Existe_Codigo
 * then checks typed codes against it with DataTable.Select. Code 06 is removed when the wl_sii
 * global is false.
 */
using brinoria.functions;
using brinoria.global;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls {
    public class txtComprobacionNIF : ewtxtcodlabel {
        /// <summary>
        /// Each inner array is a code and its description, in the same column order, Codigo then
        /// Descripcion, that _Preparar_Datatable creates.
        /// </summary>
        protected static readonly string[][] TIPOS_COMPROBACIONES = new string[][] { new string[] { "01", "NIF no informado en mantenimiento de gestión comercial" }, new string[] { "02", "NIF no informado en mantenimiento de cuentas contables" }, new string[] { "03", "NIF duplicado" }, new string[] { "04", "NIF nacional incorrecto" }, new string[] { "05", "NIF distinto en otros ejercicios" }, new string[] { "06", "NIF no validados con AEAT" } };
        protected DataTable _dtTipoComprobaciones;

        private IContainer components;

        /// <summary>
        /// Field initializers run before any base constructor, so this flag is read once per
        /// instance, before anything the base constructor might call.
        /// </summary>
        private Boolean lbSII = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii"));

        public txtComprobacionNIF() {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades() {

            base._Cargar_Propiedades();
            // Must come before the assignments below that hand _dtTipoComprobaciones to the base;
            // until it runs, the field is still null.
            _Preparar_Datatable();

            _Tactil = false;
            _Codigo = "";

            _Clave = "Codigo";
            _Expandir = false;
            _DataTable = _dtTipoComprobaciones;

            _Mostrar_Mante = false;
            _Mostrar_Mensaje = true;
            _Validar_Codigo = true;
            _ReadOnly = false;

            _Mensaje_No_Existe = "El código {0} de tipo de comprobación de NIF no existe.";
            _Len = 2;

            _Browser_Datatable_Personalizado = _dtTipoComprobaciones;
            _Browser_Clave = "Codigo";
            _Browser_Campos = "Codigo,Descripcion";
            _Browser_Titulos_Campos = "Código,Descripción";
            _Browser_Campo_Predet = "Codigo";
            _Browser_Titulo = "Tipos de comprobación de NIF";
        }

        protected void _Preparar_Datatable() {
            // On a repeated call the existing instance is emptied instead, because adding Codigo
            // and Descripcion a second time would throw a duplicate column error.
            if (_dtTipoComprobaciones == null) {
                _dtTipoComprobaciones = new DataTable();
            } else { //NO Alias al New, ya que si no el valor que se llene más tarde (fuera de esta clase) sobreescribirá los valores de la clase dependiente

                if (_dtTipoComprobaciones.Columns != null) {
                    _dtTipoComprobaciones.Columns.Clear();
                }
                _dtTipoComprobaciones.Clear();
            }

            _dtTipoComprobaciones.Columns.Add("Codigo");
            _dtTipoComprobaciones.Columns.Add("Descripcion");

            // Rows.Add takes params object[], so each string pair fills Codigo and then
            // Descripcion.
            foreach (dynamic r in TIPOS_COMPROBACIONES) {
                _dtTipoComprobaciones.Rows.Add(r);
            }

            //Si el usuario no tiene licencia de SII no va a poder escoger la opción SII de comprobación NIF
            if (!lbSII) {
                // Select returns an array, so deleting rows inside this loop is allowed. The rows
                // are still in the Added state, so Delete removes them from the table outright.
                foreach (DataRow drTipoComprobacion in _dtTipoComprobaciones.Select("CODIGO = '06'")) {
                    drTipoComprobacion.Delete();
                }
            }
        }

        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false) {

            // Validation runs when the caller forces it or when _Validar_Codigo is set; in every
            // other case the code is accepted.
            if (tlValidar || (!tlValidar && _Validar_Codigo)) {

                bool llOk = false;

                if (_Browser_Datatable_Personalizado == null) {
                    llOk = base._Existe_Codigo(ref tcCodigo, tlValidar);
                } else {

                    // Quotes are doubled to fit the filter syntax, so the code 0'6 becomes
                    // Codigo='0''6'. A null code is looked up as an empty string.
                    llOk = _Browser_Datatable_Personalizado.Select($"{_Clave}='{(tcCodigo ?? "").Replace("'", "''")}'").Length > 0;

                    if (!llOk && _Mostrar_Mensaje) {
                        // In read-only mode a missing code is still accepted. The message goes
                        // only to the error provider text, and only for the Estandar visual type.
                        if (_ReadOnly) {
                            if (_Tipo_Visual == _Tipos_Visuales.Estandar) {
                                _ErrorProviderText = String.Format(this._Mensaje_No_Existe, tcCodigo);
                            }
                            llOk = true;
                        } else
                            FUNCTIONS._MessageBox(String.Format(this._Mensaje_No_Existe, tcCodigo), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }
                }

                return llOk;

            } else {

                return true;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "txtComprobacionNIF";
            this.Size = new Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
