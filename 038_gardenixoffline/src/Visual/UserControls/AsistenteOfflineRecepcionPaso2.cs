/*
 * Runs the offline data-reception step and shows its progress and a timestamped log. Ejecutar
 * drives the work: it downloads control files, then data files, through _negocioOffline. It then
 * reads the communications log from startProces onward to set Incidencias, Error and IdLog, and
 * finally swaps the progress widgets for the log button. The Enter handler subscribes to the
 * business object's progress events, which feed AddLogText and AvanceBarraProgreso.
 * _negocioOffline must be assigned before the control is entered or Ejecutar is called.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
	public class AsistenteOfflineRecepcionPaso2 : UserControl
	{		
		/// <summary>
		/// Set by the owning form; Ejecutar and btLog_Click dereference it without a null check.
		/// </summary>
		internal AsistenteOffRecepcionBizRule _negocioOffline;

		/// <summary>
		/// Captured when the control is constructed and passed as the start time to every log query
		/// below.
		/// </summary>
		private DateTime startProces = DateTime.Now;
		
		public AsistenteOfflineRecepcionPaso2()
		{
			InitializeComponent();
			
			btLog.Visible = false;
			lblProgreso.Visible = false;
			ewProgressBar.Visible = false;
		}

		public void _Binding()
		{
		}

		private void AddLogText(string text)
		{
			// Moving the selection to the end right after appending keeps the newest line at the
			// caret.
			this.ewtextLog.AppendText(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + text + Environment.NewLine);
			this.ewtextLog.SelectionStart = this.ewtextLog.Text.Length;
			this.ewtextLog.SelectionLength = 0;
		}

		private void AvanceBarraProgreso(decimal porcen, string text)
		{
			lblProgreso.Text = text;
			// Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to even,
			// so 12.5 becomes 12 and 13.5 becomes 14.
			ewProgressBar.Value = Convert.ToInt32(porcen);
			// Forces an immediate repaint so the label and bar show the new state during the same
			// call.
			this.Refresh();
		}

		protected void _ShowMessage(string message)
		{
			MessageBox.Show(message, "Asistente offline", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		#region "Procesos y botones"

		public Boolean Ejecutar()
		{
			decimal Progreso = 0.0M;
			lblProgreso.Visible = true;
			ewProgressBar.Visible = true;
			this.Refresh();
			
			String cDesConf = _negocioOffline.CodigoConfiguracion;
			Progreso = _negocioOffline.InicializarBarraProgreso(2);
			
			AddLogText("Iniciando proceso de recepción de datos");
			AvanceBarraProgreso(0M, "Iniciando proceso de recepción de datos");

			_negocioOffline.Download_Control_Files();

			AddLogText("Descargando ficheros de datos");
			Progreso = _negocioOffline.InicializarBarraProgreso(10);
			AvanceBarraProgreso(Progreso, "Descargando ficheros de datos");
			// This result becomes Ejecutar's return value; the log checks below run whatever it
			// is.
			Boolean lSeguir = _negocioOffline.Download_Offline_Files(null, true);

			AddLogText("Finalizado proceso de recepción de datos");
			DataTable result_LogComunicaciones = new DataTable();
			// The query with argument 2 decides Incidencias, and only when it is true is the error
			// text fetched from that table.
			_negocioOffline.Incidencias = _negocioOffline.Result_LogComunicaciones(ref result_LogComunicaciones, this.startProces, 2);
			if (_negocioOffline.Incidencias)
			{
				_negocioOffline.Error = _negocioOffline.Result_LogComunicaciones_Error(ref result_LogComunicaciones, this.startProces);
			}
			// Refills the same table with the argument-1 query; when it has rows, the idlog of the
			// last row becomes IdLog.
			_negocioOffline.Result_LogComunicaciones(ref result_LogComunicaciones, this.startProces, 1);
			if(result_LogComunicaciones.Rows.Count > 0){ _negocioOffline.IdLog = result_LogComunicaciones.Rows[result_LogComunicaciones.Rows.Count - 1].Field<String>("idlog").ToString(); }

			//Ocultar los controles de datos para mostrar el log
			ewLabelTitulo.Visible = false;
			// Progress widgets are hidden once the run ends, leaving the log text and the button
			// that opens the full record.
			lblProgreso.Visible = false;
			ewProgressBar.Visible = false;

			btLog.Visible = true;
			ewtextLog.Enabled = true;
			ewtextLog.ScrollBars = ScrollBars.Vertical;
			ewtextLog.ScrollToCaret();
			return lSeguir;
		}

		public void MostrarResultado(String mensaje, Int32 nResult, String tcIdLog,Int32 tnIdConf)
		{
			_negocioOffline.MostrarResultado(mensaje, nResult, tcIdLog, tnIdConf);
		}

		private void btLog_Click(object sender, EventArgs e)
		{
			DataTable result_LogComunicaciones = new DataTable();
			// The idlog column is removed before display, so the dialog shows the remaining
			// columns read-only with only a close button.
			if (_negocioOffline.Result_LogComunicaciones(ref result_LogComunicaciones, this.startProces, 1))
			{
				if (result_LogComunicaciones.Columns.Contains("idlog")){ result_LogComunicaciones.Columns.Remove("idlog"); }

				Seleccionar v_seleccionar = new Seleccionar { _Titulo = "Registro de comunicaciones", _Boto_Aceptar = false, _Width = 945, _Height = 400, _Texto_Cancelar = "Cerrar" };
				v_seleccionar._ReadOnly = true;
				v_seleccionar._Solo_lectura = true;
				v_seleccionar._Redimensionable = true;
				v_seleccionar._DataTable = result_LogComunicaciones;
				v_seleccionar._MultipleSeleccion = true;
				v_seleccionar.StartPosition = FormStartPosition.CenterScreen;
				v_seleccionar.ShowDialog();
			}
		}

		#endregion
		
		#region "Eventos"
		
		private void AsistenteOfflineRecepcionPaso2_Enter(object sender, EventArgs e)
		{
			if (_negocioOffline != null){
				// Removing each handler before adding it keeps repeated Enter events from
				// attaching duplicates, which would log every message more than once.
				_negocioOffline._Mostrar_Progreso_Async -= _negocioOffline__Mostrar_Progreso_Async;
				_negocioOffline._Porcen_Progreso_Async -= _negocioOffline__Porcen_Progreso_Async;
				_negocioOffline._Mostrar_Progreso_Async += _negocioOffline__Mostrar_Progreso_Async;
				_negocioOffline._Porcen_Progreso_Async += _negocioOffline__Porcen_Progreso_Async;
			}
		}

		private void _negocioOffline__Mostrar_Progreso_Async(String message)
		{
			// Any exception from updating the controls is swallowed so it never reaches the
			// business object that raised the event.
			try{ AddLogText(message); }catch (Exception){}
		}

		private void _negocioOffline__Porcen_Progreso_Async(Decimal porcen, String message)
		{
			// An out-of-range percentage that the progress bar rejects is likewise ignored here.
			try { AvanceBarraProgreso(porcen, message); } catch (Exception) { }
		}

		#endregion
		
		#region Código generado por el Diseñador de Windows Forms
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private System.ComponentModel.IContainer components;
		
		// NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento
		// Puede modificarse usando el Diseñador de Windows Forms.  
		// No lo modifique con el editor de código.
		private void InitializeComponent()
		{
			this.btLog = new brinoria.objetos.ewbutton();
			this.ewtextLog = new brinoria.objetos.ewtextbox();
			this.ewLabelTitulo = new brinoria.objetos.ewlabel();
			this.ewLabelConf = new brinoria.objetos.ewlabel();
			this.lblProgreso = new brinoria.objetos.ewlabel();
			this.ewProgressBar = new brinoria.objetos.ewprogressbar();
			this.SuspendLayout();
			// 
			// btLog
			// 
			this.btLog._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
			this.btLog._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btLog._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btLog._Tooltip = "";
			this.btLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btLog.Location = new System.Drawing.Point(58, 482);
			this.btLog.Name = "btLog";
			this.btLog.Size = new System.Drawing.Size(165, 26);
			this.btLog.TabIndex = 13;
			this.btLog.Text = "Registro comunicaciones";
			this.btLog.UseVisualStyleBackColor = true;
			this.btLog.Click += new System.EventHandler(this.btLog_Click);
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
			this.ewtextLog.Enabled = false;
			this.ewtextLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtextLog.Location = new System.Drawing.Point(43, 110);
			this.ewtextLog.Multiline = true;
			this.ewtextLog.Name = "ewtextLog";
			this.ewtextLog.ReadOnly = true;
			this.ewtextLog.Size = new System.Drawing.Size(674, 357);
			this.ewtextLog.TabIndex = 12;
			// 
			// ewLabelTitulo
			// 
			this.ewLabelTitulo._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
			this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLabelTitulo.Location = new System.Drawing.Point(18, 71);
			this.ewLabelTitulo.Name = "ewLabelTitulo";
			this.ewLabelTitulo.Size = new System.Drawing.Size(746, 24);
			this.ewLabelTitulo.TabIndex = 11;
			this.ewLabelTitulo.Text = "Pulse el botón Ejecutar para realizar la recepción de datos:";
			// 
			// ewLabelConf
			// 
			this.ewLabelConf._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
			this.ewLabelConf.AutoSize = true;
			this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
			this.ewLabelConf.Name = "ewLabelConf";
			this.ewLabelConf.Size = new System.Drawing.Size(98, 32);
			this.ewLabelConf.TabIndex = 10;
			this.ewLabelConf.Text = "Proceso";
			// 
			// lblProgreso
			// 
			this.lblProgreso._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
			this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblProgreso.Location = new System.Drawing.Point(40, 521);
			this.lblProgreso.Name = "lblProgreso";
			this.lblProgreso.Size = new System.Drawing.Size(746, 24);
			this.lblProgreso.TabIndex = 15;
			// 
			// ewProgressBar
			// 
			this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewProgressBar.Location = new System.Drawing.Point(43, 548);
			this.ewProgressBar.Name = "ewProgressBar";
			this.ewProgressBar.Size = new System.Drawing.Size(828, 32);
			this.ewProgressBar.TabIndex = 14;
			// 
			// AsistenteOfflineRecepcionPaso2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblProgreso);
			this.Controls.Add(this.ewProgressBar);
			this.Controls.Add(this.btLog);
			this.Controls.Add(this.ewtextLog);
			this.Controls.Add(this.ewLabelTitulo);
			this.Controls.Add(this.ewLabelConf);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "AsistenteOfflineRecepcionPaso2";
			this.Size = new System.Drawing.Size(927, 620);
			this.Enter += new System.EventHandler(this.AsistenteOfflineRecepcionPaso2_Enter);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private brinoria.objetos.ewbutton btLog;
		private brinoria.objetos.ewtextbox ewtextLog;
		private brinoria.objetos.ewlabel ewLabelTitulo;
		private brinoria.objetos.ewlabel ewLabelConf;
		private brinoria.objetos.ewlabel lblProgreso;
		private brinoria.objetos.ewprogressbar ewProgressBar;
		#endregion
	}
}
