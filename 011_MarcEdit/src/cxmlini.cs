/*
 * Reads and writes settings kept in XML files on disk, in two layouts: an /appsettings root
 * holding parent/child elements, and an /mebatch_db root holding service elements keyed by an id
 * attribute plus a config/id counter. Each call loads the file afresh, finds nodes with an XPath
 * built by joining the caller's strings, and saves the whole file after any edit, so no state is
 * held between calls. The arguments are joined in unescaped, so they must form valid XPath steps.
 * Most methods report a missing file, missing node or error by returning false, and readers then
 * hand back the caller's default.
 */
#pragma warning disable CA1416

using System;
using System.Xml;
using System.IO;

namespace MarcEdit
{
	public class cxmlini
	{ // Global Variables
		/// <summary>
		/// Helper used for error reporting in BatchSaveSettings; the other methods log through
		/// cglobal.mglobal instead.
		/// </summary>
		private mglobal ObjG = new mglobal();

		public XmlDocument LoadDictionary(string sPath)
		{
			return null;
		}
		public string LoadDictionary(XmlDocument objXML,
																string sDialog,
																string sxPath,
																string sDefault)

		{
			return sDefault;
		}
		public string LoadDictionary(XmlDocument objXML,
																string sDialog,
																string sxPath,
																string sDefault,
																bool bEncoding)

		{
			return sDefault;
		}
		public string LoadDictionary(string sPath,
																string sDialog,
																string sxPath,
																string sDefault)

		{
			return sDefault;
		}
		public string LoadDictionary(string sPath,
																string sDialog,
																string sxPath,
																string sDefault,
																bool bEncoding)

		{
			return sDefault;
		}
		
		public bool GetSettings(
									string sPath,
									string sParent,
									string sNode,
									string sdefault,
									ref string sReturn)
		{ 
			// PURPOSE: This function will return an element from
			//the ini file
			// REUTN: TRUE/FALSE -- Depending upon if the value exists
			XmlDocument xmldoc = new XmlDocument();

			// The default is set first so every return path leaves sReturn filled, even when the
			// method returns false.
			sReturn = sdefault;

			if ((sPath.Length == 0) | !File.Exists(sPath))
			{
				sReturn = sdefault;
				return false;
			}

			try
			{
				xmldoc.Load(sPath);

				System.Xml.XmlNode tmpnode = xmldoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);

				if (tmpnode != null)
				{
					sReturn = tmpnode.InnerText;

					// An element that exists but is empty still returns true, with the default in
					// sReturn: for <a><b/></a> and default "x", the result is true and "x".
					if (sReturn.Length == 0)
					{
						sReturn = sdefault;
					}

					return true;
				}
				else
				{
					sReturn = sdefault;
					return false;
				}
			}
			catch (System.SystemException oe)
			{
				cglobal.mglobal.LogError("Get Setting Error: \n" + oe.ToString());

				sReturn = sdefault;
				return false;
			}
		}

