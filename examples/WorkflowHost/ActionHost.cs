// Plays the document server's part for workflow actions: an in-memory store of objects, relations and
// versions (the version files kept in a folder), the API requests the actions send, the template import and
// the document download (served over HTTP on 127.0.0.1, as the server hands it out).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using cyravik.Contract.Dto;
using cyravik.Contract.Operations.Documents;
using cyravik.Contract.Operations.ObjectRelations;
using cyravik.Contract.Plugins.CloudServiceGatewayPlugin;
using cyravik.Contract.Plugins.WorkflowActionPlugin;
using cyravik.Contract.WorkflowModel;

namespace WorkflowHost
{
    /// <summary>
    /// ParentId 0 means the object has no parent and sits at the top level.
    /// </summary>
    public class StoredObject
    {
        public int Id;
        public int ParentId;
        public string Type;
        public string Name;
        public List<WorkflowActionObjectProperty> Properties = new List<WorkflowActionObjectProperty>();
    }

    public class StoredRelation
    {
        public int SourceObjectId;
        public int RelatedObjectId;
        public string Comment;
    }

    /// <summary>
    /// Lines keeps every entry so a caller can check the log after a run. Each entry is also
    /// printed with the logger's name.
    /// </summary>
    public class ConsoleLog : IWorkflowActionLogger
    {
        private readonly string _name;
        public readonly List<string> Lines = new List<string>();

        public ConsoleLog(string name)
        {
            _name = name;
        }

        private void Write(string level, string message)
        {
            Lines.Add(level + " " + message);
            Console.WriteLine("[" + _name + "] " + level + " " + message);
        }

        public void Info(object message) => Write("INFO", Convert.ToString(message));
        public void Error(object message) => Write("ERROR", Convert.ToString(message));
        /// <summary>
        /// The format methods use string.Format. A format string whose placeholders do not fit args
        /// throws a FormatException.
        /// </summary>
        public void DebugFormat(string format, params object[] args) => Write("DEBUG", string.Format(format, args));
        public void InfoFormat(string format, params object[] args) => Write("INFO", string.Format(format, args));
        public void WarnFormat(string format, params object[] args) => Write("WARN", string.Format(format, args));
        public void ErrorFormat(string format, params object[] args) => Write("ERROR", string.Format(format, args));
    }

    public class ActionHost : IWorkflowActionHost, ICloudServiceGateway, IDisposable
    {
        public readonly List<StoredObject> Objects = new List<StoredObject>();
        public readonly List<StoredRelation> Relations = new List<StoredRelation>();
        public readonly List<Versions> VersionList = new List<Versions>();
        /// <summary>
        /// Maps a version id to the path of its copy in the version folder.
        /// </summary>
        public readonly Dictionary<int, string> VersionFiles = new Dictionary<int, string>();
        public readonly List<Cloudservicegatewaypluginconfigurations> GatewayConfigurations = new List<Cloudservicegatewaypluginconfigurations>();
        /// <summary>
        /// SetVersion requests waiting for their file, keyed by the upload guid handed out in
        /// RunApiMethod.
        /// </summary>
        private readonly Dictionary<Guid, SetVersion> _uploads = new Dictionary<Guid, SetVersion>();
        private readonly string _versionFolder;
        private HttpListener _listener;
        private string _prefix;

        /// <summary>Keeps the version files in the given folder.</summary>
        public ActionHost(string versionFolder)
        {
            _versionFolder = versionFolder;
            Directory.CreateDirectory(versionFolder);
        }

        public IWorkflowActionLogger Log { get; } = new ConsoleLog("workflow");
        public IWorkflowActionLogger ServerLog { get; } = new ConsoleLog("server");
        public WorkflowInstance WorkflowInstance { get; } = new WorkflowInstance { Workflowname = "WF_EXAMPLE", Workflowdisplayname = "Example workflow" };
        public List<WorkflowActionObject> WorkflowObjects { get; } = new List<WorkflowActionObject>();
        public ICloudServiceGateway CloudServiceGateway => this;

        public StoredObject AddObject(string type, string name, int parentId)
        {
            // Ids are one more than the highest so far, starting at 1, so 0 never names an object
            // and stays free for "no parent".
            var obj = new StoredObject { Id = Objects.Count == 0 ? 1 : Objects.Max(o => o.Id) + 1, Type = type, Name = name, ParentId = parentId };
            Objects.Add(obj);
            return obj;
        }

