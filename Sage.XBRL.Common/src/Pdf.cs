namespace Sage.XBRL
{
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Escribe un PDF sencillo de texto (Helvetica, 50 líneas por página) para los borradores del
	/// depósito.
	/// </summary>
	internal static class Pdf
	{
		private const int LineasPorPagina = 50;

		public static void Write(string path, IList<string> lineas)
		{
			Encoding latin1 = Encoding.GetEncoding(28591);
			List<string> paginas = new List<string>();
			for (int i = 0; i == 0 || i < lineas.Count; i += LineasPorPagina)
			{
				StringBuilder contenido = new StringBuilder("BT /F1 10 Tf 14 TL 40 800 Td\n");
				for (int j = i; j < i + LineasPorPagina && j < lineas.Count; j++)
				{
					contenido.Append('(').Append(lineas[j].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
				}
				paginas.Add(contenido.Append("ET").ToString());
			}
			// Objetos: 1 catálogo, 2 páginas, 3 fuente; después, por página, la página y su contenido.
			List<string> objetos = new List<string>();
			StringBuilder kids = new StringBuilder();
			for (int p = 0; p < paginas.Count; p++)
			{
				kids.Append(4 + 2 * p).Append(" 0 R ");
			}
			objetos.Add("<< /Type /Catalog /Pages 2 0 R >>");
			objetos.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + paginas.Count + " >>");
			objetos.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
			for (int p = 0; p < paginas.Count; p++)
			{
				objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
				objetos.Add("<< /Length " + latin1.GetByteCount(paginas[p]) + " >>\nstream\n" + paginas[p] + "\nendstream");
			}
			using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				List<long> offsets = new List<long>();
				WriteText(fs, latin1, "%PDF-1.4\n");
				for (int o = 0; o < objetos.Count; o++)
				{
					offsets.Add(fs.Position);
					WriteText(fs, latin1, (o + 1) + " 0 obj\n" + objetos[o] + "\nendobj\n");
				}
				long xref = fs.Position;
				StringBuilder tabla = new StringBuilder("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
				foreach (long offset in offsets)
				{
					tabla.Append(offset.ToString("0000000000")).Append(" 00000 n \n");
				}
				tabla.Append("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
				WriteText(fs, latin1, tabla.ToString());
			}
		}

		private static void WriteText(Stream stream, Encoding encoding, string text)
		{
			byte[] bytes = encoding.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
