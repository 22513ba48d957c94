/*
 * Offers a replenishment dialog for the current till when the sales form opens, and on disposal
 * unhooks its event handlers before releasing the button bar and components.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.tpv;
using brinoria.@global;
using brinoria.docsven;

using brinoria.docsven.UserControls;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.articulo;
using CallaBex.S50.Update;
using brinoria.docventatpv;

using CallaBex.S50.WebView;

#endregion

namespace brinoria.perfiles.Forms
{
public partial class frmDocVentaTpv : frmGestionPerfil, interficies.IFormReadOnlyFactura
{
	protected override void _Cargar_Pantallas_Inicio()
	{
            // Requires _lOk, a non-S50 profile, a true wl_normal global, and a loaded document
            // whose number is not blank.
            if (_lOk && !_lPerfilS50 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) && _Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
	    {
		Reposicion oReposicion = new Reposicion() ;
		oReposicion._Fecha = DateTime.Now.Date;
		oReposicion._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) ;
		oReposicion._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
		oReposicion._Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_Any"));
		oReposicion._Operario = EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim() ;
		oReposicion._Arqueo = 0 ;
		// The dialog opens only when no replenishment already exists for today's date, company,
		// till, year and operator.
		if (!oReposicion._Existe_Reposicion()) oReposicion._Show();
	    }
	}

	protected override void Dispose(bool disposing)
	{
    // The flag makes repeated Dispose calls do nothing.
    if (disposed)
        return;

    if (disposing)
    {
        this.Shown -= frmDocVentaTpv_Shown;

        this.KeyUp -= frmDocVentaPed_KeyUp;

        _Cancelar_Eventos_Documento();

        if (_oBotonera != null)
        {
            // The handler is removed before the button bar is disposed, and the field is then set
            // to null.
            _oBotonera._ValorActual_Change_Before -= _oBotonera__ValorActual_Change_Before;
        }

        _oBotonera?.Dispose();
        _oBotonera = null;

        if (components != null)
            components.Dispose();
    }

    disposed = true;
    base.Dispose(disposing);
}

	private void InitializeComponent()
	{
		this.SuspendLayout();
		// 
		// cmbPerfil
		// 
		this.cmbPerfil.Size = new System.Drawing.Size(292, 24);
		// 
		// frmDocVentaTpv
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(1344, 865);
		this.Location = new System.Drawing.Point(0, 0);
		this.Name = "frmDocVentaTpv";
		this.ResumeLayout(false);

	}
}
}
