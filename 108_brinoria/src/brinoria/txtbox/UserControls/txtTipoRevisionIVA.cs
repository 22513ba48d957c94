/*
 * Code field for VAT review types backed by the fixed TIPOS_REVISIONIVA table instead of a
 * database table. _Cargar_Propiedades builds _dtTipoRevision from it and uses that table both as
 * the field data and as the search list. _Existe_Codigo validates a typed code against it in
 * memory, using early returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public class txtTipoRevisionIVA : ewtxtcodlabel
    {
        /// <summary>
        /// Code and description pairs with codes 01 to 06, loaded in this order into the Codigo and
        /// Descripcion columns.
        /// </summary>
        protected static readonly string[][] TIPOS_REVISIONIVA = new string[][]
        {
            new string[] { "01", "Tipo de IVA inexistente o en blanco" },
            new string[] { "02", "Fechas no coincidentes" },
            new string[] { "03", "Importes no coincidentes" },
            new string[] { "04", "Entrada de IVA con más de un asiento" },
            new string[] { "05", "Entrada de IVA sin asiento" },
            new string[] { "06", "Asiento sin entrada de IVA" }
        };

        protected DataTable _dtTipoRevision;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read once per instance from the global wl_secundar; it decides whether entries
        /// mentioning secondary branches are kept.
        /// </summary>
        protected bool trabajaConSecundarias = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_secundar"));

        public txtTipoRevisionIVA()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Preparar_Datatable();
            _Tactil = false;

            _Codigo = string.Empty;
            _Clave = "Codigo";
            _Expandir = false;

            _DataTable = _dtTipoRevision;

            _Mostrar_Mante = false;
            _Mostrar_Mensaje = true;
            _Validar_Codigo = true;
            _ReadOnly = false;
            // The {0} placeholder receives the typed code when _Existe_Codigo builds the message.
            _Mensaje_No_Existe = "El código {0} de tipo de revisión de IVA no existe.";

            _Len = 2;

            _Browser_Datatable_Personalizado = _dtTipoRevision;

            _Browser_Clave = "Codigo";
            _Browser_Campos = "Codigo,Descripcion";
            _Browser_Titulos_Campos = "Código,Descripción";
            _Browser_Campo_Predet = "Codigo";
            _Browser_Titulo = "Tipos de revisión de IVA";
        }

        protected void _Preparar_Datatable()
        {
            // Later calls reuse the existing table and clear its columns and rows, so _DataTable
            // and the search list keep the same object.
            if (_dtTipoRevision == null)
            {
                _dtTipoRevision = new DataTable();
            }
            else
            {
                if (_dtTipoRevision.Columns != null)
                {
                    _dtTipoRevision.Columns.Clear();
                }

                _dtTipoRevision.Clear();
            }

            _dtTipoRevision.Columns.Add("Codigo", typeof(String));
            _dtTipoRevision.Columns.Add("Descripcion", typeof(String));

            // No entry contains "secundarias", so all six rows are added whatever wl_secundar
            // holds.
            foreach (var tipo in TIPOS_REVISIONIVA)
            {
                // sin delegaciones secundarias se descartan los tipos que las mencionan
                if (trabajaConSecundarias || !tipo[1].Contains("secundarias"))
                    _dtTipoRevision.Rows.Add(tipo);
            }
        }

        /// <summary>
        /// Comprueba si el código existe en nuestro datatable
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <param name="tlValidar"></param>
        /// <returns></returns>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            // When validation is neither forced nor configured, the code is accepted.
            if (!tlValidar && !_Validar_Codigo)
                return true;

            if (_Browser_Datatable_Personalizado == null)
                return base._Existe_Codigo(ref tcCodigo, tlValidar);

            // Búsqueda directa sobre el datatable personalizado, sin pasar por SQL
            string lcFiltro = string.Format("{0}='{1}'", _Clave, (tcCodigo ?? "").Replace("'", "''"));
            // Single quotes were doubled before filtering, so 0'1 is searched as Codigo='0''1',
            // and a null code is searched as empty.
            bool tlEncontrado = _Browser_Datatable_Personalizado.Select(lcFiltro).Length > 0;

            // A found code, or a miss with messages off, returns directly without any notice.
            if (tlEncontrado || !_Mostrar_Mensaje)
                return tlEncontrado;

            string lcMensaje = string.Format(_Mensaje_No_Existe, tcCodigo);

            // An editable field shows the message box and rejects the code. A read-only field puts
            // the text on the error provider for standard visuals and still returns true.
            if (!_ReadOnly)
            {
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                return false;
            }

            if (_Tipo_Visual == _Tipos_Visuales.Estandar)
                _ErrorProviderText = lcMensaje;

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
            this.SuspendLayout();
            // 
            // txtTipoRevisionIVA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoRevisionIVA";
            this.Size = new System.Drawing.Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
