/*
 * Partial form code that ties the sign and observation buttons, and the IS code fields, to the
 * design records stored for the code in ewtxtCodigo. Each Refrescar method reads those records to
 * show either the stored IS code or a "vacio"/"lleno" image on a button. The click handlers gather
 * the matching records, creating new ones when none exist, and open an editing dialog that is
 * read-only unless a record is being edited.
 */
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
  public partial class frmDisenoBalancesColumnas : brinoria.formul.Forms.FormMante    
  {
    private void RefrescarCodigoIS()
    {
      // Matches on both the current column code and the code; if nothing matches, both IS text
      // boxes keep their previous values.
      IEnumerable<DisenoBalances_Anuales_IS> qry = _CodigoDisenoBalance._Sociedades.AsEnumerable()
                                      .Where(r => r._Columna == ewtxtCodigoColumna.Text)
                                      .Where(s => s._Clau == ewtxtCodigo.Text);
      if (qry.Any())
      {
        foreach (DisenoBalances_Anuales_IS cd in qry)
        {
          // Only the first match is used, because the method returns inside the loop.
          txtCodigoIS._Codigo = cd._CodigoIS;
          txtColumnaCodigoIS._Codigo = cd._CodigoIS;
          return;
        }
      }
    }

    private void RefrescarSigno()
    {
      // The Tag is also the image key, so the image lists must contain both "vacio" and "lleno".
      ewbuttonSigno.Tag = "vacio";
      if
       (_CodigoDisenoBalance._Signo.AsEnumerable()
                                      .Where(s => s._Clau == ewtxtCodigo.Text).Any())
      {
        ewbuttonSigno.Tag = "lleno";
      }
      ewbuttonSigno.Image = _oListaImgsSigno.Images[ewbuttonSigno.Tag.ToString()];
    }

    private void RefrescarObservaciones()
    {
      ewbuttonObservaciones.Tag = "vacio";
      if
       (_CodigoDisenoBalance._Observaciones.AsEnumerable()
                                      .Where(s => s._Clau == ewtxtCodigo.Text).Any())
      {
        ewbuttonObservaciones.Tag = "lleno";
      }
      ewbuttonObservaciones.Image = _oListaImgsObservaciones.Images[ewbuttonObservaciones.Tag.ToString()];
    }

    private void ewbuttonObservaciones_Click(object sender, EventArgs e)
    {
      // The observations dialog opens only when a tree node is selected.
      if (TreeViewAnuales_TengoNodoSeleccionado())
      {
        List<DisenoBalances_Observaciones> lista = new List<DisenoBalances_Observaciones>();
        IEnumerable<DisenoBalances_Observaciones> qry = _CodigoDisenoBalance._Observaciones.AsEnumerable()
         .Where(s => s._Clau == ewtxtCodigo.Text);

        // With several matching observations, only lista[0] reaches the dialog; with none, one is
        // created for the code.
        if (qry.Any())
        {
          lista.AddRange(qry);
        }
        else
        {
          // heo lo creo...
          DisenoBalances_Observaciones report = _CodigoDisenoBalance.CrearObservaciones(ewtxtCodigo.Text);
          lista.Add(report);
        }

        frmDisenoBalancesObservaciones frm = new frmDisenoBalancesObservaciones
        {
          _CodigoDisenoBalance = _CodigoDisenoBalance,
          disenoBalancesObservaciones = lista[0],
          _ReadOnly = (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
        };
        frm._ShowDialog();
      }
    }

    private void ewbuttonSigno_Click(object sender, EventArgs e)
    {
      // Unlike observations, no tree selection is checked here.
      List<DisenoBalances_Signo> lista = new List<DisenoBalances_Signo>();
      IEnumerable<DisenoBalances_Signo> qry = _CodigoDisenoBalance._Signo.AsEnumerable()
       .Where(s => s._Clau == ewtxtCodigo.Text);

      if (qry.Any())
      {
        lista.AddRange(qry);
      }
      else
      {
        // Cojo todas las columnas anuales...
        IEnumerable<DisenoBalances_Anuales> qry2 = _CodigoDisenoBalance._Columnas.AsEnumerable()
                                .Where(s => s._Actual != 0);
        if (qry2.Any())
        {
          foreach (DisenoBalances_Anuales ola in qry2)
          {
            DisenoBalances_Signo report = _CodigoDisenoBalance.CrearSigno(ewtxtCodigo.Text, ola._Clau);
            lista.Add(report);
          }
        }
      }

      frmDisenoBalancesSigno frm = new frmDisenoBalancesSigno
      {
        _CodigoDisenoBalance = _CodigoDisenoBalance,
        disenoBalancesSigno = lista,
        _ReadOnly = (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
      };
      frm._ShowDialog();
    }

    protected override void Dispose(bool disposing)
    {
      // The designer components are released before the base form disposes.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
