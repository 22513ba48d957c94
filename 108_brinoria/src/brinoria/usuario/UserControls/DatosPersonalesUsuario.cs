/*
 * Shows and edits a user's name, surname, phone, photo and role, with the text boxes bound to the
 * _ConfiguracionUsuario object held by _negocioUnificacion. LoadIni picks a group from the user's
 * group table and reads that group's user row and role. It writes those values into
 * _ConfiguracionUsuario and the role combo. _Binding then attaches or refreshes the bindings so
 * the boxes show them. _negocioUnificacion must be assigned before either method runs, since both
 * read through it. ControlesCuentaVinculada locks the name fields, and ComprobarTipoUsuario
 * reports the role held by the combo.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.usuario.UserControls
{
    public class DatosPersonalesUsuario : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Shared business object: its _ConfiguracionUsuario is the data source of every binding
        /// and the target LoadIni writes to, so the owner must set it before calling _Binding or
        /// LoadIni.
        /// </summary>
        internal Clases.UnificacionUsuarios _negocioUnificacion;

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDatosPersonales;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox txtNombre;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox txtApellidos;
        private brinoria.objetos.ewtextbox txtTelefono;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero;
        private brinoria.txtbox.UserControls.cmbTipoUsuario cmbTipoUsuario1;

        public DatosPersonalesUsuario()
        {
            InitializeComponent();
        }

        #region Propiedades

        #endregion

        #region Procedimientos

        /// <summary>
        /// Left empty, so this page changes no control's read-only state when the base asks it to.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {

        }

        /// <summary>
        /// Can be called repeatedly: on the first call each control gets one binding with
        /// formatting enabled, and later calls only re-read the current source value into the
        /// control.
        /// </summary>
        public override void _Binding()
        {
            // The lookup key is the bound control property, so it must match the property name
            // passed to Add below; renaming one without the other adds a duplicate binding on the
            // next call.
            if(txtNombre.DataBindings["Text"] != null)
            {
                // ReadValue pulls the current _Nombre from the source into the box; index 0 is the
                // single binding the else branch adds.
                txtNombre.DataBindings[0].ReadValue();
            }
            else
            {
                txtNombre.DataBindings.Add("Text", _negocioUnificacion._ConfiguracionUsuario, "_Nombre", true);
            }

            if (txtApellidos.DataBindings["Text"] != null)
            {
                txtApellidos.DataBindings[0].ReadValue();
            }
            else
            {
                txtApellidos.DataBindings.Add("Text", _negocioUnificacion._ConfiguracionUsuario, "_Apellidos", true);
            }

            if (txtTelefono.DataBindings["Text"] != null)
            {
                txtTelefono.DataBindings[0].ReadValue();
            }
            else
            {
                txtTelefono.DataBindings.Add("Text", _negocioUnificacion._ConfiguracionUsuario, "_Telefono", true);
            }

            // The file selector is bound through its _Text property rather than Text, so both the
            // lookup key and the Add call use _Text.
            if (txtSelFichero.DataBindings["_Text"] != null)
            {
                txtSelFichero.DataBindings[0].ReadValue();
            }
            else
            {
                txtSelFichero.DataBindings.Add("_Text", _negocioUnificacion._ConfiguracionUsuario, "_Foto", true);

            }
        }

        /// <summary>
        /// Carga los datos de los usuarios  en el control, según las variables globales de la clase.
        /// </summary>
        public void LoadIni()
        {
            DataTable loDatos = new DataTable();
            string lcBaseDatos = "";
            // Chooses which group's database the user row is read from. Example: one row gives
            // that row's group; rows A (not principal) and B (principal) give B; rows C and B both
            // principal give B after sorting.
            if (_negocioUnificacion._DatosUsuario._Grupos.Rows.Count == 1)
            {
                lcBaseDatos = _negocioUnificacion._DatosUsuario._Grupos.Rows[0]["grupo"].ToString();
            }
            else
            {
                DataRow[] lbGrupoPrincipal = _negocioUnificacion._DatosUsuario._Grupos.Select("pripal = true");
                // With two or more principal groups the table is re-sorted by group, and the
                // lowest principal group is taken from the sorted copy.
                if (lbGrupoPrincipal.Length > 1)
                {
                    _negocioUnificacion._DatosUsuario._Grupos.DefaultView.Sort = "grupo ASC";
                    // The sorted copy replaces _Grupos itself, so anything reading _Grupos
                    // afterwards sees it ordered by grupo.
                    _negocioUnificacion._DatosUsuario._Grupos = _negocioUnificacion._DatosUsuario._Grupos.DefaultView.ToTable();
                    lcBaseDatos = _negocioUnificacion._DatosUsuario._Grupos.Select("pripal = true", "grupo ASC")[0]["grupo"].ToString();
                }
                else
                {
                    // A single principal group is used; with none the first row in current order
                    // is used, and an empty group table throws here.
                    lcBaseDatos = (lbGrupoPrincipal.Length == 1 ? lbGrupoPrincipal[0] : _negocioUnificacion._DatosUsuario._Grupos.Rows[0])["grupo"].ToString();
                }
            }


            // The group name is trimmed and each ] is doubled so it fits inside the bracketed COMU
            // database name. The role comes from a left join, so a user with no row there gets rol
            // 0 through COALESCE.
            db.DB.SQLExec(" SELECT u.nombreper, u.apellidos, u.telefono, u.foto, COALESCE(uni.rol, 0) AS rol " +
                          "   FROM [COMU" + lcBaseDatos.TrimEnd().Replace("]", "]]") + "].dbo.[usuarios] AS u " +
                         " LEFT JOIN " + db.DB.SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uni ON u.idusuario = uni.idusuario " +
                         " WHERE u.CODIGO = " + db.DB.SQLString(_negocioUnificacion._DatosUsuario._Usuario), ref loDatos);
            // Only the first result row is read; if no row matches this user code, Rows[0] throws.
            _negocioUnificacion._ConfiguracionUsuario._Nombre = loDatos.Rows[0]["nombreper"].ToString().Trim();
            _negocioUnificacion._ConfiguracionUsuario._Apellidos = loDatos.Rows[0]["apellidos"].ToString().Trim();
            _negocioUnificacion._ConfiguracionUsuario._Telefono = loDatos.Rows[0]["telefono"].ToString().Trim();
            _negocioUnificacion._ConfiguracionUsuario._Foto = loDatos.Rows[0]["foto"].ToString().Trim();
            // A rol of 0 means there is no role row, so the combo and _TipoUsuario keep their
            // current values.
            if (Convert.ToInt32(loDatos.Rows[0]["rol"]) != 0)
            {
                cmbTipoUsuario1._Rol = Convert.ToInt32(loDatos.Rows[0]["rol"]);
                _negocioUnificacion._ConfiguracionUsuario._TipoUsuario = cmbTipoUsuario1._Rol;
            }
        }

        /// <summary>
        /// True for a linked account: name and surname become read-only and disabled, while phone,
        /// photo and role stay editable. The boxes are refilled from _ConfiguracionUsuario only
        /// when empty, so text already present is kept.
        /// </summary>
        public void ControlesCuentaVinculada(bool lbVinculada)
        {
            this.txtNombre.ReadOnly = lbVinculada;
            this.txtApellidos.ReadOnly = lbVinculada;
            this.txtNombre.Enabled = !lbVinculada;
            this.txtApellidos.Enabled = !lbVinculada;

            if (string.IsNullOrEmpty(this.txtNombre.Text))
            {
                this.txtNombre.Text = _negocioUnificacion._ConfiguracionUsuario._Nombre;
            }
            if (string.IsNullOrEmpty(this.txtApellidos.Text))
            {
                this.txtApellidos.Text = _negocioUnificacion._ConfiguracionUsuario._Apellidos;
            }
        }

        #endregion

        #region RESTO

        /// <summary>
        /// Returns the role the combo currently holds; 0 means no role was loaded or chosen.
        /// </summary>
        public int ComprobarTipoUsuario()
        {   
            if(this.cmbTipoUsuario1._Rol == 0)
            {
                return 0;
            }
            else
            {
                return cmbTipoUsuario1._Rol;
            }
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

        private void InitializeComponent()
        {
            this.ewPanelDatosPersonales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtNombre = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtApellidos = new brinoria.objetos.ewtextbox();
            this.txtTelefono = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtSelFichero = new brinoria.txtbox.UserControls.txtSelFichero();
            this.cmbTipoUsuario1 = new brinoria.txtbox.UserControls.cmbTipoUsuario();
            this.ewPanelDatosPersonales.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDatosPersonales
            // 
            this.ewPanelDatosPersonales._Panel.Location = new System.Drawing.Point(-9, 0);
            this.ewPanelDatosPersonales._Panel.Name = "_Panel";
            this.ewPanelDatosPersonales._Panel.Size = new System.Drawing.Size(209, 43);
            this.ewPanelDatosPersonales._Panel.TabIndex = 1;
            this.ewPanelDatosPersonales._Titulo = "Datos personales";
            this.ewPanelDatosPersonales.AllowDrop = true;
            this.ewPanelDatosPersonales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDatosPersonales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDatosPersonales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosPersonales.Location = new System.Drawing.Point(20, 12);
            this.ewPanelDatosPersonales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDatosPersonales.Name = "ewPanelDatosPersonales";
            this.ewPanelDatosPersonales.Size = new System.Drawing.Size(697, 27);
            this.ewPanelDatosPersonales.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(25, 52);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Nombre:";
            // 
            // txtNombre
            // 
            this.txtNombre._CanChangeStyle = false;
            this.txtNombre._DescripcionError = "";
            this.txtNombre._DescripcionOpcional = null;
            this.txtNombre._EditMode = false;
            this.txtNombre._ErrorValidation = false;
            this.txtNombre._EsOpcionalConfigUser = false;
            this.txtNombre._NoMostrarTecladoTactil = false;
            this.txtNombre._PasswordChar = '\0';
            this.txtNombre._PermitirConfigUser = true;
            this.txtNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNombre._SoloNumeros = false;
            this.txtNombre._Tactil_Teclat_Numeric = false;
            this.txtNombre._Tooltip = "";
            this.txtNombre._UsuarioPermiteConfigUser = false;
            this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNombre.Location = new System.Drawing.Point(189, 49);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(528, 24);
            this.txtNombre.TabIndex = 3;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(25, 86);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(65, 17);
            this.ewlabel2.TabIndex = 4;
            this.ewlabel2.Text = "Apellidos:";
            // 
            // txtApellidos
            // 
            this.txtApellidos._CanChangeStyle = false;
            this.txtApellidos._DescripcionError = "";
            this.txtApellidos._DescripcionOpcional = null;
            this.txtApellidos._EditMode = false;
            this.txtApellidos._ErrorValidation = false;
            this.txtApellidos._EsOpcionalConfigUser = false;
            this.txtApellidos._NoMostrarTecladoTactil = false;
            this.txtApellidos._PasswordChar = '\0';
            this.txtApellidos._PermitirConfigUser = true;
            this.txtApellidos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtApellidos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtApellidos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtApellidos._SoloNumeros = false;
            this.txtApellidos._Tactil_Teclat_Numeric = false;
            this.txtApellidos._Tooltip = "";
            this.txtApellidos._UsuarioPermiteConfigUser = false;
            this.txtApellidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtApellidos.Location = new System.Drawing.Point(189, 83);
            this.txtApellidos.Name = "txtApellidos";
            this.txtApellidos.Size = new System.Drawing.Size(528, 24);
            this.txtApellidos.TabIndex = 5;
            // 
            // txtTelefono
            // 
            this.txtTelefono._CanChangeStyle = false;
            this.txtTelefono._DescripcionError = "";
            this.txtTelefono._DescripcionOpcional = null;
            this.txtTelefono._EditMode = false;
            this.txtTelefono._ErrorValidation = false;
            this.txtTelefono._EsOpcionalConfigUser = false;
            this.txtTelefono._NoMostrarTecladoTactil = false;
            this.txtTelefono._PasswordChar = '\0';
            this.txtTelefono._PermitirConfigUser = true;
            this.txtTelefono._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTelefono._SoloNumeros = false;
            this.txtTelefono._Tactil_Teclat_Numeric = false;
            this.txtTelefono._Tooltip = "";
            this.txtTelefono._UsuarioPermiteConfigUser = false;
            this.txtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTelefono.Location = new System.Drawing.Point(189, 117);
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Size = new System.Drawing.Size(166, 24);
            this.txtTelefono.TabIndex = 7;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(25, 120);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(61, 17);
            this.ewlabel3.TabIndex = 6;
            this.ewlabel3.Text = "Teléfono empresa:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(25, 155);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(37, 17);
            this.ewlabel4.TabIndex = 8;
            this.ewlabel4.Text = "Foto:";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(24, 187);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(103, 17);
            this.ewlabel5.TabIndex = 10;
            this.ewlabel5.Text = "Función en la empresa:";
            // 
            // txtSelFichero
            // 
            this.txtSelFichero._EsconderBotonBorrar = true;
            this.txtSelFichero._EsconderBotonVisualizar = false;
            this.txtSelFichero._FromDialog = false;
            this.txtSelFichero._PathDestino = null;
            this.txtSelFichero._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFichero._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFichero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtSelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelFichero.Location = new System.Drawing.Point(189, 149);
            this.txtSelFichero.Margin = new System.Windows.Forms.Padding(6);
            this.txtSelFichero.Name = "txtSelFichero";
            this.txtSelFichero.Padding = new System.Windows.Forms.Padding(6);
            this.txtSelFichero.Size = new System.Drawing.Size(358, 26);
            this.txtSelFichero.TabIndex = 9;
            // 
            // cmbTipoUsuario1
            // 
            this.cmbTipoUsuario1.Location = new System.Drawing.Point(178, 179);
            this.cmbTipoUsuario1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbTipoUsuario1.Name = "cmbTipoUsuario1";
            this.cmbTipoUsuario1.Size = new System.Drawing.Size(281, 35);
            this.cmbTipoUsuario1.TabIndex = 11;
            // 
            // DatosPersonalesUsuario
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cmbTipoUsuario1);
            this.Controls.Add(this.txtSelFichero);
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.txtTelefono);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.txtApellidos);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.ewPanelDatosPersonales);
            this.Controls.Add(this.ewlabel1);
            this.Name = "DatosPersonalesUsuario";
            this.Size = new System.Drawing.Size(726, 225);
            this.ewPanelDatosPersonales.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
