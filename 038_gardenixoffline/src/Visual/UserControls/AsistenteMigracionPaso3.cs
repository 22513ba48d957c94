/*
 * A wizard step that edits data priorities and runs the migration send. Assigning Negocio fills
 * the embedded priorities control with the recommended priorities. That control reports progress
 * through this page's observer methods, which show the label and bar, move the bar and then hide
 * both. Ejecutar saves the priorities, runs the special send and restores the backup if either
 * step fails.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using gardenix.offline.Negocio.Clases;
using brinoria.botones.Clases;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.offline.Visual.UserControls
{
	public class AsistenteMigracionPaso3 : UserControl, IProgresoObserver<ProgresoProceso>
	{
		private IContainer components;

		private ewlabel lblInicio;
		private ewlabel lblTitulo;
		private ewlabel lblRevisar;
		private ewprogressbar ewProgressBar;
		private ewlabel lblProgreso;
		private ConfigOfflineConfiguracionPrioridades configOfflineConfiguracionPrioridades1;
		private btMantes btManteSucursales;
		private btMantes btManteConfiguracionComu;

		private AsistenteOffMigracionBU _oNegocio;

		public AsistenteOffMigracionBU Negocio
		{
			get
			{
				return _oNegocio;
			}
			set
			{
				_oNegocio = value;
				// Each assignment reloads the priorities control, so Negocio must not be null
				// here; ObtenerPrioridadesRecomendadas is called on it.
				CargarDatosPrioridades();
			}
		}

		public AsistenteMigracionPaso3()
		{
			InitializeComponent();
			lblProgreso.Visible         = false;
			ewProgressBar.Visible       = false;
			// Registers this page as the priorities control's progress observer; OnCompleted
			// removes the registration.
			configOfflineConfiguracionPrioridades1.Subscribe(this);
		}

		protected void _ShowMessage(string message)
		{
			MessageBox.Show(message, "Asistente offline", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// The control is loaded and filled first, and only then given the recommended priorities
		/// from Negocio.
		/// </summary>
		private void CargarDatosPrioridades()
		{
			configOfflineConfiguracionPrioridades1._Load();
			configOfflineConfiguracionPrioridades1.FillData();
			configOfflineConfiguracionPrioridades1.CargarPrioridadesDesdeFuenteExterna(Negocio.ObtenerPrioridadesRecomendadas());
		}

		public void OnStart()
		{
			MethodInvoker invoker = delegate
			{
				lblProgreso.Text = "Actualizando control de datos según prioridades";
				lblProgreso.Visible = true;
				// Aseguramos que esté al frente y visible
				lblProgreso.BringToFront();
				lblProgreso.Refresh(); // forzamos repaint

				ewProgressBar.Visible = true;
			};

			// Progress may be reported off the UI thread, so the update is marshalled through
			// Invoke when required.
			if (lblProgreso.InvokeRequired)
				lblProgreso.Invoke(invoker);
			else
				invoker();
		}

		public void OnCompleted()
		{
			MethodInvoker invoker = delegate
			{
				lblProgreso.Visible = false;
				ewProgressBar.Visible = false;
				configOfflineConfiguracionPrioridades1.UnSubscribe(this);
			};

			if (lblProgreso.InvokeRequired)
				lblProgreso.Invoke(invoker);
			else
				invoker();
		}

		public void OnError(Exception error)
		{}

		public void OnNext(ProgresoProceso value)
		{
			// A null progress report is ignored rather than moving the bar.
			if (value == null) return;

			MethodInvoker invoker = delegate
			{
				ewProgressBar.Value = value._Porcentage;
			};

			if (ewProgressBar.InvokeRequired)
				ewProgressBar.Invoke(invoker);
			else
				invoker();
		}

		public bool Ejecutar()
		{
			// If the migration already ran in full, the step succeeds at once and nothing is saved
			// or sent.
			if (Negocio.MigracionCompletamenteEjecutada())
				return true;

			var lbOk = false;

			// If _Save returns false, the send is skipped and lbOk stays false, so the backup is
			// restored and false is returned.
			if (configOfflineConfiguracionPrioridades1._Save())
				lbOk = Negocio.EjecutarEnvioEspecial();

			if (!lbOk) // Algo ha fallado, restauramos la copia de seguridad
				Negocio.RestaurarCopiaDeSeguridad();

			return lbOk;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblInicio = new brinoria.objetos.ewlabel();
			this.lblTitulo = new brinoria.objetos.ewlabel();
			this.lblRevisar = new brinoria.objetos.ewlabel();
			this.ewProgressBar = new brinoria.objetos.ewprogressbar();
			this.lblProgreso = new brinoria.objetos.ewlabel();
			this.configOfflineConfiguracionPrioridades1 = new gardenix.offline.Visual.UserControls.ConfigOfflineConfiguracionPrioridades();
			this.btManteSucursales = new brinoria.botones.Clases.btMantes();
			this.btManteConfiguracionComu = new brinoria.botones.Clases.btMantes();
			this.SuspendLayout();
			// 
			// lblInicio
			// 
			this.lblInicio._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
			this.lblInicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInicio.Location = new System.Drawing.Point(18, 71);
			this.lblInicio.Name = "lblInicio";
			this.lblInicio.Size = new System.Drawing.Size(673, 45);
			this.lblInicio.TabIndex = 2;
			this.lblInicio.Text = "Defina prioridades para todos los tipos de dato, dichas prioridades se aplicarán " +
    "de forma general en todas las comunicaciones automáticas:";
			// 
			// lblTitulo
			// 
			this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
			this.lblTitulo.AutoSize = true;
			this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitulo.Location = new System.Drawing.Point(15, 18);
			this.lblTitulo.Name = "lblTitulo";
			this.lblTitulo.Size = new System.Drawing.Size(522, 25);
			this.lblTitulo.TabIndex = 1;
			this.lblTitulo.Text = "Configuración del nuevo Add-on Comunicaciones Offline";
			// 
			// lblRevisar
			// 
			this.lblRevisar._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
			this.lblRevisar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRevisar.Location = new System.Drawing.Point(18, 388);
			this.lblRevisar.Name = "lblRevisar";
			this.lblRevisar.Size = new System.Drawing.Size(701, 45);
			this.lblRevisar.TabIndex = 4;
			this.lblRevisar.Text = "Revise la nueva configuración del Add-on en los siguientes mantenimientos y modif" +
    "ique las operaciones que crea conveniente antes de finalizar el asistente.";
			// 
			// ewProgressBar
			// 
			this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewProgressBar.Location = new System.Drawing.Point(18, 572);
			this.ewProgressBar.Name = "ewProgressBar";
			this.ewProgressBar.Size = new System.Drawing.Size(710, 32);
			this.ewProgressBar.TabIndex = 10;
			// 
			// lblProgreso
			// 
			this.lblProgreso._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
			this.lblProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblProgreso.AutoSize = true;
			this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.lblProgreso.Location = new System.Drawing.Point(230, 553);
			this.lblProgreso.Name = "lblProgreso";
			this.lblProgreso.Size = new System.Drawing.Size(262, 15);
			this.lblProgreso.TabIndex = 9;
			this.lblProgreso.Text = "Actualizando control de datos según prioridades";
			this.lblProgreso.Visible = false;
			// 
			// configOfflineConfiguracionPrioridades1
			// 
			this.configOfflineConfiguracionPrioridades1._CodigoCargadoVisual = "";
			this.configOfflineConfiguracionPrioridades1._ewMante = null;
			this.configOfflineConfiguracionPrioridades1._MostrarTexto = false;
			this.configOfflineConfiguracionPrioridades1._PosicionGrid = new System.Drawing.Point(5, 5);
			this.configOfflineConfiguracionPrioridades1._TamañoGrid = new System.Drawing.Size(650, 243);
			this.configOfflineConfiguracionPrioridades1.AutoSize = true;
			this.configOfflineConfiguracionPrioridades1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.configOfflineConfiguracionPrioridades1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.configOfflineConfiguracionPrioridades1.Location = new System.Drawing.Point(18, 120);
			this.configOfflineConfiguracionPrioridades1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.configOfflineConfiguracionPrioridades1.Name = "configOfflineConfiguracionPrioridades1";
			this.configOfflineConfiguracionPrioridades1.Size = new System.Drawing.Size(658, 252);
			this.configOfflineConfiguracionPrioridades1.TabIndex = 3;
			// 
			// btManteSucursales
			// 
			this.btManteSucursales._CrearNuevoCodigo = false;
			this.btManteSucursales._Documento = null;
			this.btManteSucursales._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
			this.btManteSucursales._NombreMante = "SUCURSALES_OFFLINE";
			this.btManteSucursales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btManteSucursales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btManteSucursales._ShowDialog = false;
			this.btManteSucursales._Tooltip = "Mantenimiento de sucursales";
			this.btManteSucursales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btManteSucursales.Location = new System.Drawing.Point(21, 438);
			this.btManteSucursales.Name = "btManteSucursales";
			this.btManteSucursales.Size = new System.Drawing.Size(200, 38);
			this.btManteSucursales.TabIndex = 6;
			this.btManteSucursales.Text = "Sucursales";
			this.btManteSucursales.UseVisualStyleBackColor = true;
			// 
			// btManteConfiguracionComu
			// 
			this.btManteConfiguracionComu._CrearNuevoCodigo = false;
			this.btManteConfiguracionComu._Documento = null;
			this.btManteConfiguracionComu._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
			this.btManteConfiguracionComu._NombreMante = "CONFCOMU";
			this.btManteConfiguracionComu._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btManteConfiguracionComu._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btManteConfiguracionComu._ShowDialog = false;
			this.btManteConfiguracionComu._Tooltip = "Mantenimiento de sucursales";
			this.btManteConfiguracionComu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btManteConfiguracionComu.Location = new System.Drawing.Point(249, 438);
			this.btManteConfiguracionComu.Name = "btManteConfiguracionComu";
			this.btManteConfiguracionComu.Size = new System.Drawing.Size(200, 38);
			this.btManteConfiguracionComu.TabIndex = 7;
			this.btManteConfiguracionComu.Text = "Configuración comunicaciones";
			this.btManteConfiguracionComu.UseVisualStyleBackColor = true;
			// 
			// AsistenteMigracionPaso3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblProgreso);
			this.Controls.Add(this.btManteConfiguracionComu);
			this.Controls.Add(this.btManteSucursales);
			this.Controls.Add(this.configOfflineConfiguracionPrioridades1);
			this.Controls.Add(this.ewProgressBar);
			this.Controls.Add(this.lblRevisar);
			this.Controls.Add(this.lblInicio);
			this.Controls.Add(this.lblTitulo);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "AsistenteMigracionPaso3";
			this.Size = new System.Drawing.Size(750, 620);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
