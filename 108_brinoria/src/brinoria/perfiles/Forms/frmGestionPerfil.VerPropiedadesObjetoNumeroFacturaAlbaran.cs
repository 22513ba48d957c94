using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using FirebirdSql.Data.Services;
using Microsoft.Win32;
using Newtonsoft.Json;
using brinoria.db;
using brinoria.formul;
using CallaBex.S50.ValidationsAttribute;
using Sage.XBRL;
using System;
using System.Timers;
using System.Windows.Forms;
using System.Web.UI;
using CallaBex.Onboarding.Interfaces;
using CallaBex.ERP.SEPA;
using CallaBex.S50.CloudId;
using Sage.AppMirror.Pendo;
using System.Web.Services.Description;
using CallaBex.SII.Interfaces;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : FormBase
	{
		/// <summary>
		/// metodo que dependiendo de la clase recibida y de algunos parametros devolverá un objeto del tipo de propiedades del control 
		/// </summary>
		/// <param name="tcClase">String con la clase que se quiere editar</param>
		/// <returns> Un ObjetoTipo object con las propiedades del control que se ha recibido </returns>
		private object Ver_Propiedades_Objeto_Numero_Factura_Albaran(string tcClase)
		{
			object loResultado = null;

			if (tcClase == "txtFacturaDoc" && _Tipodoc == 1 && _TipoFormulario != brinoria.formul._TiposFormulario.Tactil)
			{
				loResultado = new EWPropiedades_Perfil_txtNumDocVenTabulacion();
			}
			else if (_TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
			{
				loResultado = new EWPropiedades_Perfil_txtNumDocVen_Tactil();
			}
			else
			{
				loResultado = new EWPropiedades_Perfil_txtNumDocVen();
			}

			return loResultado;
		}

	}
}
