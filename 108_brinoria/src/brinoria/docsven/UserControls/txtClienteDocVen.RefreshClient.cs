/*
 * Fills the client fields of a sales document control from a client code. The code comes from the
 * argument, else from the document, else from the text box already shown. It is set on _oCliente,
 * and the text boxes get either the header's _DatosContado values or the client's own data, with
 * the address possibly from CarregaEnvCli. A call that changes nothing returns early unless
 * tlReload is set.
 */
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls;

public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
{
    private void _RefreshClient(string tcCliente = "", bool tlReload = false)
	{
		bool flag = true;
		bool flag2 = false;
		// A future-client code with no code passed hands the whole refresh to _RefreshFutClient.
		if (!string.IsNullOrWhiteSpace(txtFuturoCliente1._Codigo) && string.IsNullOrWhiteSpace(tcCliente))
		{
			_RefreshFutClient(tcCliente);
			return;
		}
		// The document field depends on the mode: _Cliente for EsDocumentoDatosCliente, otherwise
		// the header's _ClienteERP under _Torbetro, else its _Cliente.
		if (string.IsNullOrWhiteSpace(tcCliente))
		{
			if (EsDocumentoDatosCliente)
			{
				tcCliente = _oDocumento._Cliente;
			}
			else if (txtCliente1._Torbetro)
			{
				tcCliente = _oDocumento._Cabecera._ClienteERP;
			}
			else
			{
				tcCliente = _oDocumento._Cabecera._Cliente;
			}
		}
		// Falling back to the code already in the text box clears flag, so the fields are reloaded
		// rather than skipped.
		if (string.IsNullOrWhiteSpace(tcCliente) && !string.IsNullOrWhiteSpace(txtCliente1._Codigo))
		{
			tcCliente = txtCliente1._Codigo;
			flag = false;
		}
		bool flag3 = string.IsNullOrWhiteSpace(tcCliente);
		// An empty code, or an unloading document when not EsDocumentoDatosCliente, clears every
		// field instead.
		if (flag3 || (!EsDocumentoDatosCliente && _Documento._DescarregantDocument))
		{
			_Vaciar();
			return;
		}
		// flag2 records a nonzero _Env_cli, which asks for the address to be loaded through
		// CarregaEnvCli.
		if (EsDocumentoDatosCliente)
		{
			if (_Documento._Env_cli != 0)
			{
				flag2 = true;
			}
		}
		else if (_Documento._Cabecera._Env_cli != 0)
		{
			flag2 = true;
		}
		if (string.IsNullOrWhiteSpace(tcCliente))
		{
			_Oferta = false;
			_ColorTitolOferta(false);
		}
		if (txtCliente1._Codigo != tcCliente)
		{
			txtCliente1._Codigo = tcCliente;
		}
		if (txtCliente1._Torbetro)
		{
			// With _Torbetro the code is first turned into its equivalent client code, and that is the
			// value compared and stored.
			string text = _oCliente._Codigo_Equivalente_EW(tcCliente);
			if (_oCliente._Codigo != text)
			{
				_oCliente._Codigo = text;
				flag = false;
			}
		}
		else
		{
			if (_oCliente._Codigo != tcCliente)
			{
				_oCliente._Codigo = tcCliente;
				flag = false;
			}
		}
		// An empty name means the fields were never filled, so a reload is forced.
		if (string.IsNullOrWhiteSpace(ewtextboxNombre.Text))
		{
			flag = false;
		}
		bool flag5 = !EsDocumentoDatosCliente && _oCliente._Es_Contado() && _Documento != null && _Documento._Cabecera != null && _Documento._Cabecera._DatosContado != null && _Documento._Cabecera._DatosContado._Existe;
		// Returns only when the code is unchanged, the fields were filled, no _DatosContado
		// applies and tlReload is false.
		if (flag && _cClienteAnterior == _oCliente._Codigo && !flag5 && !tlReload)
		{
			return;
		}
		_cClienteAnterior = _oCliente._Codigo;
		if (flag5)
		{
			ewtextboxCIF.Text = _Documento._Cabecera._DatosContado._Cif;
			ewtextboxNombre.Text = _Documento._Cabecera._DatosContado._Nombre;
			ewtextboxDireccion.Text = _Documento._Cabecera._DatosContado._Direccion;
			ewtextboxCPostal.Text = _Documento._Cabecera._DatosContado._CodPost;
			ewtextboxPoblacion.Text = _Documento._Cabecera._DatosContado._Poblacion;
			ewtextboxProvincia.Text = _Documento._Cabecera._DatosContado._Provincia;
			ewtextboxTelefono.Text = _Documento._Cabecera._DatosContado._Telefono;
			txtEmail1._Web = _Documento._Cabecera._DatosContado._Email;
		}
		else
		{
			ewtextboxCIF.Text = _oCliente._NIF;
			ewtextboxNombre.Text = _oCliente._Nombre;
			// If CarregaEnvCli returns false, flag2 becomes false and the client's own address is
			// used below.
			if (flag2)
			{
				int enviamentNum = Env_cli_Documento();
				flag2 = CarregaEnvCli(enviamentNum);
				if (string.IsNullOrWhiteSpace(ewtextboxTelefono.Text))
				{
					ewtextboxTelefono.Text = _oCliente._TelefonoPredeterminado();
				}
			}
			if (!flag2)
			{
				ewtextboxDireccion.Text = _oCliente._Direccion;
				ewtextboxCPostal.Text = _oCliente._CodPost;
				ewtextboxPoblacion.Text = _oCliente._Poblacion;
				ewtextboxProvincia.Text = _oCliente._Provincia;
				ewtextboxTelefono.Text = _oCliente._TelefonoPredeterminado();
			}
			txtEmail1._Web = _oCliente._Email;
		}
		// Runs after each reload, but not on the early returns above.
		_RefreshOferta();
	}
}
