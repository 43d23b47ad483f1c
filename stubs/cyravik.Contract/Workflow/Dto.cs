// Stand-in for the document server's contract assembly (cyravik.Contract), data rows the workflow actions read.
namespace cyravik.Contract.Dto
{
    /// <summary>A stored document version.</summary>
    public class Versions
    {
        public int Versionid { get; set; }
        public int Object { get; set; }
        public string Fileextension { get; set; }
        public string Originalfilename { get; set; }
    }

    /// <summary>A cloud service gateway plug-in's stored configuration (Configuration: CloudServiceGatewayPluginConfig as JSON).</summary>
    public class Cloudservicegatewaypluginconfigurations
    {
        public string Cloudservicegatewaypluginclass { get; set; }
        public int Isactive { get; set; }
        public string Configuration { get; set; }
    }
}
