using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.composer;
using brinoria.composer.Interface;
using brinoria.data_access.data_access35;
using brinoria.cif;
using brinoria.common;
using brinoria.cartas;
using brinoria.impresiones;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Xml.Schema;
using brinoria.docsventa;
using brinoria.actividades;
using brinoria.comandas;
using brinoria.elementos;
using brinoria.cobros_pagos;
using brinoria.contadores;
using brinoria.emails;
using brinoria.base_datos;
using sage.activation;
using brinoria.docs.docs_estandard_lib;
using CallaBex.Onboarding.Interfaces;
using brinoria.ConfigPortal;
using CallaBex.SII.Interfaces;
using CallaBex.ERP.SEPA.Interface;
using CallaBex.SEPA.SepaUtils;
using Sage.XBRL;



namespace brinoria.docscompra
{
   public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
   {

      /// <summary>
      /// Nullable dates: no value means the invoice or posting date has not been set yet.
      /// </summary>
      protected internal System.Nullable<System.DateTime> _dFechaFac;
      protected internal System.Nullable<System.DateTime> _dFecha_Asi;
      /// <summary>
      /// Posting entry reference, paired with the posting date above.
      /// </summary>
      protected internal string _cAsi;

      /// <summary>
      /// Freight flags: whether freight is included in prompt-payment discount and whether its tax
      /// is included.
      /// </summary>
      public bool _Portes_Inc_pp;
      public bool _Portes_Iva_Inc;
      System.Nullable<System.DateTime> _dFechaFacturaCEE;

   }
}
