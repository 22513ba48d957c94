/*
 * Month code box that validates and browses against an in-memory table rather than a database
 * table. _Cargar_Propiedades fills _dtMeses from MESES through _Preparar_Datatable and uses that
 * same table as both _DataTable and the browser's custom table. _Existe_Codigo then looks codes up
 * in the browser table with a DataTable filter, and falls back to the base lookup only when that
 * table is null.
 */
using System;
using System.Data;
using System.ComponentModel;
using brinoria.global;
using brinoria.db;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
	public class txtMeses : ewtxtcodlabel
	{
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes
        public txtMeses()
        {
            InitializeComponent();
        }
		#endregion

        #region Atributos
        protected DataTable _dtMeses;
        /// <summary>
        /// Twelve rows, each a zero-padded two-digit code with a Spanish month name; the codes fit
        /// _Len 2.
        /// </summary>
        protected string[][] MESES = {  new string[]{"01",  "Enero"},
                                        new string[]{"02",  "Febrero"},
                                        new string[]{"03",  "Marzo"},
                                        new string[]{"04",  "Abril"},
                                        new string[]{"05",  "Mayo"},
                                        new string[]{"06",  "Junio"},
                                        new string[]{"07",  "Julio"},
                                        new string[]{"08",  "Agosto"},
                                        new string[]{"09",  "Septiembre"},
                                        new string[]{"10",  "Octubre"},
                                        new string[]{"11",  "Noviembre"},
                                        new string[]{"12",  "Diciembre"}
                                     };
        #endregion

        #region Inicializaciones
		protected override void	_Cargar_Propiedades()
		{ 
			base._Cargar_Propiedades();
            // Must run before the assignments below that hand out _dtMeses, which is still null on
            // the first call.
            _Preparar_Datatable();
			_Tactil					    = false;
			_Codigo 				    = "";
            _Clave                      = "Codigo";
            _Expandir                   = false;
			_DataTable				    = _dtMeses;
            _Mostrar_Mante              = false;
            _Mostrar_Mensaje            = true;
            _Validar_Codigo             = true;
            _ReadOnly                   = false;
            // {0} receives the typed code, so "13" gives "El código 13 del mes no existe."
            _Mensaje_No_Existe          = "El código {0} del mes no existe.";
    		_Len						= 2;
            _Browser_Datatable_Personalizado= _dtMeses;
            _Browser_Clave              = "Codigo";
            _Browser_Campos             = "Codigo,Descripcion";
			_Browser_Titulos_Campos	    = "Código,Descripción";
            _Browser_Campo_Predet       = "Codigo";
            _Browser_Titulo             = "Meses";
        }

        /// <summary>
        /// When the table already exists, it is rebuilt in place by clearing columns and rows, so
        /// _DataTable and the browser, which hold the same reference, see the fresh content. A
        /// repeated call still ends with exactly twelve rows.
        /// </summary>
        protected virtual void _Preparar_Datatable()
        {
            if (_dtMeses == null)
                _dtMeses = new DataTable();
            else
            {
                if (_dtMeses.Columns != null)
                    _dtMeses.Columns.Clear();

                _dtMeses.Clear();
            }

            _dtMeses.Columns.Add("Codigo", typeof(String));
            _dtMeses.Columns.Add("Descripcion", typeof(String));

            foreach (String[] xmes in MESES)
                _dtMeses.Rows.Add(xmes);
        }
        #endregion

        #region  Métodos públicos
		
		/// <summary>
		/// Checks run when tlValidar is true or _Validar_Codigo is set; otherwise every code is
		/// accepted.
		/// </summary>
		public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
		{
        if (tlValidar || (!tlValidar && _Validar_Codigo))
            {
                bool lbRet = false;

                if (_Browser_Datatable_Personalizado == null)
                    lbRet = base._Existe_Codigo(ref tcCodigo, tlValidar);
                else
                {
                    // Builds a filter such as Codigo='05', with single quotes doubled and null
                    // treated as empty. The text is compared as given, so "05" matches Mayo while
                    // "5" or "13" find no row.
                    lbRet = _Browser_Datatable_Personalizado.Select(String.Format("{0}='{1}'", _Clave, (tcCodigo ?? "").Replace("'", "''"))).Length != 0;

                    // With _Mostrar_Mensaje off, a missing code just returns false with no
                    // message.
                    if (!lbRet && _Mostrar_Mensaje)
                    {
                        // In read-only mode a missing code is not rejected. The error text is set
                        // only for the standard visual, and true is returned.
                        if (_ReadOnly)
                        {
                            if (_Tipo_Visual == brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar)
                                _ErrorProviderText = String.Format(_Mensaje_No_Existe, tcCodigo);

                            lbRet = true;
                        }
                        else
                            FUNCTIONS._MessageBox(String.Format(_Mensaje_No_Existe, tcCodigo), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
                    }
                }
                // False here only when the code is missing and read-only mode has not turned it
                // into true.
                return lbRet;
            }
            return true;
		}

        #endregion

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtMeses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtMeses";
            this.Size = new System.Drawing.Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
