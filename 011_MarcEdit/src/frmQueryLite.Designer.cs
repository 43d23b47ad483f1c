using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zoom.Net;
using Zoom.Net.YazSharp;

namespace MarcEdit {
    public partial class frmQueryLite : System.Windows.Forms.Form {

    private void SingleSearch(int start, string defined_keywords = null, bool b_batch = false) {
        string query = "";
        string strEncode = cmd_encoding.Text;
        _record = null;
        if (strEncode != "" && strEncode.ToLower() != "marc8" && strEncode.ToLower() != "utf8") {
            if (!cglobal.mglobal.IsNumeric(strEncode, "the selected number isn't a valid integer") && strEncode.IndexOf("(") > 0) {
                strEncode = strEncode.Substring(0, strEncode.IndexOf("(") - 1).Trim();
            }
        } else if (strEncode.ToLower() == "marc8") {
            strEncode = "0";
        } else {
            strEncode = "65001";
        }
        //If this field isn't empty, add it here...
        try {
            if (txtKeyword2.Text.Length > 0) {
                Z3950CRITERIA scriteria = new Z3950CRITERIA();
                scriteria.SearchType = lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString();
                scriteria.QueryString = txtKeyword2.Text;

                if (cmbConditional.SelectedIndex == -1) {
                    scriteria.ConditionalType = -1;
                } else {
                    scriteria.ConditionalType = cmbConditionalEx.SelectedIndex;
                }

                list_search.Add(scriteria);
            }
        } catch (Exception ex) {
            MessageBox.Show(ex.ToString());
        }
        if (_DB.Name == "" || _DB.Host == "") {
            MessageBox.Show("No database is currently selected.", "MarcEdit 7.x");
            return;
        }
        if (lstAttributes.SelectedIndex == 7) {
            MessageBox.Show("------------------ is not a valid search attribute.", "MarcEdit 7.x");
            return;
        }
        lbResults.Text = "";
        string strLimit = txtlimitrecords.Text;
        if (!cglobal.mglobal.IsNumeric(strLimit, "The value you have specified as a limit isn't a valid integer. Reverting back to default.")) {
            strLimit = "5";
        }
        uint intLimit = Convert.ToUInt32(strLimit);
        string strGetNext = "Get Next {limit}";
        lnkGetNext.Text = strGetNext.Replace("{limit}", strLimit);
        if (start == 0) {
            _jumpto = 0;
        }
        var fStatus = new frmStatus();
        if (lstAttributes.SelectedIndex < 0) {
            return;
        }
        try {
            var i = NewConnection(false);
            string strAuto = "";
            string strProxy = "";
            string strTitle = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref strProxy);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref strAuto);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "title", "245", ref strTitle);
            var strQueryString = new System.Text.StringBuilder();
            var strfallback = new System.Text.StringBuilder();
            string _Keyword = this.txtKeyword.Text;
            string _Keyword2 = this.txtKeyword.Text;
            if (!string.IsNullOrEmpty(defined_keywords)) {
                if (defined_keywords.IndexOf("\t") > -1) {
                    string[] keywords = defined_keywords.Split("\t".ToCharArray());
                    if (keywords[0].Trim().Length != 0) {
                        _Keyword = keywords[0];
                        _Keyword2 = keywords[0];
                    }
                } else {
                    _Keyword = defined_keywords;
                    _Keyword2 = defined_keywords;
                }
            }

            int conditional = this.cmbConditional.SelectedIndex;

