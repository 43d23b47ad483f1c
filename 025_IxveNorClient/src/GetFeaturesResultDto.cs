/*
 * Wraps an array of feature info entries under one property.
 */
namespace IxveNor.Client
{
    public class GetFeaturesResultDto
    {
        public CloudServiceFeatureInfoDto[] Features { get; set; }
    }
}
