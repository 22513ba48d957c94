/*
 * Creates an empty component container inside a private initializer method.
 */
using System.ComponentModel;

namespace brinoria.graficas.Objetos
{
    class clsContainers
    {
        private IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
