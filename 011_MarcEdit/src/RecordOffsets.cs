/*
 * Pairs a start and an end position as 64-bit values, both set through the constructor.
 */
namespace MarcEdit
{
    public struct RecordOffsets
    {
        public long sOffset;
        public long eOffset;

        public RecordOffsets(long sOffset, long eOffset)
        {
            this.sOffset = sOffset;
            this.eOffset = eOffset;
        }
    }
}
