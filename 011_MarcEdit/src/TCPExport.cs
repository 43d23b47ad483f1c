/*
 * A Windows Forms dialog that sends a MARC file to a TCP host one record at a time. The
 * constructor loads the host, port, timeout and receipt settings from the "winsock" section of the
 * XML settings file. The open-file icon fills the file box. Send checks the inputs and opens a
 * connection through Sockets. It then splits the file at each 0x1D record terminator and sends
 * every record on its own connection, reconnecting and resending once if a send reports failure.
 * In receipt mode the replies are logged to a temp file and shown in a results window, and a count
 * of processed records ends the run.
 */
#pragma warning disable CS0169, CS0219, CS0414, CS0649, CS8600, CS8601, CS8602, CS8603, CS8604, CS8618, CS8625, CS8632, CS8766

using System;
using System.Windows.Forms;

namespace MarcEdit;

public class TCPExport : Form
{
    /// <summary>
    /// When 1, each record is sent with the Socket_Send overload that returns reply text in sMess,
    /// and that text is logged and shown at the end. Any other value uses the plain send and keeps
    /// no log.
    /// </summary>
    private int lReceipt;

    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.TabPage tbExport;
    internal System.Windows.Forms.TextBox txtHost;
    internal System.Windows.Forms.TextBox txtPort;
    internal System.Windows.Forms.TextBox txtFile;
    internal System.Windows.Forms.PictureBox cmdOpen;
    internal System.Windows.Forms.Button cmdCancel;
    internal System.Windows.Forms.PictureBox cmdEHelp;
    private System.Windows.Forms.OpenFileDialog dOpenFile;
    internal System.Windows.Forms.Button cmdTCPSend;
    internal System.Windows.Forms.Label lb_TCP_File;
    internal System.Windows.Forms.Label lb_TCP_Port;
    internal System.Windows.Forms.Label lb_TCP_Host;
    internal System.Windows.Forms.TabControl Tab;

    /// <summary>
    /// Connection timeout passed to every Socket_Open call; the constructor always replaces this
    /// default.
    /// </summary>
    private int lTimeout = 30000;


