/*
 * A Windows Forms screen for sales deposit delivery notes, built on a profile-management base
 * form. Every constructor runs one shared setup routine. That routine makes sure a document object
 * exists, points its navigation at a header table left-joined to its detail table for the current
 * company, and loads the profile. If the profile loads, it also sets which item-grid columns the
 * cursor skips, based on global flags. _Init reads the stored setup result, then either creates an
 * automatic new document or loads an existing one from a series-plus-number string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docsven.UserControls;
using brinoria.@global;

namespace brinoria.docsven.Forms
{
/// <summary>
/// Formulario de albaranes de depósito de venta
/// </summary>
public class frmDocVentaDeposito : brinoria.perfiles.Forms.frmGestionPerfil
{
	/// <summary>
	/// Holds the frm_Perfil_Load result from setup; _Init returns false at once while this is
	/// false.
	/// </summary>
	private bool _lOk = false;

	private System.ComponentModel.IContainer components;

	//Constructores

    public frmDocVentaDeposito(): base()
    {
		//Inicializar el componente1.miFormulario
        frmDocVentaDeposito_Constructor();
    }
    public frmDocVentaDeposito(string tcPantalla): base()
    {
		// This constructor alone clears _Mantener_Ejecucion before setup runs.
		this._Mantener_Ejecucion = false;
		//Inicializar el componente1.miFormulario
        frmDocVentaDeposito_Constructor();
    }
    public frmDocVentaDeposito(int tnCodigo): base()
    {
        //Inicializar el componente1.miFormulario
        frmDocVentaDeposito_Constructor(tnCodigo);
    }
    public frmDocVentaDeposito(brinoria.docsven.obveVanDEPOSITO toobveVanDEPOSITO): base()
    {
        // Assigned before setup so the null check there keeps this document instead of creating a
        // new one.
        this._Documento = toobveVanDEPOSITO;
        //Inicializar el componente1.miFormulario
        frmDocVentaDeposito_Constructor();
    }

    private void frmDocVentaDeposito_Constructor(int tnCodigo=0)
    {
		this.InitializeComponent();
		if(this._Documento==null)
		{
			this._Documento=new obveVanDEPOSITO(this);
		}

        this._Documento._Navegacion._Clave = "C.EMPRESA,C.LETRA,C.NUMERO";
		this._Documento._Navegacion._Condicion="C.EMPRESA='"+Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))+"'";
		this._Documento._Navegacion._DataBase="";
		// The join matches company, number and letter, so a header appears once per detail line,
		// and headers without lines still appear once.
		this._Documento._Navegacion._Tabla = brinoria.db.DB.SQLDatabase("GESTION","C_ALBDEP") + " C ";

		this._Documento._Navegacion._Tabla += " LEFT JOIN "+brinoria.db.DB.SQLDatabase("GESTION","D_ALBDEP")+" D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.LETRA=D.LETRA ";

				//Nombre pantalla
		this._lGestion=false;
		// The screen name must be set before frm_Perfil_Load below.
		this._Pantalla="depoven";



		this._lOk = this.frm_Perfil_Load(tnCodigo);

		if (this._lOk)
		{

			//Obtenemos la referencia al control gridarticulos
			brinoria.docsven.UserControls.gridArtDocVenta Control_Grid= Devolver_Control_GridArtDoc();


			if (Control_Grid!=null)
			{
				// Each flag is inverted: when a "wl_para" flag is true, false is passed. The price
				// flag drives four price columns and the discount flag drives six discount
				// columns.
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Unidades,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Precio,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioIVA,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioDivisa,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioDivisaIVA,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto1,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto2,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto3,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto4,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto5,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
				Control_Grid._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto6,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
			}
		}
    }
	//Método encargado de abrir las pantallas al inicio de cada pestaña
	protected override void _Cargar_Pantallas_Inicio()
	{

	}


	/// <summary>
	/// Documento automático: se crea un documento nuevo para la empresa y el cliente recibidos.
	/// </summary>
	/// <param name="taParams">Parámetros de _init(string[] taParams)</param>
	private bool DocumentoAutomatico(object[] taParams)
	{
		string tcEmpresa = "";
		string _tcCliente = "";

		tcEmpresa=Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		// Index 0 holds "AUTOMATIC", index 1 an optional company that overrides the current one,
		// and index 2 an optional client.
		if (taParams.Length>=2 && taParams[1]!=null)
			tcEmpresa = taParams[1].ToString().Trim();

		this._Documento._Empresa=tcEmpresa;
		if(this._Documento._New(tcEmpresa))
		{
		    //cliente inicial
		    if (taParams.Length>=3 && taParams[2]!=null)
				_tcCliente = taParams[2].ToString().Trim();

			// The client stays an empty string when no third parameter is given.
			this._Documento._Cabecera._Cliente = _tcCliente;

			if(!string.IsNullOrWhiteSpace(this._Documento._Numero))    //Si ya viene el numero también es correcto
			{
				// Focus moves to the grid only when the new document already has a number.
				this._PasarFocoGrid("_Init");
			}
		}
		else
		{
			if (!string.IsNullOrWhiteSpace(this._Documento._Mensaje_Error))
				this._MessageBox(this._Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
			// On failure the form closes after showing any error text, and the caller gets false.
			this.Close();

			return false;
		}

		return true;
	}


	public override bool _Init(object[] taParams)
	{
		if(!this._lOk) return false;

		bool lOk = true;
		string _tcEmpresa = "";
		string tcDocu = "";
		string tcFactSerie = "";


		//Solo entra si tiene parámetros





		if (taParams!=null && taParams.Length!=0)
		{
			_tcEmpresa=Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

			// Matched exactly and case-sensitively; any other first value is treated as a document
			// number.
			if(taParams.Length>=1 && taParams[0]!=null && taParams[0].ToString()=="AUTOMATIC")
				return DocumentoAutomatico(taParams);

			// Viene con nº de factura = serie + número || en blanco || null
			if (taParams.Length>=1 && taParams[0]!=null)
			{
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
				{
					// With series enabled, "A 123" gives series "A " and number "       123". "A"
					// alone gives series "A " and a ten-space number, which counts as blank below.
					tcFactSerie = taParams[0].ToString().PadRight(2).Substring(0,2);
					tcDocu = taParams[0].ToString().PadRight(2).Substring(2).Trim().PadLeft(10);
				}
				else
				{
					// Without series, the series is two spaces and the whole trimmed value becomes
					// the number, right-aligned in ten characters.
					tcFactSerie = new string(' ', 2);
					tcDocu = taParams[0].ToString().Trim().PadLeft(10);
				}
			}

			if (taParams.Length>=2 && taParams[1]!=null)
				_tcEmpresa = taParams[1].ToString().Trim();

			// A blank number loads nothing, and the form stays empty. The outcome of _Load does
			// not change the return value.
			if (!string.IsNullOrWhiteSpace(tcDocu))
				this._Documento._Load(_tcEmpresa, tcDocu, tcFactSerie);
		}

		return lOk;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.SuspendLayout();

        this.cmbPerfil.Size = new System.Drawing.Size(292, 24);

		//
		// miFormulario
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize=new System.Drawing.Size(1344, 865);
		this.Location = new System.Drawing.Point(0, 0);
		this.Name = "frmDocVentaDeposito";

		this.ResumeLayout(false);
	}

}
}
