/*
 * Runs an XML template through the workflow host's import. RunAction checks that the optional
 * import user and import name are at most 255 characters, can write the template to the server
 * log, and fills in a missing import name from the workflow display name. It then calls the host's
 * ProcessImport: the logged overload when a valid import user is set, otherwise the plain one.
 * Exceptions are caught and logged, and the returned error and warning counts decide the final
 * result.
 */
using System;

using cyravik.Workflow.TemplateAction.Properties;

using System.Xml;

using cyravik.Contract.Plugins.WorkflowActionPlugin;
using cyravik.Contract.WorkflowModel;


namespace cyravik.Workflow.TemplateAction
{
    [WorkflowActionInfo(WorkflowActionClass = "cyravik.Workflow.TemplateAction",
        WorkflowActionName = "TemplateAction",
        WorkflowActionDescription = "A XML-Template which is relocating an object with an according folder structure similiar to objecttypes (XML based templates) or the data section of an dvImport-File.",
        ActionParameterEscapeConfiguration = FieldReplacementEscapeConfiguration.None)]
    public class TemplateAction : IWorkflowAction
    {

        /// <summary>
        /// The XML is handed unchanged to ProcessImport. An XmlException raised during the import
        /// is reported as an invalid data format.
        /// </summary>
        [WorkflowActionConfigurationAttribute(
            Category = "Template settings",
            FieldName = "TemplateConfiguration",
            FieldType = "S",
            FieldDescription = "XML based template which is specifing a folder structure.",
            Required = true,
            MultiLine = true)]
        public string TemplateConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// When true, the template text is written to the server log at debug level before the
        /// import starts.
        /// </summary>
        [WorkflowActionConfigurationAttribute(
            Category = "Template troubleshooting",
            FieldName = "LogTemplate",
            FieldType = "B",
            FieldDescription = "If true, the XML template after parameter replacements will be logged to server log on DEBUG level.",
            Required = false)]
        public bool LogTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Only used when it is non-empty and at most 255 characters. Otherwise the import runs
        /// without a user.
        /// </summary>
        [WorkflowActionConfigurationAttribute(
            Category = "Template troubleshooting",
            FieldName = "ImportUser",
            FieldType = "S",
            FieldDescription = "An ImportUser for logging the import process, mainly for debugging and testing purposes. If this value is empty or invalid, the import process will be logged to server log on INFO level during execution.",
            Required = false)]
        public string ImportUser
        {
            get;
            set;
        }
        /// <summary>
        /// Replaced by the workflow display name when it is empty or too long, but only if the
        /// import user passed its length check.
        /// </summary>
        [WorkflowActionConfigurationAttribute(
            Category = "Template troubleshooting",
            FieldName = "TemplateImportName",
            FieldType = "S",
            FieldDescription = "A name to identify the log entry for the processed import by the ImportUser limited to 255 characters. The workflow display name is used by default if this remains empty.",
            Required = false)]
        public string TemplateImportName
        {
            get;
            set;
        }
        

        /// <summary>
        /// The result starts as Success. It becomes Error when an exception is caught or the import
        /// reports any errors. Warnings alone are logged but keep Success.
        /// </summary>
        public WorkflowActionResult RunAction()
        {
            WorkflowActionResult result = WorkflowActionResult.Success;
            // These counts start at zero, so the final check logs nothing unless ProcessImport set
            // them.
            int errorCount = 0;
            int warnCount = 0;

            bool validTemplateImportName = true;
            bool validImportUser = true;

            try
            {
                if(!String.IsNullOrEmpty(ImportUser))
                {
                    // For example, a 300-character user logs a warning and marks the user invalid,
                    // so the plain import overload is used.
                    if (ImportUser.Length > 255 )
                    {
                        validImportUser = false;
                        WorkflowActionHost.Log.WarnFormat(Resources.PropertyOutOfRange, "ImportUser", 255, ImportUser);
                    }
                }

                if (!String.IsNullOrEmpty(TemplateImportName))
                {
                    if (TemplateImportName.Length > 255)
                    {
                        validTemplateImportName = false;
                        WorkflowActionHost.Log.WarnFormat(Resources.PropertyOutOfRange, "TemplateImportName", 255, TemplateImportName);
                    }
                }

                if(LogTemplate)
                {
                    WorkflowActionHost.ServerLog.DebugFormat(Resources.TemplateLogging, TemplateConfiguration);
                }

                // With ImportUser "abc" and an empty name, the display name is used. With a
                // 300-character ImportUser, the name is left as is, but the plain overload never
                // reads it. The assignment writes the property, so the new value stays on this
                // instance.
                if (validImportUser && (String.IsNullOrEmpty(TemplateImportName) || !validTemplateImportName))
                {
                    TemplateImportName = WorkflowActionHost.WorkflowInstance.Workflowdisplayname;
                }

                // The user overload needs a non-empty user within the length limit.
                if (!String.IsNullOrEmpty(ImportUser) && validImportUser)
                {
                    WorkflowActionHost.ProcessImport(TemplateConfiguration, ImportUser, TemplateImportName, out errorCount, out warnCount);
                }
                else
                {
                    WorkflowActionHost.ProcessImport(TemplateConfiguration, out errorCount, out warnCount);
                }
                
                

            }
            catch (XmlException X)
            {
                WorkflowActionHost.Log.ErrorFormat(Resources.ErrorInvalidDataFormatException);
                WorkflowActionHost.ServerLog.ErrorFormat(Resources.ErrorExceptionStacktrace, X.Message);
                result = WorkflowActionResult.Error;
            }
            catch (Exception X)
            {
                WorkflowActionHost.Log.ErrorFormat(Resources.UnexpectedErrorException);
                WorkflowActionHost.ServerLog.ErrorFormat(Resources.ErrorExceptionStacktrace, X.Message);
                result = WorkflowActionResult.Error;
            }

            // Import errors override a Success result. For example, errorCount 0 and warnCount 3
            // logs a warning and still returns Success.
            if (errorCount > 0)
            {
                WorkflowActionHost.Log.ErrorFormat(Resources.ErrorAndWarnResultInformation, errorCount, warnCount);
                result = WorkflowActionResult.Error;
            } 
            else if (warnCount > 0)
            {
                WorkflowActionHost.Log.WarnFormat(Resources.ErrorAndWarnResultInformation, errorCount, warnCount);
            }
            return result;
        }

        /// <summary>
        /// Every log, the workflow display name and the import itself go through this host.
        /// </summary>
        public IWorkflowActionHost WorkflowActionHost
        {
            get;
            set;
        }
    }
}
