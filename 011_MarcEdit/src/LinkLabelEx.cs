using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MarcEdit
{
	/// <summary>
	/// LinkLabel that provides ProcessMnemonic
	/// </summary>
	internal class LinkLabelEx : System.Windows.Forms.LinkLabel
	{
		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns>true if the character was processed as a mnemonic by the control; otherwise, false.</returns>
		protected override bool ProcessMnemonic ( char charCode )
		{
			// On a mnemonic hit, the first link is fired as if clicked; a label with no links
			// reports the key as not handled.
			if ( base.ProcessMnemonic(charCode) )
			{
				if( this.Links.Count == 0 )
				{
					return false;
				}
				this.OnLinkClicked( new LinkLabelLinkClickedEventArgs(this.Links[0]) );
				return true;
			}
			return false;
		}
	}
}