		public bool SaveSettings(string sPath, string sParent, string sNode, string sValue)
		{ 
			XmlDocument xmldoc = new XmlDocument();

			// The file must already exist; this method edits an existing settings file and never
			// creates one.
			if ((sPath.Length == 0) || !File.Exists(sPath))
				return false;

			try
			{
				xmldoc.Load(sPath);

				System.Xml.XmlNode tmpnode = xmldoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);

				// Three cases: the node exists and its text is replaced; only the parent exists
				// and a new child is added; or neither exists and both parent and child are
				// created under the /appsettings root.
				if (tmpnode == null)
				{
                    tmpnode = xmldoc.SelectSingleNode("/appsettings/" + sParent);
					if (tmpnode == null)
					{
                        XmlElement parent = xmldoc.CreateElement(sParent);
                        XmlElement child = xmldoc.CreateElement(sNode);
                        XmlText text = xmldoc.CreateTextNode(sValue);

                        xmldoc.DocumentElement.SelectSingleNode("/appsettings").AppendChild(parent);
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).AppendChild(child);
                        // LastChild is the child appended on the line before, so the text lands
                        // inside the new element.
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).LastChild.AppendChild(text);
                        xmldoc.Save(sPath);
                    }
					else
					{
                        XmlElement Child2 = xmldoc.CreateElement(sNode);
                        XmlText Child2_Text = xmldoc.CreateTextNode(sValue);

                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).AppendChild(Child2);
                        xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).LastChild.AppendChild(Child2_Text);
                        xmldoc.Save(sPath);
                    }    
                
                }
				else
				{
					tmpnode.InnerText = sValue;
					xmldoc.Save(sPath);
				}

				return true;
			}
			catch (Exception oe)
			{
				cglobal.mglobal.LogError("Error Writing Config Data: \n" + oe.ToString());
				return false;
			}
		}

		public bool DeleteSettings(string sPath, string sParent, string sNode)
		{ 
			XmlDocument xmldoc = new XmlDocument();

			if ((sPath.Length == 0) || !File.Exists(sPath))
				return false;

			try
			{
				xmldoc.Load(sPath);

				System.Xml.XmlNode tmpnode = xmldoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);

				// If the node is missing, RemoveChild receives null and throws, and the catch
				// turns that into false.
				xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).RemoveChild(tmpnode);
				xmldoc.Save(sPath);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool ReturnNode(string sPath, string sParent, string sNode, out string sReturn)
		{ 
			string sValue = "";
			XmlDocument xmldoc = new XmlDocument();

			if ((sPath.Length == 0) || !File.Exists(sPath))
			{
				sReturn = sValue;
				return false;
			}

			try
			{
				xmldoc.Load(sPath);

				System.Xml.XmlNode tmpnode;
				// With an empty sNode the whole parent element is returned, markup included,
				// instead of one child.
				if (!string.IsNullOrEmpty(sNode))
				{
					tmpnode = xmldoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);
				}
				else
				{
					tmpnode = xmldoc.SelectSingleNode("/appsettings/" + sParent);
				}


				// A missing node makes tmpnode null, so this throws and the catch returns false
				// with an empty string.
				sReturn = tmpnode.OuterXml;

				if (sReturn.Length == 0)
				{
					sReturn = sValue;
				}

				return true;
			}
			catch (Exception)
			{
				sReturn = sValue;
				return false;
			}
		}

		public bool AppendNode(string sPath, string sParent, string xmlFragment)
		{ 
			XmlDocument xmldoc = new XmlDocument();
			XmlDocumentFragment xFrag = xmldoc.CreateDocumentFragment();

			// The fragment is parsed here, before the try, so malformed XML throws to the caller
			// instead of returning false.
			xFrag.InnerXml = xmlFragment;

			if ((sPath.Length == 0) || !File.Exists(sPath))
				return false;

			try
			{
				xmldoc.Load(sPath);
				// Unlike the other methods, sParent is a complete XPath here and is not prefixed
				// with /appsettings.
				xmldoc.SelectSingleNode(sParent).AppendChild(xFrag);
				xmldoc.Save(sPath);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool DeleteConfigNodeAdvanced(string sPath, string sParent, string sChild)
		{
			try
			{
				XmlDocument xmldoc = new XmlDocument();

				xmldoc.Load(sPath);
				// sChild is resolved from /appsettings, not from sParent, so it must include the
				// parent path: sParent "a" with sChild "a/b" removes b from a. RemoveChild throws,
				// giving false, if the node found is not a direct child of sParent.
				System.Xml.XmlNode tmpnode = xmldoc.SelectSingleNode("/appsettings/" + sChild);
				xmldoc.DocumentElement.SelectSingleNode("/appsettings/" + sParent).RemoveChild(tmpnode);
				xmldoc.Save(sPath);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool DeleteConfigNode(string sPath, string snode)
		{ 
			// PURPOSE: This function will delete an element from
			//the ini file
			try
			{
				XmlDocument xmldoc = new XmlDocument();

				xmldoc.Load(sPath);
				System.Xml.XmlNode tmpnode = xmldoc.SelectSingleNode("/appsettings/" + snode);
				xmldoc.DocumentElement.SelectSingleNode("/appsettings").RemoveChild(tmpnode);
				xmldoc.Save(sPath);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool BatchDeleteDatabase(string sPath, string sid)
		{
			XmlDocument xmldoc = new XmlDocument();

			try
			{
				xmldoc.Load(sPath);

				// The id is trimmed before matching, so " 3 " removes the service with id='3'.
				System.Xml.XmlNode tmpnode = xmldoc.SelectSingleNode("/mebatch_db/service[@id='" + sid.Trim() + "']");

				xmldoc.DocumentElement.SelectSingleNode("/mebatch_db").RemoveChild(tmpnode);
				xmldoc.Save(sPath);

				return true;
			}
			catch
			{
				return false;
			}
		}

		public bool BatchGetSettings(string sPath, string sParent, string sNode, string sdefault, ref string sReturn)
		{ 
			XmlDocument xmldoc = new XmlDocument();

			if ((sPath.Length == 0) || !File.Exists(sPath))
			{
				sReturn = sdefault;
				return false;
			}

			try
			{
				xmldoc.Load(sPath);

				System.Xml.XmlNode tmpnode = xmldoc.SelectSingleNode("/mebatch_db/" + sParent + "/" + sNode);

				if (tmpnode == null)
				{
					sReturn = sdefault;
					return false;
				}

				sReturn = tmpnode.InnerText;

				if (sReturn.Length == 0)
				{
					sReturn = sdefault;
				}

				return true;
			}
			catch
			{
				sReturn = sdefault;
				return false;
			}
		}

		public bool BatchIdExists(string sPath, string sParent)
		{ 
			XmlDocument xmldoc = new XmlDocument();

			if ((sPath.Length == 0) || !File.Exists(sPath))
				return false;

			try
			{
				xmldoc.Load(sPath);

				// sParent may carry a predicate, as in service[@id='4'], so this also tests
				// whether a given id is in use.
				return (xmldoc.SelectSingleNode("/mebatch_db/" + sParent) is not null);
			}
			catch
			{
				return false;
			}
		}

		public int BatchGetNextAvailableId(string sPath, bool createid = false)
		{ 
			// retrieve the next available id
			string sId = "";

			// The stored counter defaults to "1" when the file or the config/id node is missing. A
			// non-numeric stored value makes Convert.ToInt32 below throw to the caller.
			cglobal.cxmlini.BatchGetSettings(sPath, "config", "id", "1", ref sId);

			// If the stored id is free it is returned unchanged. Otherwise ids are tried upward
			// from the next number: with counter 5 and services 5 and 6 present, 6 is taken, so
			// the result is 7.
			if (!BatchIdExists(sPath, "service[@id='" + sId + "']"))
			{
				if (createid)
				{
					cglobal.cxmlini.BatchSaveSettings(sPath, "config", "id", sId);
				}
				return System.Convert.ToInt32(sId);
			}

			int id = System.Convert.ToInt32(sId) + 1;
			while (BatchIdExists(sPath, "service[@id='" + id.ToString() + "']"))
			{
				id++;
			}

			// With createid set, the chosen id is written back to config/id, so the counter moves
			// forward as ids are used.
			if (createid)
			{
				cglobal.cxmlini.BatchSaveSettings(sPath, "config", "id", id.ToString());
			}

			return id;
		}

		public bool BatchSaveSettings(string sPath, string sParent, string sNode, string sValue)
		{ 
			XmlDocument xmldoc = new XmlDocument();
			XmlNode tmpNode;
			XmlElement tmpEl;
			XmlText tmpNodeValue;
			string nodepath = "", nodeAtt = "", nodeval = "";

			// A parent given as a selector is split into element name, attribute and value so the
			// element can be created if missing. For "service[@id='3']" the positions of '[', '@',
			// '=' and ']' are 7, 8, 11 and 15, which gives nodepath "service", nodeAtt "id" and
			// the value "'3'", stripped to "3".
			if (sParent.IndexOf("@") > -1)
			{
				nodepath = sParent.Substring(0, sParent.IndexOf("["));
				nodeAtt = sParent.Substring(sParent.IndexOf("@") + 1, sParent.IndexOf("=") - sParent.IndexOf("@") - 1);
				nodeval = sParent.Substring(sParent.IndexOf("=") + 1, sParent.IndexOf("]") - sParent.IndexOf("=") - 1);
				nodeval = nodeval.Replace("'", "");
			}
			
			if ((sPath.Length == 0) || !File.Exists(sPath))
				return false;
			
			try
			{
				xmldoc.Load(sPath);

				// The parent is created first, so the child lookup and the appends below can find
				// it through the same sParent XPath.
				tmpNode = xmldoc.SelectSingleNode("/mebatch_db/" + sParent);
				if (tmpNode == null)
				{
					tmpEl = xmldoc.CreateElement(nodepath);
					
					if (nodeAtt.Length != 0)
					{
						tmpEl.SetAttribute(nodeAtt, nodeval);
					}
					
					xmldoc.DocumentElement.SelectSingleNode("/mebatch_db").AppendChild(tmpEl);
				}
				
				tmpNode = xmldoc.SelectSingleNode("/mebatch_db/" + sParent + "/" + sNode);

				if (tmpNode == null)
				{ // value doesn't exist, need to create and add it.
					tmpEl = xmldoc.CreateElement(sNode);
					tmpNodeValue = xmldoc.CreateTextNode(sValue);
					
					xmldoc.DocumentElement.SelectSingleNode("/mebatch_db/" + sParent).AppendChild(tmpEl);
					xmldoc.DocumentElement.SelectSingleNode("/mebatch_db/" + sParent).LastChild.AppendChild(tmpNodeValue);
					xmldoc.Save(sPath);
				}
				else
				{ // value exists - make the change
					tmpNode.InnerText = sValue;
					xmldoc.Save(sPath);
				}
				return true;
			}
			catch (Exception oe)
			{
				// Errors here go through ObjG.RaiseError rather than the log call used by the
				// /appsettings methods.
				ObjG.RaiseError(oe);
				return false;
			}
			
		}

        public bool isXMLValid(string sPath)
{ // PURPOSE: This function will check for a valid XML config file
    XmlDocument xmldoc = new XmlDocument();

    // The file only has to load as well-formed XML. Its root and elements are not checked, and any
    // exception, including a missing file, gives false.
    try
        {
            xmldoc.Load(sPath);
        }
        catch (System.Xml.XmlException)
        {
            return false;
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }
}
}