        /// <summary>Stores a file as a new document object with its first version.</summary>
        public StoredObject AddDocument(string file)
        {
            var obj = AddObject("document", Path.GetFileName(file), 0);
            AddVersion(obj.Id, file, Path.GetFileName(file));
            return obj;
        }

        private Versions AddVersion(int objectId, string file, string originalFilename)
        {
            var version = new Versions
            {
                Versionid = VersionList.Count == 0 ? 1 : VersionList.Max(v => v.Versionid) + 1,
                Object = objectId,
                Originalfilename = originalFilename,
                Fileextension = Path.GetExtension(originalFilename).TrimStart('.')
            };
            // The version id prefix keeps versions with the same original file name apart. A file
            // already there is overwritten.
            var stored = Path.Combine(_versionFolder, version.Versionid + "_" + originalFilename);
            File.Copy(file, stored, true);
            VersionList.Add(version);
            VersionFiles[version.Versionid] = stored;
            return version;
        }

        /// <summary>Makes the object the workflow runs on, with its stored properties.</summary>
        public void StartWorkflowOn(int objectId)
        {
            // The workflow object gets the highest version id of the object, or 0 when it has
            // none. Single throws for an unknown object id.
            var latest = VersionList.Where(v => v.Object == objectId).OrderBy(v => v.Versionid).LastOrDefault();
            WorkflowObjects.Add(new WorkflowActionObject(objectId, latest?.Versionid ?? 0, Objects.Single(o => o.Id == objectId).Properties));
        }

        public T RunApiMethod<T>(object request)
        {
            object response;
            switch (request)
            {
                case SetObjectRelations set:
                    // The source and each related object must exist. A relation that already
                    // exists is skipped and keeps its first comment. A throw partway leaves the
                    // relations added before it.
                    foreach (var id in set.RelatedObjectIds)
                    {
                        if (Objects.All(o => o.Id != id) || Objects.All(o => o.Id != set.SourceObjectId))
                            throw new InvalidOperationException("No object " + set.SourceObjectId + " or " + id);
                        if (!Relations.Any(r => r.SourceObjectId == set.SourceObjectId && r.RelatedObjectId == id))
                            Relations.Add(new StoredRelation { SourceObjectId = set.SourceObjectId, RelatedObjectId = id, Comment = set.LinkComment });
                    }
                    response = new SetObjectRelationsResponse();
                    break;
                case DeleteObjectRelations delete:
                    // Related ids with no relation are ignored.
                    Relations.RemoveAll(r => r.SourceObjectId == delete.SourceObjectId && delete.RelatedObjectIds.Contains(r.RelatedObjectId));
                    response = new DeleteObjectRelationsResponse();
                    break;
                case GetVersionList list:
                    // A filter of 0 means no filter. With LatestOnly, only the highest version id
                    // of each object remains. For versions 1 and 3 of object 5 and version 2 of
                    // object 6, that leaves 3 and 2.
                    var found = VersionList.Where(v => (list.FilterByVersionId == 0 || v.Versionid == list.FilterByVersionId)
                                                       && (list.FilterByObjectId == 0 || v.Object == list.FilterByObjectId));
                    if (list.LatestOnly)
                        found = found.GroupBy(v => v.Object).Select(g => g.OrderBy(v => v.Versionid).Last());
                    response = new GetVersionListResponse { ResultList = found.ToList() };
                    break;
                case SetVersion setVersion:
                    if (Objects.All(o => o.Id != setVersion.ObjectId))
                        throw new InvalidOperationException("No object " + setVersion.ObjectId);
                    // Only a guid is reserved here. The version is created when
                    // ImportLocalFileWithUploadGuid brings the file for it.
                    var guid = Guid.NewGuid();
                    _uploads[guid] = setVersion;
                    response = new SetVersionResponse { DocUploadGuid = guid };
                    break;
                default:
                    throw new NotSupportedException(request.GetType().Name);
            }
            // The cast throws when T is not the response type of the request.
            return (T)response;
        }

        public void ImportLocalFileWithUploadGuid(string fileName, Guid docUploadGuid)
        {
            // Each guid can be used once. An unknown or already used guid throws
            // KeyNotFoundException.
            var setVersion = _uploads[docUploadGuid];
            _uploads.Remove(docUploadGuid);
            var version = AddVersion(setVersion.ObjectId, fileName, setVersion.VersionOriginalFilename);
            ServerLog.InfoFormat("Stored version {0} of object {1} ({2}): {3}", version.Versionid, version.Object, setVersion.VersionComment, VersionFiles[version.Versionid]);
        }

