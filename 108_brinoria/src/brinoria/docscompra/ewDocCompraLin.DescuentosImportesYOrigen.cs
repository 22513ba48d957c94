/*
 * Exposes a purchase document line's fourth to sixth discount fields, its two amount totals and
 * several reference fields as properties that track changes and notify the owning document. Each
 * discount setter first treats a null stored value as zero. It then snapshots the field and
 * records the old and new values. On a real change it asks ContinuarMaximoLinea whether to go on,
 * recalculates the line amount, runs a per-field extension hook and raises a line event through a
 * dynamic call on _oDocumentoRef. The plainer setters build an ewCampo from the old and new values
 * and raise the event only when it reports a change.
 */
using System;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;

namespace brinoria.docscompra
{
   public partial class DocsCompra
   {
      public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
      {
         public virtual decimal _Dto3
         {
            get
            {
               // A null value is replaced with zero in the field itself, so even a read leaves the
               // field non-null.
               if (_nDto3._NewVal == null)
                  _nDto3._NewVal = 0.0M;
               return Convert.ToDecimal(_nDto3._NewVal);
            }
            set
            {
               if (_nDto3._NewVal == null)
                  _nDto3._NewVal = 0.0M;
               // Cloned before the overwrite, so BeforeChange still holds the previous discount
               // that ContinuarMaximoLinea receives.
               ewCampo BeforeChange = _nDto3._Clonar();
               // Setting both old and new values is what lets _Changed decide whether anything
               // happened; assigning the same value goes no further.
               _nDto3._OldVal = _nDto3._NewVal;
               _nDto3._NewVal = value;
               ewCampo AfterChange = _nDto3._Clonar();
               if (_nDto3._Changed())
               {
                  // A false result returns at once. The new value stays in the field, but
                  // recalculation, the hook and the event are all skipped.
                  if (!ContinuarMaximoLinea("DTO3", BeforeChange, Convert.ToDecimal(_nDto3._NewVal)))
                     return;
                  // The amount is recalculated before the hook and the event, so both see the
                  // updated line amount.
                  _Recalcular_Importe(true);
                  String texto = String.Empty;
                  // The text returned through texto is not used after this call.
                  this.__Gestion_Delegada_Ext_Dto3(value, ref texto);
                  AfterChange._NewVal = _nDto3._NewVal;
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Dto3, this, AfterChange);
               }
            }
         }
         /// <summary>
         /// Follows the same sequence as _Dto3, using the DTO4 key, the Dto4 hook and the Dto4
         /// event identifier.
         /// </summary>
         public virtual decimal _Dto4
         {
            get
            {
               if (_nDto4._NewVal == null)
                  _nDto4._NewVal = 0.0M;
               return Convert.ToDecimal(_nDto4._NewVal);
            }
            set
            {
               if (_nDto4._NewVal == null)
                  _nDto4._NewVal = 0.0M;
               ewCampo BeforeChange = _nDto4._Clonar();
               _nDto4._OldVal = _nDto4._NewVal;
               _nDto4._NewVal = value;
               ewCampo AfterChange = _nDto4._Clonar();
               if (_nDto4._Changed())
               {
                  if (!ContinuarMaximoLinea("DTO4", BeforeChange, Convert.ToDecimal(_nDto4._NewVal)))
                     return;
                  _Recalcular_Importe(true);
                  String texto = String.Empty;
                  this.__Gestion_Delegada_Ext_Dto4(value, ref texto);
                  AfterChange._NewVal = _nDto4._NewVal;
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Dto4, this, AfterChange);
               }
            }
         }
         /// <summary>
         /// Follows the same sequence as _Dto3, using the DTO5 key, the Dto5 hook and the Dto5
         /// event identifier.
         /// </summary>
         public virtual decimal _Dto5
         {
            get
            {
               if (_nDto5._NewVal == null)
                  _nDto5._NewVal = 0.0M;
               return Convert.ToDecimal(_nDto5._NewVal);
            }
            set
            {
               if (_nDto5._NewVal == null)
                  _nDto5._NewVal = 0.0M;
               ewCampo BeforeChange = _nDto5._Clonar();
               _nDto5._OldVal = _nDto5._NewVal;
               _nDto5._NewVal = value;
               ewCampo AfterChange = _nDto5._Clonar();
               if (_nDto5._Changed())
               {
                  if (!ContinuarMaximoLinea("DTO5", BeforeChange, Convert.ToDecimal(_nDto5._NewVal)))
                     return;
                  _Recalcular_Importe(true);
                  String texto = String.Empty;
                  this.__Gestion_Delegada_Ext_Dto5(value, ref texto);
                  AfterChange._NewVal = _nDto5._NewVal;
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Dto5, this, AfterChange);
               }
            }
         }
         /// <summary>
         /// Follows the same sequence as _Dto3, using the DTO6 key, the Dto6 hook and the Dto6
         /// event identifier.
         /// </summary>
         public virtual decimal _Dto6
         {
            get
            {
               if (_nDto6._NewVal == null)
                  _nDto6._NewVal = 0.0M;
               return Convert.ToDecimal(_nDto6._NewVal);
            }
            set
            {
               if (_nDto6._NewVal == null)
                  _nDto6._NewVal = 0.0M;
               ewCampo BeforeChange = _nDto6._Clonar();
               _nDto6._OldVal = _nDto6._NewVal;
               _nDto6._NewVal = value;
               ewCampo AfterChange = _nDto6._Clonar();
               if (_nDto6._Changed())
               {
                  if (!ContinuarMaximoLinea("DTO6", BeforeChange, Convert.ToDecimal(_nDto6._NewVal)))
                     return;
                  _Recalcular_Importe(true);
                  String texto = String.Empty;
                  this.__Gestion_Delegada_Ext_Dto6(value, ref texto);
                  AfterChange._NewVal = _nDto6._NewVal;
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Dto6, this, AfterChange);
               }
            }
         }
         public string _Asi
         {
            get
            {
               return _cAsi;
            }
            set
            {
               // Both sides are trimmed only for the comparison, while the untrimmed value is what
               // gets stored. Changing "A" to "A " therefore fires no event, and a null on either
               // side throws.
               ewCampo BeforeChange = new ewCampo(_cAsi.Trim(), value.Trim());
               _cAsi = value;
               if (BeforeChange._Changed())
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Asi, this, BeforeChange);
            }
         }
         /// <summary>
         /// This property is read-only, and a null amount is stored back as zero on first read.
         /// </summary>
         public decimal _Importe
         {
            get
            {
               if (_nImporte._NewVal == null)
                  _nImporte._NewVal = 0.0M;
               return Convert.ToDecimal(_nImporte._NewVal);
            }
         }
         /// <summary>
         /// Uses the same zero-on-null read as _Importe, applied to the amount in the document
         /// currency.
         /// </summary>
         public decimal _ImporteDivisa
         {
            get
            {
               if (_nImporteDivisa._NewVal == null)
                  _nImporteDivisa._NewVal = 0.0M;
               return Convert.ToDecimal(_nImporteDivisa._NewVal);
            }
         }
         public int _TipoPrec
         {
            get
            {
               return _nTipoPrec;
            }
            set
            {
               // The integers are compared as given, with no normalisation, so any different value
               // raises the TipoPrec event.
               ewCampo BeforeChange = new ewCampo(_nTipoPrec, value);
               _nTipoPrec = value;
               if (BeforeChange._Changed())
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.TipoPrec, this, BeforeChange);
            }
         }
         public string _Escandal
         {
            get
            {
               return _cEscandal;
            }
            set
            {
               // The comparison is trim-insensitive as with _Asi, and a null current or new value
               // throws.
               ewCampo BeforeChange = new ewCampo(_cEscandal.Trim(), value.Trim());
               _cEscandal = value;
               if (BeforeChange._Changed())
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Escandal, this, BeforeChange);
            }
         }
         public int _Doc
         {
            get
            {
               return _nDoc;
            }
            set
            {
               // Raises the Doc event only when the integer actually differs from the stored one.
               ewCampo BeforeChange = new ewCampo(_nDoc, value);
               _nDoc = value;
               if (BeforeChange._Changed())
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Doc, this, BeforeChange);
            }
         }
         public int _Doc_Lin
         {
            get
            {
               return _nDoc_Lin;
            }
            set
            {
               // Raises the Doc_Lin event only when the integer differs from the stored one.
               ewCampo BeforeChange = new ewCampo(_nDoc_Lin, value);
               _nDoc_Lin = value;
               if (BeforeChange._Changed())
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Doc_Lin, this, BeforeChange);
            }
         }
         public string _Doc_Num
         {
            get
            {
               return _cDoc_Num;
            }
            set
            {
               // Leading or trailing spaces alone do not count as a change, although the raw value
               // is still stored.
               ewCampo BeforeChange = new ewCampo(_cDoc_Num.Trim(), value.Trim());
               _cDoc_Num = value;
               if (BeforeChange._Changed())
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Doc_Num, this, BeforeChange);
            }
         }
         public decimal _Doc_Unid
         {
            get
            {
               return _nDoc_Unid;
            }
            set
            {
               // Compares the decimals as given, so, for example, 1.0 to 1.00 depends on how
               // ewCampo compares values.
               ewCampo BeforeChange = new ewCampo(_nDoc_Unid, value);
               _nDoc_Unid = value;
               if (BeforeChange._Changed())
                  ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Doc_Unid, this, BeforeChange);
            }
         }
      }
   }
}
