/*
 * A button labelled "Rango de días" that, after the base click handling, opens a new RangoDias
 * form through _Show.
 */
#region

using System;

using brinoria.objetos;

#endregion

namespace brinoria.contabilidad
{
  public class btRangoDias : brinoria.objetos.ewbutton
  {
    public btRangoDias()
    {
      this.Text = "Rango de días";
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      RangoDias tForm = new RangoDias();
      tForm._Show();
    } // OnClick
  } // btRangoDias
} // brinoria.contabilidad
