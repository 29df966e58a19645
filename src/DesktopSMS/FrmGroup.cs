/*
 * Manages SMS contact groups through a remote HTTP API. On load it fetches the group list and the
 * contact list, showing groups as text lines and contacts in a grid, and it lets the user add a
 * group or pick one. Every request goes through a shared SMS instance's ExecuteURL, with the user
 * name and password from AppVar in the query string. Replies are parsed as lines split on "<br>",
 * with fields split on "|". The chosen group travels through AppVar.grpId, which a double-click on
 * the list sets and the OK button checks in selection mode.
 */
using NewSMS.GeneralClass;
using DesktopSMS.GeneralClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace DesktopSMS

{
    public partial class FrmGroup : Form
    {
        /// <summary>
        /// GetGroupList and btnGrp_Click create this instance, and GetContactList and
        /// btnSaveCnt_Click use whichever one is current, so GetGroupList has to run first.
        /// </summary>
        SMS newSms;
        /// <summary>
        /// 1 shows the form for entering a group name and 2 for selecting a group; FrmGroup_Load
        /// sets the caption and button text from it.
        /// </summary>
        int mode = 0;
        /// <summary>
        /// Maps group id to group name; GetGroupList rebuilds it and btnSaveCnt_Click searches it
        /// by name.
        /// </summary>
        Dictionary<string, string> grpDct = new Dictionary<string, string>();
        public FrmGroup(int _mode)
        {
            // Stored before the form loads because FrmGroup_Load reads it.
            mode = _mode;
            InitializeComponent();
        }

        private void btnGrp_Click(object sender, EventArgs e)
        {
            newSms = new SMS();
            String url = "", retMsg = "";

            // Mode 1 sends a request only for a non-blank name; otherwise url stays empty and the
            // click does nothing.
            if (mode == 1 && txtGrpnm.Text.Trim() != "")
            {
                if (txtGrpnm.Text.Trim() != "")
                {
                    url = "http://203.0.113.10/api/add_group.php?";
                    url = url + "user=" + AppVar.usernm;
                    url = url + "&password=" + AppVar.password;
                    // The group name is URL-encoded, while the user name and password are appended
                    // unchanged.
                    url = url + "&group_name=" + HttpUtility.UrlEncode(txtGrpnm.Text);
                }
                else
                {
                    url = "http://203.0.113.10/api/edit_group.php?";
                    url = url + "user=" + AppVar.usernm;
                    url = url + "&password=" + AppVar.password;
                    url = url + "&group_name=" + HttpUtility.UrlEncode(txtGrpnm.Text);
                    url = url + "&group_id=" + AppVar.grpId;
                }
            }
            else if (mode == 2)
            {
                // Selection mode sends nothing and closes with OK only once AppVar.grpId holds an
                // id, which the list double-click sets.
                if (txtGrpnm.Text.Trim() != null && !String.IsNullOrEmpty(AppVar.grpId))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            if (url != "")
            {
                Boolean blnOk = newSms.ExecuteURL(url, ref retMsg);

                if (blnOk == true)
                {
                    long val;
                    // A reply that parses as a whole number, for example "42", counts as saved;
                    // any other text closes the form with Cancel, and a failed request leaves it
                    // open.
                    if (long.TryParse(retMsg, out val))
                    {
                        GetGroupList();
                        // Assigning the message box's result (OK) to DialogResult closes the form
                        // when it is shown modally.
                        this.DialogResult = MessageBox.Show("Group Saved...!!!!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                }
            }
        }

        private void GetGroupList()
        {
            // Both are cleared first so that a refresh does not add the same id twice, which
            // Dictionary.Add would reject with an exception.
            lstGrpid.Items.Clear();
            grpDct.Clear();
            newSms = new SMS();
            String url = "", retMsg = "";

            url = "http://203.0.113.10/api/list_group.php?";
            url = url + "user=" + AppVar.usernm;
            url = url + "&password=" + AppVar.password;

            Boolean blnOk = newSms.ExecuteURL(url, ref retMsg);
            String[] retArr;
            String[] strValues;
            if (blnOk == true)
            {
                // A reply with no "<br>" leaves the list empty. For "7|Friends<br>9|Work<br>" the
                // list gets "7          Friends" and "9          Work": each pipe becomes the ten
                // spaces that lstGrpid_DoubleClick splits on.
                if (retMsg.Contains("<br>"))
                {
                    retArr = retMsg.Split(new string[] { "<br>" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String str in retArr)
                    {
                        lstGrpid.Items.Add(str.Replace("|", "          "));
                        strValues = str.Split('|');
                        // Only lines with exactly an id and a name enter the dictionary; other
                        // lines are still shown in the list.
                        if (strValues.Length == 2)
                        {
                            grpDct.Add(strValues[0], strValues[1]);
                        }
                    }
                }
            }

        }

        private void FrmGroup_Load(object sender, EventArgs e)
        {
            // GetGroupList must come first because it creates the newSms instance that
            // GetContactList calls.
            GetGroupList();
            GetContactList();
            if (mode == 1)
            {
                lblCaption.Text = "Enter Group Name";
                btnGrp.Text = "Save";
            }
            else if (mode == 2)
            {
                lblCaption.Text = "Select Group";
                btnGrp.Text = "OK";
            }
        }

        private void lstGrpid_DoubleClick(object sender, EventArgs e)
        {
            String[] strValue;
            // A null selection becomes an empty string and yields no parts. Splitting "7
            // Friends" on the ten-space separator gives "7" and "Friends", while a name containing
            // that run of spaces gives more than two parts and is ignored.
            strValue = (lstGrpid.SelectedItem ?? "").ToString().Split(new string[] { "          " }, StringSplitOptions.RemoveEmptyEntries);

            if (strValue.Length == 2)
            {
                txtGrpnm.Text = strValue[1];
                // This is a shared static that btnGrp_Click reads later in selection mode.
                AppVar.grpId = strValue[0];
            }
        }

        public void GetContactList()
        {
            String url = "", retMsg = "";

            url = "http://203.0.113.10/api/list_contact.php?";
            url = url + "user=" + AppVar.usernm;
            url = url + "&password=" + AppVar.password;

            DataTable dtCnt = ContactTable();

            DataRow dtRow = null;

            Boolean blnOk = newSms.ExecuteURL(url, ref retMsg);
            String[] retArr;

            String[] strValues;
            if (blnOk == true)
            {
                if (retMsg.Contains("<br>"))
                {
                    retArr = retMsg.Split(new string[] { "<br>" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String str in retArr)
                    {
                        // Each line must carry at least seven pipe-separated fields in
                        // ContactTable's column order; a shorter line throws when an index past
                        // its end is read.
                        strValues = str.Split('|');
                        dtRow = dtCnt.NewRow();
                        dtRow["ID"] = strValues[0];
                        dtRow["NAME"] = strValues[1];
                        dtRow["MOBNO"] = strValues[2];
                        dtRow["GRPNM"] = strValues[3];
                        dtRow["F1"] = strValues[4];
                        dtRow["F2"] = strValues[5];
                        dtRow["F3"] = strValues[6];
                        dtCnt.Rows.Add(dtRow);
                    }
                }
            }
            // The table is bound even if the request failed, so the grid then shows only the empty
            // columns.
            grd.DataSource = dtCnt;
        }
        /// <summary>
        /// Builds seven string columns whose names are the keys that GetContactList fills and
        /// btnSaveCnt_Click reads.
        /// </summary>
        public DataTable ContactTable()
        {
            DataTable dtCnt = new DataTable();

            dtCnt.Columns.Add(new DataColumn("ID", System.Type.GetType("System.String")));
            dtCnt.Columns.Add(new DataColumn("NAME", System.Type.GetType("System.String")));
            dtCnt.Columns.Add(new DataColumn("MOBNO", System.Type.GetType("System.String")));
            dtCnt.Columns.Add(new DataColumn("GRPNM", System.Type.GetType("System.String")));
            dtCnt.Columns.Add(new DataColumn("F1", System.Type.GetType("System.String")));
            dtCnt.Columns.Add(new DataColumn("F2", System.Type.GetType("System.String")));
            dtCnt.Columns.Add(new DataColumn("F3", System.Type.GetType("System.String")));
            return dtCnt;
        }

        private void btnSaveCnt_Click(object sender, EventArgs e)
        {
            String name, contID, grpnm, grpid = "";

            name = grd.CurrentRow.Cells["NAME"].Value.ToString();
            contID = grd.CurrentRow.Cells["ID"].Value.ToString();
            grpnm = grd.CurrentRow.Cells["GRPNM"].Value.ToString();

            // Looks up the id of the current row's group by its name. If several groups share that
            // name the last one in the dictionary wins, and no match leaves grpid empty.
            foreach (KeyValuePair<string, string> kp in grpDct)
            {
                if (kp.Value == grpnm)
                {
                    grpid = kp.Key;
                }
            }

            String url = "";

            url = "http://203.0.113.10/api/edit_group.php?";
            url = url + "user=" + AppVar.usernm;
            url = url + "&password=" + AppVar.password;
            // The new name comes from the text box, not the grid, and the server's reply is not
            // checked.
            url = url + "&group_name=" + HttpUtility.UrlEncode(txtGrpnm.Text);
            url = url + "&group_id=" + grpid;
            String retMsg = "";
            newSms.ExecuteURL(url, ref retMsg);
        }
    }
}
