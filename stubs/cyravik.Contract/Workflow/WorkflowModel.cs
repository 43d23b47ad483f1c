// Stand-in for the document server's contract assembly (cyravik.Contract), workflow model:
// results, the running workflow and its objects, with only the members the actions use.
using System;
using System.Collections.Generic;

namespace cyravik.Contract.WorkflowModel
{
    /// <summary>How the workflow goes on after an action; the actions spell the same two outcomes differently.</summary>
    public enum WorkflowActionResult
    {
        CONTINUE = 0,
        Success = CONTINUE,
        OK = CONTINUE,
        ERROR = 1,
        Error = ERROR
    }

    public class WorkflowInstance
    {
        public string Workflowname { get; set; }
        public string Workflowdisplayname { get; set; }
    }

    /// <summary>An object (one version of it) a workflow runs on, with its index properties.</summary>
    public class WorkflowActionObject
    {
        public WorkflowActionObject(int objectId, int versionId, List<WorkflowActionObjectProperty> objectProperties)
        {
            ObjectId = objectId;
            VersionId = versionId;
            ObjectProperties = objectProperties ?? new List<WorkflowActionObjectProperty>();
        }

        public int ObjectId { get; }
        public int VersionId { get; }
        public List<WorkflowActionObjectProperty> ObjectProperties { get; }
    }

    public class WorkflowActionObjectProperty
    {
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
        public DateTime? FieldValueDateTime { get; set; }
    }
}
