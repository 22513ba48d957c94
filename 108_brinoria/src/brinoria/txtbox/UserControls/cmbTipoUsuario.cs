/*
 * Shows a fixed list of company roles in a drop-down combo, next to an info button whose help text
 * describes each role, and keeps the chosen role's numeric code in _Rol. The constructor builds
 * the combo, fills and binds a DataTable from static code and description pairs, selects the first
 * row, and only then hooks the change handler. After that, picking an item runs the handler, which
 * parses the row's string code into _Rol. Assigning _Rol moves the selection while the handler is
 * detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class cmbTipoUsuario : UserControl
    {
        #region Campos

        /// <summary>
        /// Backing value for _Rol; it starts at 0, which is the code of the blank first row
        /// selected by the constructor.
        /// </summary>
        private int nRol;

        /// <summary>
        /// Each entry is a code then a description, matching the column order. Entries are sorted
        /// by description rather than by code, so code 10 sits between 3 and 4. The first entry,
        /// code 0 with an empty description, is the row selected at construction.
        /// </summary>
        protected static readonly string[][] TIPOS =
        {
            new string[] {"0", ""},
            new string[] {"1", "Administración"},
            new string[] {"2", "Almacén"},
            new string[] {"3", "Asesoría externa"}, 
            new string[] {"10", "Autónomo"},
            new string[] {"4", "Comercial"},
            new string[] {"5", "Contabilidad"},            
            new string[] {"6", "Gerencia"},
            new string[] {"7", "Marketing"}, 
            new string[] {"8", "Recursos Humanos"},
            new string[] {"9", "Soporte Informático"},
            new string[] {"11", "Supervisor"}
        };

        /// <summary>
        /// Kept as a field so that a later call to _Preparar_Datatable rebuilds this same table
        /// instead of creating a new one.
        /// </summary>
        protected DataTable _dtTipos;
        #endregion

        #region Contructores

        public cmbTipoUsuario()
        {
            InitializeComponent();
            _Cargar_Propiedades();
            // Set before the handler is attached, so this first selection does not pass through
            // _Rol and nRol keeps its default of 0.
            cmbTipoUsuario1.SelectedIndex = 0;

            cmbTipoUsuario1.SelectedValueChanged += CmbTipoUsuario_SelectedValueChanged;
        }

        #endregion

        #region Propiedades

        public int _Rol
        {
            get { return nRol; }
            // The handler is detached while SelectedValue is assigned because it would otherwise
            // set _Rol again, and that could assign SelectedValue and raise another change in a
            // loop. Reattaching it afterwards lets the user's later picks still update nRol.
            set
            {
                nRol = value;
                cmbTipoUsuario1.SelectedValueChanged -= CmbTipoUsuario_SelectedValueChanged;
                cmbTipoUsuario1.SelectedValue = value;
                cmbTipoUsuario1.SelectedValueChanged += CmbTipoUsuario_SelectedValueChanged;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Carga las propiedades por defecto del control de los combos como tal
        /// </summary>
        protected void _Cargar_Propiedades()
        {
            _Preparar_Datatable();
            // The help is a single paragraph string that carries HTML line-break and bold tags,
            // and it lists the same eleven roles as the non-blank entries of TIPOS.
            this.btnTipoUsuario._TextoInformacion = new brinoria.ewbase.Clases.TextoInformacion
            {
                _Titulo = "Función en la empresa",
                _TextoParrafos = new List<string>(){
                    @"Selecciona la función en la empresa que más se adecue al rol o tipo de trabajo que ejerces dentro de tu empresa: <br/> <br/>
                    –	Si ejerces varios roles indica el más general, por ejemplo, si realizas tareas comerciales y contables, selecciona la que más peso tenga en tu día a día u opta por una genérica como por ejemplo “Administración”. <br/> <br/>
                    –	Puedes cambiar el tipo de rol en cualquier momento desde el mantenimiento de usuarios. <br/><br/>
                    La elección correcta del tipo de rol asociado puede ayudar a evitar que algunos usuarios reciban notificaciones que, por su área de trabajo, no le afectan en su día a día. <br/><br/>
                    La lista de funciones en la empresa que puedes seleccionar es la siguiente: <br/><br/>
                    –	<strong>Administración:</strong> Cuando se realicen principalmente tareas administrativas o de supervisión de personal administrativo (facturación de ventas, gestión de compras, atención al público, gestión y archivo de documentos, apoyo a otras áreas, etc.) <br/><br/>
                    –	<strong>Almacén:</strong> Cuando se realicen principalmente tareas logísticas/de almacén o de supervisión de personal logístico/ de almacén (recepción y expedición de pedidos, inventario, reposición de mercancía en tienda, etc.) <br/><br/>
                    –	<strong>Asesoría externa:</strong> Cuando se realicen tareas de asesoramiento fiscal y contable externo (personal de un despacho profesional que ayuda a gestionar las obligaciones fiscales y contables de la empresa, aunque no forma parte de su plantilla). <br/><br/>
                    –	<strong>Autónomo:</strong> Cuando se trate de un trabajador Autónomo que trabaja por cuenta propia, por lo que va a ser el único usuario creado y va a realizar todas las gestiones del negocio. <br/><br/>
                    –	<strong>Comercial:</strong> Cuando se realicen principalmente tareas comerciales o de supervisión de personal comercial (gestión de cuentas, trabajo en puntos de venta, gestión de equipos comerciales, etc.) <br/><br/>
                    –	<strong>Contabilidad:</strong> Cuando se realicen principalmente tareas contables y/financieras o de supervisión de personal contable y/o financiero (contabilización de movimientos, presentación de modelos fiscales y cuentas anuales, conciliación bancaria, gestión de tesorería, etc.) <br/><br/>
                    -	<strong>Gerencia:</strong> Cuando se ostente la propiedad del negocio o sea el director general del mismo. <br/><br/>
                    –	<strong>Marketing:</strong> Cuando se realicen principalmente tareas de marketing o de supervisión de personal de marketing (gestión de campañas de comunicación, promoción de productos, investigación de mercado, etc.) <br/><br/>
                    –	<strong>Recursos Humanos:</strong> Cuando se realicen principalmente tareas de recursos humanos o de supervisión de personal de recursos humanos (gestión y selección de personal, nóminas, formación interna, prevención de riesgos, etc.) <br/><br/>
                    –	<strong>Soporte informático:</strong> Cuando se realicen principalmente tareas de soporte informático o de supervisión de personal informático independientemente de si se forma parte o no de la plantilla de la empresa (mantenimiento de Sage 50, gestión del hardware y los sistemas de la empresa, programación a medida, copias de seguridad, etc.). <br/><br/>
                    –	<strong>Supervisor:</strong> Cuando la tarea principal sea gestionar los permisos de acceso del resto de usuarios a la aplicación y/o la puesta en marcha de la aplicación. "
                }
            };
        }

        /// <summary>
        /// Can run more than once: an existing table has its columns and rows cleared first, since
        /// adding Codigo again would throw a duplicate column name error and the rows would be
        /// repeated.
        /// </summary>
        protected void _Preparar_Datatable()
        {
            if (_dtTipos == null)
            {
                _dtTipos = new DataTable();
            }
            else
            {
                if (_dtTipos.Columns != null)
                {
                    _dtTipos.Columns.Clear();
                }
                _dtTipos.Clear();
            }

            _dtTipos.Columns.Add("Codigo", typeof(string));
            _dtTipos.Columns.Add("Descripcion", typeof(string));

            foreach (var registro in TIPOS)
            {
                // Each string array becomes the row's item array, so its first element fills
                // Codigo and its second fills Descripcion; the pair 10, Autónomo becomes a row
                // with Codigo "10".
                _dtTipos.Rows.Add(registro);
            }
            cmbTipoUsuario1.DataSource = _dtTipos;

            cmbTipoUsuario1.ValueMember = "codigo";
            cmbTipoUsuario1.DisplayMember = "descripcion";
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Runs on each selection change after construction and copies the selected row's code into
        /// _Rol as a number.
        /// </summary>
        private void CmbTipoUsuario_SelectedValueChanged(object sender, EventArgs e)
        {
            var cmbTipoUsuarioSender = (brinoria.objetos.ewcombobox)sender;
            // The code is stored as text, so selecting Supervisor yields "11" and sets _Rol to 11;
            // a null SelectedValue converts to 0.
            _Rol = Convert.ToInt32(cmbTipoUsuarioSender.SelectedValue);
        }

        #endregion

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
            this.btnTipoUsuario = new brinoria.botones.UserControls.btInfo();
            this.cmbTipoUsuario1 = new brinoria.objetos.ewcombobox();
            this.SuspendLayout();
            // 
            // btnTipoUsuario
            // 
            this.btnTipoUsuario._NavegadorExterno = false;
            this.btnTipoUsuario._UrlMasInformacion = null;
            this.btnTipoUsuario._UrlWeb = null;
            this.btnTipoUsuario.Location = new System.Drawing.Point(183, 6);
            this.btnTipoUsuario.Margin = new System.Windows.Forms.Padding(0);
            this.btnTipoUsuario.Name = "btnTipoUsuario";
            this.btnTipoUsuario.Size = new System.Drawing.Size(27, 27);
            this.btnTipoUsuario.TabIndex = 70;
            // 
            // cmbTipoUsuario1
            // 
            this.cmbTipoUsuario1._DescripcionError = "";
            this.cmbTipoUsuario1._DescripcionOpcional = null;
            this.cmbTipoUsuario1._EditMode = false;
            this.cmbTipoUsuario1._ErrorValidation = false;
            this.cmbTipoUsuario1._EsOpcionalConfigUser = false;
            this.cmbTipoUsuario1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoUsuario1._PermitirConfigUser = true;
            this.cmbTipoUsuario1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoUsuario1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoUsuario1._UsuarioPermiteConfigUser = false;
            this.cmbTipoUsuario1.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoUsuario1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoUsuario1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipoUsuario1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoUsuario1.FormattingEnabled = true;
            this.cmbTipoUsuario1.Location = new System.Drawing.Point(12, 6);
            this.cmbTipoUsuario1.Name = "cmbTipoUsuario";
            this.cmbTipoUsuario1.Size = new System.Drawing.Size(165, 24);
            this.cmbTipoUsuario1.TabIndex = 71;
            // 
            // cmbTipoUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbTipoUsuario1);
            this.Controls.Add(this.btnTipoUsuario);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "cmbTipoUsuario";
            this.Size = new System.Drawing.Size(344, 35);
            this.ResumeLayout(false);
        }
        private IContainer components;
        private brinoria.botones.UserControls.btInfo btnTipoUsuario;
        protected brinoria.objetos.ewcombobox cmbTipoUsuario1;
        #endregion
    }
}
