// Runs one workflow action the way the document server does: the files of a folder become the stored objects
// (versions kept under <folder>/versions), the action's configuration properties are set from the arguments,
// RunAction() runs on object 1, and the store is printed afterwards.
//   WorkflowHost.exe <documents folder> <action name> [Field=Value ...]   (Value "@file" reads the file's text)
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using cyravik.Contract.Plugins.WorkflowActionPlugin;

namespace WorkflowHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: WorkflowHost.exe <documents folder> <action name> [Field=Value ...]");
                return 2;
            }
            using (var host = new ActionHost(Path.Combine(args[0], "versions")))
            {
                foreach (var file in Directory.GetFiles(args[0]).OrderBy(f => f, StringComparer.Ordinal))
                    host.AddDocument(file);
                if (host.Objects.Count > 0)
                    host.StartWorkflowOn(1);

                var action = CreateAction(args[1]);
                foreach (var setting in args.Skip(2))
                {
                    int eq = setting.IndexOf('=');
                    var value = setting.Substring(eq + 1);
                    SetConfiguration(action, setting.Substring(0, eq), value.StartsWith("@") ? File.ReadAllText(value.Substring(1)) : value);
                }
                action.WorkflowActionHost = host;
                Console.WriteLine("Result: " + action.RunAction());

                foreach (var obj in host.Objects)
                    Console.WriteLine("object {0} {1} '{2}' parent {3} {4}", obj.Id, obj.Type, obj.Name, obj.ParentId,
                        string.Join(" ", obj.Properties.Select(p => p.FieldName + "=" + p.FieldValue)));
                foreach (var relation in host.Relations)
                    Console.WriteLine("relation {0} -> {1} '{2}'", relation.SourceObjectId, relation.RelatedObjectId, relation.Comment);
                foreach (var version in host.VersionList)
                    Console.WriteLine("version {0} of object {1}: {2}", version.Versionid, version.Object, host.VersionFiles[version.Versionid]);
            }
            return 0;
        }

        /// <summary>Finds the action by its WorkflowActionName or class name among the actions this host knows.</summary>
        public static IWorkflowAction CreateAction(string name)
        {
            var type = new[]
                {
                    typeof(cyravik.Workflow.ObjectRelationsAction.ObjectRelationsAction),
                    typeof(cyravik.Workflow.TemplateAction.TemplateAction),
                    typeof(cyravik.Workflow.AppendZUGFeRDAction.AppendZUGFeRDAction)
                }
                .Single(t => t.Name == name || t.FullName == name || t.GetCustomAttribute<WorkflowActionInfoAttribute>().WorkflowActionName == name);
            return (IWorkflowAction)Activator.CreateInstance(type);
        }

        /// <summary>Sets the configuration property named by its FieldName (or property name).</summary>
        public static void SetConfiguration(IWorkflowAction action, string field, string value)
        {
            var property = action.GetType().GetProperties()
                .Single(p => p.GetCustomAttribute<WorkflowActionConfigurationAttribute>() is WorkflowActionConfigurationAttribute a && (a.FieldName == field || p.Name == field));
            property.SetValue(action, property.PropertyType == typeof(bool) ? (object)bool.Parse(value) : value);
        }
    }
}
