/*
 * Drives a Windows Forms screen for bulk SMS. It loads a worksheet from an Excel file into a grid
 * through ExcelClass. The user ticks rows, picks which columns hold mobile numbers and writes a
 * message with [Column] placeholders that are resolved per row. Sending goes through the SMS class
 * in one of three ways: one message per ticked row, one message to typed numbers, or one message
 * to ticked-row numbers joined in batches of 500. Login details, route and file path are kept
 * under the current user's registry and copied into AppVar before SMS objects are created. Load
 * calls GetRegKey and FillServerCombo; Browse calls FillCombo, whose sheet selection triggers
 * FillGrid.
 */
namespace NewSMS
{
    using DesktopSMS;
    using DesktopSMS.GeneralClass;
    using Microsoft.Win32;
    using NewSMS.GeneralClass;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the shared state that links the grid, the field lists and the send handlers:
    /// CheckedRowList for ticked row indexes, lstMbClm for the mobile-number columns and
    /// dctSelectedClmIndex for the placeholder map. progressBar1.Maximum doubles as the planned
    /// message count that CheckSmsCnt compares against the balance.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Boxed int indexes of ticked grid rows. grd_CellClick and chkSelectAll_CheckedChanged
        /// fill it, and btnSend_Click fills it with every row when it is empty. A successful custom
        /// send clears it; otherwise entries persist until rows are unticked.
        /// </summary>
        private ArrayList CheckedRowList = new ArrayList();
        /// <summary>
        /// Cell values laid out row by row, with one slot per mobile column for each checked row.
        /// For example, 3 rows and 2 columns give 6 slots. GetMobNoFrmExcel rebuilds it on every
        /// call.
        /// </summary>
        private string[] CheckedRowArray;
        private IContainer components = null;
        /// <summary>
        /// Maps "[HeaderText]" to "F" plus the grid column index, used only when the first row is a
        /// heading. The index counts every grid column, including the Select check box column at
        /// index 0, so the first data column maps to "F1".
        /// </summary>
        private Dictionary<string, string> dctSelectedClmIndex = new Dictionary<string, string>();
        private DateTimePicker dtpSheduleTime;
        /// <summary>
        /// One ErrorProvider shared by the Validating handler and the explicit checks run before a
        /// send, so each path sets or clears the same icons.
        /// </summary>
        private ErrorProvider err;
        /// <summary>
        /// Start folder for the file dialog, restored by GetRegKey; it falls back to "C:\\" when
        /// the saved path is missing or no longer exists.
        /// </summary>
        private string excelPath;
        /// <summary>
        /// Recreated by FillCombo, CheckSysteme and btnBrowse_Click; FillGrid reads from whichever
        /// instance was created last.
        /// </summary>
        private ExcelClass excls;
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Mirror of chkHeading, refreshed by each call to GetHeaderStatus.
        /// </summary>
        private bool header = false;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lbl;
        private Label lblBal;
        private Label lblBalance;
        private Label lblMsgLength;
        private Label lblMsgPrev;
        private Label lblRecord;
        private LinkLabel linkCode;
        private LinkLabel linkLabel1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private OpenFileDialog openFileDialog1;
        private Panel panel1;
        private ProgressBar progressBar1;
        private RadioButton rdbCustomMsg;
        private RadioButton rdbSendSheduled;
        private RadioButton rdbSentInstant;
        private RadioButton rdbSimple;
        private TextBox txtBrowse;
        private Button btnBrowse;
        private ComboBox cmbSheetNm;
        private CheckBox chkHeading;
        private ListBox lstClm;
        private ListBox lstMbClm;
        private Button btnAddMbClm;
        private Button btnRemove;
        private TextBox txtMessage;
        private TextBox txtPreview;
        private ComboBox cmbServer;
        private TextBox txtUserName;
        private TextBox txtPsw;
        private TextBox txtSenderId;
        private Button btnSmsbalance;
        private Button btnSend;
        private TextBox txtMobNo;
        private TextBox txtMessageLog;
        private CheckBox chkSelectAll;
        private DataGridView grd;
        private DataGridViewCheckBoxColumn Select;
        private Button btnEditCnt;
        private Button btnAddCnt;
        private Button btnEditGrp;
        private Button btnAddGrp;
        private ComboBox cmbhours;
        private ComboBox cmbmin;
        /// <summary>
        /// Set by CheckvalidMob to the number of comma-separated pieces, or to 1 for a single valid
        /// number.
        /// </summary>
        private int prgbarMaxCount = 0;
        /// <summary>
        /// Fields double-clicked into the message; cleared whenever a new file is browsed.
        /// </summary>
        private ArrayList selectedClmList = new ArrayList();
        /// <summary>
        /// Constructor
        /// </summary>
        public Form1()
        {
            // Builds and wires the controls only; runtime setup such as the registry restore and
            // the server list happens in Form1_Load.
            this.InitializeComponent();
        }

