/*
 * Combines address, metadata and positions; MainPosition is assigned independently of the
 * LicencePositions array.
 */
namespace IxveNor.Client
{
    public class LicenceReadDto
    {
        public LicenceAddressDto Address { get; set; }
        public LicenceMetadataDto Metadata { get; set; }
        public LicencePositionDto[] LicencePositions { get; set; }
        public LicencePositionDto MainPosition { get; set; }
    }
}
