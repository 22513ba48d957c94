/*
 * A company settings page that shows one of two layouts, chosen by whether the business object
 * reports the company as connected to the collections service. The company constructor builds a
 * SageNetworkEmpresaBU over the company, picks the visible panels through ComprobarEstado, and
 * wires the sync-interval combo and the send-date picker so each change is copied into that
 * object. ComprobarEstado also loads the last automatic sync date, the interval and the send date
 * from the business object into the controls. sageconnect_Config_Save later stores those values
 * and runs the timer actions. The buttons hand connect, disconnect, sync, user-access and web
 * actions to the business object, passing ComprobarEstado as a callback where the state can
 * change.
 */
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.SageNetwork.Negocio;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using static brinoria.functions.FUNCTIONS;
using LICENCIAS = brinoria.ewbase.LICENCIAS;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    /// <summary>
    /// _ewMante must hold an Empresa, because _oEmpresa casts it directly and any other ewMante
    /// throws InvalidCastException.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class EmpresaPaginaSageNetworkUC : PaginaManteBase , ITabMante
    {
        private ewlabel lblNoConectado1;
        private ewpanel PanelSincronizacion;
        private ewPanelTitulo ewPanelTituloSincronización;
        private ewbutton btSincronizar;
        private cmbSincronizacion cmbSincronizacion1;
        private ewlabel lblUltSincroAuto;
        private ewlabel lblConfiguracion;
        private ewpanel PanelConectado;
        private ewbutton btSageConnectWeb;
        private ewbutton btDesconectar;
        private ewbutton btAccesosUsuario;
        private ewlabel lblFechaSincro;
        private ewlabel lblSincronizacion;
        private ewlabel lblEstado;
        private fechaSincronizacion fechaSincronizacion1;
        private ewlabel ewlabel3;
        private ewlabel ewlabel1;
        private ewlabel lblNoConectado2;
        private ewlabel lblNoConectado4;
        private ewlabel lblNoConectado3;
        private ewlabel lblNoConectado5;
        private ewlabel lblNoConectado10;
        private ewlabel lblNoConectado9;
        private ewlabel lblNoConectado8;
        private ewlabel lblNoConectado7;
        private ewlabel lblNoConectado6;
        private ewlabel lblNoConectado11;
        /// <summary>
        /// Only the company constructor creates this, and only outside design mode. Every member
        /// except sageconnect_Config_Save dereferences it without a null check, so those members
        /// need that constructor.
        /// </summary>
        private SageNetworkEmpresaBU Negocio;
        private ewpanel panelPpal;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel PanelNoConectado;
        private ewbutton btConectar;

        public Empresa _oEmpresa => (Empresa)_ewMante;
        public string _Empresa => _ewMante._Codigo;
        /// <summary>
        /// Used when no company is given: it builds the controls and sets up the buttons, but
        /// attaches no company or business object.
        /// </summary>
        public EmpresaPaginaSageNetworkUC()
        {
            InitializeComponent();
            ConstructorVarios();
        }

        /// <summary>
        /// The order of steps matters here. _ewMante must be set before Negocio is built, because
        /// _oEmpresa reads it, and Negocio must exist before ComprobarEstado queries it. The
        /// handlers are subscribed last, so any change event raised while ComprobarEstado fills the
        /// controls reaches no handler; those loading methods copy their values into Negocio
        /// themselves.
        /// </summary>
        public EmpresaPaginaSageNetworkUC( ewMante toEmpresa , FormBase loForm = null )
        {
            InitializeComponent();
            if(!DesignMode)
            {
                _ewMante = toEmpresa;
                _oForm = loForm;
                ConstructorVarios();
                Negocio = new SageNetworkEmpresaBU(_oEmpresa);
                ComprobarEstado();
                cmbSincronizacion1.TimerSincronizacionCambiado += CmbSincronizacion1_TimerSincronizacionCambiado;
                fechaSincronizacion1.FechaSincronizacionCambiado += FechaSincronizacion1_FechaSincronizacionCambiado;
            }
        }

        /// <summary>
        /// Copies the interval name the combo holds, such as "minutos30", into Negocio; the event's
        /// string argument is ignored.
        /// </summary>
        private void CmbSincronizacion1_TimerSincronizacionCambiado( object sender , string e )
        {
            Negocio._TimerSincronizacion = cmbSincronizacion1._TimerSincronizacion;
        }

        /// <summary>
        /// Copies the picker's send date into Negocio; the event's string argument is ignored.
        /// </summary>
        private void FechaSincronizacion1_FechaSincronizacionCambiado( object sender , string e )
        {
            Negocio._FechaEnvio = fechaSincronizacion1._FechaEnvio;
        }

        /// <summary>
        /// An expired licence disables connect, disconnect and sync whatever llReadOnlyPaginas is.
        /// The read-only flag alone decides whether the send date and interval controls are
        /// enabled, so passing false re-enables them.
        /// </summary>
        public override void _BloquearControles( bool llReadOnlyPaginas )
        {
            base._BloquearControles( llReadOnlyPaginas );
            if(LICENCIAS._LicenciaCaducada)
            {
                btConectar.Enabled = false;
                btDesconectar.Enabled = false;
                btSincronizar.Enabled = false;
            }
            fechaSincronizacion1.Enabled = !llReadOnlyPaginas;
            cmbSincronizacion1.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Refreshes the connection state on every binding pass. It then drops any existing
        /// _FechaEnvio binding before adding a new one, so the date control is bound to Negocio
        /// only once.
        /// </summary>
        public override void _Binding()
        {
            base._Binding();
            ComprobarEstado();
            if(fechaSincronizacion1.DataBindings[ "_FechaEnvio" ] != null)
                fechaSincronizacion1.DataBindings.Remove( fechaSincronizacion1.DataBindings[ "_FechaEnvio" ] );
            fechaSincronizacion1.DataBindings.Add( "_FechaEnvio" , Negocio , "_FechaEnvio" , true , DataSourceUpdateMode.OnPropertyChanged );

            if(cmbSincronizacion1.DataBindings[ "_oSincronizacion" ] != null)
                cmbSincronizacion1.DataBindings.Remove( cmbSincronizacion1.DataBindings[ "_TimerSincronizacion" ] );
            else
                cmbSincronizacion1.DataBindings.Add( "_TimerSincronizacion" , Negocio , "_TimerSincronizacion" , true , DataSourceUpdateMode.OnPropertyChanged );
            cmbSincronizacion1.DataBindings.Clear();
        }

        /// <summary>
        /// Returns this page only when asked for "ObjEmpresaPaginaSageNetwork" and the company has
        /// a non-blank code. Any other name, or a company without a code, gives null.
        /// </summary>
        public override object _ObtenerDato( string tcNombreDato )
        {
            object loReturn = null;
            if(tcNombreDato == "ObjEmpresaPaginaSageNetwork" && !String.IsNullOrWhiteSpace( _oEmpresa._Codigo ))
            {
                loReturn = this;
            }
            return loReturn;
        }
        /// <summary>
        /// Does nothing when there is no business object or the company is not connected. Otherwise
        /// it saves the sync settings held in Negocio, which the control handlers keep current, and
        /// then calls AccionesTimer.
        /// </summary>
        public void sageconnect_Config_Save()
        {
            if(Negocio != null && Negocio.EmpresaConectada())
            {
                Negocio.GuardarSincronizacionDatos();
                Negocio.AccionesTimer();
            }
        }
        /// <summary>
        /// Shared by both constructors. It hooks the connect button here, while InitializeComponent
        /// wires the other buttons, and it turns off automatic style application on all five
        /// buttons.
        /// </summary>
        private void ConstructorVarios()
        {
            btConectar.Click += BtConectar_Click;

            btConectar._PropiedadesDeEstilos._AplicarEstilos = false;
            btDesconectar._PropiedadesDeEstilos._AplicarEstilos = false;
            btSincronizar._PropiedadesDeEstilos._AplicarEstilos = false;
            btSageConnectWeb._PropiedadesDeEstilos._AplicarEstilos = false;
            btAccesosUsuario._PropiedadesDeEstilos._AplicarEstilos = false;
        }
        /// <summary>
        /// Runs the connection wizard and then re-checks the state. Only if the company ends up
        /// connected does it show the modal sync form, refresh the panels again to pick up anything
        /// the form changed, and run the timer actions.
        /// </summary>
        private void BtConectar_Click( object sender , EventArgs e )
        {
            Negocio.AbrirAsistente();
            ComprobarEstado();
            if(Negocio.EmpresaConectada())
            {
                frmSincronizacionDatos frm = new frmSincronizacionDatos( Negocio , _oEmpresa );
                frm.ShowDialog();
                ComprobarEstado();
                Negocio.AccionesTimer();
            }
        }
        /// <summary>
        /// When connected, it hides the invitation panel, shows the connected and sync panels, and
        /// reloads the last automatic sync date, the interval and the send date from Negocio. When
        /// not connected, only the invitation panel with the connect button is shown.
        /// </summary>
        private void ComprobarEstado()
        {
            if(Negocio.EmpresaConectada())
            {
                PanelNoConectado.Visible = false;

                PanelConectado.Visible = true;
                PanelSincronizacion.Visible = false;
                PanelSincronizacion.Visible = true;
                ObtenerFechaUltimaSincroAutomatica();
                ObtenerFrecuenciaSincroAutomatica();
                ObtenerFechaEnvSincroAuto();
                ObtenerFechaUltimaSincroAutomatica();
            }
            else
            {
                PanelNoConectado.Visible = true;
                PanelConectado.Visible = false;
                PanelSincronizacion.Visible = false;
            }
        }

        /// <summary>
        /// A one-column table stacks the not-connected, connected and sync panels in rows 0 to 2,
        /// and rows 1 and 2 share the remaining height 35 to 65. lblFechaSincro starts hidden, and
        /// the combo starts at "minutos30" until ComprobarEstado loads the stored value.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( EmpresaPaginaSageNetworkUC ) );
            panelPpal = new ewpanel();
            ewtablelayoutpanel1 = new ewtablelayoutpanel();
            PanelNoConectado = new ewpanel();
            lblNoConectado11 = new ewlabel();
            lblNoConectado10 = new ewlabel();
            lblNoConectado9 = new ewlabel();
            lblNoConectado8 = new ewlabel();
            lblNoConectado7 = new ewlabel();
            lblNoConectado6 = new ewlabel();
            lblNoConectado5 = new ewlabel();
            lblNoConectado4 = new ewlabel();
            lblNoConectado3 = new ewlabel();
            lblNoConectado2 = new ewlabel();
            lblNoConectado1 = new ewlabel();
            btConectar = new ewbutton();
            PanelConectado = new ewpanel();
            btSageConnectWeb = new ewbutton();
            btDesconectar = new ewbutton();
            btAccesosUsuario = new ewbutton();
            lblFechaSincro = new ewlabel();
            lblSincronizacion = new ewlabel();
            lblEstado = new ewlabel();
            PanelSincronizacion = new ewpanel();
            ewlabel1 = new ewlabel();
            ewlabel3 = new ewlabel();
            fechaSincronizacion1 = new fechaSincronizacion();
            ewPanelTituloSincronización = new ewPanelTitulo();
            btSincronizar = new ewbutton();
            cmbSincronizacion1 = new cmbSincronizacion();
            lblUltSincroAuto = new ewlabel();
            lblConfiguracion = new ewlabel();
            panelPpal.SuspendLayout();
            ewtablelayoutpanel1.SuspendLayout();
            PanelNoConectado.SuspendLayout();
            PanelConectado.SuspendLayout();
            PanelSincronizacion.SuspendLayout();
            ewPanelTituloSincronización.SuspendLayout();
            SuspendLayout();
            // 
            // panelPpal
            // 
            panelPpal.Controls.Add( ewtablelayoutpanel1 );
            panelPpal.Dock = DockStyle.Fill;
            panelPpal.Font = new Font( "Segoe UI" , 9.5F );
            panelPpal.Location = new Point( 0 , 0 );
            panelPpal.Name = "panelPpal";
            panelPpal.Size = new Size( 810 , 506 );
            panelPpal.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            ewtablelayoutpanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewtablelayoutpanel1.ColumnCount = 1;
            ewtablelayoutpanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent , 100F ) );
            ewtablelayoutpanel1.Controls.Add( PanelNoConectado , 0 , 0 );
            ewtablelayoutpanel1.Controls.Add( PanelConectado , 0 , 1 );
            ewtablelayoutpanel1.Controls.Add( PanelSincronizacion , 0 , 2 );
            ewtablelayoutpanel1.Font = new Font( "Segoe UI" , 9.5F );
            ewtablelayoutpanel1.Location = new Point( 10 , 0 );
            ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            ewtablelayoutpanel1.RowCount = 3;
            ewtablelayoutpanel1.RowStyles.Add( new RowStyle() );
            ewtablelayoutpanel1.RowStyles.Add( new RowStyle( SizeType.Percent , 35F ) );
            ewtablelayoutpanel1.RowStyles.Add( new RowStyle( SizeType.Percent , 65F ) );
            ewtablelayoutpanel1.Size = new Size( 783 , 503 );
            ewtablelayoutpanel1.TabIndex = 0;
            // 
            // PanelNoConectado
            // 
            PanelNoConectado.Controls.Add( lblNoConectado11 );
            PanelNoConectado.Controls.Add( lblNoConectado10 );
            PanelNoConectado.Controls.Add( lblNoConectado9 );
            PanelNoConectado.Controls.Add( lblNoConectado8 );
            PanelNoConectado.Controls.Add( lblNoConectado7 );
            PanelNoConectado.Controls.Add( lblNoConectado6 );
            PanelNoConectado.Controls.Add( lblNoConectado5 );
            PanelNoConectado.Controls.Add( lblNoConectado4 );
            PanelNoConectado.Controls.Add( lblNoConectado3 );
            PanelNoConectado.Controls.Add( lblNoConectado2 );
            PanelNoConectado.Controls.Add( lblNoConectado1 );
            PanelNoConectado.Controls.Add( btConectar );
            PanelNoConectado.Dock = DockStyle.Fill;
            PanelNoConectado.Font = new Font( "Segoe UI" , 9.5F );
            PanelNoConectado.Location = new Point( 3 , 3 );
            PanelNoConectado.Name = "PanelNoConectado";
            PanelNoConectado.Size = new Size( 777 , 371 );
            PanelNoConectado.TabIndex = 0;
            // 
            // lblNoConectado11
            // 
            lblNoConectado11._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblNoConectado11.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado11.Location = new Point( 8 , 283 );
            lblNoConectado11.Name = "lblNoConectado11";
            lblNoConectado11.Size = new Size( 761 , 36 );
            lblNoConectado11.TabIndex = 18;
            lblNoConectado11.Text = "*Sage 50 incluye la automatización de envíos para hasta 20 clientes seleccionados por empresa, las funcionalidades se pueden utilizar de forma manual sin límite.";
            // 
            // lblNoConectado10
            // 
            lblNoConectado10._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado10.AutoSize = true;
            lblNoConectado10.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado10.Location = new Point( 20 , 255 );
            lblNoConectado10.Name = "lblNoConectado10";
            lblNoConectado10.Size = new Size( 401 , 17 );
            lblNoConectado10.TabIndex = 17;
            lblNoConectado10.Text = "• Usuarios y envíos manuales de recordatorios y facturas ilimitados.*";
            // 
            // lblNoConectado9
            // 
            lblNoConectado9._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado9.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblNoConectado9.AutoSize = true;
            lblNoConectado9.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado9.Location = new Point( 20 , 235 );
            lblNoConectado9.Name = "lblNoConectado9";
            lblNoConectado9.Size = new Size( 866 , 17 );
            lblNoConectado9.TabIndex = 16;
            lblNoConectado9.Text = "• Complemento Sage para Outlook que permite ver facturas pendientes, facturas vencidas e historiales directamente desde tu bandeja de entrada.";
            // 
            // lblNoConectado8
            // 
            lblNoConectado8._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado8.AutoSize = true;
            lblNoConectado8.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado8.Location = new Point( 20 , 215 );
            lblNoConectado8.Name = "lblNoConectado8";
            lblNoConectado8.Size = new Size( 677 , 17 );
            lblNoConectado8.TabIndex = 15;
            lblNoConectado8.Text = "• Una única fuente de verdad para comunicaciones de facturas, disputas, historial de mensajes y estado de pagos.";
            // 
            // lblNoConectado7
            // 
            lblNoConectado7._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado7.AutoSize = true;
            lblNoConectado7.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado7.Location = new Point( 20 , 195 );
            lblNoConectado7.Name = "lblNoConectado7";
            lblNoConectado7.Size = new Size( 688 , 17 );
            lblNoConectado7.TabIndex = 14;
            lblNoConectado7.Text = "• Portal online para que tus clientes consulten sus facturas y saldos pendientes con información siempre actualizada.";
            // 
            // lblNoConectado6
            // 
            lblNoConectado6._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado6.AutoSize = true;
            lblNoConectado6.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado6.Location = new Point( 20 , 175 );
            lblNoConectado6.Name = "lblNoConectado6";
            lblNoConectado6.Size = new Size( 497 , 17 );
            lblNoConectado6.TabIndex = 13;
            lblNoConectado6.Text = "• Envío de correos recordatorios automatizados y personalizables para tus clientes.*";
            // 
            // lblNoConectado5
            // 
            lblNoConectado5._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado5.AutoSize = true;
            lblNoConectado5.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado5.Location = new Point( 20 , 155 );
            lblNoConectado5.Name = "lblNoConectado5";
            lblNoConectado5.Size = new Size( 381 , 17 );
            lblNoConectado5.TabIndex = 12;
            lblNoConectado5.Text = "• Envío automático de facturas en cuanto se validan en Sage 50.*";
            // 
            // lblNoConectado4
            // 
            lblNoConectado4._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado4.AutoSize = true;
            lblNoConectado4.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado4.Location = new Point( 3 , 133 );
            lblNoConectado4.Name = "lblNoConectado4";
            lblNoConectado4.Size = new Size( 209 , 17 );
            lblNoConectado4.TabIndex = 11;
            lblNoConectado4.Text = "Sus funcionalidades clave incluyen:";
            // 
            // lblNoConectado3
            // 
            lblNoConectado3._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblNoConectado3.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado3.Location = new Point( 3 , 96 );
            lblNoConectado3.Name = "lblNoConectado3";
            lblNoConectado3.Size = new Size( 761 , 36 );
            lblNoConectado3.TabIndex = 10;
            lblNoConectado3.Text = "Las facturas validadas en Sage 50 fluyen automáticamente hacia Automatizar cobros, donde se envían a tus clientes, se rastrean y se les da seguimiento, sin esfuerzo adicional para tu equipo.";
            // 
            // lblNoConectado2
            // 
            lblNoConectado2._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblNoConectado2.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado2.Location = new Point( 3 , 30 );
            lblNoConectado2.Name = "lblNoConectado2";
            lblNoConectado2.Size = new Size( 761 , 53 );
            lblNoConectado2.TabIndex = 9;
            lblNoConectado2.Text = resources.GetString( "lblNoConectado2.Text" );
            // 
            // lblNoConectado1
            // 
            lblNoConectado1._Localizacion = LocalizacionOpcion.Bottom;
            lblNoConectado1.AutoSize = true;
            lblNoConectado1.Font = new Font( "Segoe UI" , 9.5F );
            lblNoConectado1.Location = new Point( 3 , 10 );
            lblNoConectado1.Name = "lblNoConectado1";
            lblNoConectado1.Size = new Size( 240 , 17 );
            lblNoConectado1.TabIndex = 8;
            lblNoConectado1.Text = "Cobra más rápido con menos esfuerzo.";
            // 
            // btConectar
            // 
            btConectar._Localizacion = LocalizacionOpcion.Bottom;
            btConectar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb( 88 , 192 , 163 );
            btConectar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb( 0 , 130 , 0 );
            btConectar._Tooltip = "";
            btConectar.BackColor = Color.FromArgb( 65 , 169 , 64 );
            btConectar.Font = new Font( "Segoe UI" , 9.5F );
            btConectar.ForeColor = Color.White;
            btConectar.Location = new Point( 3 , 325 );
            btConectar.Name = "btConectar";
            btConectar.Size = new Size( 290 , 40 );
            btConectar.TabIndex = 1;
            btConectar.Text = "Conectar empresa con Automatizar cobros";
            btConectar.UseVisualStyleBackColor = false;
            // 
            // PanelConectado
            // 
            PanelConectado.Controls.Add( btSageConnectWeb );
            PanelConectado.Controls.Add( btDesconectar );
            PanelConectado.Controls.Add( btAccesosUsuario );
            PanelConectado.Controls.Add( lblFechaSincro );
            PanelConectado.Controls.Add( lblSincronizacion );
            PanelConectado.Controls.Add( lblEstado );
            PanelConectado.Dock = DockStyle.Fill;
            PanelConectado.Font = new Font( "Segoe UI" , 9.5F );
            PanelConectado.Location = new Point( 3 , 380 );
            PanelConectado.Name = "PanelConectado";
            PanelConectado.Size = new Size( 777 , 38 );
            PanelConectado.TabIndex = 1;
            // 
            // btSageConnectWeb
            // 
            btSageConnectWeb._Localizacion = LocalizacionOpcion.Bottom;
            btSageConnectWeb._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb( 88 , 192 , 163 );
            btSageConnectWeb._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb( 0 , 130 , 0 );
            btSageConnectWeb._Tooltip = "";
            btSageConnectWeb.BackColor = Color.FromArgb( 65 , 169 , 64 );
            btSageConnectWeb.Font = new Font( "Segoe UI" , 9.5F );
            btSageConnectWeb.ForeColor = Color.White;
            btSageConnectWeb.Location = new Point( 161 , 75 );
            btSageConnectWeb.Name = "btSageConnectWeb";
            btSageConnectWeb.Size = new Size( 152 , 40 );
            btSageConnectWeb.TabIndex = 5;
            btSageConnectWeb.Text = "Automatizar cobros";
            btSageConnectWeb.UseVisualStyleBackColor = false;
            btSageConnectWeb.Click += btSageConnectWeb_Click;
            // 
            // btDesconectar
            // 
            btDesconectar._Localizacion = LocalizacionOpcion.Bottom;
            btDesconectar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb( 88 , 192 , 163 );
            btDesconectar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb( 0 , 130 , 0 );
            btDesconectar._Tooltip = "";
            btDesconectar.BackColor = Color.FromArgb( 205 , 56 , 75 );
            btDesconectar.Font = new Font( "Segoe UI" , 9.5F );
            btDesconectar.ForeColor = Color.White;
            btDesconectar.Location = new Point( 3 , 75 );
            btDesconectar.Name = "btDesconectar";
            btDesconectar.Size = new Size( 152 , 40 );
            btDesconectar.TabIndex = 4;
            btDesconectar.Text = "Desconectar empresa";
            btDesconectar.UseVisualStyleBackColor = false;
            btDesconectar.Click += btDesconectar_Click;
            // 
            // btAccesosUsuario
            // 
            btAccesosUsuario._Localizacion = LocalizacionOpcion.Bottom;
            btAccesosUsuario._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb( 88 , 192 , 163 );
            btAccesosUsuario._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb( 0 , 130 , 0 );
            btAccesosUsuario._Tooltip = "";
            btAccesosUsuario.BackColor = Color.LightGray;
            btAccesosUsuario.Font = new Font( "Segoe UI" , 9.5F );
            btAccesosUsuario.ForeColor = SystemColors.ControlText;
            btAccesosUsuario.Location = new Point( 319 , 75 );
            btAccesosUsuario.Name = "btAccesosUsuario";
            btAccesosUsuario.Size = new Size( 152 , 40 );
            btAccesosUsuario.TabIndex = 6;
            btAccesosUsuario.Text = "Accesos de usuario";
            btAccesosUsuario.UseVisualStyleBackColor = false;
            btAccesosUsuario.Click += btAccesosUsuario_Click;
            // 
            // lblFechaSincro
            // 
            lblFechaSincro._Localizacion = LocalizacionOpcion.Bottom;
            lblFechaSincro.AutoSize = true;
            lblFechaSincro.Font = new Font( "Segoe UI" , 9.5F );
            lblFechaSincro.Location = new Point( 384 , 87 );
            lblFechaSincro.Name = "lblFechaSincro";
            lblFechaSincro.Size = new Size( 287 , 17 );
            lblFechaSincro.TabIndex = 2;
            lblFechaSincro.Text = "Última sincronización <<FechaSincronizacion>>";
            lblFechaSincro.Visible = false;
            // 
            // lblSincronizacion
            // 
            lblSincronizacion._Localizacion = LocalizacionOpcion.Bottom;
            lblSincronizacion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSincronizacion.Font = new Font( "Segoe UI" , 9.5F );
            lblSincronizacion.Location = new Point( 3 , 32 );
            lblSincronizacion.Name = "lblSincronizacion";
            lblSincronizacion.Size = new Size( 737 , 40 );
            lblSincronizacion.TabIndex = 1;
            lblSincronizacion.Text = "Puedes dejar de sincronizar datos utilizando el botón 'Desconectar empresa' o acceder a Automatizar cobros utilizando el botón 'Automatizar cobros'";
            // 
            // lblEstado
            // 
            lblEstado._Localizacion = LocalizacionOpcion.Bottom;
            lblEstado.AutoSize = true;
            lblEstado.Font = new Font( "Segoe UI" , 9.5F );
            lblEstado.Location = new Point( 3 , 10 );
            lblEstado.Name = "lblEstado";
            lblEstado.Size = new Size( 475 , 17 );
            lblEstado.TabIndex = 0;
            lblEstado.Text = "La empresa está conectada y está sincronizando datos con Automatizar cobros.";
            // 
            // PanelSincronizacion
            // 
            PanelSincronizacion.Controls.Add( ewlabel1 );
            PanelSincronizacion.Controls.Add( ewlabel3 );
            PanelSincronizacion.Controls.Add( fechaSincronizacion1 );
            PanelSincronizacion.Controls.Add( ewPanelTituloSincronización );
            PanelSincronizacion.Controls.Add( btSincronizar );
            PanelSincronizacion.Controls.Add( cmbSincronizacion1 );
            PanelSincronizacion.Controls.Add( lblUltSincroAuto );
            PanelSincronizacion.Controls.Add( lblConfiguracion );
            PanelSincronizacion.Dock = DockStyle.Fill;
            PanelSincronizacion.Font = new Font( "Segoe UI" , 9.5F );
            PanelSincronizacion.Location = new Point( 3 , 424 );
            PanelSincronizacion.Name = "PanelSincronizacion";
            PanelSincronizacion.Size = new Size( 777 , 76 );
            PanelSincronizacion.TabIndex = 2;
            // 
            // ewlabel1
            // 
            ewlabel1._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel1.Font = new Font( "Arial" , 9.5F );
            ewlabel1.Location = new Point( 6 , 135 );
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new Size( 379 , 18 );
            ewlabel1.TabIndex = 75;
            ewlabel1.Text = "Enviar facturas de venta y previsiones de cobro creadas desde:";
            // 
            // ewlabel3
            // 
            ewlabel3._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel3.Font = new Font( "Arial" , 9.5F );
            ewlabel3.Location = new Point( 6 , 100 );
            ewlabel3.Name = "ewlabel3";
            ewlabel3.Size = new Size( 256 , 18 );
            ewlabel3.TabIndex = 74;
            ewlabel3.Text = "Sincronizar datos automáticamente cada:";
            // 
            // fechaSincronizacion1
            // 
            fechaSincronizacion1.Location = new Point( 377 , 124 );
            fechaSincronizacion1.Margin = new Padding( 3 , 2 , 3 , 2 );
            fechaSincronizacion1.Name = "fechaSincronizacion1";
            fechaSincronizacion1.Size = new Size( 154 , 36 );
            fechaSincronizacion1.TabIndex = 13;
            // 
            // ewPanelTituloSincronización
            // 
            ewPanelTituloSincronización._Panel.Location = new Point( 0 , 0 );
            ewPanelTituloSincronización._Panel.Name = "_Panel";
            ewPanelTituloSincronización._Panel.Size = new Size( 774 , 375 );
            ewPanelTituloSincronización._Panel.TabIndex = 1;
            ewPanelTituloSincronización._Titulo = "Sincronización de datos";
            ewPanelTituloSincronización.AllowDrop = true;
            ewPanelTituloSincronización.BackColor = SystemColors.Control;
            ewPanelTituloSincronización.Dock = DockStyle.Top;
            ewPanelTituloSincronización.Font = new Font( "Segoe UI" , 9.75F , FontStyle.Regular , GraphicsUnit.Point , ((byte)(0)) );
            ewPanelTituloSincronización.Location = new Point( 0 , 0 );
            ewPanelTituloSincronización.Margin = new Padding( 5 , 0 , 5 , 0 );
            ewPanelTituloSincronización.Name = "ewPanelTituloSincronización";
            ewPanelTituloSincronización.Size = new Size( 777 , 24 );
            ewPanelTituloSincronización.TabIndex = 12;
            // 
            // btSincronizar
            // 
            btSincronizar._Localizacion = LocalizacionOpcion.Bottom;
            btSincronizar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb( 88 , 192 , 163 );
            btSincronizar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb( 0 , 130 , 0 );
            btSincronizar._Tooltip = "";
            btSincronizar.BackColor = Color.LightGray;
            btSincronizar.Font = new Font( "Segoe UI" , 9.5F );
            btSincronizar.ForeColor = SystemColors.ControlText;
            btSincronizar.Location = new Point( 9 , 167 );
            btSincronizar.Name = "btSincronizar";
            btSincronizar.Size = new Size( 216 , 40 );
            btSincronizar.TabIndex = 11;
            btSincronizar.Text = "Sincronizar clientes";
            btSincronizar.UseVisualStyleBackColor = false;
            btSincronizar.Click += btSincronizar_Click;
            // 
            // cmbSincronizacion1
            // 
            cmbSincronizacion1._TimerSincronizacion = "minutos30";
            cmbSincronizacion1.Location = new Point( 256 , 93 );
            cmbSincronizacion1.Margin = new Padding( 3 , 2 , 3 , 2 );
            cmbSincronizacion1.Name = "cmbSincronizacion1";
            cmbSincronizacion1.Size = new Size( 212 , 31 );
            cmbSincronizacion1.TabIndex = 9;
            // 
            // lblUltSincroAuto
            // 
            lblUltSincroAuto._Localizacion = LocalizacionOpcion.Bottom;
            lblUltSincroAuto.AutoSize = true;
            lblUltSincroAuto.Font = new Font( "Segoe UI" , 9.5F );
            lblUltSincroAuto.Location = new Point( 465 , 100 );
            lblUltSincroAuto.Name = "lblUltSincroAuto";
            lblUltSincroAuto.Size = new Size( 355 , 17 );
            lblUltSincroAuto.TabIndex = 7;
            lblUltSincroAuto.Text = "Última sincronización automática <<FechaSincronizacion>>";
            // 
            // lblConfiguracion
            // 
            lblConfiguracion._Localizacion = LocalizacionOpcion.Bottom;
            lblConfiguracion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblConfiguracion.Font = new Font( "Segoe UI" , 9.5F );
            lblConfiguracion.Location = new Point( 6 , 33 );
            lblConfiguracion.Name = "lblConfiguracion";
            lblConfiguracion.Size = new Size( 763 , 52 );
            lblConfiguracion.TabIndex = 1;
            lblConfiguracion.Text = resources.GetString( "lblConfiguracion.Text" );
            // 
            // EmpresaPaginaSageNetworkUC
            // 
            BackColor = Color.White;
            Controls.Add( panelPpal );
            Name = "EmpresaPaginaSageNetworkUC";
            Size = new Size( 810 , 506 );
            panelPpal.ResumeLayout( false );
            ewtablelayoutpanel1.ResumeLayout( false );
            PanelNoConectado.ResumeLayout( false );
            PanelNoConectado.PerformLayout();
            PanelConectado.ResumeLayout( false );
            PanelConectado.PerformLayout();
            PanelSincronizacion.ResumeLayout( false );
            PanelSincronizacion.PerformLayout();
            ewPanelTituloSincronización.ResumeLayout( false );
            ResumeLayout( false );
        }

        private void ObtenerFechaUltimaSincro()
        {
            DateTime? FechaSincro = Negocio.FechaUltimaSincronizacion();
            if(FechaSincro != null)
                lblFechaSincro.Text = "Última sincronización " + FechaSincro.Value.ToString( "dd/MM/yyyy HH:mm:ss" );
            else
                lblFechaSincro.Text = "No se ha realizado ninguna sincronización";
        }

        /// <summary>
        /// Formats the date as two-digit day and month, four-digit year and 24-hour time with
        /// seconds. A null date shows a fixed message saying no automatic sync has happened.
        /// </summary>
        private void ObtenerFechaUltimaSincroAutomatica()
        {
            DateTime? FechaSincro = Negocio.FechaUltimaSincroAuto();
            if(FechaSincro != null)
                lblUltSincroAuto.Text = "Última sincronización automática " + FechaSincro.Value.ToString( "dd/MM/yyyy HH:mm:ss" );
            else
                lblUltSincroAuto.Text = "No se ha realizado ninguna sincronización automática";
        }

        /// <summary>
        /// Turns the stored frequency in minutes into a FrecSincroDatos member name through
        /// ObtenerNombreEnumDesdeMinutos, falling back to minutos30 when the name is null or empty.
        /// The result is written to both the combo and Negocio, so the two agree even though no
        /// handler is attached yet during construction.
        /// </summary>
        private void ObtenerFrecuenciaSincroAutomatica()
        {
            string nombreEnum = ObtenerNombreEnumDesdeMinutos( Negocio.FrecuenciaSincroAuto() );
            cmbSincronizacion1._TimerSincronizacion = !String.IsNullOrEmpty( nombreEnum ) ? nombreEnum.ToString() : FrecSincroDatos.minutos30.ToString();
            Negocio._TimerSincronizacion = cmbSincronizacion1._TimerSincronizacion;
        }

        /// <summary>
        /// The send date goes from Negocio into the picker and is read back from the picker into
        /// Negocio, so Negocio ends up with the value exactly as the picker returns it.
        /// </summary>
        private void ObtenerFechaEnvSincroAuto()
        {
            DateTime FechaSincro = Negocio.FechaEnvSincroAuto();
            fechaSincronizacion1._FechaEnvio = FechaSincro;
            Negocio._FechaEnvio = fechaSincronizacion1._FechaEnvio;
        }

        /// <summary>
        /// ComprobarEstado is passed so Negocio can refresh the panels after disconnecting; Negocio
        /// decides when it runs.
        /// </summary>
        private void btDesconectar_Click( object sender , EventArgs e )
        {
            Negocio.Desconectar( ComprobarEstado );
        }

        /// <summary>
        /// As with disconnect, Negocio receives ComprobarEstado and decides when to refresh the
        /// panels after the sync.
        /// </summary>
        private void btSincronizar_Click( object sender , EventArgs e )
        {
            Negocio.Sincronizar( ComprobarEstado );
        }
        private void btInbox_Click( object sender , EventArgs e )
        {
            Negocio.AbrirInbox();
        }

        private void btAccount_Click( object sender , EventArgs e )
        {
            Negocio.AbrirCuenta();
        }

        private void btPortal_Click( object sender , EventArgs e )
        {
            Negocio.AbrirPortal();
        }

        private void btSageConnectWeb_Click( object sender , EventArgs e )
        {
            _AbrirSageConnectWeb();
        }

        /// <summary>
        /// Written from its caller (the "Automatizar cobros" button of the connected panel; the
        /// menu's "Sage Connect" entry names the same action): opens the service's web in the
        /// browser, at the app address the connector gives for the environment the program works
        /// in (SageNetworkEnvironment), once an internet connection is there.
        /// </summary>
        private void _AbrirSageConnectWeb()
        {
            // Without an internet connection, it shows a message and returns before the connector
            // object is built.
            if (!InternetOk())
            {
                _MessageBox( "No se ha detectado conexión a internet." + Environment.NewLine + Environment.NewLine + "Reinténtelo más tarde." , "Automatizar cobros" );
                return;
            }

            // The connector is built for the current environment of SageNetworkEnvironment, and
            // the app base URL it returns is passed to Process.Start.
            System.Diagnostics.Process.Start( new Sage.DorneNo.Connector.OnPremise.BizRules.SageConnectLogic( SageNetworkEnvironment.Instance.ComponentCurrentEnv , "" ,
                new SageNetworkOnboardingBU.SageNetworkConnectorTextPersonalizationSage50() , "" , "" , true ).GetDorneNoAppBaseURL() );
        }

        /// <summary>
        /// Leaves user access management entirely to Negocio; the panels are not refreshed
        /// afterwards.
        /// </summary>
        private void btAccesosUsuario_Click( object sender , EventArgs e )
        {
            Negocio.GestionarAccesosUsuario();
        }
    }
}
