/*
 * Code field for journal-entry review types whose valid codes come from the fixed TIPOS_ASIENTOS
 * table rather than the database. _Cargar_Propiedades copies that table into _dtTipoRevision and
 * uses it both as the field's data and as the search list. _Existe_Codigo checks a typed code with
 * an in-memory filter over it. Entries mentioning secondary branches are dropped unless the global
 * wl_secundar variable converts to true, and that variable is read once per instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    public class txtTipoRevision : ewtxtcodlabel
    {
        /// <summary>
        /// Each row holds a code and a description, matching the Codigo and Descripcion columns
        /// added by _Preparar_Datatable; the codes run from 01 to 13.
        /// </summary>
        protected static readonly string[][] TIPOS_ASIENTOS = new string[][]
        {
            new string[] { "01", "Asiento descuadrado" },
            new string[] { "02", "Apunte sin cuenta contable" },
            new string[] { "03", "Cuenta contable inexistente" },
            new string[] { "04", "Importe inferior en niveles analíticos" },
            new string[] { "05", "Importe superior en niveles analíticos" },
            new string[] { "06", "Asientos sin niveles analíticos" },
            new string[] { "07", "Apunte de IVA no registrado" },
            new string[] { "08", "Cuenta de IVA diferente de asiento" },
            new string[] { "09", "Importe de IVA diferente" },
            new string[] { "10", "Retención no anotada" },
            new string[] { "11", "Importe de retención diferente" },
            new string[] { "12", "Asientos con fecha fuera del período del ejercicio actual" },
            new string[] { "13", "Importe de recargo diferente"}
        };

        protected DataTable _dtTipoRevision;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Evaluated when the instance is created through Convert.ToBoolean, so later changes to
        /// the global are not seen by this instance.
        /// </summary>
        protected bool trabajaConSecundarias = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_secundar"));

        public txtTipoRevision()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            // The table is rebuilt before _DataTable and _Browser_Datatable_Personalizado are
            // pointed at it.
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
            // {0} is filled with the typed code in _Existe_Codigo; for example, code 99 gives "El
            // código 99 de tipo de revisión de asientos no existe."
            _Mensaje_No_Existe = "El código {0} de tipo de revisión de asientos no existe.";

            _Len = 2;

            _Browser_Datatable_Personalizado = _dtTipoRevision;

            _Browser_Clave = "Codigo";
            _Browser_Campos = "Codigo,Descripcion";
            _Browser_Titulos_Campos = "Código,Descripción";
            _Browser_Campo_Predet = "Codigo";
            _Browser_Titulo = "Tipos de revisión de asientos";
        }

        protected void _Preparar_Datatable()
        {
            // A repeated call keeps the same table object and clears its columns and rows before
            // refilling, so the references held by the field stay valid.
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

            // When wl_secundar is false, rows whose description contains "secundarias" are
            // skipped. None of the thirteen entries contains it, so all of them are added.
            foreach (var tipo in TIPOS_ASIENTOS)
            {
                // si no trabaja con delegaciones secundarias no añadimos las delegaciones secundarias
                if(trabajaConSecundarias || !tipo[1].Contains("secundarias"))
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
            // Validation runs when tlValidar forces it or _Validar_Codigo enables it; otherwise
            // the code is accepted without a lookup.
            if (tlValidar ||
                !tlValidar && _Validar_Codigo)
            {
                bool tlEncontrado = false;

                // In the in-memory branch, quotes are doubled for the filter, so 0'1 becomes
                // Codigo='0''1', and a null code is searched as empty.
                if (_Browser_Datatable_Personalizado == null)
                    tlEncontrado = base._Existe_Codigo(ref tcCodigo, tlValidar);
                else
                {
                    // Caso de datatable personalizado. Realizamos la búsqueda sobre el mismo y no a través de SQL
                    tlEncontrado = _Browser_Datatable_Personalizado.Select(
                        string.Format("{0}='{1}'", _Clave, (tcCodigo ?? "").Replace("'", "''"))).Length > 0;

                    // When a code is missing and messages are on, a read-only field puts the
                    // formatted text on the error provider for standard visuals and counts the
                    // code as found. An editable field shows a message box and returns false.
                    if (!tlEncontrado && _Mostrar_Mensaje)
                    {
                        if (_ReadOnly)
                        {
                            if (_Tipo_Visual == _Tipos_Visuales.Estandar)
                            {
                                _ErrorProviderText = string.Format(_Mensaje_No_Existe, tcCodigo);
                            }

                            tlEncontrado = true;
                        }
                        else
                        {
                            FUNCTIONS._MessageBox(string.Format(_Mensaje_No_Existe, tcCodigo), MessageBoxButtons.OK,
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
            this.SuspendLayout();
            // 
            // txtTipoRevision
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoRevision";
            this.Size = new System.Drawing.Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