    public TCPExport()
    {

        InitializeComponent();


        LoadForm();
        string sTemp = "";
        // sTemp is reused by ref for every setting, so each GetSettings call overwrites the
        // previous value before it is copied out.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "host", "", ref sTemp);
        txtHost.Text = sTemp;

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "port", "0", ref sTemp);
        txtPort.Text = sTemp;

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "timeout", "30", ref sTemp);
        // Adds 10000 to the stored value, so the default "30" yields 10030. Convert.ToInt32 throws
        // if the stored text is not an integer.
        lTimeout = (Convert.ToInt32(sTemp) + 10000);

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "0", ref sTemp);
        lReceipt = Convert.ToInt32(sTemp);
    }



    internal void LoadForm()
    {
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void cmdCCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Replaces the file box only when the dialog returns a non-blank path, so a cancelled pick
    /// keeps the previous file.
    /// </summary>
    private void cmdOpen_Click(object sender, EventArgs e)
    {
        string sTemp = cglobal.mglobal.OpenFile(System.Windows.Forms.Application.ExecutablePath, ".mrc", "*.mrc", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "TCPExport/export_file_message", "Select File to Transfer:"),
            false);
        if (sTemp.Trim().Length != 0)
        {
            txtFile.Text = sTemp;
        }
    }

    private void TCPExport_KeyPress(Object sender, KeyPressEventArgs e)
    {
        // Closes the dialog when the typed character is Escape (27).
        if (e.KeyChar == 27)
            Close();
    }

    private void cmdCancel_Click_1(object sender, EventArgs e)
    {
        Close();
    }

    private void cmdCCancel_Click_1(object sender, EventArgs e)
    {
        Close();
    }

    private void cmdOpen_Click_1(object sender, EventArgs e)
    {
        string sTemp = "";
        // Starts the dialog in the last folder saved under settings/open, defaulting to the user
        // data path.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sTemp);

        string sFilter = "MARC Files (*.mrc)|*.mrc";
        string sExt = ".mrc";
        string sMess = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "TCPExport/export_file_message", "Select File to Transfer:");

        // The result is assigned directly, so a blank result clears the file box. Only a non-empty
        // path has its folder (text before the last gslash) saved back as the next start folder.
        txtFile.Text = cglobal.mglobal.OpenFile(sTemp, sFilter, sExt, sMess);
        if (txtFile.Text != Convert.ToString(string.Empty))
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtFile.Text.Substring(0, txtFile.Text.LastIndexOf(mglobal.gslash)));
    }

    private void tbExport_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Validation runs in order: host present, port present and numeric, file exists. The first
    /// failure shows a localized message and returns before any connection or file is opened.
    /// </summary>
    private void cmdTCPSend_Click(object sender, EventArgs e)
    {
        string sHost = txtHost.Text;
        string sMess = "";
        int lPort = 0;
        int lRecords = 0;


        // *****
        // Are all the components valid
        if (txtHost.Text.Length == 0)
        {
            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "host_undefined", "Host address cannot be left undefined."));
            return;
        }

        if (txtPort.Text.Length == 0)
        {
            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "port_undefined", "Port cannot be left undefined."));
            return;
        }
        if (cglobal.mglobal.IsNumeric(txtPort.Text))
            lPort = Convert.ToInt32(txtPort.Text);
        else
        {
            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "port_numeric", "Port must be a numeric value."));
            return;
        }

        if (!System.IO.File.Exists(txtFile.Text))
        {
            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "file_undefined", "Defined file does not appear to exist.  Please verify the file path."));
            return;
        }

        // *****

        bool bStatus = false;
        System.Net.Sockets.TcpClient oTCP = null;

        Sockets oSocket = new Sockets();
        oTCP = oSocket.Socket_Open(sHost, lPort, lTimeout);

        // A null client means the first connection failed; the message names the host by replacing
        // {host_address}.
        if (oTCP == null)
        {
            sMess = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "unable_to_connect", "MarcEdit was unable to connect to host:{host_address}.  Please make sure that this address is valid.");
            cglobal.mglobal.RaiseMessage(sMess.Replace("{host_address}", sHost));
            return;
        }

        string sLogFile = "";
        // Template whose {record_number} placeholder is filled with the current count for the
        // status caption after each record.
        string sStatusMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/frmSelectMARCRecords", "status_bar", "Processing Record {record_number}");

        System.IO.FileStream fsRDR, fsLog;
        System.IO.StreamReader sRDR;
        System.IO.StreamWriter sLogFW;

        string sChunk;
        frmStatus fMessage = new frmStatus();
        fMessage.lbCaption.Text = "";
        fMessage.TopMost = true;
        fMessage.Show();

        System.Windows.Forms.Application.DoEvents();
        // The log file is created even when receipt mode is off, but it is only read back and
        // deleted in receipt mode.
        sLogFile = cglobal.mglobal.GenerateTempFile("");

        fsLog = new System.IO.FileStream(sLogFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
        sLogFW = new System.IO.StreamWriter(fsLog, System.Text.Encoding.GetEncoding(1252));
        sChunk = "";

        System.Text.StringBuilder sBuffer = new System.Text.StringBuilder();
        char[] cBuffer = new char[4096];
        int lByte = 0;
        int lCount = 1;

        fsRDR = new System.IO.FileStream(txtFile.Text, System.IO.FileMode.Open, System.IO.FileAccess.Read);

        sRDR = new System.IO.StreamReader(fsRDR, System.Text.Encoding.GetEncoding(1252));
        try
        {
        // Reads up to 4096 chars at a time and appends them to sBuffer. Complete records are then
        // peeled off the front until no terminator remains. Text after the last terminator waits
        // for the next read, and any unterminated tail left at end of file is never sent.
        while ((sRDR.Peek() > -1))
        {
            lByte = sRDR.Read(cBuffer, 0, cBuffer.Length);
            sBuffer.Append(cBuffer, 0, lByte);
            // Index of the first record terminator in the buffer, not a record count; -1 means no
            // complete record is buffered yet.
            lRecords = sBuffer.ToString().IndexOf('\u001D');
            while (lRecords > -1)
            {
                sChunk = sBuffer.ToString().Substring(0, lRecords + 1);
                if (lReceipt == 1)
                {
                    try
                    {
                        // An exception from the send ends the export with a message. The finally
                        // block still closes the reader, status form, socket and log, but the
                        // results window and count are skipped.
                        bStatus = oSocket.Socket_Send(oTCP, sChunk, true, out sMess);
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                        return;
                    }
                    // A false result is handled by closing, reopening and resending the same chunk
                    // once. A null reconnect or a second failure aborts the export.
                    if (!bStatus)
                    {
                        // connection is lost.  Reopen
                        oSocket.Socket_Close(oTCP);

                        oTCP = oSocket.Socket_Open(sHost, lPort, lTimeout);
                        if (oTCP == null)
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                            return;
                        }

                        try
                        {
                            bStatus = oSocket.Socket_Send(oTCP, sChunk, true, out sMess);
                        }
                        catch
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                            return;
                        }
                        if (!bStatus)
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                            return;
                        }
                    }

                    // Every record goes over a fresh connection: the current one is closed after
                    // the send and a new one is opened for the next chunk, even after the last
                    // record, and the finally block closes it.
                    oSocket.Socket_Close(oTCP);
                    oTCP = oSocket.Socket_Open(sHost, lPort, lTimeout);

                    // Each log entry is the record number followed by the reply text; sMess is
                    // cleared so the next reply starts empty.
                    sMess = "Record Number: " + lCount + "\n" + sMess;
                    sLogFW.WriteLine(sMess);
                    sMess = "";
                    fMessage.lbCaption.Text = sStatusMessage.Replace("{record_number}", lCount.ToString());
                    // DoEvents lets the status form repaint, and lets other UI events run, while
                    // the loop holds the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                    lCount += 1;
                }
                else
                {
                    try
                    {
                        bStatus = oSocket.Socket_Send(oTCP, sChunk);
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                        return;
                    }
                    if (!bStatus)
                    {
                        // connection is lost.  Reopen
                        oSocket.Socket_Close(oTCP);
                        oTCP = oSocket.Socket_Open(sHost, lPort, lTimeout);
                        if (oTCP == null)
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                            return;
                        }

                        try
                        {
                            bStatus = oSocket.Socket_Send(oTCP, sChunk);
                        }
                        catch
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                            return;
                        }
                        if (!bStatus)
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages/TCPExport", "connection_lost", "Connection was unexpectably lost.  Unable to finish data export."));
                            return;
                        }
                    }
                    oSocket.Socket_Close(oTCP);
                    oTCP = oSocket.Socket_Open(sHost, lPort, lTimeout);
                    fMessage.lbCaption.Text = sStatusMessage.Replace("{record_number}", lCount.ToString());
                    System.Windows.Forms.Application.DoEvents();
                    lCount += 1;
                }
                // Drops the sent chunk from the front so the next search finds the following
                // record.
                sBuffer.Remove(0, sChunk.Length);
                lRecords = sBuffer.ToString().IndexOf('\u001D');
            }
        }
        }
        finally
        {
            // Runs on normal completion and on every early return inside the loop.
            sRDR.Close();
            fsRDR.Close();
            fMessage.Close();

            oSocket.Socket_Close(oTCP);
            sLogFW.Close();
        }
        fsRDR.Close();
        // In receipt mode the collected replies are shown in a results window, then the temp log
        // is deleted.
        if (lReceipt == 1 && System.IO.File.Exists(sLogFile))
        {
            sRDR = new System.IO.StreamReader(sLogFile, System.Text.Encoding.GetEncoding(1252));

            frmResults ResultWindow = new frmResults();
            ResultWindow.rEdit.Text = sRDR.ReadToEnd();
            ResultWindow.Show();

            sRDR.Close();
            System.IO.File.Delete(sLogFile);
        }

        // Let's display the number of records processed...
        lCount -= 1;

        // lCount starts at 1 and is incremented after each record, so after the decrement it
        // equals the records sent: three records leave it at 4, and 3 is reported.
        MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "global/items_processed", "{record_number} items were processed.").Replace("{record_number}", lCount.ToString()));
    }

    private void TCPExport_Load(object sender, EventArgs e)
    {
        // Adjusts the form's label sizes on load through the shared SizeLabels helper.
        cglobal.mglobal.SizeLabels(this);
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer component container only on explicit disposal, then defers to the
        // base form.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: a single "TCP/IP" tab holds the host, port and file boxes with their
    /// labels. Send is wired to cmdTCPSend_Click, Close to cmdCancel_Click_1 and the open icon to
    /// cmdOpen_Click_1. The tab page click goes to an empty handler.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCPExport));
        Tab = new System.Windows.Forms.TabControl();
        tbExport = new System.Windows.Forms.TabPage();
        cmdEHelp = new System.Windows.Forms.PictureBox();
        cmdCancel = new System.Windows.Forms.Button();
        cmdTCPSend = new System.Windows.Forms.Button();
        cmdOpen = new System.Windows.Forms.PictureBox();
        txtFile = new System.Windows.Forms.TextBox();
        lb_TCP_File = new System.Windows.Forms.Label();
        txtPort = new System.Windows.Forms.TextBox();
        lb_TCP_Port = new System.Windows.Forms.Label();
        txtHost = new System.Windows.Forms.TextBox();
        lb_TCP_Host = new System.Windows.Forms.Label();
        dOpenFile = new System.Windows.Forms.OpenFileDialog();
        Tab.SuspendLayout();
        tbExport.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)cmdEHelp).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cmdOpen).BeginInit();
        SuspendLayout();
        //
        // Tab
        //
        Tab.Controls.Add(tbExport);
        Tab.Location = new System.Drawing.Point(0, 0);
        Tab.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        Tab.Name = "Tab";
        Tab.SelectedIndex = 0;
        Tab.Size = new System.Drawing.Size(380, 260);
        Tab.TabIndex = 0;
        //
        // tbExport
        //
        tbExport.Controls.Add(cmdEHelp);
        tbExport.Controls.Add(cmdCancel);
        tbExport.Controls.Add(cmdTCPSend);
        tbExport.Controls.Add(cmdOpen);
        tbExport.Controls.Add(txtFile);
        tbExport.Controls.Add(lb_TCP_File);
        tbExport.Controls.Add(txtPort);
        tbExport.Controls.Add(lb_TCP_Port);
        tbExport.Controls.Add(txtHost);
        tbExport.Controls.Add(lb_TCP_Host);
        tbExport.Location = new System.Drawing.Point(4, 27);
        tbExport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        tbExport.Name = "tbExport";
        tbExport.Size = new System.Drawing.Size(372, 229);
        tbExport.TabIndex = 0;
        tbExport.Text = "TCP/IP";
        tbExport.Click += new System.EventHandler(tbExport_Click);
        //
        // cmdEHelp
        //
        cmdEHelp.Image = (System.Drawing.Image)resources.GetObject("cmdEHelp.Image");
        cmdEHelp.Location = new System.Drawing.Point(340, 190);
        cmdEHelp.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        cmdEHelp.Name = "cmdEHelp";
        cmdEHelp.Size = new System.Drawing.Size(20, 20);
        cmdEHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        cmdEHelp.TabIndex = 9;
        cmdEHelp.TabStop = false;
        //
        // cmdCancel
        //
        cmdCancel.Location = new System.Drawing.Point(198, 160);
        cmdCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(92, 30);
        cmdCancel.TabIndex = 8;
        cmdCancel.Text = "&Close";
        cmdCancel.Click += new System.EventHandler(cmdCancel_Click_1);
        //
        // cmdTCPSend
        //
        cmdTCPSend.Location = new System.Drawing.Point(80, 160);
        cmdTCPSend.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        cmdTCPSend.Name = "cmdTCPSend";
        cmdTCPSend.Size = new System.Drawing.Size(90, 30);
        cmdTCPSend.TabIndex = 7;
        cmdTCPSend.Text = "&Send";
        cmdTCPSend.Click += new System.EventHandler(cmdTCPSend_Click);
        //
        // cmdOpen
        //
        cmdOpen.Image = (System.Drawing.Image)resources.GetObject("cmdOpen.Image");
        cmdOpen.Location = new System.Drawing.Point(340, 120);
        cmdOpen.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        cmdOpen.Name = "cmdOpen";
        cmdOpen.Size = new System.Drawing.Size(16, 16);
        cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        cmdOpen.TabIndex = 6;
        cmdOpen.TabStop = false;
        cmdOpen.Click += new System.EventHandler(cmdOpen_Click_1);
        //
        // txtFile
        //
        txtFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        txtFile.Location = new System.Drawing.Point(140, 110);
        txtFile.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        txtFile.Name = "txtFile";
        txtFile.Size = new System.Drawing.Size(190, 24);
        txtFile.TabIndex = 5;
        //
        // lb_TCP_File
        //
        lb_TCP_File.AutoSize = true;
        lb_TCP_File.Location = new System.Drawing.Point(20, 110);
        lb_TCP_File.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lb_TCP_File.Name = "lb_TCP_File";
        lb_TCP_File.Size = new System.Drawing.Size(94, 18);
        lb_TCP_File.TabIndex = 4;
        lb_TCP_File.Text = "Transfer File:";
        //
        // txtPort
        //
        txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        txtPort.Location = new System.Drawing.Point(140, 70);
        txtPort.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        txtPort.Name = "txtPort";
        txtPort.Size = new System.Drawing.Size(190, 24);
        txtPort.TabIndex = 3;
        //
        // lb_TCP_Port
        //
        lb_TCP_Port.AutoSize = true;
        lb_TCP_Port.Location = new System.Drawing.Point(20, 70);
        lb_TCP_Port.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lb_TCP_Port.Name = "lb_TCP_Port";
        lb_TCP_Port.Size = new System.Drawing.Size(40, 18);
        lb_TCP_Port.TabIndex = 2;
        lb_TCP_Port.Text = "Port:";
        //
        // txtHost
        //
        txtHost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        txtHost.Location = new System.Drawing.Point(140, 30);
        txtHost.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        txtHost.Name = "txtHost";
        txtHost.Size = new System.Drawing.Size(190, 24);
        txtHost.TabIndex = 1;
        //
        // lb_TCP_Host
        //
        lb_TCP_Host.AutoSize = true;
        lb_TCP_Host.Location = new System.Drawing.Point(20, 30);
        lb_TCP_Host.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lb_TCP_Host.Name = "lb_TCP_Host";
        lb_TCP_Host.Size = new System.Drawing.Size(102, 18);
        lb_TCP_Host.TabIndex = 0;
        lb_TCP_Host.Text = "Host Address:";
        //
        // TCPExport
        //
        AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(382, 260);
        Controls.Add(Tab);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        KeyPreview = true;
        Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
        Name = "TCPExport";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Export Records";
        Load += new System.EventHandler(TCPExport_Load);
        Tab.ResumeLayout(false);
        tbExport.ResumeLayout(false);
        tbExport.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)cmdEHelp).EndInit();
        ((System.ComponentModel.ISupportInitialize)cmdOpen).EndInit();
        ResumeLayout(false);
    }
}
