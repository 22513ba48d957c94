/*
 * Declares a private rectangle struct with four integer edges and a public enum of nine resize
 * modes: none, the four edges and the four corners.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;


using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : FormBase
	{
		private struct RECT
		{
			// Campos
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		
		/// <summary>
		/// RD_NONE is 0, the edges are 1 to 4 (top, right, bottom, left) and the corners are 5 to
		/// 8.
		/// </summary>
		public enum Tipos_Redimensionado_Control_En_Disenyo
		{
			RD_NONE = 0,
			RD_TOP = 1,
			RD_RIGHT = 2,
			RD_BOTTOM = 3,
			RD_LEFT = 4,
			RD_TOPLEFT = 5,
			RD_TOPRIGHT = 6,
			RD_BOTTOMLEFT = 7,
			RD_BOTTOMRIGHT = 8,
		}
	}
}
