/*
 * Shows a blinking red "Ticket aparcado" label while the database holds parked documents for the
 * active till, company and exercise up to the end of the chosen date. Setting the till or the date
 * reruns the query, and its result is assigned to _Aviso. Clicking the label opens the
 * parked-ticket dialog unless clicks are disabled.
 */
using System;
using System.Data;
using System.ComponentModel;


namespace brinoria.tpv.UserControls
{
	/// <summary>
	/// Aviso de tickets aparcados.
	/// </summary>
	public class ewAvisoAparcado : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer;
		private brinoria.objetos.ewlabel ewlabel;

		// data protected
		protected internal string _cCajaActiva = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv"));
		protected internal DateTime _dFecha = DateTime.Today; 

		// data private
		private bool _bAviso;
		private bool _lPermitirClick = true;


		public ewAvisoAparcado()
		{
			// Must run before the first _Aviso assignment, because that setter starts or stops the
			// timer.
			this.InitializeComponent();

			// Avisos
			_Aviso = this._checkStatusTikets();
		}

		/// <summary>
		/// True starts the blink timer and shows the whole control; false stops the timer and hides
		/// the control.
		/// </summary>
		public bool _Aviso
		{
			get
			{
				return this._bAviso;
			}
			set
			{
				if (value == true)
				{
					timer.Start();					
				}
				else
				{
					timer.Stop();
				}
				
				this.Visible = value;
				this._bAviso = value;
			}
		}

		public string _CajaActiva
		{
			get
			{
				return this._cCajaActiva;
			}
			set
			{
				_cCajaActiva = value;
									
				// A blank or whitespace-only till turns the warning off without querying.
				if(!String.IsNullOrEmpty(value.Trim()) && this._checkStatusTikets())
				{
					_Aviso = true;
				}
				else
				{
					_Aviso = false;
				}
			}
		}

		public DateTime _Fecha
		{
			get
			{
				return this._dFecha;
			}
			set
			{
				this._dFecha = value;

				_Aviso = this._checkStatusTikets();
			}
		}

		public bool _PermitirClick
		{
			get
			{
				return this._lPermitirClick;
			}
			set
			{
				this._lPermitirClick = value;

				if (!_lPermitirClick)
				{
					// Only clears the hand cursor; setting the property back to true does not
					// restore it.
					this.ewlabel.Cursor = null;
				}				
			}
		}

		// PRIVATE METHODS 

		private void timer_Tick(object sender, EventArgs e)
		{
			// Each 500 ms tick toggles the label, so it blinks once per second.
			ewlabel.Visible = !ewlabel.Visible ;
		}

		private void ewlabel_Click(object sender, EventArgs e)
		{
			if (this._PermitirClick)
			{
				brinoria.tpv.Forms.frmTickApar objFRM = new brinoria.tpv.Forms.frmTickApar();
				objFRM._Operario = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_operario"));

				objFRM._ShowDialog();
			}			
		}


		private bool _checkStatusTikets()
		{
			// A date at midnight becomes 23:59:59 of that day; with no lower bound, parked tickets
			// from earlier days also count.
			DateTime dFechaHasta = this._Fecha.AddHours(23).AddMinutes(59).AddSeconds(59);

			DataTable dt = new DataTable();
			// Single quotes in the filter values are doubled so they stay inside the SQL string
			// literals.
			brinoria.db.DB.SQLExec(@"SELECT * FROM " + brinoria.db.DB.SQLDatabase("tpv", "c_albven")
				+ @" t WHERE t.aparcado = 1 "
				+ @" AND t.tipo_doc = 1 "
				+ @" AND t.caja= '" + (this._CajaActiva ?? string.Empty).Replace("'", "''") + @"' "
				+ @" AND t.empresa = '" + System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''") + @"' "
				+ @" AND t.ejercicio = '" + System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any")).Replace("'", "''") + @"' "
				+ @" AND t.hora<=" + brinoria.db.DB.SQLString(dFechaHasta, 0, ' ', false) + @" "
				+ "",
				ref dt);

			// Warns as soon as one matching row exists.
			return (dt!=null && dt.Rows.Count > 0); 
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de componentes
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.ewlabel = new brinoria.objetos.ewlabel();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Interval = 500;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// ewlabel
			// 
			this.ewlabel._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
			this.ewlabel.BackColor = System.Drawing.Color.Red;
			this.ewlabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ewlabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewlabel.ForeColor = System.Drawing.Color.White;
			this.ewlabel.Location = new System.Drawing.Point(0, 0);
			this.ewlabel.Margin = new System.Windows.Forms.Padding(0);
			this.ewlabel.Name = "ewlabel";
			this.ewlabel.Size = new System.Drawing.Size(142, 35);
			this.ewlabel.TabIndex = 0;
			this.ewlabel.Text = "Ticket aparcado";
			this.ewlabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ewlabel.Click += new System.EventHandler(this.ewlabel_Click);
			// 
			// ewAvisoAparcado
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewlabel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ewAvisoAparcado";
			this.Size = new System.Drawing.Size(142, 35);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