        /// <summary>
        /// Reloads the grid, the field list and the placeholder map for the current file and sheet.
        /// Everything is cleared and disabled first, so a load that fails leaves an empty grid with
        /// the field controls disabled. Any exception from GetData is swallowed by the empty catch.
        /// </summary>
        private void FillGrid()
        {
            lstClm.Items.Clear();
            dctSelectedClmIndex.Clear();
            grd.DataSource = null;
            grd.Rows.Clear();
            lstClm.Enabled = false;
            btnAddMbClm.Enabled = false;
            
            try
            {
                // When no sheet is selected, SelectedItem is null and this line throws; the empty
                // catch then leaves the grid without a data source.
                if (cmbSheetNm.SelectedItem.ToString() != null)
                    grd.DataSource = excls.GetData(txtBrowse.Text, cmbSheetNm.SelectedItem.ToString(), GetHeaderStatus());
                else
                    grd.DataSource = excls.GetData(txtBrowse.Text, "", GetHeaderStatus());
            }
            catch { }

            // Skips the Select check box column. Each data column adds its header text to the
            // field list and a "[Header]"→"F<index>" entry to the map. The two stay in step
            // because both are built in the same pass.
            for (int i = 0; i < grd.ColumnCount; i++)
            {
                if (grd.Columns[i].Name != "Select")
                {
                    lstClm.Items.Add(grd.Columns[i].HeaderText);

                    string dctkey = "F" + i;
                    string dctvalue = "[" + grd.Columns[i].HeaderText + "]";
                    dctSelectedClmIndex.Add(dctvalue, dctkey);
                }
            }
            // The field list and its add button are enabled only when at least one data column
            // loaded.
            if (lstClm.Items.Count > 0)
            {
                lstClm.Enabled = true;
                btnAddMbClm.Enabled = true;
            }

            // The record count label is updated only in custom-message mode; otherwise it keeps
            // its previous text.
            if (rdbCustomMsg.Checked)
                lblRecord.Text = "Records : " + grd.Rows.Count;

            lblRecord.ForeColor = System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Lists the sheets of the chosen workbook into the sheet combo. Setting SelectedIndex to 0
        /// changes it from -1, which raises SelectedIndexChanged, so FillGrid runs for the first
        /// sheet without a separate call. Errors from the Excel layer are swallowed, leaving the
        /// combo empty.
        /// </summary>
        private void FillCombo()
        {
            try
            {
                excls = new ExcelClass();
                cmbSheetNm.Items.Clear();
                dctSelectedClmIndex.Clear();

                // An empty path skips the workbook read, so the combo stays empty and FillGrid is
                // not triggered.
                if (txtBrowse.Text != "")
                {
                    foreach (var item in excls.ListSheetInExcel(txtBrowse.Text, GetHeaderStatus()))
                    {
                        cmbSheetNm.Items.Add(item);
                    }

                    if (cmbSheetNm.Items.Count > 0)
                    {
                        cmbSheetNm.SelectedIndex = 0;
                        cmbSheetNm.Enabled = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Binds the route combo to an in-memory table of ID/NAME pairs. ID 0 ("Select") is a
        /// placeholder that IsInputValid and ValidateInput both reject. ID 14 switches the texts
        /// shown by the report and error-code links. The selected ID is what each handler parses
        /// into AppVar.GMSGMODE.
        /// </summary>
        private void FillServerCombo()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int64")));
            dt.Columns.Add(new DataColumn("NAME", System.Type.GetType("System.String")));

            DataRow dr = null;

            dr = dt.NewRow();
            dr["ID"] = 0;
            dr["NAME"] = "Select";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = 12;
            dr["NAME"] = "Transactional";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = 13;
            dr["NAME"] = "Promotional";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = 14;
            dr["NAME"] = "Template";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ID"] = 15;
            dr["NAME"] = "Default";
            dt.Rows.Add(dr);

            cmbServer.DataSource = dt;
            cmbServer.ValueMember = "ID";
            cmbServer.DisplayMember = "NAME";
            // Preselects ID 12, so a fresh start passes the route check without user action.
            cmbServer.SelectedValue = 12;
        }

        /// <summary>
        /// Copies the heading check box into the header field and returns it; ExcelClass receives
        /// this to decide whether row one holds names.
        /// </summary>
        private bool GetHeaderStatus()
        {
            if (chkHeading.Checked)
                header = true;
            else
                header = false;

            return header;
        }

        /// <summary>
        /// Rejects a known username only when it is paired with a different sender ID. Any username
        /// not listed passes, whatever the sender. For example, "client2" with "SENDRA" gives
        /// false, and an unlisted name with "XYZABC" gives true.
        /// </summary>
        public bool CheckSenderID()
        {
            if (txtUserName.Text == "client1" && txtSenderId.Text != "SENDRA")
                return false;
            if (txtUserName.Text == "client2" && txtSenderId.Text != "SENDRB")
                return false;
            else if (txtUserName.Text == "client3" && txtSenderId.Text != "SENDRC")
                return false;
            else if (txtUserName.Text == "client4" && txtSenderId.Text != "SENDRD")
                return false;
            else if (txtUserName.Text == "client5" && txtSenderId.Text != "SENDRE")
                return false;
            else if (txtUserName.Text == "client6" && txtSenderId.Text != "SENDRF")
                return false;
            else
                return true;
        }
        /// <summary>
        /// Accepts anything long.TryParse accepts with its default integer style, so an optional
        /// sign and surrounding white space also pass; the length rules are enforced by the
        /// callers.
        /// </summary>
        private bool CheckNumber(string text)
        {
            long i;
            if (long.TryParse(text, out i))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each comma-separated piece must be exactly 10 characters and parse as a number. For
        /// example, "9876543210,9123456789" passes with prgbarMaxCount 2. "9876543210, 9123456789"
        /// fails because the second piece has 11 characters. A trailing comma yields an empty piece
        /// and fails. prgbarMaxCount is set before the pieces are checked, so it is updated even
        /// when validation fails.
        /// </summary>
        public bool CheckvalidMob(string text)
        {
            string[] MobNo;
            if (text.Contains(","))
            {
                MobNo = text.Split(',');
                prgbarMaxCount = MobNo.Length;
                foreach (string str in MobNo)
                {
                    if ((str.Length == 10) && (CheckNumber(str)))
                        continue;
                    else
                        return false;
                }
                return true;
            }
            else
            {
                // A single number is trimmed before the length test. The untrimmed text then goes
                // to TryParse, which tolerates the surrounding spaces.
                if ((text.Trim().Length == 10) && (CheckNumber(text)))
                {
                    prgbarMaxCount = 1;
                    return true;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Checks the login fields in a fixed order and stops at the first failure, so only that
        /// control gets an error icon and focus. Errors set by earlier calls are not cleared here.
        /// </summary>
        private bool IsInputValid()
        {

            bool flag = true;
            if (txtUserName.Text.Length == 0)
            {
                err.SetError(txtUserName, "Please Enter Username");
                txtUserName.Focus();
                flag = false;
            }
            else if (txtPsw.Text.Length == 0)
            {
                err.SetError(txtPsw, "Please Enter Password");
                txtPsw.Focus();
                flag = false;
            }
            else if (((txtSenderId.Text.Trim().Length != 6))
                    || (txtSenderId.Text != txtSenderId.Text.ToUpper()))
            {
                err.SetError(txtSenderId, "Enter your approved Sender id!! ");
                txtSenderId.Focus();
                flag = false;
            }
            else if (Convert.ToInt32(cmbServer.SelectedValue) == 0)
            {
                err.SetError(cmbServer, "Select SMS Server..!");
                cmbServer.Focus();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Unlike IsInputValid, this keeps checking after a failure and only accumulates the
        /// result, so several controls can show errors at once. The mobile-column check applies in
        /// custom mode even when numbers were typed.
        /// </summary>
        private bool IsInputValidMsgSending()
        {
            bool flag = true;
            if (txtMessage.Text.Length == 0)
            {
                err.SetError(txtMessage, "Enter SMS Message Text..!");
                txtMessage.Focus();
                flag = false;
            }
            else if (txtMobNo.Text != "" && !CheckvalidMob(txtMobNo.Text))
            {
                err.SetError(txtMobNo, "Enter Valid Mobile numbers Seperated by comma..!");
                txtMobNo.Focus();
                flag = false;
            }

            if ((lstMbClm.Items.Count == 0) && (rdbCustomMsg.Checked))
            {
                err.SetError(lstMbClm, "Please Select Mobile Column");
                lstMbClm.Focus();
                flag = false;
            }
            // The empty-message test runs a second time at the end, so focus finishes on the
            // message box whenever it is empty, even if the mobile-column check moved it
            // elsewhere.
            if (txtMessage.Text.Length == 0)
            {
                err.SetError(txtMessage, "Enter SMS Message Text..!");
                txtMessage.Focus();
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Shared Validating handler that picks its rule from the sender's Name and sets or clears
        /// that control's error. It never sets e.Cancel, so focus can always leave the control. Its
        /// sender ID rule only tests for non-empty text; the 6-character upper-case rule lives in
        /// IsInputValid.
        /// </summary>
        private void ValidateInput(object sender, CancelEventArgs e)
        {
            Control ctrlName = (Control)sender;

            if (ctrlName.Name == "txtUserName")
            {
                if (ctrlName.Text.Trim().Length == 0)
                {
                    err.SetError(ctrlName, "Please Enter Username");
                }
                else
                    err.SetError(ctrlName, "");
            }

            if (ctrlName.Name == "txtPsw")
            {
                if (ctrlName.Text.Trim().Length == 0)
                {
                    err.SetError(ctrlName, "Please Enter Password");
                }
                else
                    err.SetError(ctrlName, "");
            }

            if (ctrlName.Name == "txtSenderId")
            {
                if (ctrlName.Text.Trim().Length == 0)
                {
                    err.SetError(ctrlName, "Enter your approved Sender id!! ");
                }
                else
                    err.SetError(ctrlName, "");
            }

            // The list box is judged by its item count, not its text, because it holds the chosen
            // mobile columns.
            if (ctrlName.Name == "lstMbClm")
            {
                if (lstMbClm.Items.Count == 0)
                {
                    err.SetError(ctrlName, "Please Enter Mobile Column");
                }
                else
                    err.SetError(ctrlName, "");
            }


            if (ctrlName.Name == "txtMobNo")
            {
                if (ctrlName.Text != "" && !CheckvalidMob(ctrlName.Text))
                {
                    err.SetError(ctrlName, "Enter Valid Mobile numbers Seperated by comma..!");
                }
                else
                    err.SetError(ctrlName, "");
            }

            if (ctrlName.Name == "txtMessage")
            {
                if (ctrlName.Text.Trim().Length == 0)
                {
                    err.SetError(ctrlName, "Enter SMS Message Text..!");
                }
                else
                    err.SetError(ctrlName, "");
            }

            if (ctrlName.Name == "cmbServer")
            {
                if (Convert.ToInt32(cmbServer.SelectedValue) == 0)
                {
                    err.SetError(ctrlName, "Select SMS Server..!");
                }
                else
                    err.SetError(ctrlName, "");
            }
        }

        /// <summary>
        /// Refreshes the balance, then compares it with progressBar1.Maximum, which holds the
        /// planned message count. For example, a maximum of 30 against a balance of 25 shows the
        /// warning and returns false. When the hidden balance label is not numeric, no comparison
        /// runs and the result is true.
        /// </summary>
        public bool CheckSmsCnt()
        {
            bool flag = true;
            CheckBalance();
            if (CheckNumber(lblBal.Text))
                if (progressBar1.Maximum > Convert.ToInt32(lblBal.Text))
                {
                    MessageBox.Show("You don't have sufficient balance to send SMS", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    flag = false;
                }
            return flag;
        }

        /// <summary>
        /// Validates the login, stores it in AppVar, queries the balance and persists the fields to
        /// the registry. The log line reads lblBalance before CheckBalance runs, so it shows the
        /// value from before the refresh.
        /// </summary>
        private void btnSmsbalance_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (IsInputValid())
            {
                txtMessageLog.Text += "-Checking Balance SMS " + Environment.NewLine + lblBalance.Text + Environment.NewLine;
                AppVar.usernm = txtUserName.Text;
                AppVar.password = txtPsw.Text;
                AppVar.senderId = txtSenderId.Text;
                AppVar.GMSGMODE = cmbServer.SelectedValue == null ? 0 : int.Parse(cmbServer.SelectedValue.ToString());
                CheckBalance();
                SetRegKey();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Asks the SMS class for the balance string and interprets it by content. Text containing
        /// "code" shows a failure box. Text containing "Exception" is reported as a connection
        /// failure. Any other text is parsed as a whole number. The visible label gets the
        /// formatted text, and the hidden lblBal gets the bare number that CheckSmsCnt reads.
        /// </summary>
        public void CheckBalance()
        {
            string bal = "";
            string retMsg = "";
            long bl;
            SMS SMsgObj = new SMS();
            AppVar.GMSGMODE = cmbServer.SelectedValue == null ? 0 : int.Parse(cmbServer.SelectedValue.ToString());
            bal=SMsgObj.CheckBalance(ref retMsg);

           

            if (bal.Contains("code"))
            {
                MessageBox.Show("Balance Checking Failed." + Environment.NewLine + bal, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // The else binds only to this "Exception" test. A reply containing "code" but not
            // "Exception" shows the failure box and then still reaches the parse, which normally
            // fails and resets the balance to 0.
            if (bal.Contains("Exception"))
            {
                MessageBox.Show("Internet Connection Failed...!!!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (long.TryParse(bal, out bl))
                {
                    lblBalance.Text ="SMS BALANCE:" + bl;
                    lblBalance.ForeColor = Color.Blue;
                    lblBal.Text = bl.ToString();
                }
                else
                {
                    lblBalance.ForeColor = Color.Red;
                    lblBalance.Text = "SMS BALANCE:0";
                    lblBal.Text = "0";
                }
            }
        }

        /// <summary>
        /// Runs the whole send: it saves settings, works out the schedule time, validates, then
        /// takes one of three send paths. The button is disabled for the duration and re-enabled on
        /// every return path. Settings are saved and AppVar is filled before validation, so even a
        /// rejected attempt updates the registry.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            bool flag = false;
            btnSend.Enabled = false;
            SetRegKey();
            AppVar.usernm = txtUserName.Text;
            AppVar.password = txtPsw.Text;
            AppVar.senderId = txtSenderId.Text;
            SetPrgBarvalues();
            txtMessageLog.Text += "Message Sending...!!!!";
            txtMessageLog.Text += Environment.NewLine;
            DateTime dt;
            int i;

            // With no ticks and Select All off, every grid row is queued. These indexes stay in
            // CheckedRowList afterwards unless the success path below clears it.
            if (!(chkSelectAll.Checked) && CheckedRowList.Count == 0)
            {
                for (i = 0; i < grd.Rows.Count; i++)
                {
                    CheckedRowList.Add(i);
                }
            }
            // Builds a text time from the picker's short date plus the hour and minute combos and
            // adds ":00" with AM for hours below 12 and PM otherwise. For example, hour "14" and
            // minute "30" append " 14:30:00 PM". DateTime.Parse reads the result using the current
            // culture.
            if (rdbSendSheduled.Checked == true)
            {

                string sDt = dtpSheduleTime.Value.ToShortDateString();
                if (cmbhours.SelectedItem != null)
                    sDt = sDt + " " + cmbhours.SelectedItem.ToString();
                else
                {
                    MessageBox.Show("Please Select Hour", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    btnSend.Enabled = true;
                    return;
                }

                if (cmbmin.SelectedItem != null)
                {
                    sDt = sDt + ":" + cmbmin.SelectedItem.ToString();
                    if (int.Parse(cmbhours.SelectedItem.ToString()) >= 12)
                        sDt += ":00 PM";
                    else
                        sDt += ":00 AM";
                }
                else
                {
                    MessageBox.Show("Please Select Minutes", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    btnSend.Enabled = true;
                    return;
                }
                // The time must lie more than 15 minutes ahead, judged by the TimeSpan components.
                // Twenty minutes ahead gives Days 0, Hours 0, Minutes 20 and is accepted. Fifteen
                // minutes thirty seconds gives Minutes 15 and is rejected. Any whole hour or day
                // ahead is accepted.
                if (DateTime.Parse(sDt) > DateTime.Now)
                {
                    TimeSpan span = DateTime.Parse(sDt) - DateTime.Now;
                    if (span.Days > 0)
                    {
                        dt = DateTime.Parse(sDt);
                    }
                    else if (span.Hours > 0)
                    {
                        dt = DateTime.Parse(sDt);
                    }
                    else if (span.Minutes > 15)
                    {
                        dt = DateTime.Parse(sDt);
                    }
                    else
                    {
                        MessageBox.Show("Please Select More Than 15 Minutes From Current Time. ", "Sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtMessageLog.Text += "Message Sending Failed Due To Less Than 15 Minutes...!!!!";
                        btnSend.Enabled = true;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Scheduled Date or time should be greater than current date or time. ", "Sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btnSend.Enabled = true;
                    return;
                }


            }
            else
            {
                // An instant send still passes a schedule time, set to three minutes after now.
                dt = DateTime.Now.AddMinutes(3);
            }

            // Validation runs after the schedule check, so a bad schedule is reported before any
            // field errors. A validation failure leaves flag false, which shows the failure box.
            if ((IsInputValid()) &&(IsInputValidMsgSending()))
            {
                string txPrv = "";
                txPrv = txtPreview.Text;
                // Custom mode with placeholders sends one personalised message per queued row.
                // MakeMsg writes the row's text into txtPreview, which is then passed to
                // SendMessage. flag |= makes the whole send count as a success if any row
                // succeeds.
                if ((rdbCustomMsg.Checked) && (txtMessage.Text.Contains("[")))
                {
                    if (CheckedRowList.Count > 0)
                    {
                        if (CheckSmsCnt())
                        {
                            foreach (int rwIndex in CheckedRowList)
                            {
                                MakeMsg(txtMessage.Text, rwIndex);
                                flag |= SendMessage(rwIndex, txtPreview.Text, dt);
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show("Please Select Row by Clicking On Checkbox.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                else
                {
                    // Common mode with typed numbers makes a single SendSms call with the whole
                    // comma-separated list.
                    if (((rdbSimple.Checked)) && (txtMobNo.Text.Trim() != ""))
                    {
                        string Resp = "";
                        AppVar.GMSGMODE = cmbServer.SelectedValue == null ? 0 : int.Parse(cmbServer.SelectedValue.ToString());
                        SMS smsObj = new SMS();
                        if (smsObj.SendSms(txtPreview.Text, txtMobNo.Text,dt, ref Resp))
                        {
                            flag = true;
                            this.CreateLog(txtMobNo.Text, txtPreview.Text);
                        }
                    }
                    else
                    {
                        // Otherwise the numbers come from the queued rows: the balance is checked
                        // and the numbers are sent in batches from GetMobNoFrmExcel. A message
                        // containing '[' is refused here, because placeholders cannot be resolved
                        // for a shared text.
                        if (CheckedRowList.Count > 0)
                        {
                            if (IsInputValidMsgSending())
                            {
                                if (CheckSmsCnt())
                                {
                                    if (!(txtMessage.Text.Contains("[")))
                                    {
                                        string Resp = "";
                                        SMS smsObj = new SMS();
                                        List<string> smsList = this.GetMobNoFrmExcel();
                                        foreach (string mbNo in smsList)
                                        {
                                            // Removes doubled commas. n ten-digit numbers each
                                            // followed by a comma make 11n characters, so a length
                                            // divisible by 11 signals a trailing comma, and the
                                            // last character is cut. For example,
                                            // "9876543210,9123456789," has 22 characters and
                                            // becomes 21.
                                            string mob = mbNo.Replace(",,", "");

                                            if (mob.Length % 11 == 0)
                                                mob = mob.Substring(0, mob.Length - 1);
                                            if (smsObj.SendSms(txtPreview.Text, mob, dt, ref Resp))
                                            {
                                                flag = true;
                                                this.CreateLog(txtMobNo.Text, txPrv);

                                                if (progressBar1.Value < progressBar1.Maximum)
                                                    progressBar1.Value += 1;
                                            }
                                        }
                                    }
                                    else
                                        MessageBox.Show("You Can not compose message for 'Comman Message'..!!! ", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                    }
                }
            }
            // On success in custom mode, acknowledging the box resets the progress bar, clears the
            // ticks and reloads the grid, so the next send starts from an unticked sheet. The box
            // offers only OK, so the reset always follows.
            if (flag)
            {
                txtMessageLog.Text += "Message Sending Complete...!!!!";
                txtMessageLog.Text += Environment.NewLine;
                DialogResult r = MessageBox.Show("Meessage Sent..!!! ", "Sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                if (rdbCustomMsg.Checked)
                {
                    if (r == DialogResult.OK)
                    {
                        progressBar1.Value = 0;
                        chkSelectAll.Checked = false;
                        CheckedRowList.Clear();
                        FillGrid();
                    }
                }
            }
            else
                MessageBox.Show("Meessage Sending Failed..!!! ", "Fail", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            btnSend.Enabled = true;
        }

        /// <summary>
        /// Collects the mobile-column values of the queued rows, splits them into chunks of 500 and
        /// joins each chunk's non-empty values with commas. The progress maximum becomes the number
        /// of batches.
        /// </summary>
        public List<string> GetMobNoFrmExcel()
        {
            CheckedRowArray = new string[CheckedRowList.Count * lstMbClm.Items.Count];
            int start = 0;
            foreach (int rwIndex in CheckedRowList)
            {
                foreach (object item in lstMbClm.Items)
                {
                    CheckedRowArray[start] = grd.Rows[rwIndex].Cells[item.ToString()].Value.ToString();
                    start++;
                }
            }

            List<string[]> lstResult = new List<string[]>();

            // Trace with 1200 values: starts 0, 500 and 1000 copy 500, 500 and 200 values. Each
            // chunk array is allocated at the size before the last shrink, so the final array
            // holds 300 null slots, which the FindAll filter drops. The result has 3 batches.
            int size = 500;
            int len = CheckedRowArray.Length;
            for (start = 0; start < len; start += size)
            {
                string[] mobArry = new string[size];

                if (len < (start + size))
                {
                    size = len - start;
                }
                Array.Copy(CheckedRowArray, start, mobArry, 0, size);
                lstResult.Add(mobArry);
            }

            List<string> result = new List<string>();
            foreach (string[] array in lstResult)
            {
                result.Add(String.Join(",", Array.FindAll(array, mob => !String.IsNullOrEmpty(mob))));
            }
            progressBar1.Maximum = result.Count;
            return result;
        }

        /// <summary>
        /// Sends the given text to each mobile column of one row and advances the progress bar per
        /// accepted number, never past its maximum. It returns true if at least one number was
        /// accepted. msg is captured before the loop resets txtPreview to the raw template, so the
        /// sent text is unaffected.
        /// </summary>
        public bool SendMessage(int rowIndex, string msg,DateTime schedulDt)
        {
            string Resp = "";
            bool flag = false;
            SMS smsObj = new SMS();
            foreach (object item in lstMbClm.Items)
            {
                txtPreview.Text = txtMessage.Text;
                string mobNo = grd.Rows[rowIndex].Cells[item.ToString()].Value.ToString();
                if (smsObj.SendSms(msg, mobNo,schedulDt, ref Resp))
                {
                    flag = true;
                    if (progressBar1.Value < progressBar1.Maximum)
                        progressBar1.Value += 1;
                }
            }
            return flag;
        }


        /// <summary>
        /// Appends one message piece to the preview. A piece equal to a field name is replaced by
        /// that row's cell value, and any other piece is copied as literal text. The counter label
        /// shows the running length against a 160-character single SMS.
        /// </summary>
        public void UpdateMessageView(string clmnm, int rwIndex)
        {
            if (lstClm.Items.Contains(clmnm))
                txtPreview.Text += grd.Rows[rwIndex].Cells[clmnm].Value.ToString();
            else
                txtPreview.Text += clmnm;

            lblMsgLength.Text = "1-" + txtPreview.Text.Length + "/160";
            lblMsgLength.ForeColor = System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Heading-mode counterpart of UpdateMessageView. A piece equal to one of the map's
        /// "F&lt;index&gt;" values is looked up back to its "[Header]" key, the brackets are
        /// stripped, and the row's cell in that column is appended. Any other piece is copied
        /// literally. A matched value whose header is missing from the field list appends nothing.
        /// </summary>
        public void UpdateHeaderMessageView(string clmnm, int rwIndex)
        {
            if (dctSelectedClmIndex.ContainsValue(clmnm))
            {
                string key = "";
                // Scans the whole map and keeps the last matching key; values are unique because
                // each comes from a distinct column index.
                foreach (KeyValuePair<string, string>
                    kvp in dctSelectedClmIndex)
                {
                    if (kvp.Value == clmnm)
                    {
                        key = kvp.Key;
                    }
                }
                key = key.Replace("[", "").Replace("]", "");
                if (lstClm.Items.Contains(key))
                    txtPreview.Text += grd.Rows[rwIndex].Cells[key].Value.ToString();
            }
            else
                txtPreview.Text += clmnm;

            lblMsgLength.Text = "1-" + txtPreview.Text.Length + "/160";
            lblMsgLength.ForeColor = System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Rebuilds txtPreview for one grid row from the message template. With a heading row,
        /// brackets are wrapped in '~' so each "[Header]" survives the split whole, is swapped for
        /// its "F&lt;index&gt;" code and then resolved back to the cell value. For example, "Hi
        /// [Name]!" becomes pieces "Hi ", "[Name]" and "!". Without a heading, the brackets
        /// themselves become separators, and bare names are matched against the field list.
        /// </summary>
        public void MakeMsg(string msg, int rwIndex)
        {
            string[] msgArray = new string[]{};
            string replMsg = "";

            if (chkHeading.Checked)
            {
                int rplIndx = 0;
                msg = msg.Replace("[", "~[");
                msg = msg.Replace("]", "]~");
                msgArray = msg.Split('~');
                foreach (string item in msgArray)
                {
                    if (dctSelectedClmIndex.ContainsKey(item))
                    {
                        // Replacing the whole item with the map value leaves just the "F<index>"
                        // code, which UpdateHeaderMessageView later resolves.
                        msgArray[rplIndx] = item.Replace(item, dctSelectedClmIndex[item]);
                    }
                    else
                    {
                        msgArray[rplIndx] = item;
                    }
                    rplIndx++;
                }
                txtPreview.Text = "";
                foreach (string msgPart in msgArray)
                {
                    if (msgPart != null)
                    {
                        if (msgPart.Contains("/"))
                        {
                            msgPart.Replace("/", " ");
                            UpdateHeaderMessageView(msgPart, rwIndex);
                        }
                        else
                            UpdateHeaderMessageView(msgPart, rwIndex);
                    }
                }
            }
            else
            {

                // "Hi [Mobile]!" becomes "Hi ~Mobile~!", giving pieces "Hi ", "Mobile" and "!".
                // Text that merely looks like a field name between brackets is also substituted.
                replMsg = msg.Replace("[", "~");
                replMsg = replMsg.Replace("]", "~");
                string[] m = replMsg.Split('~');
                txtPreview.Text = "";
                foreach (string msgPart in m)
                {
                    if (msgPart != null)
                    {
                        if (msgPart.Contains("/"))
                        {
                            msgPart.Replace("/", " ");
                            UpdateMessageView(msgPart, rwIndex);
                        }
                        else
                            UpdateMessageView(msgPart, rwIndex);
                    }
                }

            }
        }

        /// <summary>
        /// Removes the error icons from the six controls that the send-path checks mark; the sender
        /// ID icon is left as it is.
        /// </summary>
        private void ClearErrprovider()
        {
            err.SetError(txtUserName, "");
            err.SetError(txtPsw, "");
            err.SetError(txtMobNo, "");
            err.SetError(lstMbClm, "");
            err.SetError(txtMessage, "");
            err.SetError(cmbServer, "");
        }
        /// <summary>
        /// Writes the login fields and the file path under the current user's hive; CreateSubKey
        /// opens the key if it exists or creates it. The password is stored as DPAPI bytes scoped
        /// to the current Windows user, so only that user can Unprotect them; the other values are
        /// stored as plain strings.
        /// </summary>
        public void SetRegKey()
        {
            RegistryKey rk = Registry.CurrentUser;
            rk = rk.CreateSubKey("Software\\BELSATOR");
            rk.SetValue("UserName", txtUserName.Text);
            rk.SetValue("Password", ProtectedData.Protect(Encoding.UTF8.GetBytes(txtPsw.Text), null, DataProtectionScope.CurrentUser));
            rk.SetValue("SenderID", txtSenderId.Text);
            rk.SetValue("ExcelPath", txtBrowse.Text);
            rk.Close();
        }

        /// <summary>
        /// Restores the fields saved by SetRegKey. A byte array password is decrypted, and any
        /// other non-null value is shown as its string. An exception, such as a failed Unprotect,
        /// is swallowed and leaves the remaining fields and excelPath unset.
        /// </summary>
        public void GetRegKey()
        {
            RegistryKey rk = Registry.CurrentUser;
            rk = rk.CreateSubKey("Software\\BELSATOR");
            try
            {
                object us = rk.GetValue("UserName");
                object pws = rk.GetValue("Password");
                object sen = rk.GetValue("SenderID");
                object exp = rk.GetValue("ExcelPath");
                if (us != null)
                    txtUserName.Text = rk.GetValue("UserName").ToString();
                else
                    txtUserName.Text = "";
                if (pws is byte[])
                    txtPsw.Text = Encoding.UTF8.GetString(ProtectedData.Unprotect((byte[])pws, null, DataProtectionScope.CurrentUser));
                else if (pws != null)
                    txtPsw.Text = rk.GetValue("Password").ToString();
                else
                    txtPsw.Text = "";
                if (sen != null)
                    txtSenderId.Text = rk.GetValue("SenderID").ToString();
                else
                    txtSenderId.Text = "";

                // A saved path that no longer exists, or no saved path at all, is replaced by
                // "C:\\" and written back, so the next start reads a valid fallback.
                if (exp != null)
                {
                    if (File.Exists(exp.ToString()))
                    {
                        excelPath = rk.GetValue("ExcelPath").ToString();
                    }
                    else
                    {
                        excelPath = "C:\\";
                        rk.SetValue("ExcelPath", excelPath);
                    }
                }
                else
                {
                    excelPath = "C:\\";
                    rk.SetValue("ExcelPath", excelPath);
                }
            }
            catch { }
            rk.Close();
        }

        /// <summary>
        /// Shows how far back delivery reports reach; route ID 14 gets a longer window than every
        /// other route.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Convert.ToInt32(cmbServer.SelectedValue) == 14)
            {
                MessageBox.Show("SMS Log report can be seen only for last 2 Months only", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("SMS Log report can be seen only for last 1 week only", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Builds a help text of status codes in a StringBuilder. Route ID 14 lists delivery-status
        /// codes, and every other route lists request-error codes. The text is shown in one message
        /// box.
        /// </summary>
        private void linkCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            if (Convert.ToInt32(cmbServer.SelectedValue) == 14)
            {
                sb.Append("Code Description.");
                sb.Append(Environment.NewLine);
                sb.Append("-01 New Error Code.");
                sb.Append(Environment.NewLine);
                sb.Append("000 Sub-SMSC.");
                sb.Append(Environment.NewLine);
                sb.Append("001 DELIVRD.");
                sb.Append(Environment.NewLine);
                sb.Append("002 FAILED.");
                sb.Append(Environment.NewLine);
                sb.Append("004 NDNC_Failed.");
                sb.Append(Environment.NewLine);
                sb.Append("005 Blacklist.");
                sb.Append(Environment.NewLine);
                sb.Append("006 Whitelist.");
                sb.Append(Environment.NewLine);
                sb.Append("007 Invalid Series.");
                sb.Append(Environment.NewLine);
                sb.Append("008 Prepaid Reject.");
                sb.Append(Environment.NewLine);
                sb.Append("009 Night Expiry.");
                sb.Append(Environment.NewLine);
                sb.Append("031 EXP-AbsSubs.");
                sb.Append(Environment.NewLine);
                sb.Append("032 EXP-MEM-EXCD.");
                sb.Append(Environment.NewLine);
                sb.Append("033 EXP-NW-FAIL.");
                sb.Append(Environment.NewLine);
                sb.Append("034 EXP-NW-TMOUT.");
                sb.Append(Environment.NewLine);
                sb.Append("035 EXP-SMS-TMOUT.");
                sb.Append(Environment.NewLine);
                sb.Append("036 EXP-HDST-BUSY."); 
                sb.Append(Environment.NewLine);
                sb.Append("037 EXP-MSG-Q-EXD.");
                sb.Append(Environment.NewLine);
                sb.Append("044 Promo_blocked.");
                sb.Append(Environment.NewLine);
                sb.Append("110 PENDG-ABS-SUB.");
                sb.Append(Environment.NewLine);
                sb.Append("120 PENDG-MEM-EXCD.");
                sb.Append(Environment.NewLine);
                sb.Append("130 PENDG-NW-FAILR.");
                sb.Append(Environment.NewLine);
                sb.Append("140 PENDG-NW-TMOUT.");
                sb.Append(Environment.NewLine);
                sb.Append("150 PENDG-SMS-TMOUT.");
                sb.Append(Environment.NewLine);
                sb.Append("160 PENDG-HDST-BUSY.");
                sb.Append(Environment.NewLine);
                sb.Append("200 REMOTE NODE NOT REACHABLE.");
                sb.Append(Environment.NewLine);
                sb.Append("210/190 User Abort.");
            }
            else
            {
                sb.Append(Environment.NewLine);
                sb.Append("101 Missing Mobile Number.");
                sb.Append(Environment.NewLine);
                sb.Append("102 Missing Message.");
                sb.Append(Environment.NewLine);
                sb.Append("103 Missing SenderID.");
                sb.Append(Environment.NewLine);
                sb.Append("104 Missing User Name.");
                sb.Append(Environment.NewLine);
                sb.Append("105 Missing Password");
                sb.Append(Environment.NewLine);
                sb.Append("201 Invalid User Name Or Password");
                sb.Append(Environment.NewLine);
                sb.Append("202 Invalid Mobile Number");
                sb.Append(Environment.NewLine);
                sb.Append("203 Invalid SenderID");
                sb.Append(Environment.NewLine);
                sb.Append("204 Empty Message");
                sb.Append(Environment.NewLine);
                sb.Append("205 High Traffic Route. Try With Minimum 20 Mobile Numbers.");
                sb.Append(Environment.NewLine);
                sb.Append("301 Not Have Sufficient Balance To Send Sms.");
                sb.Append(Environment.NewLine);
                sb.Append("302 Expired User Account.");
                sb.Append(Environment.NewLine);
                sb.Append("304 User Not Exist.");
                sb.Append(Environment.NewLine);
                sb.Append("305 Send Sms Limit Exceed (Only 99 SMS Can Be Sent At A Time).");
                sb.Append(Environment.NewLine);
                sb.Append("306 Unable To Fetch Balance.");
                sb.Append(Environment.NewLine);
                sb.Append("307 Schedule Time Is Incorrect.");
                sb.Append(Environment.NewLine);
                sb.Append("402 Unable To Get SMS Sending Records. Message Not Sent");
            }
            MessageBox.Show(sb.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// One-time compatibility check offered at start-up. The framework version comes from the
        /// last subkey name under the framework setup key with its first character removed: "v3.5"
        /// becomes 3.5. Pointer size 4 or 8 selects 32- or 64-bit downloads. Below 2.0 a framework
        /// download is offered; otherwise the Access database engine is checked. Finding the engine
        /// writes SftCmpt=1 and exits with a restart request; a missing engine offers its download
        /// and exits if the user accepts.
        /// </summary>
        private void CheckSysteme()
        {
            excls = new ExcelClass();
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");
            string[] subkeyNames;
            subkeyNames = key.GetSubKeyNames();
            // InvariantCulture keeps the decimal point as '.' whatever the user's locale, so "3.5"
            // is never read with a comma separator.
            double latestVersion = Convert.ToDouble(subkeyNames[subkeyNames.Length - 1].Remove(0, 1), CultureInfo.InvariantCulture);
            if (System.IntPtr.Size == 4)
            {
                string x86 = "Your System is 32bit,please download 32bit Framework";
                x86 += Environment.NewLine;
                x86 += "Dou you want to download it now?";
                string txt = "MS-Access is not installed on your machine ";
                txt += Environment.NewLine;
                txt += "Dou you want to download it now?";
                if (latestVersion < 2.0)
                {
                    if (MessageBox.Show(x86, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("http://download.microsoft.com/download/c/6/e/c6e88215-0178-4c6c-b5f3-158ff77b1f38/NetFx20SP2_x86.exe");
                    }
                }
                else
                {
                    if (!excls.IsInstalled(ExcelClass.MSOfficeApplications.Access))
                    {

                        if (MessageBox.Show(txt, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("http://download.microsoft.com/download/2/4/3/24375141-E08D-4803-AB0E-10F2E3A07AAA/AccessDatabaseEngine.exe");
                            Application.Exit();
                        }
                    }
                    else
                    {
                        RegistryKey regKey1 = Registry.CurrentUser;
                        regKey1 = regKey1.CreateSubKey("Software\\BELSATOR");
                        regKey1.SetValue("SftCmpt", 1);
                        MessageBox.Show("Your System is compatible for software." + Environment.NewLine + "Please Restart software", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Application.Exit();
                    }
                }
            }
            else if (System.IntPtr.Size == 8)
            {
                string x86 = "Your System is 64bit,please download 64bit Framework";
                x86 += Environment.NewLine;
                x86 += "Dou you want to download it now?";
                string txt = "MS-Access is not installed on your machine ";
                txt += Environment.NewLine;
                txt += "Dou you want to download it now?";
                if (latestVersion < 2.0)
                {
                    if (MessageBox.Show(x86, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("http://download.microsoft.com/download/c/6/e/c6e88215-0178-4c6c-b5f3-158ff77b1f38/NetFx20SP2_x64.exe");
                    }
                }
                else
                {
                    if (!excls.IsInstalled(ExcelClass.MSOfficeApplications.Access))
                    {

                        if (MessageBox.Show(txt, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("http://download.microsoft.com/download/2/4/3/24375141-E08D-4803-AB0E-10F2E3A07AAA/AccessDatabaseEngine_x64.exe");
                            Application.Exit();
                        }
                    }
                    else
                    {
                        RegistryKey regKey1 = Registry.CurrentUser;
                        regKey1 = regKey1.CreateSubKey("Software\\BELSATOR");
                        regKey1.SetValue("SftCmpt", 1);
                        MessageBox.Show("Your System is compatible for software." + Environment.NewLine + "Please Restart software", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Application.Exit();
                    }
                }
            }
        }
        /// <summary>
        /// Runs the compatibility prompt only while SftCmpt is absent. SftCmpt is written only when
        /// the check succeeds, so answering No or failing the check prompts again on the next
        /// start. Errors from the check are swallowed. The screen then resets to custom, instant
        /// mode with the file-dependent controls disabled until a workbook loads, and restores
        /// saved settings before building the route list.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            RegistryKey regKey = Registry.CurrentUser;
            regKey = regKey.CreateSubKey("Software\\BELSATOR");
            try
            {
                if (regKey.GetValue("SftCmpt") == null)
                {
                    if (MessageBox.Show("Do you want system checkup for software compatibility.", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        CheckSysteme();
                    }
                }
            }
            catch { }
            regKey.Close();
            dtpSheduleTime.Value = DateTime.Now;
            txtMessage.Text = "";
            txtPreview.Text = "";
            ClearErrprovider();
            cmbSheetNm.Enabled = false;
            chkHeading.Enabled = false;
            lstClm.Enabled = false;
            btnAddMbClm.Enabled = false;
            btnRemove.Enabled = false;
            txtMobNo.Enabled = false;
            lstMbClm.Enabled = false;
            // Checking custom mode raises rdbCustomMsg_CheckedChanged, which clears and disables
            // the typed-numbers box.
            rdbCustomMsg.Checked = true;
            rdbSentInstant.Checked = true;
            progressBar1.Value = 0;
            GetRegKey();
            FillServerCombo();
        }

        /// <summary>
        /// Resets the column lists, errors and ticks, then lets the user pick an .xls or .xlsx
        /// file. The path box is cleared first, so cancelling leaves no file selected. On OK,
        /// ticking the heading box may raise its CheckedChanged and reload the grid. FillCombo then
        /// selects the first sheet, which loads the grid again, and the path is saved. AppVar is
        /// refreshed whether or not a file was chosen.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            selectedClmList.Clear();
            lstMbClm.Items.Clear();
            lstClm.Items.Clear();
            ClearErrprovider();
            txtBrowse.Text = "";
            chkSelectAll.Checked = false;
            excls = new ExcelClass();

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Excel files (*.xls or *.xlsx)|*.xls;*.xlsx";
            if (excelPath.Length > 0)
            {
                if (Directory.Exists(excelPath))
                {
                    openFileDialog1.InitialDirectory = excelPath;
                }
            }

            openFileDialog1.Title = "Please select excel file";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtBrowse.Text = openFileDialog1.FileName;
                chkHeading.Enabled = true;
                chkHeading.Checked = true;
                FillCombo();
                SetRegKey();
            }
            AppVar.usernm = txtUserName.Text;
            AppVar.password = txtPsw.Text;
            AppVar.senderId = txtSenderId.Text;
            AppVar.GMSGMODE = cmbServer.SelectedValue == null ? 0 : int.Parse(cmbServer.SelectedValue.ToString());
        }



        /// <summary>
        /// Switching heading mode reloads the sheet, because column names and the placeholder map
        /// both depend on whether row one is data.
        /// </summary>
        private void chkHeading_CheckedChanged(object sender, EventArgs e)
        {
            lstClm.Items.Clear();
            dctSelectedClmIndex.Clear();
            FillGrid();
        }

        private void cmbSheetNm_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        /// <summary>
        /// Copies the selected field into the mobile-column list; nothing stops the same field
        /// being added twice, and such a number is then sent twice. The remove list is enabled only
        /// while it has items. The progress maximum becomes queued rows times mobile columns.
        /// </summary>
        private void btnAddMbClm_Click(object sender, EventArgs e)
        {
            if (lstClm.SelectedIndex >= 0)
                lstMbClm.Items.Add(lstClm.SelectedItem);
            else
                MessageBox.Show("Please Select Value From Field List", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            if (lstMbClm.Items.Count == 0)
            {
                lstMbClm.Enabled = false;
                btnRemove.Enabled = false;
            }
            else
            {
                lstMbClm.Enabled = true;
                btnRemove.Enabled = true;
            }
            progressBar1.Maximum = (CheckedRowList.Count * lstMbClm.Items.Count);

        }

        /// <summary>
        /// Removes the selected mobile column. Here the progress maximum is recomputed from every
        /// grid row rather than from the queued rows.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstMbClm.SelectedIndex >= 0)
                lstMbClm.Items.RemoveAt(lstMbClm.SelectedIndex);
            else
                MessageBox.Show("Please Select Value From Mobile Column List", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            if (lstMbClm.Items.Count == 0)
            {
                lstMbClm.Enabled = false;
                btnRemove.Enabled = false;
            }
            else
            {
                lstMbClm.Enabled = true;
                btnRemove.Enabled = true;
            }
            progressBar1.Maximum = (grd.Rows.Count * lstMbClm.Items.Count);
        }

        /// <summary>
        /// Appends a "[Header]" placeholder to the message. That raises TextChanged, which rebuilds
        /// the preview before the length label below reads it.
        /// </summary>
        private void lstClm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstClm.SelectedItem != null)
            {
                txtMessage.Text += "[" + lstClm.SelectedItem.ToString() + "]";
                selectedClmList.Add(lstClm.SelectedItem);
            }

            lblMsgLength.Text = "1-" + txtPreview.Text.Length + "/160";
            lblMsgLength.ForeColor = System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Ticks or unticks every row's check box cell and keeps CheckedRowList in step. Contains
        /// guards against duplicates, and Remove matches boxed ints by value.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            int i;
            if (chkSelectAll.Checked)
            {
                for (i = 0; i < grd.Rows.Count; i++)
                {
                    grd.Rows[i].Cells[0].Value = true;
                    if (!CheckedRowList.Contains(i))
                        CheckedRowList.Add(i);
                }
            }
            else
            {
                for (i = 0; i < grd.Rows.Count; i++)
                {
                    grd.Rows[i].Cells[0].Value = false;
                    if (CheckedRowList.Contains(i))
                        CheckedRowList.Remove(i);
                }
            }
        }

        /// <summary>
        /// Enables the typed-numbers box and clears the message, because a template written for
        /// per-row placeholders is refused in common mode.
        /// </summary>
        private void rdbSimple_CheckedChanged(object sender, EventArgs e)
        {
            ClearErrprovider();
            txtMessage.Text = "";
            txtMobNo.Enabled = true;
        }

        private void rdbCustomMsg_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbCustomMsg.Checked)
            {
                txtMobNo.Text = "";
                txtMobNo.Enabled = false;
            }
        }

        /// <summary>
        /// Live preview: every edit re-resolves the template against grid row 0.
        /// </summary>
        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            MakeMsg(txtMessage.Text, 0);
        }
        /// <summary>
        /// Appends to SMSLOG.txt in the application folder; File.AppendText creates the file if it
        /// is absent, and the using block closes it after each write.
        /// </summary>
        public void WriteLogFile(string log)
        {
            string filepath = System.Windows.Forms.Application.StartupPath + "\\SMSLOG.txt";
            using (StreamWriter writew = File.AppendText(filepath))
            {
                writew.Write(log);
                writew.Flush();
            }
        }

        /// <summary>
        /// Overwrites the log box with a fixed sending line; the number and message arguments are
        /// not used.
        /// </summary>
        public void CreateLog(string no, string msg)
        {
            txtMessageLog.Text = "Message Sending....";
            txtMessageLog.Text += Environment.NewLine;
        }

        private void cmbServer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing key presses keeps the route combo selectable only from its list, so
            // SelectedValue always comes from the bound table.
            e.Handled = true;
        }

        private void cmbSheetNm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typing so the sheet name always comes from the workbook's own list.
            e.Handled = true;
        }

        /// <summary>
        /// The grid is read-only, so clicks on column 0 toggle the check box by hand and keep
        /// CheckedRowList in step. A cell never clicked holds null and counts as unticked. After
        /// each click the progress maximum is recomputed as queued rows times mobile columns.
        /// </summary>
        private void grd_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                if (grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                {
                    grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;
                    CheckedRowList.Add(e.RowIndex);
                }
                else
                {
                    if ((bool)grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == false)
                    {
                        grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;
                        CheckedRowList.Add(e.RowIndex);
                    }
                    else
                    {
                        grd.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                        if (CheckedRowList.Contains(e.RowIndex))
                            CheckedRowList.Remove(e.RowIndex);
                    }
                }
            }
            progressBar1.Maximum = CheckedRowList.Count * lstMbClm.Items.Count;
        }

        private void txtSenderId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Upper-cases sender ID characters as they are typed, which with MaxLength 6 matches
            // the format IsInputValid requires.
            e.KeyChar = Char.ToUpper(e.KeyChar);
        }

        /// <summary>
        /// Resets the progress bar's minimum; the maximum is recomputed only in custom mode with
        /// Select All ticked, and otherwise keeps the value set by the last row or column change.
        /// </summary>
        public void SetPrgBarvalues()
        {
            progressBar1.Minimum = 0;
            if (rdbCustomMsg.Checked)
            {
                if (chkSelectAll.Checked)
                {
                    progressBar1.Maximum = CheckedRowList.Count * lstMbClm.Items.Count;
                }
            }
        }

        private void txtBrowse_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The path box accepts no typing; its text is set only by the file dialog.
            e.Handled = true;
        }

        /// <summary>
        /// Enables the date, hour and minute pickers only for scheduled sends. Entering the mode
        /// clears the hour and minute, so btnSend_Click's prompts force a fresh choice.
        /// </summary>
        private void rdbSendSheduled_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbSendSheduled.Checked == true)
            {
                dtpSheduleTime.Enabled = true;
                dtpSheduleTime.Value = DateTime.Now;
                cmbhours.SelectedItem = null;
                cmbmin.SelectedItem = null;
                cmbhours.Enabled = true;
                cmbmin.Enabled = true;
            }
            else
            {
                dtpSheduleTime.Enabled = false;
                cmbhours.Enabled = false;
                cmbmin.Enabled = false;
            }
        }

        /// <summary>
        /// After the group dialog returns OK, every grid row, not just the ticked ones, is pushed
        /// as a contact for each mobile column. Name, City, Occup and Email are read only when
        /// columns with those exact names exist. Without a "Name" column, or with no group in
        /// AppVar.grpId, no request is sent. All values are URL-encoded. Success means at least one
        /// reply parsed as a number.
        /// </summary>
        private void btnAddCnt_Click(object sender, EventArgs e)
        {
            string Name = "";
            string brMbNo = "";
            string City = "";
            string Occup = "";
            string Email = "";
            string Ret = "";
            string req="";
            long res = 0;
            bool flagResult = false;
            SMS smsObj = new SMS();
            using (FrmGroup frmgrp = new FrmGroup(2))
            {
                if (frmgrp.ShowDialog() == DialogResult.OK)
                {
                    foreach (object item in lstMbClm.Items)
                    {
                        for (int rwIndex = 0; rwIndex < grd.Rows.Count; rwIndex++)
                        {
                            // Values persist from the previous row when a column is absent, but
                            // Name stays empty from the start if there is no "Name" column at all.
                            if (lstClm.Items.Contains("Name"))
                                Name = grd.Rows[rwIndex].Cells["Name"].Value.ToString();
                            if (lstClm.Items.Contains("City"))
                                City = grd.Rows[rwIndex].Cells["City"].Value.ToString();
                            if (lstClm.Items.Contains("Occup"))
                                Occup = grd.Rows[rwIndex].Cells["Occup"].Value.ToString();
                            if (lstClm.Items.Contains("Email"))
                                Email = grd.Rows[rwIndex].Cells["Email"].Value.ToString();
                            brMbNo = grd.Rows[rwIndex].Cells[item.ToString()].Value.ToString();
                            if ((Name != "" && brMbNo != "") && AppVar.grpId != "")
                            {
                                req = "http://203.0.113.10/api/add_contact.php?";
                                req += "user=" + HttpUtility.UrlEncode(AppVar.usernm);
                                req += "&password=" + HttpUtility.UrlEncode(AppVar.password);
                                req += "&group=" + HttpUtility.UrlEncode(AppVar.grpId);
                                req += "&name=" + HttpUtility.UrlEncode(Name);
                                req += "&city=" + HttpUtility.UrlEncode(City);
                                req += "&occup=" + HttpUtility.UrlEncode(Occup);
                                req += "&email=" + HttpUtility.UrlEncode(Email);
                                req += "&mob_no=" + HttpUtility.UrlEncode(brMbNo);

                                if (smsObj.ExecuteURL(req, ref Ret))
                                {
                                    if (long.TryParse(Ret, out res))
                                        flagResult = true;
                                }
                            }
                        }
                    }
                }

                if (flagResult)
                    MessageBox.Show("Contacts Added Successfully ...!!!!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the group dialog in its add-group mode; this form takes no further action on OK.
        /// </summary>
        private void btnAddGrp_Click(object sender, EventArgs e)
        {
            using (FrmGroup frmgrp = new FrmGroup(1))
            {
                if (frmgrp.ShowDialog() == DialogResult.OK)
                {
                
                }
            }
        }

        /// <summary>
        /// Rebuilds the number batches, which has the side effect of setting the progress maximum;
        /// the returned list is not used.
        /// </summary>
        private void btnEditGrp_Click(object sender, EventArgs e)
        {
            GetMobNoFrmExcel();
        }


        /// <summary>
        /// A date before today snaps back to now with a warning; later dates, and any time on
        /// today's date, are left for btnSend_Click to check against the 15-minute rule.
        /// </summary>
        private void dtpSheduleTime_ValueChanged(object sender, EventArgs e)
        {
            if (dtpSheduleTime.Value.Date < DateTime.Now.Date)
            {
                dtpSheduleTime.Value = DateTime.Now;
                MessageBox.Show("Please Select Current Date Or Max Date", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }



        /// <summary>
        /// Disposes the components container, which owns the ErrorProvider, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires every control. Handlers rely on several settings made here:
        /// the Select check box column is the grid's first column, so handlers use column index 0;
        /// the grid is read-only, so ticks are toggled by grd_CellClick; hours run 00–23 and
        /// minutes in quarter hours; the sender ID is capped at 6 characters; the group and contact
        /// buttons are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.txtBrowse = new TextBox();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.btnBrowse = new Button();
            this.rdbCustomMsg = new RadioButton();
            this.rdbSimple = new RadioButton();
            this.openFileDialog1 = new OpenFileDialog();
            this.cmbSheetNm = new ComboBox();
            this.lbl = new Label();
            this.chkHeading = new CheckBox();
            this.lstClm = new ListBox();
            this.lstMbClm = new ListBox();
            this.btnAddMbClm = new Button();
            this.btnRemove = new Button();
            this.txtMessage = new TextBox();
            this.txtPreview = new TextBox();
            this.cmbServer = new ComboBox();
            this.txtUserName = new TextBox();
            this.txtPsw = new TextBox();
            this.txtSenderId = new TextBox();
            this.btnSmsbalance = new Button();
            this.btnSend = new Button();
            this.txtMobNo = new TextBox();
            this.label1 = new Label();
            this.txtMessageLog = new TextBox();
            this.label2 = new Label();
            this.chkSelectAll = new CheckBox();
            this.lblBalance = new Label();
            this.err = new ErrorProvider(this.components);
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.groupBox1 = new GroupBox();
            this.linkCode = new LinkLabel();
            this.linkLabel1 = new LinkLabel();
            this.label10 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.groupBox2 = new GroupBox();
            this.label9 = new Label();
            this.grd = new DataGridView();
            this.Select = new DataGridViewCheckBoxColumn();
            this.lblMsgLength = new Label();
            this.progressBar1 = new ProgressBar();
            this.lblBal = new Label();
            this.lblMsgPrev = new Label();
            this.label11 = new Label();
            this.dtpSheduleTime = new DateTimePicker();
            this.rdbSentInstant = new RadioButton();
            this.rdbSendSheduled = new RadioButton();
            this.panel1 = new Panel();
            this.btnAddGrp = new Button();
            this.btnEditGrp = new Button();
            this.btnAddCnt = new Button();
            this.btnEditCnt = new Button();
            this.lblRecord = new Label();
            this.cmbhours = new ComboBox();
            this.cmbmin = new ComboBox();
            this.label12 = new Label();
            this.label13 = new Label();
            ((ISupportInitialize)this.err).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.grd).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.txtBrowse.BackColor = Color.White;
            this.txtBrowse.Enabled = false;
            this.txtBrowse.Location = new Point(6, 0x23);
            this.txtBrowse.Name = "txtBrowse";
            this.txtBrowse.Size = new Size(0x1e2, 20);
            this.txtBrowse.TabIndex = 0;
            this.txtBrowse.KeyPress += new KeyPressEventHandler(this.txtBrowse_KeyPress);
            this.btnBrowse.Location = new Point(430, 0x3d);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(0x3a, 0x17);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.rdbCustomMsg.AutoSize = true;
            this.rdbCustomMsg.Location = new Point(0x202, 0x6a);
            this.rdbCustomMsg.Name = "rdbCustomMsg";
            this.rdbCustomMsg.Size = new Size(0x11f, 0x11);
            this.rdbCustomMsg.TabIndex = 3;
            this.rdbCustomMsg.TabStop = true;
            this.rdbCustomMsg.Text = "Custom Message (Separate Message for all candidates)";
            this.rdbCustomMsg.UseVisualStyleBackColor = true;
            this.rdbCustomMsg.CheckedChanged += new EventHandler(this.rdbCustomMsg_CheckedChanged);
            this.rdbSimple.AutoSize = true;
            this.rdbSimple.Location = new Point(0x364, 0x6a);
            this.rdbSimple.Name = "rdbSimple";
            this.rdbSimple.Size = new Size(0x70, 0x11);
            this.rdbSimple.TabIndex = 4;
            this.rdbSimple.TabStop = true;
            this.rdbSimple.Text = "Common Message";
            this.rdbSimple.UseVisualStyleBackColor = true;
            this.rdbSimple.CheckedChanged += new EventHandler(this.rdbSimple_CheckedChanged);
            this.openFileDialog1.FileName = "openFileDialog1";
            this.cmbSheetNm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSheetNm.FormattingEnabled = true;
            this.cmbSheetNm.Location = new Point(6, 0x58);
            this.cmbSheetNm.Name = "cmbSheetNm";
            this.cmbSheetNm.Size = new Size(0x15c, 0x15);
            this.cmbSheetNm.TabIndex = 5;
            this.cmbSheetNm.SelectedIndexChanged += new EventHandler(this.cmbSheetNm_SelectedIndexChanged);
            this.cmbSheetNm.KeyPress += new KeyPressEventHandler(this.cmbSheetNm_KeyPress);
            this.lbl.AutoSize = true;
            this.lbl.Location = new Point(6, 0x48);
            this.lbl.Name = "lbl";
            this.lbl.Size = new Size(0x13d, 13);
            this.lbl.TabIndex = 6;
            this.lbl.Text = "Select Worksheet From Excel File ( having less than 500 records )";
            this.chkHeading.AutoSize = true;
            this.chkHeading.Location = new Point(360, 90);
            this.chkHeading.Name = "chkHeading";
            this.chkHeading.Size = new Size(0x7f, 0x11);
            this.chkHeading.TabIndex = 7;
            this.chkHeading.Text = "First Row as Heading";
            this.chkHeading.UseVisualStyleBackColor = true;
            this.chkHeading.CheckedChanged += new EventHandler(this.chkHeading_CheckedChanged);
            this.lstClm.FormattingEnabled = true;
            this.lstClm.Location = new Point(0x202, 0x8f);
            this.lstClm.Name = "lstClm";
            this.lstClm.Size = new Size(0xac, 0x79);
            this.lstClm.TabIndex = 8;
            this.lstClm.MouseDoubleClick += new MouseEventHandler(this.lstClm_MouseDoubleClick);
            this.lstMbClm.FormattingEnabled = true;
            this.lstMbClm.Location = new Point(0x200, 0x12b);
            this.lstMbClm.Name = "lstMbClm";
            this.lstMbClm.Size = new Size(0xac, 0x52);
            this.lstMbClm.TabIndex = 9;
            this.lstMbClm.Validating += new CancelEventHandler(this.ValidateInput);
            this.btnAddMbClm.Location = new Point(0x27e, 270);
            this.btnAddMbClm.Name = "btnAddMbClm";
            this.btnAddMbClm.Size = new Size(0x19, 0x17);
            this.btnAddMbClm.TabIndex = 10;
            this.btnAddMbClm.Text = "+";
            this.btnAddMbClm.UseVisualStyleBackColor = true;
            this.btnAddMbClm.Click += new EventHandler(this.btnAddMbClm_Click);
            this.btnRemove.Location = new Point(0x29d, 270);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(0x19, 0x17);
            this.btnRemove.TabIndex = 11;
            this.btnRemove.Text = "--";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.txtMessage.Location = new Point(0x2c1, 0x8f);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Size = new Size(0x10d, 0x79);
            this.txtMessage.TabIndex = 14;
            this.txtMessage.TextChanged += new EventHandler(this.txtMessage_TextChanged);
            this.txtMessage.Validating += new CancelEventHandler(this.ValidateInput);
            this.txtPreview.BackColor = Color.White;
            this.txtPreview.Location = new Point(0x2c1, 0x12b);
            this.txtPreview.Multiline = true;
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.ReadOnly = true;
            this.txtPreview.ScrollBars = ScrollBars.Vertical;
            this.txtPreview.Size = new Size(0x10d, 0x52);
            this.txtPreview.TabIndex = 15;
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new Point(6, 0x22);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new Size(0xae, 0x15);
            this.cmbServer.TabIndex = 0x11;
            this.cmbServer.KeyPress += new KeyPressEventHandler(this.cmbServer_KeyPress);
            this.cmbServer.Validating += new CancelEventHandler(this.ValidateInput);
            this.txtUserName.Location = new Point(0xba, 0x22);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(0x58, 20);
            this.txtUserName.TabIndex = 0x12;
            this.txtUserName.Validating += new CancelEventHandler(this.ValidateInput);
            this.txtPsw.Location = new Point(280, 0x22);
            this.txtPsw.Name = "txtPsw";
            this.txtPsw.Size = new Size(0x52, 20);
            this.txtPsw.TabIndex = 0x13;
            this.txtPsw.UseSystemPasswordChar = true;
            this.txtPsw.Validating += new CancelEventHandler(this.ValidateInput);
            this.txtSenderId.Location = new Point(0x170, 0x22);
            this.txtSenderId.MaxLength = 6;
            this.txtSenderId.Name = "txtSenderId";
            this.txtSenderId.Size = new Size(0x5c, 20);
            this.txtSenderId.TabIndex = 20;
            this.txtSenderId.KeyPress += new KeyPressEventHandler(this.txtSenderId_KeyPress);
            this.txtSenderId.Validating += new CancelEventHandler(this.ValidateInput);
            this.btnSmsbalance.Location = new Point(6, 0x3d);
            this.btnSmsbalance.Name = "btnSmsbalance";
            this.btnSmsbalance.Size = new Size(0x85, 0x17);
            this.btnSmsbalance.TabIndex = 0x15;
            this.btnSmsbalance.Text = "Check Balance";
            this.btnSmsbalance.UseVisualStyleBackColor = true;
            this.btnSmsbalance.Click += new EventHandler(this.btnSmsbalance_Click);
            this.btnSend.Location = new Point(0x39d, 0x196);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(0x37, 0x2d);
            this.btnSend.TabIndex = 0x16;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.txtMobNo.Location = new Point(0x200, 0x196);
            this.txtMobNo.Name = "txtMobNo";
            this.txtMobNo.Size = new Size(0x194, 20);
            this.txtMobNo.TabIndex = 0x17;
            this.txtMobNo.Validating += new CancelEventHandler(this.ValidateInput);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x1fd, 0x186);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xe7, 13);
            this.label1.TabIndex = 0x18;
            this.label1.Text = "Specific Mobile Numbers (seperated by comma)";
            this.txtMessageLog.BackColor = Color.White;
            this.txtMessageLog.Location = new Point(0x200, 0x1dd);
            this.txtMessageLog.Multiline = true;
            this.txtMessageLog.Name = "txtMessageLog";
            this.txtMessageLog.ReadOnly = true;
            this.txtMessageLog.ScrollBars = ScrollBars.Vertical;
            this.txtMessageLog.Size = new Size(0x1db, 70);
            this.txtMessageLog.TabIndex = 0x19;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x1ff, 0x1cd);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x47, 13);
            this.label2.TabIndex = 0x1a;
            this.label2.Text = "Message Log";
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new Point(9, 0x7e);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(70, 0x11);
            this.chkSelectAll.TabIndex = 0x1b;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new EventHandler(this.chkSelectAll_CheckedChanged);
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblBalance.ForeColor = Color.Blue;
            this.lblBalance.Location = new Point(210, 0x42);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new Size(0x17, 0x12);
            this.lblBalance.TabIndex = 0x1d;
            this.lblBalance.Text = "---";
            this.err.ContainerControl = this;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x1ff, 0x7f);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x9a, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Fields List (Double click to add)";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x2be, 0x7f);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0xc5, 13);
            this.label4.TabIndex = 0x1f;
            this.label4.Text = "Compose Message (Type your text here)";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x1ff, 0x113);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x79, 13);
            this.label5.TabIndex = 0x20;
            this.label5.Text = "Selected Mobile Column";
            this.groupBox1.Controls.Add(this.linkCode);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtUserName);
            this.groupBox1.Controls.Add(this.txtPsw);
            this.groupBox1.Controls.Add(this.lblBalance);
            this.groupBox1.Controls.Add(this.btnSmsbalance);
            this.groupBox1.Controls.Add(this.cmbServer);
            this.groupBox1.Controls.Add(this.txtSenderId);
            this.groupBox1.Location = new Point(0x202, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1d9, 0x5f);
            this.groupBox1.TabIndex = 0x21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " >> Login";
            this.linkCode.AutoSize = true;
            this.linkCode.Location = new Point(390, 0x4a);
            this.linkCode.Name = "linkCode";
            this.linkCode.Size = new Size(0x4e, 13);
            this.linkCode.TabIndex = 40;
            this.linkCode.TabStop = true;
            this.linkCode.Text = "Error Code Info";
            this.linkCode.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkCode_LinkClicked);
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(390, 0x39);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0x41, 13);
            this.linkLabel1.TabIndex = 0x27;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "View Report";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x16d, 0x10);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x61, 13);
            this.label10.TabIndex = 0x25;
            this.label10.Text = "SenderID (6 Chars)";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 0x10);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x47, 13);
            this.label8.TabIndex = 0x24;
            this.label8.Text = "Select Server";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x115, 0x10);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x35, 13);
            this.label7.TabIndex = 0x23;
            this.label7.Text = "Password";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0xbc, 0x10);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x37, 13);
            this.label6.TabIndex = 0x22;
            this.label6.Text = "Username";
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtBrowse);
            this.groupBox2.Controls.Add(this.btnBrowse);
            this.groupBox2.Controls.Add(this.lbl);
            this.groupBox2.Controls.Add(this.cmbSheetNm);
            this.groupBox2.Controls.Add(this.chkHeading);
            this.groupBox2.Location = new Point(9, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x1ee, 0x76);
            this.groupBox2.TabIndex = 0x22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " >> Browse Excel File";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(3, 0x13);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x98, 13);
            this.label9.TabIndex = 0x23;
            this.label9.Text = "Path of Excel File on Computer";
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grd.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Columns.AddRange(new DataGridViewColumn[] { this.Select });
            this.grd.Location = new Point(9, 0x95);
            this.grd.MultiSelect = false;
            this.grd.Name = "grd";
            this.grd.ReadOnly = true;
            this.grd.RowHeadersVisible = false;
            this.grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grd.Size = new Size(0x1ee, 0x18e);
            this.grd.TabIndex = 0x23;
            this.grd.CellClick += new DataGridViewCellEventHandler(this.grd_CellClick);
            this.Select.FalseValue = "";
            this.Select.HeaderText = "";
            this.Select.Name = "Select";
            this.Select.ReadOnly = true;
            this.Select.TrueValue = "";
            this.Select.Width = 5;
            this.lblMsgLength.AutoSize = true;
            this.lblMsgLength.Location = new Point(0x387, 0x113);
            this.lblMsgLength.Name = "lblMsgLength";
            this.lblMsgLength.Size = new Size(0, 13);
            this.lblMsgLength.TabIndex = 40;
            this.progressBar1.Location = new Point(9, 0x24f);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(0x3d2, 0x17);
            this.progressBar1.TabIndex = 0x29;
            this.lblBal.AutoSize = true;
            this.lblBal.Location = new Point(0x3b2, 0x243);
            this.lblBal.Name = "lblBal";
            this.lblBal.Size = new Size(0, 13);
            this.lblBal.TabIndex = 0x2a;
            this.lblBal.Visible = false;
            this.lblMsgPrev.AutoSize = true;
            this.lblMsgPrev.Location = new Point(0x2c1, 0x113);
            this.lblMsgPrev.Name = "lblMsgPrev";
            this.lblMsgPrev.Size = new Size(0x5b, 13);
            this.lblMsgPrev.TabIndex = 0x2b;
            this.lblMsgPrev.Text = "Message Preview";
            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.Blue;
            this.label11.Location = new Point(0x2d1, 0x27e);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x9b, 13);
            this.label11.TabIndex = 0x2c;
            this.label11.Text = "For Support Please Contact on ";
            this.dtpSheduleTime.CustomFormat = "dd-MMM-yyy hh:mm:ss";
            this.dtpSheduleTime.Enabled = false;
            this.dtpSheduleTime.Format = DateTimePickerFormat.Custom;
            this.dtpSheduleTime.Location = new Point(0x2e9, 430);
            this.dtpSheduleTime.Name = "dtpSheduleTime";
            this.dtpSheduleTime.ShowUpDown = true;
            this.dtpSheduleTime.Size = new Size(0x55, 20);
            this.dtpSheduleTime.TabIndex = 0x2e;
            this.dtpSheduleTime.Value = new DateTime(0x7de, 6, 12, 0, 0, 0, 0);
            this.dtpSheduleTime.ValueChanged += new EventHandler(this.dtpSheduleTime_ValueChanged);
            this.rdbSentInstant.AutoSize = true;
            this.rdbSentInstant.Location = new Point(5, 4);
            this.rdbSentInstant.Name = "rdbSentInstant";
            this.rdbSentInstant.Size = new Size(0x55, 0x11);
            this.rdbSentInstant.TabIndex = 0x2f;
            this.rdbSentInstant.TabStop = true;
            this.rdbSentInstant.Text = "Send Instant";
            this.rdbSentInstant.UseVisualStyleBackColor = true;
            this.rdbSendSheduled.AutoSize = true;
            this.rdbSendSheduled.Location = new Point(0x75, 4);
            this.rdbSendSheduled.Name = "rdbSendSheduled";
            this.rdbSendSheduled.Size = new Size(0x68, 0x11);
            this.rdbSendSheduled.TabIndex = 0x30;
            this.rdbSendSheduled.TabStop = true;
            this.rdbSendSheduled.Text = "Send Scheduled";
            this.rdbSendSheduled.UseVisualStyleBackColor = true;
            this.rdbSendSheduled.CheckedChanged += new EventHandler(this.rdbSendSheduled_CheckedChanged);
            this.panel1.Controls.Add(this.rdbSendSheduled);
            this.panel1.Controls.Add(this.rdbSentInstant);
            this.panel1.Location = new Point(0x1fd, 430);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(230, 0x15);
            this.panel1.TabIndex = 0x31;
            this.btnAddGrp.Location = new Point(9, 0x229);
            this.btnAddGrp.Name = "btnAddGrp";
            this.btnAddGrp.Size = new Size(0x4b, 0x17);
            this.btnAddGrp.TabIndex = 50;
            this.btnAddGrp.Text = "Add Group";
            this.btnAddGrp.UseVisualStyleBackColor = true;
            this.btnAddGrp.Visible = false;
            this.btnAddGrp.Click += new EventHandler(this.btnAddGrp_Click);
            this.btnEditGrp.Location = new Point(0x59, 0x229);
            this.btnEditGrp.Name = "btnEditGrp";
            this.btnEditGrp.Size = new Size(0x4b, 0x17);
            this.btnEditGrp.TabIndex = 0x33;
            this.btnEditGrp.Text = "Edit Group";
            this.btnEditGrp.UseVisualStyleBackColor = true;
            this.btnEditGrp.Visible = false;
            this.btnEditGrp.Click += new EventHandler(this.btnEditGrp_Click);
            this.btnAddCnt.Location = new Point(170, 0x229);
            this.btnAddCnt.Name = "btnAddCnt";
            this.btnAddCnt.Size = new Size(0x4b, 0x17);
            this.btnAddCnt.TabIndex = 0x34;
            this.btnAddCnt.Text = "Add Contact";
            this.btnAddCnt.UseVisualStyleBackColor = true;
            this.btnAddCnt.Visible = false;
            this.btnAddCnt.Click += new EventHandler(this.btnAddCnt_Click);
            this.btnEditCnt.Location = new Point(0xfb, 0x229);
            this.btnEditCnt.Name = "btnEditCnt";
            this.btnEditCnt.Size = new Size(0x4b, 0x17);
            this.btnEditCnt.TabIndex = 0x35;
            this.btnEditCnt.Text = "Edit Contact";
            this.btnEditCnt.UseVisualStyleBackColor = true;
            this.btnEditCnt.Visible = false;
            this.lblRecord.AutoSize = true;
            this.lblRecord.Location = new Point(0x171, 0x80);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.RightToLeft = RightToLeft.Yes;
            this.lblRecord.Size = new Size(0, 13);
            this.lblRecord.TabIndex = 0x36;
            this.cmbhours.Enabled = false;
            this.cmbhours.FormattingEnabled = true;
            this.cmbhours.Items.AddRange(new object[] { 
            "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", 
            "16", "17", "18", "19", "20", "21", "22", "23"
             });
            this.cmbhours.Location = new Point(0x348, 430);
            this.cmbhours.Name = "cmbhours";
            this.cmbhours.Size = new Size(0x23, 0x15);
            this.cmbhours.TabIndex = 0x31;
            this.cmbmin.Enabled = false;
            this.cmbmin.FormattingEnabled = true;
            this.cmbmin.Items.AddRange(new object[] { "00", "15", "30", "45" });
            this.cmbmin.Location = new Point(0x371, 430);
            this.cmbmin.Name = "cmbmin";
            this.cmbmin.Size = new Size(0x23, 0x15);
            this.cmbmin.TabIndex = 0x37;
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label12.ForeColor = Color.Blue;
            this.label12.Location = new Point(0x366, 0x27c);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x74, 15);
            this.label12.TabIndex = 0x38;
            this.label12.Text = "+91-0000000000";
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label13.ForeColor = Color.Blue;
            this.label13.Location = new Point(11, 0x275);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0xa8, 20);
            this.label13.TabIndex = 0x39;
            this.label13.Text = "Example Vendor";
            this.label13.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x3e0, 0x295);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.label12);
            base.Controls.Add(this.cmbmin);
            base.Controls.Add(this.cmbhours);
            base.Controls.Add(this.lblRecord);
            base.Controls.Add(this.btnEditCnt);
            base.Controls.Add(this.btnAddCnt);
            base.Controls.Add(this.btnEditGrp);
            base.Controls.Add(this.btnAddGrp);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.dtpSheduleTime);
            base.Controls.Add(this.label11);
            base.Controls.Add(this.lblMsgPrev);
            base.Controls.Add(this.lblBal);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.lblMsgLength);
            base.Controls.Add(this.grd);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.chkSelectAll);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtMessageLog);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txtMobNo);
            base.Controls.Add(this.btnSend);
            base.Controls.Add(this.txtPreview);
            base.Controls.Add(this.txtMessage);
            base.Controls.Add(this.btnRemove);
            base.Controls.Add(this.btnAddMbClm);
            base.Controls.Add(this.lstMbClm);
            base.Controls.Add(this.lstClm);
            base.Controls.Add(this.rdbSimple);
            base.Controls.Add(this.rdbCustomMsg);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            base.Name = "Form1";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Desktop SMS Sender[Version 13.12.26]";
            base.Load += new EventHandler(this.Form1_Load);
            ((ISupportInitialize)this.err).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)this.grd).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
