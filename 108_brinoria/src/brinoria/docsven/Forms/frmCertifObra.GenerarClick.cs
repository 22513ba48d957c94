/*
 * Runs albarán generation from the certificate form. It checks that the document's _Presuven,
 * _Obra and _Numero are filled, calls the document's _Generar, reports the albarán number with any
 * incidents, and reloads the document afterwards.
 */
using brinoria.formul;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.docsven.Forms
{
  public partial class frmCertifObra : FormBaseDocumento
  {
    private void ewbuttonGenerar_Click(object sender, EventArgs e)
    {
      // Blank or whitespace-only values count as missing, and generation stops before _Generar is
      // called.
      if (string.IsNullOrWhiteSpace(((CertifObra) this.Documento)._Presuven) || string.IsNullOrWhiteSpace(((CertifObra) this.Documento)._Obra))
      {
        this._MessageBox("Todavía no se han cargado los datos del certificado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
        return;
      }
      if (string.IsNullOrWhiteSpace(((CertifObra) this.Documento)._Numero))
      {
        this._MessageBox("Falta el número del certificado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
        return;
      }
      string str = "";
      // _Generar fills str with incident text; when it returns false, no message is shown and
      // nothing is reloaded.
      if (((CertifObra) this.Documento)._Generar(out str))
      {
        if (string.IsNullOrWhiteSpace(str))
        {
          // When wl_factser converts to true, the series letter is prefixed, e.g. letter "A" and
          // number " 125" show as "A-125".
          this._MessageBox("El albarán se ha generado con éxito con el número: " + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) ? this.Documento._Letra + "-" : "") + this.Documento._NumeroAlbaran.Trim(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
        else
        {
          this._MessageBox("Se han producido incidencias al generar el albarán número: " + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) ? this.Documento._Letra + "-" : "") + this.Documento._NumeroAlbaran.Trim() + Environment.NewLine + Environment.NewLine + str, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
        ((CertifObra) this.Documento)._Load();
      }
    }
  }
}
