/*
 * Creates or removes relations between one object and a list of related objects, using string
 * settings the workflow host fills in before it calls RunAction. RunAction starts with a CONTINUE
 * result and validates the single source ID and the related-ID list, downgrading the result to
 * ERROR on bad input. It then parses the list into positive integers and sends either a
 * SetObjectRelations or a DeleteObjectRelations request through the host, choosing by
 * ExecutionPurpose. Every step logs through the host's Log, and any exception is caught and turned
 * into an ERROR result.
 */
using cyravik.Contract.Operations.ObjectRelations;
using cyravik.Contract.Plugins.WorkflowActionPlugin;
using cyravik.Contract.WorkflowModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace cyravik.Workflow.ObjectRelationsAction
{
    /// <summary>
    /// Sets or removes object relations
    /// </summary>
    [WorkflowActionInfo(WorkflowActionClass = "cyravik.Workflow.ObjectRelationsAction", WorkflowActionName = "ObjectRelationsAction", WorkflowActionDescription = "Sets or Removes one or multiple object relations")]
    public class ObjectRelationsAction : IWorkflowAction
    {
        /// <summary>
        /// These strings serve both as the lookup values offered for ExecutionPurpose and as the
        /// exact values RunAction compares it against, so the stored configuration must contain one
        /// of them verbatim.
        /// </summary>
        public const string createObjectLink = "Create object link";
        public const string removeObjectLink = "Remove object link";

        /// <summary>
        /// Holds the outcome of the current run; it is reset at the start of each RunAction and
        /// returned at its end, so nothing carries over between runs.
        /// </summary>
        private WorkflowActionResult _war;

        /// <summary>
        /// RunAction splits this value on commas or semicolons, and each non-empty piece that
        /// parses becomes one related ID.
        /// </summary>
        [WorkflowActionConfigurationAttribute(Category = "Action configuration", FieldName = "RelatedObjectIds", FieldPrompt = "Source object IDs", FieldType = "S", FieldDescription = "Comma seperated list of objects to be linked. A link will be created for each of the specified objects at the location specified in SourceObjectId.", Required = true, Position = 0)]
        public string RelatedObjectIds { get; set; }

        [WorkflowActionConfigurationAttribute(Category = "Action configuration", FieldName = "SourceObjectId", FieldPrompt = "Target object ID", FieldType = "S", FieldDescription = "The object ID of the element where a link will be created.", Required = true, Position = 1)]
        public string SourceObjectId { get; set; }

        [WorkflowActionConfigurationAttribute(Category = "Action configuration", FieldName = "LinkComment", FieldType = "S", FieldDescription = "Optional text comment to describe the nature of the link(s) created by this operation.", Required = false, Position = 2)]
        public string LinkComment { get; set; }

        /// <summary>
        /// If the value matches neither constant, RunAction calls no API method and returns only
        /// the outcome of validation.
        /// </summary>
        [WorkflowActionConfigurationAttribute(Category = "Execution configuration", FieldName = "ExecutionPurpose", FieldType = "S", FieldDescription = "The execution purpose of this action, which could be either a creation or removing of relations.",
            Required = true, LookupValuesOnly = true, LookupValues = new string[] { createObjectLink, removeObjectLink }, FieldValueString = createObjectLink)]
        public string ExecutionPurpose { get; set; }

        /// <summary>
        /// Host
        /// </summary>
        public IWorkflowActionHost WorkflowActionHost { get; set; }

        /// <inheritdoc />
        public WorkflowActionResult RunAction()
        {
            try
            {
                _war = WorkflowActionResult.CONTINUE;

                // The validation checks below set ERROR but do not return, so parsing and the API
                // call still run after them.
                if (string.IsNullOrEmpty(SourceObjectId.Trim()))
                {
                    WorkflowActionHost.Log.ErrorFormat(Properties.Resources.NoSourceObjectError, SourceObjectId);
                    _war = WorkflowActionResult.ERROR;
                }

                var sourceObjectId = SourceObjectId.Trim();
                int parseSourceObjectId = 0;

                // TryParse leaves parseSourceObjectId at 0 when it fails; for example, " 42 "
                // trims to "42" and parses to 42, which passes the positive check.
                if (Int32.TryParse(sourceObjectId, out parseSourceObjectId))
                {
                    if (parseSourceObjectId <= 0)
                    {
                        WorkflowActionHost.Log.ErrorFormat(Properties.Resources.SourceObjectIdZeroOrBelowError, parseSourceObjectId);
                        _war = WorkflowActionResult.ERROR;
                    }
                }
                else
                {
                    WorkflowActionHost.Log.ErrorFormat(Properties.Resources.ObjectIdParsingError, sourceObjectId);
                    _war = WorkflowActionResult.ERROR;
                }

                if (string.IsNullOrEmpty(RelatedObjectIds))
                {
                    WorkflowActionHost.Log.ErrorFormat(Properties.Resources.NoRelatedObjectsError, RelatedObjectIds);
                    _war = WorkflowActionResult.ERROR;
                }

                var relatedObjectIdsParsed = new List<int>();
                // Commas are turned into semicolons so either separator works; for example, "5,
                // 7;;x" splits into "5", " 7", "" and "x".
                var relatedObjectIdEntries = RelatedObjectIds.Replace(',', ';').Split(';').ToList();

                // A bad entry is logged and skipped without changing the result, and duplicates
                // are kept. In the example above, 5 and 7 are added, the empty piece gets the
                // empty-entry log, and "x" gets the parse-error log.
                foreach (var relatedObjectIdRaw in relatedObjectIdEntries)
                {
                    int parseRelatedObjectId = 0;

                    var relatedObjectIdEntry = relatedObjectIdRaw.Trim();

                    if (!string.IsNullOrEmpty(relatedObjectIdEntry))
                    {
                        if (Int32.TryParse(relatedObjectIdEntry, out parseRelatedObjectId))
                        {
                            if (parseRelatedObjectId > 0)
                            {
                                relatedObjectIdsParsed.Add(parseRelatedObjectId);
                            }
                            else
                            {
                                WorkflowActionHost.Log.ErrorFormat(Properties.Resources.RelatedObjectIdWasAnInvalidIdError, parseRelatedObjectId);
                            }
                        }
                        else
                        {
                            WorkflowActionHost.Log.ErrorFormat(Properties.Resources.ObjectIdParsingError, relatedObjectIdRaw);
                        }
                    }
                    else
                    {
                        WorkflowActionHost.Log.ErrorFormat(Properties.Resources.RelatedObjectIdWasEmptyError, relatedObjectIdRaw);
                    }
                }

                // Equals is an ordinal, case-sensitive comparison, so "create object link" matches
                // neither branch; a null ExecutionPurpose throws and ends in the catch block.
                if (ExecutionPurpose.Equals(createObjectLink))
                {
                    WorkflowActionHost.Log.InfoFormat(Properties.Resources.InitializeObjectRelations, SourceObjectId, string.Join(", ", relatedObjectIdsParsed), LinkComment);

                    // The same parsed list and source ID feed both the log messages and the
                    // request, so the log shows exactly what was sent.
                    var apiMethod = new SetObjectRelations()
                    {
                        SourceObjectId = parseSourceObjectId,
                        RelatedObjectIds = relatedObjectIdsParsed,
                        LinkComment = LinkComment
                    };

                    // The response is not inspected, so the success message below is logged
                    // whenever this call returns without throwing.
                    WorkflowActionHost.RunApiMethod<SetObjectRelationsResponse>(apiMethod);

                    WorkflowActionHost.Log.InfoFormat(Properties.Resources.SuccessSetObjectRelations, SourceObjectId, string.Join(", ", relatedObjectIdsParsed), LinkComment);
                }
                else if (ExecutionPurpose.Equals(removeObjectLink))
                {
                    WorkflowActionHost.Log.InfoFormat(Properties.Resources.InitializeRemoveObjectRelations, SourceObjectId, string.Join(", ", relatedObjectIdsParsed));

                    var apiMethod = new DeleteObjectRelations()
                    {
                        SourceObjectId = parseSourceObjectId,
                        RelatedObjectIds = relatedObjectIdsParsed,
                    };

                    // As with the create branch, only an exception from the host marks this
                    // deletion as failed.
                    WorkflowActionHost.RunApiMethod<DeleteObjectRelationsResponse>(apiMethod);

                    WorkflowActionHost.Log.InfoFormat(Properties.Resources.SuccessDeleteObjectRelations, SourceObjectId, string.Join(", ", relatedObjectIdsParsed));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including a null setting or the host API call, are
                // logged with their message and make the run return ERROR.
                WorkflowActionHost.Log.ErrorFormat(Properties.Resources.Error, SourceObjectId, ex.Message);
                _war = WorkflowActionResult.ERROR;
            }

            // The result is CONTINUE only if no check set ERROR and nothing threw.
            return _war;
        }
    }
}
