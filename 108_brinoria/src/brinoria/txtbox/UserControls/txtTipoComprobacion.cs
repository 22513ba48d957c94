/*
 * Validates and browses a fixed list of eight data-check types held in memory instead of in a
 * database table. _Cargar_Propiedades builds a two-column DataTable (Codigo, Descripcion) from the
 * static DATOS_CONTABLES array through _Preparar_Datatable. It hands that same instance to both
 * _DataTable and _Browser_Datatable_Personalizado. _Existe_Codigo then checks typed codes against
 * that table with DataTable.Select, and falls back to the base lookup only when no custom table is
 * set.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control del campo codigo que lista los tipos de comprobación.
    /// </summary>
    public class txtTipoComprobacion : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        /// <summary>
        /// Datatable local con los tipos de comprobación.
        /// </summary>
        protected DataTable _dtTipoComprobacion;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// txtTipoComprobacion
        /// </summary>
        public txtTipoComprobacion()
        {
            InitializeComponent();
        }

        #region Carga de propiedades

        /// <summary>
        /// _Cargar_Propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            // The table is filled before it is assigned below, so both properties receive the
            // populated instance.
            _Preparar_Datatable();

            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "Codigo";
            this._Expandir = false;
            this._DataTable = this._dtTipoComprobacion;
            this._Mostrar_Mante = false;
            this._Mostrar_Mensaje = true;
            this._Validar_Codigo = true;
            this._ReadOnly = false;

            // {0} is replaced with the typed code by string.Format in _Existe_Codigo; for code 09
            // the text reads "El código 09 de tipo de comprobación de datos no existe."
            this._Mensaje_No_Existe = "El código {0} de tipo de comprobación de datos no existe.";

            // Two characters match the codes 01 to 08 in DATOS_CONTABLES.
            this._Len = 2;

            this._Browser_Datatable_Personalizado = this._dtTipoComprobacion;
            this._Browser_Clave = "Codigo";
            this._Browser_Campos = "Codigo,Descripcion";
            this._Browser_Titulos_Campos = "Código,Descripción";
            this._Browser_Campo_Predet = "Codigo";
            this._Browser_Titulo = "Tipos de comprobación de datos";
        }
        #endregion Carga de propiedades

        #region Métodos protegidos

        /// <summary>
        /// Método local encargado de preparar la datatable local que se configura como datatable del control.
        /// </summary>
        protected void _Preparar_Datatable()
        {
            // On a repeated call the existing instance is emptied rather than replaced, so any
            // property already holding it sees the rebuilt rows. Clearing the columns also avoids
            // a duplicate-name error when Codigo and Descripcion are added again.
            if (this._dtTipoComprobacion == null)
            {
                this._dtTipoComprobacion = new DataTable();
            }
            else
            {
                if (this._dtTipoComprobacion.Columns != null)
                {
                    this._dtTipoComprobacion.Columns.Clear();
                }

                this._dtTipoComprobacion.Clear();
            }

            this._dtTipoComprobacion.Columns.Add("Codigo", typeof(string));
            this._dtTipoComprobacion.Columns.Add("Descripcion", typeof(string));

            foreach (string[] laDatosContables in DATOS_CONTABLES)
            {
                // Each two-element string array is passed as the params object[] of Rows.Add,
                // filling Codigo and then Descripcion in column order.
                this._dtTipoComprobacion.Rows.Add(laDatosContables);
            }
        }

        #endregion Métodos protegidos

        #region Métodos públicos

        /// <summary>
        /// Este método puede ser sobreescrito por las clases hijas para comprobar que el codigo existe.
        /// </summary>
        /// <param name="tcCodigo">Código a comprobar.</param>
        /// <param name="tlValidar">Parámetro indicador de validación de TODOS los campos.</param>
        /// <return>True si existe.</return>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            // Validation runs when the caller forces it or when the control's own _Validar_Codigo
            // is set; the condition reduces to tlValidar || _Validar_Codigo. Otherwise the method
            // returns true without looking at the code.
            if (tlValidar || (!tlValidar && this._Validar_Codigo))
            {
                bool llExiste = false;

                if (_Browser_Datatable_Personalizado == null)
                {
                    llExiste = base._Existe_Codigo(ref tcCodigo, tlValidar);
                }
                else
                {
                    // Builds a filter such as Codigo='05'. A null code becomes empty and single
                    // quotes are doubled, so 0'1 is searched literally as Codigo='0''1'.
                    llExiste = _Browser_Datatable_Personalizado.Select(string.Format("{0}='{1}'", this._Clave, (tcCodigo ?? "").Replace("'", "''"))).Length > 0;

                    if (!llExiste && this._Mostrar_Mensaje)
                    {
                        // A read-only control accepts the missing code: it only sets the error
                        // provider text, and only in the Estandar visual type, then reports true.
                        // Otherwise the braceless else below shows the message box and false is
                        // returned.
                        if (this._ReadOnly)
                        {
                            if (this._Tipo_Visual == _Tipos_Visuales.Estandar)
                            {
                                this._ErrorProviderText = string.Format(this._Mensaje_No_Existe, tcCodigo);
                            }

                            llExiste = true;
                        }
                        else

                            FUNCTIONS._MessageBox(string.Format(this._Mensaje_No_Existe, tcCodigo));
                    }
                }

                return llExiste;
            }

            return true;
        }

        #endregion Métodos públicos

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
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
            // txtTipoComprobacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoComprobacion";
            this.Size = new System.Drawing.Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Datos contables predefinidos.
        /// </summary>
        protected static readonly string[][] DATOS_CONTABLES = new string[8][]
        {
            new string[2] { "01", "Cuadro general" },
            new string[2] { "02", "Asientos descuadrados" },
            new string[2] { "03", "Apuntes sin cuenta contable" },
            new string[2] { "04", "Cuentas contables inexistentes" },
            new string[2] { "05", "Niveles de cuentas contables" },
            new string[2] { "06", "Cuentas de situación de grupos 1, 2, 3, 4 y 5" },
            new string[2] { "07", "Cuentas de situación de grupos 6, 7, 8 y 9" },
            new string[2] { "08", "Cuentas de situación inexistentes" }
        };
    }
}
