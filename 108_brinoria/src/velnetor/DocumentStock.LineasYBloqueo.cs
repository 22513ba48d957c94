/*
 * Prints stock documents, defines the report's line columns, manages the numbered line list and
 * builds the record filter and lock key for this generic document class. Lines live in
 * _DocumentLineas, each carrying its own number in _Linea, while _nLinMax holds the highest number
 * handed out by appending. Adding and deleting lines run addon hooks before and after the change,
 * and a delete hook can cancel the delete. Locking goes through _loEnUso with the key from
 * _Obtener_Clave_Documento, which is empty here, so no lock changes unless a derived class returns
 * a key.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.articulo;
using brinoria.interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using velnetor.Clases;

namespace velnetor
{
    public partial class DocumentStock<_TipoDocumentLinea> : ewMante, IDocumentoBase, IMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocument<_TipoDocumentLinea>, IGestionDocumental, IProgresoObservable<ProgresoProceso>, IProgresoObserver<ProgresoProceso> where _TipoDocumentLinea : IDocStockLinea
    {

        #region Métodos generales de los Documentos


        /// <summary>
        /// Runs the print dialog for the current _DocPrint. When printing succeeds and export was
        /// chosen, it checks that the output file exists and then asks whether to open it.
        /// </summary>
        public virtual void _Print()
        {
            DocPrintDocumentStock lrDocPrint;

            lrDocPrint = (DocPrintDocumentStock)_DocPrint;
            if (_Show_Print(1))
            {
                if (lrDocPrint._Print())
                {
                    if (lrDocPrint._Exportar == true)
                    {
                        // Checking first lets the user see a message about a missing file instead
                        // of the open step failing on a path that is not there.
                        if (!FUNCTIONS._Existe_Fichero(lrDocPrint._Ruta_Fichero, 30))
                        {
                            FUNCTIONS._MessageBox("No se ha encontrado el documento " + lrDocPrint._Ruta_Fichero + ".", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                        }
                        else
                        {
                            if (FUNCTIONS._MessageBox("¿ Desea ver el documento " + lrDocPrint._Ruta_Fichero + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true) == DialogResult.Yes)
                            {
                                // Opens the exported file with whatever application the system
                                // associates with its type.
                                System.Diagnostics.Process.Start(lrDocPrint._Ruta_Fichero);
                            }
                        }
                    }
                }

                // Reached only when the print dialog was shown, whether or not printing succeeded;
                // otherwise _DocPrint keeps its value.
                _DocPrint = null;
            }
        }
        /// <summary>
        /// Adds the report line columns to the given table, so the table must not already hold
        /// columns with these names. Each numeric column carries its display mask in the "Mascara"
        /// extended property. The talla/color, cajas and peso columns appear only when their flags
        /// are set.
        /// </summary>
        public virtual void _Report_CreateColumns(ref System.Data.DataTable tdtLineas)
        {
            string lcColumAux1;
            string lcColumAux2;

            // With both wl_torbetro and wl_cajas set, the boxes column is captioned as a grouping
            // number. Otherwise the configured boxes caption is used, falling back to "Cajas".
            lcColumAux1 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim();
            // Unlike the boxes caption, no default is passed here.
            lcColumAux2 = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

            tdtLineas.Columns.Add("codigo", typeof(System.String));
            tdtLineas.Columns.Add("descripcion", typeof(System.String));
            tdtLineas.Columns.Add("unidades", typeof(decimal));
            tdtLineas.Columns["unidades"].Caption = lcColumAux2;
            tdtLineas.Columns["unidades"].ExtendedProperties.Add("Mascara", _oMascaraUnidades._Mascara_Net);

            tdtLineas.Columns.Add("valoracion", typeof(decimal));
            tdtLineas.Columns["valoracion"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);

            if (_llColor)
            {
                tdtLineas.Columns.Add("talla", typeof(System.String));
                tdtLineas.Columns.Add("color", typeof(System.String));
            }

            if (_llCajas)
            {
                tdtLineas.Columns.Add("cajas", typeof(decimal));
                tdtLineas.Columns["cajas"].Caption = lcColumAux1;
                tdtLineas.Columns["cajas"].ExtendedProperties.Add("Mascara", _oMascaraCajas._Mascara_Net);
            }

            if (_llPeso)
            {
                tdtLineas.Columns.Add("peso", typeof(decimal));
                tdtLineas.Columns["peso"].ExtendedProperties.Add("Mascara", _oMascaraPeso._Mascara_Net);
            }
            // linia is added last, so its position depends on the flags. With none set it is
            // column 4, after codigo, descripcion, unidades and valoracion. With colour, boxes and
            // weight all on it is column 8.
            tdtLineas.Columns.Add("linia", typeof(Int32));
        }

        /// <summary>
        /// Empty here. A derived class can override it to fill extra report columns of a row from a
        /// stock line.
        /// </summary>
        public virtual void _Report_FillExtraLine(ref System.Data.DataRow tdrLinea, brinoria.interficies.IDocStockLinea toLinea) { }
        #endregion


        #region Lineas


        /// <summary>
        /// Creates a line, numbers it tnInserLinea and inserts it at the list index returned by
        /// Buscar_Indice_DocVentaLin. Unlike _AddLinea, it skips the read-only check, the addon
        /// hooks and the renumbering of later lines.
        /// </summary>
        public virtual _TipoDocumentLinea _InsertLinea(int tnInserLinea)
        {
            Int32 lnPos = 0;
            var lrArticulo = new Articulo();
            // The line type needs a public constructor that takes the document, or CreateInstance
            // throws.
            var lrDocumentLinea = Activator.CreateInstance(typeof(_TipoDocumentLinea), this);

            lnPos = Buscar_Indice_DocVentaLin(tnInserLinea, true);
            ((_TipoDocumentLinea)lrDocumentLinea)._Linea = tnInserLinea;

            _DocumentLineas.Insert(lnPos, (_TipoDocumentLinea)lrDocumentLinea);

            return (_TipoDocumentLinea)lrDocumentLinea;
        }
        #endregion

        #region Metodos Control de lectura/lectura
        /// <summary>
        /// Filters on company, warehouse and the date part of _Fecha, so _Fecha must hold a value
        /// before this is called.
        /// </summary>
        protected override string _Where()
        {
            return " Where empresa = " + DB.SQLString(_Empresa) + " AND almacen = " + DB.SQLString(_Almacen) + " AND fecha = " + DB.SQLString(_Fecha.Value.Date);
        }
        #endregion


        #region Control de Lineas



        /// <summary>
        /// tnIndex is a position in the list, not a line number. Any exception, such as an index
        /// outside the list, is caught, and the method returns false with the message left in
        /// _Mensaje_Error.
        /// </summary>
        public virtual bool _DeleteLinea(int tnIndex)
        {
            bool llReturn = false;

            try
            {
                _TipoDocumentLinea lrDocumentReg = _DocumentLineas[tnIndex];
                if (lrDocumentReg != null)
                {
                    llReturn = _DeleteLinea(lrDocumentReg);
                }
            }
            catch (System.Exception ex)
            {
                llReturn = false;
                _Mensaje_Error = ex.Message;
            }
            return llReturn;
        }
        /// <summary>
        /// The Before hook can cancel by returning false. The line's own _Delete must succeed
        /// before the line leaves the list. The After hook runs even when deletion failed, and true
        /// means the line was removed.
        /// </summary>
        public virtual bool _DeleteLinea(_TipoDocumentLinea toLinea)
        {
            bool llReturn;
            if (this._Addons_Delete_Linea(TipoExecute.Before, toLinea) == false)
                return false;

            llReturn = false;

            if (toLinea != null)
            {
                if (toLinea._Delete())
                {
                    llReturn = _DocumentLineas.Remove(toLinea);
                }
            }
            this._Addons_Delete_Linea(TipoExecute.After, toLinea);
            return llReturn;
        }

        /// <summary>
        /// With the default -1, the line number becomes _nLinMax + 1 and _nLinMax is raised to
        /// match. For example, with _nLinMax 5 the line gets 6 and _nLinMax becomes 6. Since the
        /// number then equals _nLinMax, the overload takes its append branch.
        /// </summary>
        public virtual _TipoDocumentLinea _AddLinea(int tnInsertLinea = -1)
        {
            if (tnInsertLinea == -1)
            {
                _nLinMax += 1;
                tnInsertLinea = _nLinMax;
            }
            var lrAlbaranLinea = Activator.CreateInstance(typeof(_TipoDocumentLinea), this);
            return _AddLinea((_TipoDocumentLinea)lrAlbaranLinea, tnInsertLinea);
        }
        /// <summary>
        /// In read-only mode, the line is returned unadded and no hooks run. The Before hook's
        /// result is ignored here. A number of -1 or equal to _nLinMax appends; any other number
        /// inserts the line at that number.
        /// </summary>
        public virtual _TipoDocumentLinea _AddLinea(_TipoDocumentLinea toDocLinea, int tnInserLinea = -1)
        {
            int lnPos = 0;
            if (this._Solo_Lectura == true)
                return toDocLinea;

            this._Addons_AddLinea(TipoExecute.Before, toDocLinea);

            if (tnInserLinea == -1 || (tnInserLinea != -1) && tnInserLinea == _nLinMax)
            {
                int lnIndexLast;
                _TipoDocumentLinea lrLineaLast = default(_TipoDocumentLinea);
                lnIndexLast = _DocumentLineas.Count - 1;
                if (lnIndexLast >= 0)
                    lrLineaLast = _DocumentLineas[lnIndexLast];

                // A trailing line with no article code and no name is replaced by the new line,
                // which takes over its number, so the list does not grow.
                if (lnIndexLast >= 0 && string.IsNullOrWhiteSpace(lrLineaLast._Articulo) && string.IsNullOrWhiteSpace(lrLineaLast._NombreArticulo))
                {
                    ((IDocumentLinea)toDocLinea)._Linea = ((IDocumentLinea)lrLineaLast)._Linea;
                    _DocumentLineas[lnIndexLast] = toDocLinea;
                }
                else
                {
                    // When the number equals _nLinMax, it is used as given and _nLinMax stays
                    // unchanged.
                    if (tnInserLinea == -1)
                    {
                        _nLinMax += 1;
                        ((IDocumentLinea)toDocLinea)._Linea = _nLinMax;
                    }
                    else
                    {
                        ((IDocumentLinea)toDocLinea)._Linea = tnInserLinea;
                    }
                    _DocumentLineas.Add(toDocLinea);

                }
            }
            else
            {
                // Renumbering happens only when the number is already taken; otherwise the line
                // keeps its number and fills the gap.
                if (_FindLinea(tnInserLinea) != null)
                {
                    // Walks from the end toward the start, adding one to each line's number. It
                    // stops at the first line numbered below tnInserLinea met from the end, so
                    // only the tail is shifted. Example: lines 1,2,3 and insert at 2 gives 1,3,4
                    // when the lines are in ascending order.
                    for (int i = (_DocumentLineas.Count - 1); i >= 0; i += -1)
                    {
                        _TipoDocumentLinea lrLinea = _DocumentLineas[i];
                        if (lrLinea._Linea < tnInserLinea)
                        {
                            break;
                        }
                        lrLinea._Linea += 1;
                    }
                }

                lnPos = _DocumentLineas.Count;
                foreach (_TipoDocumentLinea lrLinea2 in _DocumentLineas)
                {
                    if (lrLinea2._Linea >= tnInserLinea)
                    {
                        lnPos = this._DocumentLineas.IndexOf(lrLinea2);
                        break;
                    }
                }

                // With no line at or above tnInserLinea the position is the end of the list, so
                // the line is appended; otherwise it goes before the first such line.
                if (lnPos >= 0)
                {
                    ((IDocumentLinea)toDocLinea)._Linea = tnInserLinea;
                    _DocumentLineas.Insert(lnPos, toDocLinea);
                }
            }
            this._Addons_AddLinea(TipoExecute.After, toDocLinea);
            return toDocLinea;
        }

        /// <summary>
        /// Returns the first line with the given number, or the type's default when none matches.
        /// _AddLinea uses this to decide whether later lines need renumbering.
        /// </summary>
        public _TipoDocumentLinea _FindLinea(int tnLinea)
        {
            var toDocLinea = Activator.CreateInstance(typeof(_TipoDocumentLinea), this);
            return _DocumentLineas.ToList().Find(lnLinea => lnLinea._Linea == tnLinea);
        }
        #endregion

        #region Control de BloqueosLineas

        /// <summary>
        /// Returns an empty key in this class. Overrides supply the document key that the locking
        /// methods use.
        /// </summary>
        public virtual string _Obtener_Clave_Documento()
        {
            return "";
        }

        /// <summary>
        /// Sets the key and table on _loEnUso without changing any lock.
        /// </summary>
        public virtual void _Comprovar_KeyCopy()
        {
            _loEnUso._Clave = _Obtener_Clave_Documento();
            _loEnUso._Tipo = _Tabla;
        }

        /// <summary>
        /// Acts only when the key is not empty. It passes _lcKeyCopy when locking and an empty
        /// string when unlocking.
        /// </summary>
        public virtual void _Bloquear_Documento(bool tlBloqueo)
        {
            var lcClave = _Obtener_Clave_Documento();
            if (!string.IsNullOrEmpty(lcClave))
            {
                _loEnUso._Clave = lcClave;
                _loEnUso._Tipo = _Tabla;
                _loEnUso._CambiarBloqueo(tlBloqueo, false, tlBloqueo ? _lcKeyCopy : string.Empty);
            }
        }
        #endregion

    }
}
