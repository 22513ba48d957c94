/*
 * Adds a zero-stock line to the current stock document for every article it does not yet include,
 * after two yes/no questions to the user. It also builds a warning saying that an article works
 * without series or lots. _Add_Articulos0 saves the document and gets the missing articles from
 * _Obtener_Articulos_No_Incluidos. It then removes blank lines, appends one numbered line per
 * article and saves again through _SaveNew. Progress observers get two separate
 * OnStart…OnCompleted runs: one while articles are looked up, one while lines are created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.usuario;

using Type = System.Type;
using System.Runtime.Serialization.Formatters.Binary;
using brinoria.global;

using brinoria.reports;

namespace velnetor
{
    public partial class DocumentStock<_TipoDocumentLinea> : ewMante, IDocumentoBase, IMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocument<_TipoDocumentLinea>, IGestionDocumental, IProgresoObservable<ProgresoProceso>, IProgresoObserver<ProgresoProceso>
        where _TipoDocumentLinea : IDocStockLinea
    {
        #region IDocument<_TipoDocumentLinea> MEMBERS
        public virtual void _Add_Articulos0()
        {
            int lnCuentaMenos0 = 0;
            int lnNumLine = 0;
            string lcAviso = "¿ Desea añadir todos los artículos no incluidos e inicializar su stock a 0 unidades ?";
            if (_llSeries && !EsUnDocumentoDeStockInicial())
                lcAviso += Environment.NewLine + Environment.NewLine + "Nota: Los artículos que trabajan con series han de ser regularizados de forma manual, no se incluyen en esta operación."; // avisa de que los artículos con series no se incluyen
            // Button2 is the default, so pressing Enter answers No and leaves the document
            // untouched.
            DialogResult ldrDecision = this._MessageBoxDoc(lcAviso, this._TituloMantenimiento, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (ldrDecision == DialogResult.No) return;

            DataTable ldtArticulos = new DataTable();
            // The save happens as soon as the user agrees, even if the lookup later finds nothing
            // to add.
            this._Save();

            // The 10, 20 and 30 percent steps are fixed values sent before the lookup starts, not
            // measured progress.
            _lisObservadores.ForEach(loEle => loEle.OnStart());
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "Calculando artículos", 10, "")));
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "Calculando artículos", 20, "")));
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "Calculando artículos", 30, "")));

            ldtArticulos = this._Obtener_Articulos_No_Incluidos();
            lnCuentaMenos0 = ldtArticulos.Rows.Count;

            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "Calculando artículos", 99, "")));
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());
            if (lnCuentaMenos0 > 0)
            {
                ldrDecision = this._MessageBoxDoc("Se han detectado " + lnCuentaMenos0.ToString().Trim() + " artículos no incluidos." + Environment.NewLine + Environment.NewLine + "¿ Desea inicializar su stock a 0 unidades ?", this._TituloMantenimiento, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (ldrDecision == DialogResult.Yes)
                {
                    // The flag stays raised while lines are removed and added, and is lowered just
                    // before _SaveNew.
                    this.OperacionArticulosZeroEnCurso = true;
                    //solo eliminamos las lineas vacias en las que no se ha escrito nada
                    for (int i = this._DocumentLineas.Count() - 1; i >= 0; i--)
                    {
                        if (String.IsNullOrWhiteSpace(_DocumentLineas[i]._Articulo))
                        {
                            _DocumentLineas.Remove(_DocumentLineas[i]);
                        }
                    }
                    if (_DocumentLineas.Count > 0)
                        lnNumLine = this._DocumentLineas.Max(loEle => loEle._Linea);

                    int lnProgres = 0;
                    int lnI = 0;
                    int lnN = ldtArticulos.Rows.Count;
                    // Spreads progress up to 99 over the rows; with 4 rows the weight is 24.75,
                    // reported as 25, 50, 74 and 99 after Convert.ToInt32 rounding.
                    decimal lnPeso = (lnN > 0) ? (99 / (decimal)lnN) : 0;

                    _lisObservadores.ForEach(loEle => loEle.OnStart());
                    // The named lock is held for the whole creation loop and released after it.
                    Usuario._This._LockConnect("ADD_ARTICULOS0");
                    foreach (DataRow ldrArticulos in ldtArticulos.Rows)
                    {
                        // The number is consumed even when the line is skipped below, so skipped
                        // articles leave gaps in the numbering.
                        lnNumLine++;
                        // NewLineAdd0 may build the line itself. On null, the line type must have
                        // a constructor taking the document, article, size and colour; size and
                        // colour are empty unless _llColor is set.
                        var loShare = (_TipoDocumentLinea)this.NewLineAdd0(ldrArticulos); 
                        if (loShare == null)
                        {
                            loShare = (_TipoDocumentLinea)Activator.CreateInstance(typeof(_TipoDocumentLinea), new Object[] { this, (String)ldrArticulos["articulo"].ToString(), (String)(_llColor ? ldrArticulos["talla"].ToString() : ""), (String)(_llColor ? ldrArticulos["color"].ToString() : "") });
                        }
                        // Lines whose article comes back empty are not added.
                        if (!String.IsNullOrWhiteSpace(loShare._Articulo))
                        {
                            loShare._Linea = lnNumLine;
                            this._Extensiones(loShare);
                            this._DocumentLineas.Add(loShare);
                        }

                        lnI++;
                        lnProgres = Convert.ToInt32(lnI * lnPeso);
                        _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "Creando registros", lnProgres, "")));
                    }
                    
                    Usuario._This._UnLockConnect();
                    _lisObservadores.ForEach(loEle => loEle.OnCompleted());

                    this.OperacionArticulosZeroEnCurso = false;
                    // Mementos are only taken when _SaveNew returns true. IsSaving is forced true
                    // for each SaveMemento call and then restored. The dynamic calls bind at
                    // runtime.
                    if (this._SaveNew())
                    {
                        foreach (_TipoDocumentLinea _DocLinea in this._DocumentLineas)
                        {
                            dynamic _tmpLinea = _DocLinea;    // para poder cambiar la propiedad IsSaving
                            bool llAntesIsSaving = _tmpLinea.IsSaving;
                            _tmpLinea.IsSaving = true;
                            _tmpLinea.SaveMemento();
                            _tmpLinea.IsSaving = llAntesIsSaving;
                        }
                    }
                    // This message appears whether or not _SaveNew succeeded.
                    this._MessageBoxDoc("Artículos incluidos.", this._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

            }
            else
            {
                // Reached only when the lookup found no rows; declining the second question shows
                // nothing.
                this._MessageBoxDoc("No se han detectado artículos sin incluir.", this._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// Names only the features the installation uses; " ni con " joins them only when both are
        /// present. With only lots, the text reads "Este artículo no trabaja con " plus the trimmed
        /// lot definition and a full stop.
        /// </summary>
        public virtual void _MostrarTextoAvisoSeriesLotes()
        {
            var lcInicio = "Este artículo no trabaja con ";
            var lcTextoSeries = "series / montajes";
            var lcTextoLotes = _oLotesConfig._Definicion.Trim();
            var lcNexo = " ni con ";
            if (!instalacionConLotes || !instalacionConSeries)
                lcNexo = "";

            this._MessageBoxDoc(lcInicio + (instalacionConSeries ? lcTextoSeries : "") + lcNexo + (instalacionConLotes ? lcTextoLotes : "") + ".", _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }
        #endregion
    }

}
