// Stand-in for the document server's contract assembly (cyravik.Contract), workflow-action part:
// the interfaces a workflow action implements and the host it runs in, with only the members the actions use.
using System;
using System.Collections.Generic;
using System.Net;
using cyravik.Contract.Operations.Documents;
using cyravik.Contract.Plugins.CloudServiceGatewayPlugin;
using cyravik.Contract.WorkflowModel;

namespace cyravik.Contract.Plugins.WorkflowActionPlugin
{
    public interface IWorkflowAction
    {
        IWorkflowActionHost WorkflowActionHost { get; set; }

        WorkflowActionResult RunAction();
    }

    /// <summary>What the server offers an action while it runs.</summary>
    public interface IWorkflowActionHost
    {
        /// <summary>The workflow's own log.</summary>
        IWorkflowActionLogger Log { get; }

        /// <summary>The server's log.</summary>
        IWorkflowActionLogger ServerLog { get; }

        WorkflowInstance WorkflowInstance { get; }

        /// <summary>The objects the workflow runs on.</summary>
        List<WorkflowActionObject> WorkflowObjects { get; }

        ICloudServiceGateway CloudServiceGateway { get; }

        /// <summary>Runs a server API request (the operation objects) and returns its response.</summary>
        T RunApiMethod<T>(object request);

        /// <summary>Imports an XML template (data section of an import file); counts the errors and warnings.</summary>
        void ProcessImport(string template, out int errorCount, out int warnCount);

        /// <summary>As above, logging the import under the given import user and name.</summary>
        void ProcessImport(string template, string importUser, string importName, out int errorCount, out int warnCount);

        /// <summary>Downloads a stored document version.</summary>
        HttpWebResponse GetDocumentForWorkflow(GetDocument request);

        /// <summary>Imports a local file as the new version announced by SetVersion.</summary>
        void ImportLocalFileWithUploadGuid(string fileName, Guid docUploadGuid);
    }

    public interface IWorkflowActionLogger
    {
        void Info(object message);
        void Error(object message);
        void DebugFormat(string format, params object[] args);
        void InfoFormat(string format, params object[] args);
        void WarnFormat(string format, params object[] args);
        void ErrorFormat(string format, params object[] args);
    }

    public enum FieldReplacementEscapeConfiguration
    {
        None
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class WorkflowActionInfoAttribute : Attribute
    {
        public string WorkflowActionClass { get; set; }
        public string WorkflowActionName { get; set; }
        public string WorkflowActionDescription { get; set; }
        public FieldReplacementEscapeConfiguration ActionParameterEscapeConfiguration { get; set; }
    }

    /// <summary>Marks a property the server fills from the action's configuration field of the same FieldName.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class WorkflowActionConfigurationAttribute : Attribute
    {
        public string Category { get; set; }
        public string FieldName { get; set; }
        public string FieldPrompt { get; set; }
        public string FieldType { get; set; }
        public string FieldDescription { get; set; }
        public bool Required { get; set; }
        public int Position { get; set; }
        public bool LookupValuesOnly { get; set; }
        public string[] LookupValues { get; set; }
        public string FieldValueString { get; set; }
        public bool MultiLine { get; set; }
    }
}
