/*
 * Holds one static host reference, objEditor, shared across the program; it starts null.
 */
using System.Windows.Forms;

namespace xmleditor
{
	internal class variables
	{

        public static Interfaces.IHost objEditor = null;

        public variables()
		{

		}
		
	}
}
