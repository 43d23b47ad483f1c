/*
 * Groups a text line with an OCLC profile and an OCLC API metadata object.
 */
using System.Windows.Forms;

namespace MarcEdit
{
    public class CustomData
    {
        public string pline;
        public mglobal.oclc_profile poclc_values;
        public oclc_api.oclc_api_metadata pobjO;
    }
}
