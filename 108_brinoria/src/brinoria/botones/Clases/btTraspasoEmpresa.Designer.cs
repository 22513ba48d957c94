using System;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
	public class btTraspasoEmpresa : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
	{
		private object _oDocumento;
		private System.ComponentModel.IContainer components;
		public dynamic _Documento
		{
			get
			{
				return _oDocumento;
			}
			set
			{
				_oDocumento = value;
			}
		}

		public btTraspasoEmpresa()
		{
			InitializeComponent();
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		private void btTraspasoEmpresa_Click(object sender, System.EventArgs e)
		{
			if (_Documento == null) {
				return;
			} else if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente)) {
				_Documento._MessageBox("Para acceder a esta opción es necesario tener un documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			} else if (_Documento._Documento_Vacio()) {
				_Documento._MessageBox("Para acceder a esta opción es necesario que el documento contenga líneas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			} else if (_Documento._loEnUso._EnUso) {
				_Documento._MessageBox("No se puede traspasar el albarán a otra empresa porque está en uso por el usuario " + _Documento._loEnUso._NombreUsuarioEnUso + " en el terminal " + _Documento._loEnUso._NombreTerminalEnUso + "." + Environment.NewLine + "Indica al usuario " + _Documento._loEnUso._NombreUsuarioEnUso + " que debe salir del albarán para poder realizar el traspaso." + Environment.NewLine + Environment.NewLine + "En el caso que no haya ningún usuario usando el albarán reinicia Sage 50 en todos los terminales en los que esté abierto para desbloquear el albarán y poder realizar el traspaso.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			} else if (_Documento._Solo_Lectura) {
				_Documento._MessageBox("El documento en el que se encuentra situado es de solo lectura." + Environment.NewLine + Environment.NewLine + "Denegado el acceso a la opción de traspaso de documentos entre empresas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			} else if (_Documento._Es_Valido()) {
				_Documento._Save();
				string sEmpresa = _Documento._Empresa;
				string sLetra = _Documento._Letra.PadRight(2);
				string sNumero = _Documento._Numero.PadRight(10);
				int lnAbrirEn = (int)brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);
				if (lnAbrirEn == 0 || lnAbrirEn == 1) {
					brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("TRASALB", new object[] {
						sNumero,
						sLetra
					});
					_Documento._DescargarDatos();
					_Documento._Load(sEmpresa, sNumero, sLetra);
					return;
				}
				if (lnAbrirEn != 2)
					return;

				var vfrmTraspasarAlbEmp = new brinoria.formul.Forms.frmTraspasarAlbEmp();
				vfrmTraspasarAlbEmp._LoadDocVenta(_Documento._Letra + _Documento._Numero, FindForm());
				vfrmTraspasarAlbEmp._ShowDialog();
				if (vfrmTraspasarAlbEmp.DialogResult == DialogResult.OK) {
					_Documento._DescargarDatos();
					_Documento._Load(sEmpresa, sNumero, sLetra);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
		    this.SuspendLayout();
		    // 
		    // btTraspasoEmpresa
		    // 
		    this.Text = "Traspaso entre empresas";
		    this.Image = global::brinoria.images.Properties.Resources.transfer_tickets;
		    this.Click += new System.EventHandler(this.btTraspasoEmpresa_Click);
		    this.ResumeLayout(false);

		}
	}
}