        public void ProcessImport(string template, out int errorCount, out int warnCount)
        {
            // Without a user, no summary line is logged.
            ProcessImport(template, null, null, out errorCount, out warnCount);
        }

        /// <summary>
        /// Imports the template's elements below its root as a folder structure: an element with a name is an object of
        /// the element's type below its parent element's object (an existing one of the same type and name is reused),
        /// its other attributes become properties; an element with objectid moves that object below its parent.
        /// An element with neither, or naming an unknown object, is an error and is skipped with its children.
        /// </summary>
        public void ProcessImport(string template, string importUser, string importName, out int errorCount, out int warnCount)
        {
            // With XmlResolver null, no external resources are loaded while parsing.
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(template);
            int errors = 0;

            void Import(XmlElement element, int parentId)
            {
                int id;
                // objectid takes precedence over name. The moved object's properties are left as
                // they are, and the element's children are imported below it.
                if (element.HasAttribute("objectid"))
                {
                    var moved = int.TryParse(element.GetAttribute("objectid"), out id) ? Objects.FirstOrDefault(o => o.Id == id) : null;
                    if (moved == null)
                    {
                        errors++;
                        ServerLog.ErrorFormat("Import: no object {0}", element.GetAttribute("objectid"));
                        return;
                    }
                    moved.ParentId = parentId;
                }
                else if (element.GetAttribute("name") is string name && name.Length > 0)
                {
                    // An object is reused when parent, type (the element's local name) and name
                    // all match. Each other attribute replaces the property of the same name, and
                    // properties not named are kept.
                    var obj = Objects.FirstOrDefault(o => o.ParentId == parentId && o.Type == element.LocalName && o.Name == name)
                              ?? AddObject(element.LocalName, name, parentId);
                    foreach (XmlAttribute attribute in element.Attributes)
                        if (attribute.LocalName != "name")
                        {
                            obj.Properties.RemoveAll(p => p.FieldName == attribute.LocalName);
                            obj.Properties.Add(new WorkflowActionObjectProperty { FieldName = attribute.LocalName, FieldValue = attribute.Value });
                        }
                    id = obj.Id;
                }
                else
                {
                    errors++;
                    ServerLog.ErrorFormat("Import: element <{0}> has no name", element.LocalName);
                    return;
                }
                foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
                    Import(child, id);
            }

            // The root element itself becomes no object. Its children are placed at the top level,
            // parent 0.
            foreach (XmlElement element in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                Import(element, 0);
            errorCount = errors;
            // Warnings are never counted.
            warnCount = 0;
            if (importUser != null)
                ServerLog.InfoFormat("Import '{0}' by {1}: {2} error(s)", importName, importUser, errors);
        }

        /// <summary>Downloads the version's file from this host's document address on 127.0.0.1.</summary>
        public HttpWebResponse GetDocumentForWorkflow(GetDocument request)
        {
            // The document server starts on the first download and stays up until Dispose.
            if (_listener == null)
                StartDocumentServer();
            try
            {
                return (HttpWebResponse)WebRequest.Create(_prefix + "documents/" + request.VersionId).GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                // An error status such as 404 comes as a WebException carrying the response. That
                // response is returned, so callers read StatusCode instead of catching. The caller
                // disposes it.
                return response;
            }
        }

        private void StartDocumentServer()
        {
            // Port 0 lets the system choose a free port. The probe is stopped again so the
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _prefix = "http://127.0.0.1:" + port + "/";
            _listener = new HttpListener();
            _listener.Prefixes.Add(_prefix);
            _listener.Start();
            new Thread(() =>
            {
                // The loop ends when GetContext throws, which closing the listener in Dispose
                // causes. As a background thread it never keeps the process alive.
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // The version id is the last URL segment. A segment that is not a number gives
                    // 0, which no version has, so the answer is 404.
                    int.TryParse(context.Request.Url.Segments.Last(), out int versionId);
                    if (VersionFiles.TryGetValue(versionId, out string file))
                    {
                        var bytes = File.ReadAllBytes(file);
                        context.Response.ContentType = "application/octet-stream";
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public List<Cloudservicegatewaypluginconfigurations> GetActiveCloudServiceGatewayPluginConfigurations()
        {
            // Only configurations whose Isactive is exactly 1 count as active.
            return GatewayConfigurations.Where(c => c.Isactive == 1).ToList();
        }

        public void Dispose()
        {
            _listener?.Close();
        }
    }
}
