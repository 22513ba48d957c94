/*
 * Extends the inherited header class, as one part of a partial class, with three nullable dates, a
 * string and two public flags, none of them used here.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.objetos;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Xml.Schema;
using CallaBex.Onboarding.Interfaces;
using CallaBex.SII.Interfaces;
using Sage.XBRL;



namespace brinoria.docscompra
{
   public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
   {

      protected internal System.Nullable<System.DateTime> _dFechaFac;
      protected internal System.Nullable<System.DateTime> _dFecha_Asi;
      protected internal string _cAsi;

      public bool _Portes_Inc_pp;
      public bool _Portes_Iva_Inc;
      /// <summary>
      /// Has no access modifier, so it is private and only code in this class can reach it.
      /// </summary>
      System.Nullable<System.DateTime> _dFechaFacturaCEE;

   }
}
