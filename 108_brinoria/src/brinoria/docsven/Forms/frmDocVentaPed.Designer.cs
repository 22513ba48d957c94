using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Script.Serialization;

using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.perfiles.Forms;
using brinoria.docsven;
using brinoria.docsven.UserControls;


namespace brinoria.docsven.Forms
{
	public class frmDocVentaPed : frmGestionPerfil
	{
		private bool _lOk;

		private System.ComponentModel.IContainer components;
		
		private bool _DtesVisibles = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_descuentpv"));
		

#region "Constructores"


		public frmDocVentaPed() 
		{
			FrmDocVentaPed_Constructor();
		}
		
		public frmDocVentaPed(string tcPantalla)
		{
			_Mantener_Ejecucion = false;

			FrmDocVentaPed_Constructor();
		}

		public frmDocVentaPed(obveVanPED toobveVanPED)
		{
			_Documento = toobveVanPED;  
			
			FrmDocVentaPed_Constructor();
		}

		public frmDocVentaPed(Int32 tnCodigo)
		{
			FrmDocVentaPed_Constructor(tnCodigo);
		}


		private void FrmDocVentaPed_Constructor(Int32 tnCodigo = 0)
		{
			InitializeComponent();

			if (_Documento == null)
			{
				_Documento = new obveVanPED(this);
			}

			_Documento._Navegacion._Clave      = "C.EMPRESA,C.LETRA,C.NUMERO";
			_Documento._Navegacion._Condicion  = "C.EMPRESA='" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''") + "'";
			_Documento._Navegacion._DataBase   = "";
			_Documento._Navegacion._Tabla      = DB.SQLDatabase("GESTION","C_PEDIVE") + " C ";
							
			_Documento._Navegacion._Tabla += " LEFT JOIN " + DB.SQLDatabase("GESTION","D_PEDIVE") + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.LETRA=D.LETRA ";

			Dictionary<string, object> loWhere = new Dictionary<string, object>();

			if (!(_Documento._Numero == null || String.IsNullOrWhiteSpace(_Documento._Numero)))
			{
				loWhere.Add("C.EMPRESA", _Documento._Empresa);
				loWhere.Add("C.LETRA",   _Documento._Letra);
				loWhere.Add("C.NUMERO",  _Documento._Numero);
			}
			else
			{
				loWhere.Add("C.EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
				loWhere.Add("C.LETRA"  , EW_GLOBAL._Empresa._Letra_Defecto());
				loWhere.Add("C.NUMERO" , "");
			}
			
			_Documento._Navegacion._GoTo(loWhere, true);
			
			_lGestion   = false;
			_Pantalla = "pediven";
			
			
			
			this._lOk = this.frm_Perfil_Load(tnCodigo);

            if (_DtesVisibles==false && _lPerfilS50) _DtesVisibles=true; //En el caso de sage50 siempre mostramos los descuentos

			if (_lOk)
			{
				var loGridArtDoc = (gridArtDocVenta)Devolver_Control_GridArtDoc();
				if (loGridArtDoc != null)
				{
                 
      
					// No quiero que obligue a insertar/modificar cantidad
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Unidades    ,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad")));
					// No quiero que obligue a insertar/modificar precio
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Precio      , !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioIVA   , !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioDivisa, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioDivisaIVA, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
					// Ni los descuentos
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto1         ,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto2         ,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto3         ,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto4         ,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto5         ,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
					loGridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto6         ,!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));

                    _Mostra_Dtes();
				}

				((obveVanPED)_Documento)._Event_Camps_Cab_Ped_Change += _Events_DocVen__Event_Camps_Cab_Ped_Change;
				((obveVanPED)_Documento)._Event_Camps_Lin_Ped_Change += _Events_DocVen__Event_Camps_Lin_Ped_Change;
				((obveVanPED)_Documento)._Event_Camps_Pie_Ped_Change += _Events_DocVen__Event_Camps_Pie_Ped_Change;

                if (!_lPerfilS50) this.KeyUp += new KeyEventHandler(this.frmDocVentaPed_KeyUp);
                this.KeyPreview = true;
                
            }
		}



		protected override void CancelarSuscripcion_Eventos()
		{
			((obveVanPED)_Documento)._Event_Camps_Cab_Ped_Change -= _Events_DocVen__Event_Camps_Cab_Ped_Change;
			((obveVanPED)_Documento)._Event_Camps_Lin_Ped_Change -= _Events_DocVen__Event_Camps_Lin_Ped_Change;
			((obveVanPED)_Documento)._Event_Camps_Pie_Ped_Change -= _Events_DocVen__Event_Camps_Pie_Ped_Change;

			base.CancelarSuscripcion_Eventos();
		}


