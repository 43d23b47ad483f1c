/*
 * Dealer name and a bitmap value, both held as strings.
 */
namespace IxveNor.Client
{
    public class SpecialistDealerDataDto
    {
    
        public string DealerName { get; set; }
        public string DealerBitmap { get; set; }
    }
}
