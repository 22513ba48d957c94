using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.objetos;
using gardenix.offline.Negocio.Mantes;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    /// Descripción breve de offlinePaginaArticulos.
    /// </summary>
    public class offlinePaginaArticulos : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Variable para saber si se ha dado de baja, no se puede modificar
        /// </summary>
        private bool _lBajaSuscripcion = false;

        /// <summary>
        /// El ManteExtArticulo aumenta o modifica algunas respuestas de los métodos de ManteEntidad
        /// </summary>
        public _ExtensionMante extensionMante;

        private IContainer components;
        private ewpanel _Panel;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCuentas;
        public brinoria.objetos.UserControls.Mantegrid mantegrid_articulos;

        /// <summary>
        /// Constructor de la Clase con la ManteEntidad que necesita utilizar.
        /// </summary>
        /// <param name="_extensionMante">ManteExtArticulo</param>
        public offlinePaginaArticulos(ManteExtArticulooffline _extensionMante)
        {

            InitializeComponent();

            // This constructor only stores the extension; it does not wire events or set _ewMante
            // and _oForm the way the other constructor does.
            this.extensionMante = _extensionMante;
        }

        //Este es el de diseño
        /// <summary>
        /// Constructor de uso en diseño
        /// </summary>
        /// <param name="toPartida">ewMantePartida</param>
        /// <param name="loForm">Si es nulo, lo buscamos</param>
        public offlinePaginaArticulos(ewMante toPartida, FormBase loForm = null)
        {
            InitializeComponent();

            // Wiring events and storing the maintenance and form references is skipped in the
            // designer, where only the layout from InitializeComponent is wanted.
            if (!DesignMode)
            {
                //eventos de los controles del forms
                eventosControles();

                _ewMante = toPartida;

                _oForm = loForm;

                constructorVarios();

            }
        }

        /// <summary>
        /// Realiza instrucciones que se realizarían antes de pintar los controles del formulario
        /// </summary>
        private void constructorVarios()
        {
           
        }

        /// <summary>
        /// Es llamado automáticamente antes de la carga y sirve para permitir o no la edición en los controles de la pestaña,
        /// adicionalmente en cada control hay llamados a funciones como por ejemplo isFieldEditable que nos indican de forma un poco más detallada qué control es editable o no,
        /// Por defecto solo habilita el botón de borrar.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            //No pueden editar
            if (this._lBajaSuscripcion == true)
                llReadOnlyPaginas = true;

            // When the subscription flag is set, the grid stays read-only whatever the caller
            // passed, so a cancelled subscription can never reopen editing.
            mantegrid_articulos._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Es llamado automáticamente justo después de la carga con las listas de datos ya asignadas a los controles de Combo, y se puede hacer el posicionado de valores que lo requieran,
        /// En concreto para la pestaña de Cuentas solo ajusta el tamaño del grid para ir hasta el final de su panel
        /// </summary>
        public override void _Binding()
        {
            /*Restablece el ancho de la columna de cliente a auto para que el última columna tenga fill.*/
            mantegrid_articulos._Grid.Columns[mantegrid_articulos._Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewPanelTituloCuentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mantegrid_articulos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloCuentas.SuspendLayout();
            this.SuspendLayout();
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(200, 144);
            this._Panel.TabIndex = 1;
            // 
            // ewPanelTituloCuentas._Panel
            // 
            this.ewPanelTituloCuentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas._Panel.Name = "_Panel";
            this.ewPanelTituloCuentas._Panel.Size = new System.Drawing.Size(747, 64);
            this.ewPanelTituloCuentas._Panel.TabIndex = 1;
            this.ewPanelTituloCuentas._Titulo = "Sucursales a las que se envía el artículo";
            // 
            // ewPanelTituloCuentas
            // 
            this.ewPanelTituloCuentas.AllowDrop = true;
            this.ewPanelTituloCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCuentas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloCuentas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuentas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloCuentas.Name = "ewPanelTituloCuentas";
            this.ewPanelTituloCuentas.Size = new System.Drawing.Size(909, 30);
            this.ewPanelTituloCuentas.TabIndex = 0;
            // 
            // mantegrid_articulos
            // 
            this.mantegrid_articulos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid_articulos._Anadir_Text = "Añadir";
            this.mantegrid_articulos._Anadir_Tooltip = "";
            this.mantegrid_articulos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid_articulos._Borrar_Text = "Borrar";
            this.mantegrid_articulos._Borrar_Tooltip = "";
            this.mantegrid_articulos._CurrentCel = null;
            this.mantegrid_articulos._Insertar_Text = "Insertar";
            this.mantegrid_articulos._Insertar_Tooltip = "";
            this.mantegrid_articulos._InsertarConIntro = true;
            this.mantegrid_articulos._ManteTRel = null;
            this.mantegrid_articulos._MostrarBrowMante = false;
            this.mantegrid_articulos._ReadOnly = false;
            this.mantegrid_articulos._RecuadroVisible = false;
            this.mantegrid_articulos._Tactil = false;
            this.mantegrid_articulos._Texto_Borrar_Registro = "";
            this.mantegrid_articulos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegrid_articulos.Location = new System.Drawing.Point(2, 30);
            this.mantegrid_articulos.Name = "mantegrid_articulos";
            this.mantegrid_articulos.Size = new System.Drawing.Size(903, 407);
            this.mantegrid_articulos.TabIndex = 1;
            // 
            // offlinePaginaArticulos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mantegrid_articulos);
            this.Controls.Add(this.ewPanelTituloCuentas);
            this.Name = "offlinePaginaArticulos";
            this.Size = new System.Drawing.Size(909, 439);
            this.ewPanelTituloCuentas.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
