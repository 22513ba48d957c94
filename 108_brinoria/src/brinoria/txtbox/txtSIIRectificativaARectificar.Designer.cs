namespace brinoria.txtbox {
partial class txtSIIRectificativaARectificar {
	/// <summary> 
	/// Variable del diseŃador requerida.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Limpiar los recursos que se estŚn utilizando.
	/// </summary>
	/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region CŚdigo generado por el DiseŃador de componentes

	/// <summary> 
	/// MŚtodo necesario para admitir el DiseŃador - no se puede modificar 
	/// el contenido de este mŚtodo con el editor de cŚdigo.
	/// </summary>
	private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	}

	#endregion

}
}
