#pragma warning disable

using brinoria;
using brinoria.functions;
using brinoria.estandar.Clases;
using brinoria.objetos.UserControls;
using brinoria.saw;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.@static.customers;
using brinoria.objetos.EWControles;
using Sage.CA.SBS.ERP.Sage50.SalesOrder;
using brinoria.formul.Abstract;
using brinoria.filtro;
using Sage.CA.SBS.ERP.Sage50.Banks;
using Sage.CA.SBS.ERP.Sage50.ExtensionsT;
using Sage.CA.SBS.ERP.Sage50.General;
using Sage.CA.SBS.ERP.Sage50.Customers;
using Sage.CA.SBS.ERP.Sage50.Articles;
using brinoria.@global.DependencyInjection;
using brinoria.utils;
using System;
using System.Windows.Forms;
using brinoria.articulo.Clases;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Negocio.Clases;
using brinoria.formul.ds;
using brinoria.formul.helpers;
using ew.bd.db;
using Sage.CA.SBS.ERP.Sage50.Enumerations;
using Sage.CA.SBS.ERP.Sage50.Quotations;
using Sage.CA.SBS.ERP.Sage50.Supports;
using Sage.CA.SBS.ERP.Sage50.Suppliers;
using Sage.CA.SBS.ERP.Sage50.PurchaseInvoice;
using brinoria.articulo.Forms;
using brinoria.articulo.Enumerados;

namespace gardenix.offline.Visual.Forms
{
  public partial class ExtensionFrmFactorPuntos : IDisposable
  {
  }
}
