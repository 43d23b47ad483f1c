// Stand-in for the document server's contract assembly (cyravik.Contract), API operations:
// the requests the workflow actions hand to RunApiMethod / GetDocumentForWorkflow and their responses.
using System;
using System.Collections.Generic;
using cyravik.Contract.Dto;

namespace cyravik.Contract.Operations.ObjectRelations
{
    /// <summary>Links each related object to the source object.</summary>
    public class SetObjectRelations
    {
        public int SourceObjectId { get; set; }
        public List<int> RelatedObjectIds { get; set; }
        public string LinkComment { get; set; }
    }

    public class SetObjectRelationsResponse
    {
    }

    /// <summary>Removes the links between the source object and each related object.</summary>
    public class DeleteObjectRelations
    {
        public int SourceObjectId { get; set; }
        public List<int> RelatedObjectIds { get; set; }
    }

    public class DeleteObjectRelationsResponse
    {
    }
}

namespace cyravik.Contract.Operations.Documents
{
    /// <summary>Lists document versions, by version or by object; LatestOnly keeps each object's newest.</summary>
    public class GetVersionList
    {
        public int FilterByVersionId { get; set; }
        public int FilterByObjectId { get; set; }
        public bool LatestOnly { get; set; }
    }

    public class GetVersionListResponse
    {
        public List<Versions> ResultList { get; set; }
    }

    /// <summary>Downloads the file of a version.</summary>
    public class GetDocument
    {
        public bool CheckOut { get; set; }
        public bool DownloadAsAttachment { get; set; }
        public bool DownloadPreviewDocument { get; set; }
        public int VersionId { get; set; }
        public int ObjectId { get; set; }
    }

    /// <summary>Announces a new version of an object; its file follows under the returned upload guid.</summary>
    public class SetVersion
    {
        public bool CheckIn { get; set; }
        public int ObjectId { get; set; }
        public string VersionComment { get; set; }
        public string VersionOriginalFilename { get; set; }
    }

    public class SetVersionResponse
    {
        public Guid DocUploadGuid { get; set; }
    }
}
