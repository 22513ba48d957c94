namespace brinoria.usuario.Forms;

partial class frmUsuarios
{
	/// <summary>
	/// Variable del diseñador necesaria.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Limpiar los recursos que se estén utilizando.
	/// </summary>
	/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Código generado por el Diseñador de Windows Forms

	/// <summary>
	/// Método necesario para admitir el Diseñador. No se puede modificar
	/// el contenido del método con el editor de código.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsuarios));
        this._oToolTip = new brinoria.objetos.ewToolTip();
        this.panelNavegacion = new brinoria.objetos.ewpanel();
        this.btAccesos = new brinoria.botones.Clases.btListados();
        this.btUnificar = new brinoria.objetos.ewbutton();
        ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
        this.panelNavegacion.SuspendLayout();
        this.SuspendLayout();
        // 
        // btSalir1
        // 
        this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
        this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
        this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
        this.btSalir1.Location = new System.Drawing.Point(911, 675);
        this.btSalir1.Click += new System.EventHandler(this.EventoBotonSalir_Click);
        // 
        // panelNavegacion
        // 
        this.panelNavegacion.Controls.Add(this.btAccesos);
        this.panelNavegacion.Controls.Add(this.btUnificar);
        this.panelNavegacion.Font = new System.Drawing.Font("Segoe UI", 9.50f);
        this.panelNavegacion.Location = new System.Drawing.Point(8, 672);
        this.panelNavegacion.Name = "panelNavegacion";
        this.panelNavegacion.Size = new System.Drawing.Size(453, 51);
        this.panelNavegacion.TabIndex = 13;
        // 
        // btAccesos
        // 
        this.btAccesos._DefaultValues = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btAccesos._DefaultValues")));
        this.btAccesos._EjecucionTareaProgramada = false;
        this.btAccesos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        this.btAccesos._MostrarAccesoFavoritos = false;
        this.btAccesos._MostrarCrearAccesoDirecto = false;
        this.btAccesos._MostrarCrearTareaProgramada = false;
        this.btAccesos._MostrarDuplicarListado = false;
        this.btAccesos._MostrarGestionAccesos = false;
        this.btAccesos._NavegacionDirecta = false;
        this.btAccesos._NombreListado = "ACCES_LIST";
        this.btAccesos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
        this.btAccesos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
        this.btAccesos._ShowDialog = false;
        this.btAccesos._Tooltip = "";
        this.btAccesos.Font = new System.Drawing.Font("Segoe UI", 9.50f);
        this.btAccesos.Location = new System.Drawing.Point(4, 3);
        this.btAccesos.Name = "btAccesos";
        this.btAccesos.Size = new System.Drawing.Size(170, 40);
        this.btAccesos.TabIndex = 0;
        this.btAccesos.Text = "Accesos usuario";
        this.btAccesos.UseVisualStyleBackColor = true;
        // 
        // btUnificar
        // 
        this.btUnificar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        this.btUnificar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
        this.btUnificar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
        this.btUnificar._Tooltip = "";
        this.btUnificar.Font = new System.Drawing.Font("Segoe UI", 9.50f);
        this.btUnificar.Location = new System.Drawing.Point(194, 3);
        this.btUnificar.Name = "btUnificar";
        this.btUnificar.Size = new System.Drawing.Size(170, 40);
        this.btUnificar.TabIndex = 1;
        this.btUnificar.Text = "Unificación de usuarios";
        this.btUnificar.UseVisualStyleBackColor = true;
        this.btUnificar.Click += new System.EventHandler(this.EventoBotonUnificar_Click);
        // 
        // frmUsuarios
        // 
        this._MostrarAccesoFavoritos = false;
        this._MostrarCrearAccesoDirecto = false;
        this._MostrarGestionAccesos = false;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1008, 729);
        this.Controls.Add(this.panelNavegacion);
        this.Name = "frmUsuarios";
        this.Text = "Centro de usuarios";
        this.Controls.SetChildIndex(this.btSalir1, 0);
        this.Controls.SetChildIndex(this.panelNavegacion, 0);
        ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
        this.panelNavegacion.ResumeLayout(false);
        this.ResumeLayout(false);

	}
	private brinoria.objetos.ewToolTip _oToolTip;
	private brinoria.objetos.ewpanel panelNavegacion;
	private brinoria.objetos.ewbutton btUnificar;
	private brinoria.botones.Clases.btListados btAccesos;
	#endregion
}
