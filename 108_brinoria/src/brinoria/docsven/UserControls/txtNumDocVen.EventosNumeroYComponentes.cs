/*
 * Filters keystrokes in the number box, processes the number when it is validated, passes
 * series-change checks from the series combo to subscribers, and releases resources on dispose.
 * Each keystroke is stored in _cUltima_Tecla_Pulsada, and the Validated handler reads that value
 * to decide whether an empty box is processed.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System.Collections.Generic;


namespace brinoria.docsven.UserControls

{
	public partial class txtNumDocVen : System.Windows.Forms.UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
	{
        public delegate void _Nuevo_Doc_After_Handler(int tnTipoAccion);

        /// <summary>
        /// tlOk is passed by ref, so a handler can change the value the caller then reads.
        /// </summary>
        public delegate void _onLetraCambiadoBeforeHandler(object sender, string tcValorCandidato, ref bool tlOk);

		#region Automatic_Evento_KeyPress

        #region txtNumero_KeyPress
        private void Evento_txtNumero_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			_cUltima_Tecla_Pulsada = e.KeyChar;
			
			// Quotes are rejected in every mode; the branch below cannot re-allow them because
			// they are neither digits nor control characters.
			if (_cUltima_Tecla_Pulsada == '\'' || _cUltima_Tecla_Pulsada == '\"')
			{
				e.Handled = true;
			}
            // When _llTorbetro is set, only digits and control keys such as Backspace and Enter
            // get through.
            if (_llTorbetro)
            {
                if (char.IsDigit(e.KeyChar))
                {
                    e.Handled = false;
                    return;
                }
                else if (char.IsControl(e.KeyChar))
                {
                    e.Handled = false;
                    return;
                }
                else //Cuaquier otro caracter que no se admite
                {
                    e.Handled = true;
                    return;
                }
            }
        }
        #endregion

        #region txtNumero_Validated
        private void Evento_txtNumero_Validated(object sender, System.EventArgs e)
		{
			// An empty box is still processed when Enter was the last key typed; leaving an empty
			// box by another means does nothing.
			if (!string.IsNullOrWhiteSpace(this.txtNumero.Text) || _cUltima_Tecla_Pulsada == '\r')
            {
                _txtNumDocVen_Procesar();
                // Clearing the stored key means a later empty validation not caused by Enter is
                // skipped.
                _cUltima_Tecla_Pulsada = '\0';
            }
		}
        #endregion

        #endregion

        private void cmbFacturaDocSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // With no subscriber, tlOk keeps the value the combo passed in.
            _onLetraCambiadoBefore?.Invoke(sender, tcValorCandidato, ref tlOk);
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Guards against a second dispose running the teardown again.
            if (disposed) return;
            if (disposing)
            {
                this._Documento = null;

                CancelarSubscripcionEventos();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            this.disposed = true;
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(txtNumDocVen));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.cmbFacturaDocSerie = new brinoria.txtbox.UserControls.txtComboSerieDocumentosVenta();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // ewtablelayoutpanel1
            //
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.cmbFacturaDocSerie, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.txtNumero, 1, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(210, 24);
            this.ewtablelayoutpanel1.TabIndex = 0;
            //
            // cmbFacturaDocSerie
            //
            this.cmbFacturaDocSerie._Alto_Despleg_Combo = 106;
            this.cmbFacturaDocSerie._Alto_Filas = 4;
            this.cmbFacturaDocSerie._Ancho_Despleg_Combo = 49;
            this.cmbFacturaDocSerie._AnchoCombo = 0;
            this.cmbFacturaDocSerie._Autoload_Mante_FirstValue = false;
            this.cmbFacturaDocSerie._CaracterAncho = ' ';
            this.cmbFacturaDocSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbFacturaDocSerie._CrearManteSiCodigoNoExiste = true;
            this.cmbFacturaDocSerie._DescripcionError = "";
            this.cmbFacturaDocSerie._DescripcionOpcional = null;
            this.cmbFacturaDocSerie._EditMode = false;
            this.cmbFacturaDocSerie._EsOpcionalConfigUser = false;
            this.cmbFacturaDocSerie._Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFacturaDocSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbFacturaDocSerie._ListaTodosCodigos")));
            this.cmbFacturaDocSerie._Mensaje_No_Existe = "El código de la serie no existe.";
            this.cmbFacturaDocSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbFacturaDocSerie._Mostrar_Mante = false;
            this.cmbFacturaDocSerie._Mostrar_Mensaje = true;
            this.cmbFacturaDocSerie._PermitirConfigUser = true;
            this.cmbFacturaDocSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbFacturaDocSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbFacturaDocSerie._UsuarioPermiteConfigUser = false;
            this.cmbFacturaDocSerie.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbFacturaDocSerie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFacturaDocSerie.Location = new System.Drawing.Point(3, 3);
            this.cmbFacturaDocSerie.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.cmbFacturaDocSerie.Name = "cmbFacturaDocSerie";
            this.cmbFacturaDocSerie.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbFacturaDocSerie.Size = new System.Drawing.Size(51, 25);
            this.cmbFacturaDocSerie.TabIndex = 2;
            this.cmbFacturaDocSerie.TabStop = false;
            this.cmbFacturaDocSerie._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.cmbFacturaDocSerie__Codigo_Cambiado_Before_Extended);
            //
            // txtNumero
            //
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._DescripcionError = "";
            this.txtNumero._DescripcionOpcional = null;
            this.txtNumero._EditMode = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._EsOpcionalConfigUser = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PermitirConfigUser = true;
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNumero._SoloNumeros = false;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero._UsuarioPermiteConfigUser = false;
            this.txtNumero.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumero.Location = new System.Drawing.Point(56, 3);
            this.txtNumero.Margin = new System.Windows.Forms.Padding(1, 3, 5, 3);
            this.txtNumero.MaxLength = 10;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumero.Size = new System.Drawing.Size(149, 25);
            this.txtNumero.TabIndex = 3;
            this.txtNumero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // txtNumDocVen
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(0, 24);
            this.Name = "txtNumDocVen";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(210, 24);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
