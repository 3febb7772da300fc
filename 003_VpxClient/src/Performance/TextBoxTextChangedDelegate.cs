/*
 * Delegate for a change notification that carries the changed control.
 */
using System.Windows.Forms;

using VirtualInfrastructure;


namespace VpxClient.Performance
{
	public delegate void TextBoxTextChanged(Control c);
}
