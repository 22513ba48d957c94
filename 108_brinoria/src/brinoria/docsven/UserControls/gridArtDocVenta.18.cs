#region

using Docsven;
using brinoria.collections;
using brinoria.cryptengine;
using brinoria.dal.sql.mapper;
using brinoria.dal.sql.tools.functions;
using brinoria.data;
using brinoria.docsven.Actions;
using brinoria.docsven.BD;
using brinoria.docsven.bl;
using brinoria.docsven.E_LaboralCedido;
using brinoria.docsven.Escandallos.BD;
using brinoria.docsven.Escandallos.BL;
using brinoria.docsven.Forms.DocVen;
using brinoria.docsven.Forms.Utiles;
using brinoria.docsven.Services.Documents.Serialization.Gridv2;
using brinoria.docsven.UserControls.Particulares.LaboralCedido;
using brinoria.entidades.General.Selectores.Actions;
using brinoria.entidades.UserControls;
using brinoria.enumeradores.tipos;
using brinoria.enumeradores.View.Actions;
using brinoria.excepciones;
using brinoria.forms;
using brinoria.interficies;
using brinoria.logs;
using brinoria.multiidiomas;
using brinoria.objetos.UserControls;
using brinoria.objetos.UserControls.dgv;
using brinoria.objetos.UserControls.dgv.rowEdit;
using brinoria.objetos.UserControls.formato;
using brinoria.parsers;
using brinoria.seguridad;
using brinoria.seguridad.BD;
using brinoria.utilidades;
using brinoria.utilidades.bl;
using brinoria.utilidades.controles;
using brinoria.utilidades.extensiones;
using brinoria.utilidades.variadas;
using sage.evolutio2.NetFramework.Services.CommonsModule.Operations.Commission;
using sage.evolutio2.NetFramework.Services.CommonsModule.Operations.SalesNate;
using CallaBex.ERP.Dashboard.Model;
using CallaBex.ERP.Dashboard.Services;
using Sage.FileDialog.SageFileDialog;
using CallaBex.Onboarding;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SEPA.Interface;
using CallaBex.SII.Impl.Model.RequestsData.Request;
using CallaBex.SII.Impl.Model.RequestsData.Response;
using CallaBex.St50Tools.Helper;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.docsven.Loyalty;
using System.Runtime.Remoting.Messaging;
using Microsoft.CSharp.RuntimeBinder;
#endregion

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Returns true only when the line at tnIndice has associated lines, the first of them
        /// comes after it, and the count of associated lines exactly fills the rest of the
        /// document.
        /// </summary>
        protected override bool _Validar_Ultima_Linea(int tnIndice)
        {
            bool functionReturnValue = false;

            // Dynamic access: a missing member fails at run time, not at compile time.
            List<IDocVentaLin> loAsociadas = ((dynamic)_oDocumento)._Lineas[tnIndice]._Lineas_Asociadas();

            // Worked example: 10 lines (indices 0–9), tnIndice 6, 3 associated lines: 6 + 3 == 9,
            // so true. The check counts lines without confirming each slot holds an associated
            // one. A null or empty list returns false; comparing _Linea with the first associated
            // line rejects lines whose associated lines sit before them.
            if (loAsociadas != null && loAsociadas.Count > 0 && ((dynamic)_oDocumento)._Lineas[tnIndice]._Linea < loAsociadas[0]._Linea && tnIndice + loAsociadas.Count == ((dynamic)_oDocumento)._Lineas.Count - 1)
            {
                functionReturnValue = true;
            }
            else
            {
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
    }
}
