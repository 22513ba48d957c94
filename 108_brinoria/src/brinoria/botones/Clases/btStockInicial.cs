using System;
using brinoria.objetos;

namespace brinoria.botones.Clases
{
    class btStockInicial : objetos.ewbutton
    {

        #region "Delegados"

        // Permite añadir métodos calculados antes del evento Button_Click pero dentro del mensaje OnClick

        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        // Permite añadir métodos que ejecutar después del evento Button_Click pero dentro del mensaje OnClick

        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        #endregion

        public btStockInicial()
        {
      Text = "Stock Inicial";
        Click += btStockInicial_Click;
    }

    /// <summary>
    /// Hooks in _Click_Before may set the flag to false, but the StockINI form opens whatever its
    /// value. The flag only decides whether _Click_After runs.
    /// </summary>
    public void btStockInicial_Click(object sender, EventArgs e)
        {
            bool b = true;

            // Primero controlamos si se ha lanzado algún método de negocio antes del Button_Click

            if (_Click_Before != null) {
            _Click_Before(ref b);
      }

            // Esto es el propio Button_Click, lo que debe hacer el botón

            velnetor.StockINI lo = new velnetor.StockINI();
            lo._Show();

            // Y lanzamos los métodos post-Button_Click

            if (b && _Click_After != null) {
        _Click_After(b);
      }
    }
  }
}
