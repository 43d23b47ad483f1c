// Stand-in for the document server's contract assembly (cyravik.Contract), cloud service gateway part
// the workflow actions read: the active plug-in configurations and their values.
using System.Collections.Generic;
using cyravik.Contract.Common;
using cyravik.Contract.Dto;

namespace cyravik.Contract.Plugins.CloudServiceGatewayPlugin
{
    public interface ICloudServiceGateway
    {
        List<Cloudservicegatewaypluginconfigurations> GetActiveCloudServiceGatewayPluginConfigurations();
    }

    public class CloudServiceGatewayPluginConfig
    {
        public List<ConfigurationValue> Values { get; set; }
    }
}

namespace cyravik.Contract.Common
{
    public class ConfigurationValue
    {
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
    }
}