            if (_Keyword.Trim().Length > 0) {
                if (!string.IsNullOrEmpty(defined_keywords)) {
                    if (defined_keywords.IndexOf("\t") > -1) {
                        if (list_search.Count > 0) {
                            switch (conditional) {
                                case 0:
                                    strQueryString.Append("@and ");
                                    strfallback.Append("@and ");
                                    break;
                                case 1:
                                    strQueryString.Append("@or ");
                                    strfallback.Append("@or ");
                                    break;
                            }

                            for (int i1 = 1; i1 <= list_search.Count - 1; i1++) {
                                if (list_search.Count == 1) {
                                    break;
                                }
                                int number = list_search[i1].ConditionalType;
                                switch (number) {
                                    case 0:
                                        strQueryString.Append("@and ");
                                        strfallback.Append("@and ");
                                        continue;
                                    case 1:
                                        strQueryString.Append("@or ");
                                        strfallback.Append("@or ");
                                        continue;
                                    default:
                                        continue;
                                }
                            }
                        }
                    }
                }

                strQueryString.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");
                strfallback.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");
            }

            var keywordData = System.Text.Encoding.UTF8.GetBytes(_Keyword);
            _Keyword = System.Text.Encoding.GetEncoding(1252).GetString(keywordData);
            if (_Keyword.Trim().Length > 0) {
                if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() == "raw (adv.)") {
                    strQueryString.Append(_Keyword);
                    strfallback.Append(_Keyword2);
                } else {
                    strQueryString.Append("{relation1} \"" + _Keyword + "\"");
                    strfallback.Append("{relation1} \"" + _Keyword + "\"");
                }
            }

            //If this field isn't empty...

            if (list_search.Count > 0) {
                int index = 0;

                foreach (Z3950CRITERIA search in list_search) {
                    string z_CurrentCritera = search.QueryString;
                    string z_fallback = search.QueryString;
                    if (!string.IsNullOrEmpty(defined_keywords)) {
                        if (defined_keywords.IndexOf("\t") > -1) {
                            string[] keywords = defined_keywords.Split("\t".ToCharArray());
                            z_CurrentCritera = keywords[index + 1];
                            z_fallback = keywords[index + 1];
                        }
                    }

                    if (index == 0) {
                        if (GetAttribute1(search.SearchType.ToString()) == "") {
                            strQueryString.Append(z_CurrentCritera);
                            strfallback.Append(z_fallback);
                        } else {
                            if (conditional == 2) {
                                strQueryString.Append(" @not ");
                                strfallback.Append(" @not ");
                            }

                            strQueryString.Append(GetAttribute1(search.SearchType) + " ");
                            strfallback.Append(GetAttribute1(search.SearchType) + " ");
                            strQueryString.Append(" \"" + z_CurrentCritera + "\"");
                            strfallback.Append(" \"" + z_fallback + "\"");
                        }
                    } else {
                        if (search.ConditionalType == 2) {
                            strQueryString.Append(" @not ");
                            strfallback.Append(" @not ");
                        }

                        strQueryString.Append(GetAttribute1(search.SearchType) + " ");

                        strfallback.Append(GetAttribute1(search.SearchType) + " ");
                        strQueryString.Append(" \"" + z_CurrentCritera + "\"");
                        strfallback.Append(" \"" + z_fallback + "\"");
                    }

                    index += 1;
                }
            }

            //The last index is the set that we don't want to include in a search, so let's 
            //remove it from the active pool
            if (txtKeyword2.Text.Length > 0) {
                list_search.RemoveAt(list_search.Count - 1);
            }

            if (_DB.Structure.Length > 0) {
                string[] strLocate = _DB.Structure.Split("|".ToCharArray());
                switch (lstAttributes.SelectedIndex) {
                    case 0:
                        if (strLocate[1].Length > 0) {
                            strQueryString.Replace("{relation1}", " @attr 4=" + strLocate[1]);
                            strfallback.Replace("{relation1}", " @attr 4=" + strLocate[1]);
                        }

                        break;
                    case 1:
                        if (strLocate[0].Length > 0) {
                            strQueryString.Replace("{relation1}", " @attr 4=" + strLocate[0]);
                            strfallback.Replace("{relation1}", " @attr 4=" + strLocate[0]);
                        }

                        break;
                    case 2:
                        if (strLocate[2].Length > 0) {
                            strQueryString.Replace("{relation1}", " @attr 4=" + strLocate[2]);
                            strfallback.Replace("{relation1}", " @attr 4=" + strLocate[2]);
                        }

                        break;
                    case 3:
                    case 4:
                        if (strLocate[3].Length > 0) {
                            strQueryString.Replace("{relation1}", " @attr 4=" + strLocate[3]);
                            strfallback.Replace("{relation1}", " @attr 4=" + strLocate[3]);
                        }

                        break;
                }
            }

            if (ck_batch.Checked) {
                if (txtCustom.Text.Trim().Length > 0) {
                    strQueryString.Insert(0, txtCustom.Text.TrimEnd() + " ");
                    strfallback.Insert(0, txtCustom.Text.TrimEnd() + " ");
                }
            }

            strQueryString.Replace("{relation1}", "");
            strfallback.Replace("{relation1}", "");

            query = strQueryString.ToString();
            if (!b_batch) {
                fStatus.TopLevel = true;
                fStatus.lbCaption.Text = "Querying database -- Please wait";
                fStatus.Show();
                Application.DoEvents();
            }

            var queryString = new PrefixQuery(query);
            var queryString2 = new PrefixQuery(strfallback.ToString());
            IResultSet w = null;
            try {
                try {
                    w = i.Search(queryString);
                } catch {
                    i = NewConnection(true);
                    i.Options["charset"] = "";
                    w = i.Search(queryString);
                }
            } catch (InvalidQueryException ex) {
                if (b_batch == true) {
                    txtBatchResults.AppendText(ex.Message);
                } else if (fStatus != null) {
                    cglobal.mglobal.RaiseError(ex.Message + "\nQuery String: " + query);
                    Application.DoEvents();
                    if (fStatus != null) {
                        fStatus.Close();
                    }
                }

                return;
            } catch (Bib1Exception ex) {
                if (!b_batch) {
                    MessageBox.Show("Search Failed on Server: " + ex.Message + "\nDiagnostic code: " + ex.DiagnosticCode + "\nQuery String: " + query);
                } else {
                    internal_last_error = "Search Failed on Server: " + ex.Message;
                }
                if (!b_batch) {
                    if (((fStatus != null) && !fStatus.IsDisposed)) {
                        try {
                            fStatus.Close();
                        } catch {
                        }
                    }

                    return;
                }
                return;
            } catch (ConnectionTimeoutException ex) {
                if (!b_batch) {
                    MessageBox.Show("Connection has timed out: \n" + ex.Message);
                } else {
                    internal_last_error = "Connection has timed out: \n" + ex.Message;
                }
                if (!b_batch) {
                    fStatus.Close();
                }
                return;
            } catch (ConnectionUnavailableException ex) {
                if (!b_batch) {
                    MessageBox.Show("Connection is currently unavailable: \n" + ex.Message);
                } else {
                    internal_last_error = "Connection is currently unavailable: \n" + ex.Message;
                }
                if (!b_batch) {
                    fStatus.Close();
                }
                return;
            } catch (InitRejectedException ex) {
                if (!b_batch) {
                    MessageBox.Show("Init Request Rejected: \n" + ex.Message);
                } else {
                    internal_last_error = "Init Request Rejected: \n" + ex.Message;
                }
                if (!b_batch) {
                    fStatus.Close();
                }
                return;
            } catch (ZoomImplementationException ex) {
                if (!b_batch) {
                    MessageBox.Show("Zoom Implementation exception: \n" + ex.Message);
                } else {
                    internal_last_error = "Zoom Implementation exception: \n" + ex.Message;
                }
                if (!b_batch) {
                    fStatus.Close();
                }
                return;
            } catch {
                try {
                    if (b_batch == true) {
                        txtBatchResults.AppendText("Falling back to the Query fallback -- likely due to UTF8 errors.");
                    } else if (fStatus != null) {
                        fStatus.lbCaption.Text = "Falling back to the Query fallback -- likely due to UTF8 errors...Please wait.";
                        Application.DoEvents();
                    }

                    i = NewConnection(false);
                    w = i.Search(queryString2);
                } catch {
                    try {
                        if (b_batch == true) {
                            txtBatchResults.AppendText("Falling back to the Query fallback: Re-establishing connection and searching again");
                        } else if (fStatus != null) {
                            fStatus.lbCaption.Text = "Falling back to the Query fallback: Re - establishing connection and searching again.  Please wait...";
                            Application.DoEvents();
                        }

                        i = NewConnection(true);
                        i.Options["charset"] = "";
                        w = i.Search(queryString);
                    } catch (Exception) {
                        try {
                            if (b_batch == true) {
                                txtBatchResults.AppendText("Falling back to the Query fallback2: Re-establishing connection and searching again and using fallback");
                            } else if (fStatus != null) {
                                fStatus.lbCaption.Text = "Falling back to the Query fallback2: Re - establishing connection and searching again.  Please wait...";
                                Application.DoEvents();
                            }

                            i = NewConnection(true);
                            i.Options["charset"] = "";
                            w = i.Search(queryString2);
                        } catch {
                            try {
                                fStatus.Close();
                            } catch {
                            }

                            return;
                        }
                    }
                }
            }

            if (_DB.ElementSet.Length != 0) {
                w.Options["elementSetName"] = _DB.ElementSet;
            }

            uint count = System.Convert.ToUInt32(w.Count);
            uint oCheck = count;
            if (!b_batch) {
                if (count > intLimit) {
                    if (start > 0) {
                        count = System.Convert.ToUInt32(start) + intLimit;
                        if (count <= intLimit) {
                            lnkGetNext.Visible = false;
                        }
                    } else {
                        count = intLimit;
                        lnkGetNext.Visible = true;
                    }
                }
            }

            int iMessage = 0;
            string strDiacritics = "";
            var oData = cglobal.mglobal.CreateMARCEngine();
            if (oCheck > intLimit) {
                lbResults.Text = Convert.ToString(oCheck) + " records were located -- " + Convert.ToString(count) + " were retrieved.";
            } else {
                lbResults.Text = Convert.ToString(oCheck) + " records were located -- " + Convert.ToString(oCheck) + " were retrieved.";
            }

            if (start > w.Size) {
                if (!b_batch) {
                    fStatus.Close();
                }

                return;
            }

            _record = new List<string>();


            int iIndex = -1;
            for (uint x = System.Convert.ToUInt32(start); x < count; x++) {
                iIndex += 1;
                if (!b_batch) {
                    fStatus.lbCaption.Text = "Downloading Record " + Convert.ToString(x) + " of " + Convert.ToString(oCheck);
                    Application.DoEvents();
                }

                if (_stop == true) {
                    break;
                } else {
                    IRecord irecord = null;
                    try {
                        irecord = w[x];
                    } catch {

                        if (!b_batch) {
                            fStatus.Close();
                        }

                        return;
                    }

                    var bytedata = irecord.Content;
                    bool flag = false;
                    string data = "";
                    if (oData.RecognizeUTF8(bytedata) == 1) {
                        data = System.Text.Encoding.UTF8.GetString(bytedata);
                        _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(bytedata));
                        flag = true;
                    } else if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(System.Text.Encoding.GetEncoding(1252).GetString(bytedata))) {
                        if (this.ckUnicode.Checked == true) {
                            int iLen = 0;
                            string data1 = "";
                            byte[] chardata;
                            if (strEncode == "0") {
                                data1 = oData.MarcBreak(System.Text.Encoding.GetEncoding(1252).GetString(bytedata), 4, ref iLen);
                                data1 = oData.ReadMnemonicString(data1, ref iMessage, 5);
                            } else {
                                int count2 = 0;
                                string data2 = "";
                                try {
                                    data2 = oData.MarcBreak(System.Text.Encoding.GetEncoding(System.Convert.ToInt32(strEncode)).GetString(bytedata), 2, ref count2);
                                } catch (Exception ex) {
                                    if (!b_batch) {
                                        MessageBox.Show("Error Processing returned record...stopping.\nException: \n" + ex.ToString());
                                    }

                                    return;
                                }

                                byte[] diacriticsData = System.Text.Encoding.GetEncoding(System.Convert.ToInt32(strEncode)).GetBytes(data2);
                                byte[] utf8data = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(System.Convert.ToInt32(strEncode)), System.Text.Encoding.UTF8, diacriticsData);
                                data1 = System.Text.Encoding.GetEncoding(1252).GetString(utf8data);
                                data1 = oData.ReadMnemonicString(data1, ref iMessage, 2);
                            }

                            string recordType = _DB.Syntax.ToLower();
                            if (recordType == "marc21" || recordType == "usmarc" || recordType == "ukmarc") {
                                data1 = FixLDR(9, data1, "a");
                            }

                            chardata = System.Text.Encoding.UTF8.GetBytes(data1);
                            data = System.Text.Encoding.UTF8.GetString(chardata);
                            _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(chardata));
                            flag = true;
                        } else {
                            _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(bytedata));
                            data = _record[iIndex];
                        }
                    } else if (this.ckUnicode.Checked == true) {
                        string data1 = "";
                        data1 = System.Text.Encoding.GetEncoding(1252).GetString(bytedata);
                        byte[] diacriticsData = System.Text.Encoding.GetEncoding(1252).GetBytes(data1);
                        byte[] utf8data = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(1252), System.Text.Encoding.UTF8, diacriticsData);
                        data = System.Text.Encoding.UTF8.GetString(utf8data);
                        _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(utf8data));
                        flag = true;
                    } else {
                        _record.Add(System.Text.Encoding.GetEncoding(1252).GetString(bytedata));
                        data = _record[iIndex];
                    }

                    if (_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(data)) {
                        string strSubfield5 = "";
                        if (_record[iIndex].Length > 0) {
                            try {
                                string strDiacriticLocation = "1";
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref strDiacriticLocation);
                                if (flag == true) {
                                    strDiacritics = oData.MarcBreak(data, 2, ref iMessage);
                                } else {
                                    if (strDiacriticLocation == "1") {
                                        strDiacritics = oData.MarcBreak(data, 1, ref iMessage);
                                    } else {
                                        strDiacritics = oData.MarcBreak(data, 2, ref iMessage);
                                    }
                                }

                                strSubfield5 = strDiacritics;
                                strDiacritics = ExtractTitle(strDiacritics, strTitle);
                                if (strDiacritics == "") {
                                    if (_record[iIndex].Length > 255) {
                                        strDiacritics = _record[iIndex].Substring(0, 255);
                                    } else {
                                        strDiacritics = _record[iIndex];
                                    }
                                }

                                SlstResults.Items.Add(System.Convert.ToString(SlstResults.Items.Count));
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(strDiacritics);
                                if ((SlstResults.Columns.Count >= 3)) {
                                    if (isAlma == false) {
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                                    } else {
                                        if (strSubfield5.IndexOf("$a(EXLCZ)") > -1) {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                                            SlstResults.Items[SlstResults.Items.Count - 1].BackColor = Color.Red;
                                        } else {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
                                        }
                                    }
                                }
                            } catch {
                                SlstResults.Items.Add(System.Convert.ToString(SlstResults.Items.Count));
                                if (strDiacritics.Length > 255) {
                                    SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[iIndex].Substring(0, 255));
                                } else {
                                    if (_record[iIndex].Length == 0) {
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("No record provided for this format by the server.");
                                    } else {
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[iIndex]);
                                    }
                                }

                                if ((SlstResults.Columns.Count >= 3)) {
                                    if (isAlma == false) {
                                        SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                                    } else {
                                        if (strSubfield5.IndexOf("$a(EXLCZ)") > -1) {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
                                            SlstResults.Items[SlstResults.Items.Count - 1].BackColor = Color.Red;
                                        } else {
                                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        SlstResults.Items.Add(System.Convert.ToString(SlstResults.Items.Count));
                        System.Text.RegularExpressions.Regex oRegex = null;
                        string strTitle2 = "";
                        if (_record[iIndex].IndexOf("<?xml") > -1 || _record[iIndex].IndexOf("<mods") > -1) {
                            oRegex = new System.Text.RegularExpressions.Regex("(\\<*.:?title\\>)(.*)(\\<\\/*.:?title\\>)");
                            if (oRegex.Match(_record[iIndex]).Length > 0) {
                                strTitle2 = oRegex.Matches(_record[iIndex])[0].Groups[2].Value;
                            }

                            if (strTitle2 != "") {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(strTitle2);
                            } else {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[iIndex].Substring(0, Math.Min(255, _record[iIndex].Length)));
                            }
                        } else if (_record[iIndex].Length > 255) {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[iIndex].Substring(0, 255));
                        } else {
                            if (_record[iIndex].Length == 0) {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("No record provided for this format by the server.");
                            } else {
                                SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_record[iIndex]);
                            }
                        }

                        if ((SlstResults.Columns.Count >= 3)) {
                            SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);
                        }
                    }
                }
            }

            if (bUpdateJump == true) {
                _jumpto = start + System.Convert.ToInt32(intLimit);
            }

            if (!b_batch) {
                fStatus.Close();
            }

            i.Dispose();
        } catch (Bib1Exception ex) {
            if (!b_batch) {
                MessageBox.Show("Search Failed on Server: " + ex.Message);
            } else {
                internal_last_error = "Search Failed on Server: " + ex.Message;
            }

            if ((!b_batch && (fStatus != null) || !fStatus.IsDisposed)) {
                fStatus.Close();
            }
        } catch (ConnectionTimeoutException ex) {
            if (!b_batch) {
                MessageBox.Show("Connection has timed out: \n" + ex.Message);
            } else {
                internal_last_error = "Connection has timed out: \n" + ex.Message;
            }

            if (!b_batch) {
                fStatus.Close();
            }
        } catch (ConnectionUnavailableException ex) {
            if (!b_batch) {
                MessageBox.Show("Connection is currently unavailable: \n" + ex.Message);
            } else {
                internal_last_error = "Connection is currently unavailable: \n" + ex.Message;
            }

            if (!b_batch) {
                fStatus.Close();
            }
        } catch (InitRejectedException ex) {
            if (!b_batch) {
                MessageBox.Show("Init Request Rejected: \n" + ex.Message);
            } else {
                internal_last_error = "Init Request Rejected: \n" + ex.Message;
            }

            if (!b_batch) {
                fStatus.Close();
            }
        } catch (InvalidQueryException ex) {
            if (!b_batch) {
                MessageBox.Show("Invalid Query Exception: \n" + ex.Message);
            } else {
                internal_last_error = "Invalid Query Exception: \n" + ex.Message;
            }

            if (!b_batch) {
                fStatus.Close();
            }
        } catch (QueryException ex) {
            if (!b_batch) {
                MessageBox.Show("Query Exception (likely an invalid query):\n " + ex.Message);
            } else {
                internal_last_error = "Query Exception (likely an invalid query): " + ex.Message;
            }

            if (!b_batch) {
                fStatus.Close();
            }
        } catch (ZoomImplementationException ex) {
            if (!b_batch) {
                MessageBox.Show("Zoom Implementation exception: \n" + ex.Message);
            } else {
                internal_last_error = "Zoom Implementation exception: \n" + ex.Message;
            }

            if (!b_batch) {
                fStatus.Close();
            }
        } catch (Exception ex) {
            if (!b_batch) {
                MessageBox.Show("Exception Message: \n" + ex.Message);
            } else {
                internal_last_error = "Exception Message: \n" + ex.Message;
            }

            if (!b_batch) {
                fStatus.Close();
            }
        }
    }

    private string QuoteString(string s) {
        s = s.Trim("\"".ToCharArray());
        s = "\"" + System.Web.HttpUtility.UrlEncode(s) + "\"";
        return s;
    }

    private void SRUSingleSearch() {
        SRUSingleSearch(1, null, false);
    }
}
}
