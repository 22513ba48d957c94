/*
 * Runs the irreversible migration of the offline communications add-on from a wizard page and
 * shows its progress and its log file. Assigning Negocio subscribes the page as a progress
 * observer, and entering the page hooks the business object's async message event, which adds
 * lines to the read-only log box. The migrate button asks for confirmation and runs Ejecutar. When
 * PasoMigracionCompletado then reports success, the button and the wizard's Back navigation are
 * disabled. Updates raised by callbacks check InvokeRequired and marshal to the control's thread,
 * and OnCompleted ends the subscription.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.ewbase;
using brinoria.ewbase.Forms;
using brinoria.functions;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
	public class AsistenteMigracionPaso2 : UserControl, brinoria.interficies.IProgresoObserver<ProgresoProceso>
	{
		private AsistenteOffMigracionBU _oNegocio;
		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewtextbox ewtextLog;
		private brinoria.objetos.ewlabel lblInicio;
		private brinoria.objetos.ewlabel lblTitulo;
		private brinoria.objetos.ewlabel lblFicheroRegistro;
		private brinoria.objetos.ewbutton btMigrarAddon;
		private Label lblFileLog;
		private brinoria.objetos.ewprogressbar ewProgressBar;
		private brinoria.objetos.ewlabel lblProgreso;

		/// <summary>Negocio del asistente de migración</summary>
		public AsistenteOffMigracionBU Negocio
		{
			get
			{
				return this._oNegocio;
			}
			set
			{
				// The previous business object is unsubscribed first, so a replaced object no
				// longer reports progress to this page.
				if (_oNegocio != null) _oNegocio.UnSubscribe(this);
				this._oNegocio = value;
				// The button is only ever hidden here and never shown again, so once hidden it
				// stays hidden even if another business object is assigned later.
				if (_oNegocio.EsSucursal())
				{
					btMigrarAddon.Visible = false;
				}
				_oNegocio.Subscribe(this);
			}
		}

		private DateTime startProces = DateTime.Now;

		/// <summary>Constructor del control</summary>
		public AsistenteMigracionPaso2()
		{
			InitializeComponent();

			// Outside the designer the log-file labels start hidden; Ejecutar shows them once a
			// run has produced a log path.
			if (!DesignMode)
			{
				lblFicheroRegistro.Visible = false;
				lblFileLog.Visible = false;
			}
		}

		/// <summary>
		/// Clears both the wizard's Back button and the active page's _AnteriorEnabled flag; does
		/// nothing when the control is not hosted in a FormWizard.
		/// </summary>
		private void DeshabilitarAnterior()
		{
			Form l_form = FindForm();
			if (l_form != null && l_form is FormWizard)
			{
				FormWizard l_wizard = (FormWizard)l_form;
				l_wizard._Anterior.Enabled = false;
				l_wizard._ListaPaginas[l_wizard._PaginaActiva]._AnteriorEnabled = false;
			}
		}

		/// <summary>
		/// Makes the migrate button match the wizard's Next button, and only does so once a
		/// business object is set and the host form is a FormWizard.
		/// </summary>
		private void AplicarEstiloBotonMigrar()
		{
			if (this.Negocio != null)
			{
				Form l_form = FindForm();
				if (l_form != null && l_form is FormWizard)
				{
					FormWizard l_wizard = (FormWizard)l_form;
					CopiarEstilos(l_wizard._Siguiente, btMigrarAddon, lblFileLog);
				}
			}
		}

		/// <summary>
		/// Copies each style property of origen onto destino one at a time, so a new style property
		/// has to be added here to be copied. The log link label takes origen's dark background
		/// colour as its text colour.
		/// </summary>
		private void CopiarEstilos(brinoria.objetos.ewbutton origen, brinoria.objetos.ewbutton destino, Label label)
		{
			destino._PropiedadesDeEstilos._AnguloDegradado = origen._PropiedadesDeEstilos._AnguloDegradado;
			destino._PropiedadesDeEstilos._AplicarEstilos = origen._PropiedadesDeEstilos._AplicarEstilos;
			destino._PropiedadesDeEstilos._ColorBorde = origen._PropiedadesDeEstilos._ColorBorde;
			destino._PropiedadesDeEstilos._ColorDisabled = origen._PropiedadesDeEstilos._ColorDisabled;
			destino._PropiedadesDeEstilos._ColorFondoClaro = origen._PropiedadesDeEstilos._ColorFondoClaro;
			destino._PropiedadesDeEstilos._ColorFondoClaroMouseDown = origen._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
			destino._PropiedadesDeEstilos._ColorFondoClaroMouseMove = origen._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
			destino._PropiedadesDeEstilos._ColorFondoOscuro = origen._PropiedadesDeEstilos._ColorFondoOscuro;
			destino._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = origen._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
			destino._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = origen._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
			destino._PropiedadesDeEstilos._ColorFuente = origen._PropiedadesDeEstilos._ColorFuente;
			destino._PropiedadesDeEstilos._ColorResalte = origen._PropiedadesDeEstilos._ColorResalte;
			destino._PropiedadesDeEstilos._ColorTransparenteImagen = origen._PropiedadesDeEstilos._ColorTransparenteImagen;
			destino._PropiedadesDeEstilos._ColorUnderlineEntering = origen._PropiedadesDeEstilos._ColorUnderlineEntering;
			destino._PropiedadesDeEstilos._ColorUnderlineSelected = origen._PropiedadesDeEstilos._ColorUnderlineSelected;
			destino._PropiedadesDeEstilos._DistanciaDegradado = origen._PropiedadesDeEstilos._DistanciaDegradado;
			destino._PropiedadesDeEstilos._EstiloDeBorde = origen._PropiedadesDeEstilos._EstiloDeBorde;
			destino._PropiedadesDeEstilos._EstiloDeBoton = origen._PropiedadesDeEstilos._EstiloDeBoton;
			destino._PropiedadesDeEstilos._RadioRedondeo = origen._PropiedadesDeEstilos._RadioRedondeo;
			label.ForeColor = origen._PropiedadesDeEstilos._ColorFondoOscuro;
		}

		/// <summary>
		/// Appends one line and moves the caret to the end so the multiline box scrolls to the
		/// newest entry. Invoke is synchronous, so a background caller waits until the text is
		/// added.
		/// </summary>
		private void AddLogText(string text)
		{
			MethodInvoker methodAddLogText = new MethodInvoker(() =>
			{
				ewtextLog.AppendText(text + Environment.NewLine);
				ewtextLog.SelectionStart = ewtextLog.Text.Length;
				ewtextLog.SelectionLength = 0;
			});

			if (ewtextLog.InvokeRequired)
			{
				ewtextLog.Invoke(methodAddLogText);
			}
			else
			{
				methodAddLogText();
			}
		}

		/// <summary>Muestra un mensaje en una ventana.</summary>
		/// <param name="message">Mensaje a mostrar.</param>
		protected void _ShowMessage(string message)
		{
			MessageBox.Show(message, "Asistente offline", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		public bool SolicitarConfirmacionParaEjecutar()
		{
			// Returns true only on Yes; Button2 (No) is the default, so pressing Enter cancels.
			if (FUNCTIONS._MessageBox("Se va a iniciar el proceso de migración del Add-on Comunicaciones Offline, el proceso que se va a ejecutar no es reversible. " + Environment.NewLine + "¿Está seguro de continuar con el proceso?",
				"Asistente migración Add-on Comunicaciones Offline", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				return true;
			}

			return false;
		}

		/// <summary>Ejecutar el asistente de migración</summary>
		/// <returns>true si se ha realizado todo correctamente.</returns>
		public bool Ejecutar()
		{
			bool success = true;
			// The result of Negocio.Ejecutar is not used; success depends only on
			// PasoMigracionCompletado. Messages from both calls are shown as dialogs through
			// _ShowMessage.
			this.Negocio.Ejecutar(_ShowMessage);
			if (!this.Negocio.PasoMigracionCompletado(_ShowMessage))
			{
				success = false;
			}

			// The log path is shown whether or not the step succeeded.
			MethodInvoker methodSetOutputFile = new MethodInvoker(() =>
			{
				lblFicheroRegistro.Visible = true;
				lblFileLog.Visible = true;
				lblFileLog.Text = this.Negocio.LogFile;
			});

			if (lblFicheroRegistro.InvokeRequired)
			{
				lblFicheroRegistro.Invoke(methodSetOutputFile);
			}
			else
			{
				methodSetOutputFile();
			}

			return success;
		}

		#region Eventos UserControl

		private void btMigrar_Click(object sender, EventArgs e)
		{
			if (SolicitarConfirmacionParaEjecutar())
			{
				Ejecutar();
			}

			// This check runs even when the user declined, so a step already completed still locks
			// the page. After a run it calls PasoMigracionCompletado again, after Ejecutar already
			// did.
			if (this.Negocio.PasoMigracionCompletado(_ShowMessage))
			{
				btMigrarAddon.Enabled = false;
				DeshabilitarAnterior();
			}
		}

		private void AsistenteOfflineRecepcionPaso2_Enter(object sender, EventArgs e)
		{
			if (this.Negocio != null)
			{
				// Removing before adding leaves exactly one handler attached, because Enter fires
				// every time focus comes back into the page.
				this.Negocio._Mostrar_Progreso_Async -= new AsistenteOffMigracionBU._Mostrar_Progreso(Evento_Registrar_Progreso_Async);
				this.Negocio._Mostrar_Progreso_Async += new AsistenteOffMigracionBU._Mostrar_Progreso(Evento_Registrar_Progreso_Async);
				AplicarEstiloBotonMigrar();
			}
		}

		private void Evento_Registrar_Progreso_Async(string message)
		{
			// Any exception from writing to the log box is swallowed, so it does not propagate
			// back to the code that raised the event.
			try
			{
				this.AddLogText(message);
			}
			catch (Exception) { }
		}

		private void EventoFileLog_Click(object sender, EventArgs e)
		{
			OpenFileFolderLog(e, this.Negocio.LogFile);
		}

		/// <summary>
		/// A right mouse click opens the folder that holds the log; any other click, or a non-mouse
		/// event, opens the file itself in Notepad.
		/// </summary>
		private void OpenFileFolderLog(EventArgs e, string tcFile)
		{
			if (e != null)
			{
				if (e is MouseEventArgs)
				{
					MouseEventArgs eMouse = (MouseEventArgs)e;
					if (eMouse.Button == MouseButtons.Right)
					{
						OpenExplorerFolder(Path.GetDirectoryName(tcFile));
						return;
					}
				}
			}
			OpenExplorerFile(tcFile);
		}

		private void OpenExplorerFile(string tcFile)
		{
			if (!string.IsNullOrWhiteSpace(tcFile))
				Process.Start(new ProcessStartInfo("notepad.exe", tcFile));
		}

		private void OpenExplorerFolder(string tcDir)
		{
			// Nothing happens for a blank path or a folder that does not exist.
			if (!string.IsNullOrWhiteSpace(tcDir))
				if (Directory.Exists(tcDir))
					Process.Start(tcDir);
		}

		#endregion Eventos UserControl

		#region IProgresoObserver<ProgresoProceso> implementado

		public void OnStart()
		{
			MethodInvoker methodInvoker = new MethodInvoker(() =>
			{
				lblProgreso.Text = "Migración de Add-on Comunicaciones Offline";
				lblProgreso.Visible = true;
				lblProgreso.BringToFront();
				lblProgreso.Refresh();
				ewProgressBar.Visible = true;
			});

			if (lblProgreso.InvokeRequired)
			{
				lblProgreso.Invoke(methodInvoker);
			}
			else
			{
				methodInvoker();
			}
		}

		/// <summary>
		/// Unsubscribing here means the page receives progress from one run only; assigning Negocio
		/// again subscribes it once more.
		/// </summary>
		public void OnCompleted()
		{
			MethodInvoker methodInvoker = new MethodInvoker(() =>
			{
				lblProgreso.Visible = false;
				ewProgressBar.Visible = false;
				this.Negocio.UnSubscribe(this);
			});

			if (lblProgreso.InvokeRequired)
			{
				lblProgreso.Invoke(methodInvoker);
			}
			else
			{
				methodInvoker();
			}
		}

		public void OnError(Exception error)
		{
		}
		/// <summary>
		/// Null updates are ignored. _Porcentage goes straight into the bar's Value, and the label
		/// switches from the title set in OnStart to the fixed configuration text.
		/// </summary>
		public void OnNext(ProgresoProceso value)
		{
			if (value == null) { return; }

			MethodInvoker methodInvoker = new MethodInvoker(() =>
			{
				ewProgressBar.Value = value._Porcentage;
				lblProgreso.Text = "Configurando datos de envío y recepción de configuración de comunicaciones";
				lblProgreso.Refresh();
			});

			if (ewProgressBar.InvokeRequired)
			{
				ewProgressBar.Invoke(methodInvoker);
			}
			else
			{
				methodInvoker();
			}
		}

		#endregion IProgresoObserver<ProgresoProceso> implementado

		#region diseñador

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the progress bar and progress label start hidden, and the button click,
		/// the log label click and the page Enter handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.ewtextLog = new brinoria.objetos.ewtextbox();
			this.lblInicio = new brinoria.objetos.ewlabel();
			this.lblTitulo = new brinoria.objetos.ewlabel();
			this.lblFicheroRegistro = new brinoria.objetos.ewlabel();
			this.btMigrarAddon = new brinoria.objetos.ewbutton();
			this.lblFileLog = new System.Windows.Forms.Label();
			this.ewProgressBar = new brinoria.objetos.ewprogressbar();
			this.lblProgreso = new brinoria.objetos.ewlabel();
			this.SuspendLayout();
			// 
			// ewtextLog
			// 
			this.ewtextLog._CanChangeStyle = false;
			this.ewtextLog._DescripcionError = "";
			this.ewtextLog._DescripcionOpcional = null;
			this.ewtextLog._EditMode = false;
			this.ewtextLog._ErrorValidation = false;
			this.ewtextLog._EsOpcionalConfigUser = false;
			this.ewtextLog._NoMostrarTecladoTactil = false;
			this.ewtextLog._PasswordChar = '\0';
			this.ewtextLog._PermitirConfigUser = true;
			this.ewtextLog._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.ewtextLog._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.ewtextLog._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtextLog._SoloNumeros = false;
			this.ewtextLog._Tactil_Teclat_Numeric = false;
			this.ewtextLog._Tooltip = "";
			this.ewtextLog._UsuarioPermiteConfigUser = false;
			this.ewtextLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtextLog.Location = new System.Drawing.Point(22, 111);
			this.ewtextLog.Multiline = true;
			this.ewtextLog.Name = "ewtextLog";
			this.ewtextLog.ReadOnly = true;
			this.ewtextLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ewtextLog.Size = new System.Drawing.Size(680, 316);
			this.ewtextLog.TabIndex = 12;
			this.ewtextLog.TabStop = false;
			// 
			// lblInicio
			// 
			this.lblInicio._Localizacion = brinoria.interficies.LocalizacionOpcion.desplegar_izquierda;
			this.lblInicio.AutoSize = true;
			this.lblInicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInicio.Location = new System.Drawing.Point(18, 71);
			this.lblInicio.Name = "lblInicio";
			this.lblInicio.Size = new System.Drawing.Size(360, 17);
			this.lblInicio.TabIndex = 11;
			this.lblInicio.Text = "Pulse el botón Ejecutar para iniciar el proceso de migración:";
			// 
			// lblTitulo
			// 
			this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.desplegar_izquierda;
			this.lblTitulo.AutoSize = true;
			this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitulo.Location = new System.Drawing.Point(15, 18);
			this.lblTitulo.Name = "lblTitulo";
			this.lblTitulo.Size = new System.Drawing.Size(419, 25);
			this.lblTitulo.TabIndex = 10;
			this.lblTitulo.Text = "Migración de Add-on Comunicaciones Offline";
			// 
			// lblFicheroRegistro
			// 
			this.lblFicheroRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.desplegar_izquierda;
			this.lblFicheroRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFicheroRegistro.Location = new System.Drawing.Point(18, 445);
			this.lblFicheroRegistro.Name = "lblFicheroRegistro";
			this.lblFicheroRegistro.Size = new System.Drawing.Size(190, 24);
			this.lblFicheroRegistro.TabIndex = 14;
			this.lblFicheroRegistro.Text = "Fichero registro:";
			// 
			// btMigrarAddon
			// 
			this.btMigrarAddon._Localizacion = brinoria.interficies.LocalizacionOpcion.desplegar_izquierda;
			this.btMigrarAddon._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btMigrarAddon._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btMigrarAddon._Tooltip = "";
			this.btMigrarAddon.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btMigrarAddon.Location = new System.Drawing.Point(569, 445);
			this.btMigrarAddon.Name = "btMigrarAddon";
			this.btMigrarAddon.Size = new System.Drawing.Size(133, 44);
			this.btMigrarAddon.TabIndex = 13;
			this.btMigrarAddon.Text = "Migrar Add-on";
			this.btMigrarAddon.UseVisualStyleBackColor = true;
			this.btMigrarAddon.Click += new System.EventHandler(this.btMigrar_Click);
			// 
			// lblFileLog
			// 
			this.lblFileLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFileLog.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFileLog.Location = new System.Drawing.Point(18, 469);
			this.lblFileLog.Name = "lblFileLog";
			this.lblFileLog.Size = new System.Drawing.Size(507, 51);
			this.lblFileLog.TabIndex = 31;
			this.lblFileLog.Text = "Fichero log";
			this.lblFileLog.Click += new System.EventHandler(this.EventoFileLog_Click);
			// 
			// ewProgressBar
			// 
			this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewProgressBar.Location = new System.Drawing.Point(22, 548);
			this.ewProgressBar.Name = "ewProgressBar";
			this.ewProgressBar.Size = new System.Drawing.Size(680, 32);
			this.ewProgressBar.TabIndex = 33;
			this.ewProgressBar.Visible = false;
			// 
			// lblProgreso
			// 
			this.lblProgreso._Localizacion = brinoria.interficies.LocalizacionOpcion.desplegar_izquierda;
			this.lblProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblProgreso.AutoSize = true;
			this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.lblProgreso.Location = new System.Drawing.Point(159, 529);
			this.lblProgreso.Name = "lblProgreso";
			this.lblProgreso.Size = new System.Drawing.Size(424, 15);
			this.lblProgreso.TabIndex = 32;
			this.lblProgreso.Text = "Configurando datos de envío y recepción de configuración de comunicaciones";
			this.lblProgreso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblProgreso.Visible = false;
			// 
			// AsistenteMigracionPaso2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.ewProgressBar);
			this.Controls.Add(this.lblProgreso);
			this.Controls.Add(this.lblFileLog);
			this.Controls.Add(this.lblFicheroRegistro);
			this.Controls.Add(this.btMigrarAddon);
			this.Controls.Add(this.ewtextLog);
			this.Controls.Add(this.lblInicio);
			this.Controls.Add(this.lblTitulo);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "AsistenteMigracionPaso2";
			this.Size = new System.Drawing.Size(750, 620);
			this.Enter += new System.EventHandler(this.AsistenteOfflineRecepcionPaso2_Enter);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion diseñador
	}
}
