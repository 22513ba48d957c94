using brinoria.images;

namespace brinoria.objetos.UserControls {
		partial class DivisaDocumentos {
			/// <summary> 
			/// Variable del diseñador requerida.
			/// </summary>
			private System.ComponentModel.IContainer components;

			/// <summary> 
			/// Limpiar los recursos que se estén utilizando.
			/// </summary>
			/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
			protected override void Dispose(bool disposing) {
				if (disposing && (components != null)) {
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			#region Código generado por el Diseñador de componentes

			/// <summary> 
			/// Método necesario para admitir el Diseñador. No se puede modificar
			/// el contenido de este método con el editor de código.
			/// </summary>
			private void InitializeComponent() {
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisaDocumentos));
				this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
				this._oCmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
				this.btCotiza = new brinoria.objetos.ewbutton();
				this._oNudCotiza = new brinoria.objetos.ewnumericupdown();
				this._oImagen = new brinoria.objetos.ewpicturebox();
				this._oToolTip = new System.Windows.Forms.ToolTip(this.components);
				this._oTablePpal.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this._oNudCotiza)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this._oImagen)).BeginInit();
				this.SuspendLayout();
				// 
				// _oTablePpal
				// 
				this._oTablePpal.ColumnCount = 4;
				this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this._oTablePpal.Controls.Add(this._oCmbDivisa, 1, 0);
				this._oTablePpal.Controls.Add(this.btCotiza, 3, 0);
				this._oTablePpal.Controls.Add(this._oNudCotiza, 2, 0);
				this._oTablePpal.Controls.Add(this._oImagen, 0, 0);
				this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
				this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this._oTablePpal.Location = new System.Drawing.Point(0, 0);
				this._oTablePpal.Name = "_oTablePpal";
				this._oTablePpal.RowCount = 1;
				this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this._oTablePpal.Size = new System.Drawing.Size(285, 31);
				this._oTablePpal.TabIndex = 0;
				// 
				// _oCmbDivisa
				// 
				this._oCmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this._oCmbDivisa._Alto_Despleg_Combo = 106;
				this._oCmbDivisa._Ancho_Despleg_Combo = 152;
				this._oCmbDivisa._Autoload_Mante_FirstValue = false;
				this._oCmbDivisa._Codigo = "000";
				this._oCmbDivisa._CaracterAncho = ' ';
				this._oCmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
				this._oCmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this._oCmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_oCmbDivisa._ListaTodosCodigos")));
				this._oCmbDivisa._Mostrar_Mensaje = true;
				this._oCmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
				this._oCmbDivisa._Valor_Vacio = true;
				this._oCmbDivisa.Location = new System.Drawing.Point(22, 2);
				this._oCmbDivisa.Margin = new System.Windows.Forms.Padding(2);
				this._oCmbDivisa.Name = "_oCmbDivisa";
				this._oCmbDivisa.Size = new System.Drawing.Size(121, 26);
				this._oCmbDivisa.TabIndex = 0;
				// 
				// btCotiza
				// 
				this.btCotiza.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
				this.btCotiza.Font = new System.Drawing.Font("Arial", 9.5F);
				this.btCotiza.Location = new System.Drawing.Point(254, 3);
				this.btCotiza.MinimumSize = new System.Drawing.Size(28, 23);
				this.btCotiza.Name = "btCotiza";
				this.btCotiza.Size = new System.Drawing.Size(28, 23);
				this.btCotiza.TabIndex = 2;
				this.btCotiza.TabStop = false;
				this.btCotiza.Text = "...";
				this.btCotiza.UseVisualStyleBackColor = true;
				this.btCotiza._Tooltip = "";
				this.btCotiza.Click += new System.EventHandler(this.btCotiza_Click);
				// 
				// _oNudCotiza
				// 
				this._oNudCotiza.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
				this._oNudCotiza.DecimalPlaces = 6;
				this._oNudCotiza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this._oNudCotiza.Location = new System.Drawing.Point(148, 3);
				this._oNudCotiza.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
				this._oNudCotiza.MinimumSize = new System.Drawing.Size(50, 0);
				this._oNudCotiza.Name = "_oNudCotiza";
				this._oNudCotiza.Size = new System.Drawing.Size(100, 24);
				this._oNudCotiza.TabIndex = 1;
				this._oNudCotiza.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this._oNudCotiza.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
				this._oNudCotiza._ReadOnly = false;
				this._oNudCotiza._SelectOnEntry = false;
				this._oNudCotiza._Tooltip = "";
				// 
				// _oImagen
				// 
				this._oImagen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
				this._oImagen.Font = new System.Drawing.Font("Arial", 9.5F);
				this._oImagen.ImageLocation = "";
				this._oImagen.Location = new System.Drawing.Point(0, 7);
				this._oImagen.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
				this._oImagen.MinimumSize = new System.Drawing.Size(20, 20);
				this._oImagen.Name = "_oImagen";
				this._oImagen.Size = new System.Drawing.Size(20, 20);
				this._oImagen.TabIndex = 3;
				this._oImagen.TabStop = false;
				// 
				// _oToolTip
				// 
				this._oToolTip.ToolTipTitle = "Información del cambio";
				// 
				// DivisaDocumentos
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this._oTablePpal);
				this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
				this.Name = "DivisaDocumentos";
				this.Size = new System.Drawing.Size(285, 31);
				this._oTablePpal.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this._oNudCotiza)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this._oImagen)).EndInit();
				this.ResumeLayout(false);

			}			
			#endregion

			private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
			private brinoria.txtbox.UserControls.cmbDivisa _oCmbDivisa;
			private brinoria.objetos.ewbutton btCotiza;
			private brinoria.objetos.ewnumericupdown _oNudCotiza;
			private brinoria.objetos.ewpicturebox _oImagen;
			private System.Windows.Forms.ToolTip _oToolTip;
		}
	}
