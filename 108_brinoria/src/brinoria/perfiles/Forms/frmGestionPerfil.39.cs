using EntityLayer;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;
using FirebirdSql.Data.Services;
using LogicLayer;
using Microsoft.Win32;
using Newtonsoft.Json;
using sage.Actualizar;
using brinoria.correo_electronico.Interfaces;
using brinoria.db;
using brinoria.designer.Generator.Csharp;
using brinoria.declaraciones;
using brinoria.documentos;
using brinoria.documentos_visual_base;
using brinoria.entity;
using brinoria.ES.Generic.Models;
using brinoria.envioexcepcionesaweb;
using brinoria.facturacion_electronica_B2B;
using brinoria.fiscalizacion;
using brinoria.fiscalizacion_batch.Factory;
using brinoria.formul;
using brinoria.general_contabilidad._transferencias.Integracion;
using brinoria.Generico.Forms.Fichas.Bases;
using brinoria.gestoOT;
using brinoria.Interfaces.ViewModels.BasesIntegracionesViews;
using brinoria.loterias;
using brinoria.mantenimiento.perfiles.Forms.Util;
using brinoria.oficina_virtual;
using brinoria.oficina_virtual_siiclientes;
using brinoria.oficinavirtualcobroelectronico;
using brinoria.oficinavirtualentregaselectronicas;
using brinoria.oficinavirtualofertasanticipadasexpress;
using brinoria.oficinavirtualofertasanticipadasexpress.Factory;
using brinoria.oficinavirtualremesase19.Helpers;
using brinoria.oficinavirtualsignerwold.Models;
using brinoria.onboarding;
using brinoria.onboarding.Empresa;
using brinoria.onboarding.forms;
using brinoria.onboarding.Forms.Panels.B2B;
using brinoria.onboarding.Forms.UserControls;
using brinoria.onboarding.Helpers;
using brinoria.onboarding.Interface;
using brinoria.onboarding.Interfaces;
using brinoria.onboarding.presentationlayer;
using brinoria.onboardingsage.business;
using brinoria.onboardingsage.business.CloudServices;
using brinoria.perfiles.Forms.Util;
using brinoria.presentacion;
using brinoria.presentacion_eretadatos;
using brinoria.presentacion_modelo_tributario_182;
using brinoria.presentacion_modelo_tributario_347;
using brinoria.presentacion_modelo_tributario_349;
using brinoria.presentacion_modelo_tributario_393;
using brinoria.presentacion_perfiles_contables;
using brinoria.presentaciontiendaonline;
using brinoria.presentationlayer.general_contabilidad;
using brinoria.presentationlayer.general_contabilidad._transferencias.Integracion;
using brinoria.presentationlayer.renderers;
using brinoria.recargo_de_equivalencia;
using brinoria.redsys;
using brinoria.redsys.MVVM.Views;
using brinoria.referenciacatastral;
using brinoria.rutinas;
using brinoria.Tablet.AsistenteConfiguracionEmpresa.Controls.Enums;
using brinoria.Taquilla.Common.Helpers;
using brinoria.taxcatalogo;
using brinoria.ventadiaria;
using brinoria.ventasalmacen;
using brinoria.ventasalmacen._complementos;
using brinoria.ventatraspantalladeventaal;
using brinoria.vfptosqlsage50.factura_electronica;
using brinoria.wacom.Factory;
using brinoria.wacom.Observer;
using brinoria.wacom.Service.Events;
using brinoria.wacom.Service.StylusEventsArgs;
using brinoria.wacom.Util.Constant;
using brinoria.wacom.Util.ExtendedClass;
using brinoria.wacom.Util.File_Management;
using brinoria.wacom.Util.JSon;
using brinoria.wacom.Util.Ocr;
using brinoria.wacom.Util.Trade;
using brinoria.wacom.Util.Wintab;
using sage.pelbedex.designer.Generator.Csharp;
using CallaBex.Controls.Controls.UITypeEditors;
using CallaBex.Controls.Entidades;
using CallaBex.Controls.Entidades.Chart;
using CallaBex.Controls.Entidades.Grid;
using CallaBex.Graficos;
using CallaBex.Perfiles;
using CallaBex.S50.ValidationsAttribute;
using CallaBex.SageGenerica.Model.DictionarySage50ModelEnums;
using CallaBex.SageGenerica.ModelActiveNodesHelper;
using CallaBex.SageGenerica.ModelActiveNodesHelper.UpdateParallel;
using CallaBex.SageGenerica.ModelActiveNodesHelper.UpdateParallel.Views;
using CallaBex.SageGenerica.ModelActiveNodesHelper.Windows;
using CallaBex.SageGenerica.ModelCondicionesHelper;
using CallaBex.SageGenerica.ModelCondicionesHelper.Session;
using CallaBex.SageGenerica.ModelCondicionesHelper.UpdateParallel;
using CallaBex.SageGenerica.ModelCondicionesHelper.UpdateParallel.Views;
using CallaBex.SageGenerica.ModelCondicionesHelper.Windows;
using sage.facturacion_electronica.Enumerados;
using sage.facturacion_electronica.FaceB2BHelper;
using sage.facturacion_electronica.State;
using sage.ifacturacion;
using sage.visorpdf.forms;
using sage.visorpdf.forms._constantes;
using sage.visorpdf.forms._enumeradores;
using Sage.XBRL;
using Sage.XBRL.Views.Interface;
using Sage.XBRLGenerator.Comun;
using sage.xpress;
using sage.xpress.excepciones;
using sage.xpress.helper;
using sage.xpress.libreria.generalclasses.utilidades;
using sage.xpress.variables;
using sage.xpress.xpressInterrupcionSesionesAutomaticas_Helper;
using sage.xpress.xpressInterrupcionSesionesAutomaticas_Models;
using SageSchemiaClientes_AEAT_16._2._0;
using callaBex.GestionBD.DataHelper;
using System;
using System.Timers;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using brinoria.perfiles.Forms.Dtos;
using CallaBex.ERP.SEPA.Interface.Models;
using brinoria.Ecommerce.ViewModel;
using CallaBex.S50.WebView.Wrapper.Handler;
using System.Web.UI;
using CallaBex.Onboarding.Interfaces;
using CallaBex.ERP.ETR.InterfazDatosGenerales;
using brinoria.backup_cloud;
using Telerik.WinControls.Data;
using brinoria.oficinavirtualofertasanticipadasexpress.Enums;
using sage.uRests;
using CallaBex.ERP.SEPA;
using CallaBex.Perfiles.Datos;
using CallaBex.S50.CloudId;
using Sage.AppMirror.Pendo;
using Sage.FileDialog.CloudFileDialog;
using Sage.FileDialog.CloudFileDialog.Model;
using brinoria.tablet.ObraPublica.Controlers;
using brinoria.tablet.ObraPublica.Enums;
using brinoria.tablet.ObraPublica.Models;
using System.Web.Services.Description;
using CallaBex.SII.Interfaces;
using CallaBex.InSync.Perfiles;
using brinoria.contactos.Factory;
using brinoria.facturasbizkaia.Models;
using brinoria.ES.Generic.Managers;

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