        private void frmDocVentaPed_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F6)
            {
                _DtesVisibles = !_DtesVisibles;
                _Mostra_Dtes();
            }
        }

        private void _Mostra_Dtes()
        {
            var loGridArtDoc = (gridArtDocVenta)Devolver_Control_GridArtDoc();

            //Mostrar los descuentos

            short tnValBDtos = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_valbdtos"));
            if (tnValBDtos > 0) loGridArtDoc._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto1, _DtesVisibles && loGridArtDoc._Mostrar_Dto1);
            if (tnValBDtos > 1) loGridArtDoc._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto2, _DtesVisibles && loGridArtDoc._Mostrar_Dto2);
            if (tnValBDtos > 2) loGridArtDoc._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto3, _DtesVisibles && loGridArtDoc._Mostrar_Dto3);
            if (tnValBDtos > 3) loGridArtDoc._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto4, _DtesVisibles && loGridArtDoc._Mostrar_Dto4);
            if (tnValBDtos > 4) loGridArtDoc._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto5, _DtesVisibles && loGridArtDoc._Mostrar_Dto5);
            if (tnValBDtos > 5) loGridArtDoc._Visible(gridArtDocVenta.NomColsArtDocVenta.Dto6, _DtesVisibles && loGridArtDoc._Mostrar_Dto6); 


            
        }
		
		void _Events_DocVen__Event_Camps_Cab_Ped_Change(CampsDocVentaCab teCampo, ewCampo toewCampo)
		{
			if (teCampo == CampsDocVentaCab.EntregaPedido)
			{
				string lcContenedorFechaEntrega = "txtFechaEntrega";
				Control[] laControlEncontrado = this.Controls.Find(lcContenedorFechaEntrega, true);
				if (laControlEncontrado.Length > 0)
				{
					((txtFechaEntrega)laControlEncontrado[0])._Refresh();
				}
			}
		}

		void _Events_DocVen__Event_Camps_Lin_Ped_Change(CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo)
		{
		}

		void _Events_DocVen__Event_Camps_Pie_Ped_Change(CampsDocVentaPie teCampo, ewCampo toewCampo)
		{
		}

        private Boolean DocumentoAutomatico(object[] taParams)
        {
            string lcEmpresa = "";
            string lcCliente = "";


            lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Documento._Empresa = lcEmpresa;
            if (_Documento._New(lcEmpresa))
            {

                if (taParams.Length >= 2 && taParams[1] != null)
                {
                    lcCliente = taParams[1].ToString().Trim();
                }

                

                _Documento._Cabecera._Cliente = lcCliente;

                if(!string.IsNullOrWhiteSpace(_Documento._Numero))
                    _PasarFocoGrid("_Init");


            }
            else
            {
                if (!string.IsNullOrWhiteSpace(_Documento._Mensaje_Error))
                {
                    this._MessageBox(_Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                this.Close();

                return false;   
            }

            return (true);
        }

		public override bool _Init(params object[] taParams)
		{
			bool   lbRetorno=false;
			string lcEmpresa = "", lcNumero = "", lcSerie = "";

            if (this._lOk == false)
            {
                return false;
            }

            lbRetorno = true;
			

			if (taParams != null && taParams.Length != 0)
			{
				lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                if (taParams.Length >= 1 && taParams[0].ToString() == "AUTOMATIC")
                {
                    return (DocumentoAutomatico(taParams));
                }

				if (taParams.Length >= 1 && taParams[0] != null)
				{

                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) == true && taParams[0].ToString().Length >= 2)
                    {
                        lcSerie = taParams[0].ToString().Substring(0, 2);
                        lcNumero = taParams[0].ToString().Substring(2).Trim().PadLeft(10);
                    }
                    else
					{
						lcSerie = new string(' ', 2);
						lcNumero = taParams[0].ToString().Trim().PadLeft(10);
					}
				}

				if (!(lcNumero == null || String.IsNullOrWhiteSpace(lcNumero)))
				{
				  this._Documento._Load(lcEmpresa, lcNumero, lcSerie);
				}

			}
			
			return lbRetorno;
		}

		protected override void _Cargar_Pantallas_Inicio()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// cmbPerfil
			// 
			this.cmbPerfil.Size = new System.Drawing.Size(292, 24);
			// 
			// frmDocVentaPed
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1344, 865);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "frmDocVentaPed";
			this.ResumeLayout(false);

		}

		#endregion
	

		#endregion


	}
}
