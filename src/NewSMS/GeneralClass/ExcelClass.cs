/*
 * Reads Excel workbooks through OLE DB, building the connection string from the file extension.
 * ListSheetInExcel returns the worksheet names, and GetData loads one worksheet into a DataTable
 * after a row count check that rejects sheets over 500 rows. IsInstalled separately reports
 * whether an Office application is registered on the machine. Errors are shown in message boxes
 * and passed to callers as null rather than thrown.
 */
using System;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;

namespace NewSMS.GeneralClass
{
    class ExcelClass
    {
        public enum MSOfficeApplications
        {
            Access,
            Excel,
            Word
        }
        /// <summary>
        /// Looks up the application's ProgID, such as "Excel.Application", under HKEY_CLASSES_ROOT;
        /// if the key exists, the application is registered.
        /// </summary>
        public Boolean IsInstalled(MSOfficeApplications app)
        {
            string lTypeName = string.Empty;
            switch (app)
            {
                case MSOfficeApplications.Access:
                    lTypeName = "Access.Application";
                    break;
                case MSOfficeApplications.Excel:
                    lTypeName = "Excel.Application";
                    break;
                case MSOfficeApplications.Word:
                    lTypeName = "Word.Application";
                    break;
            }
            RegistryKey masterKey = Registry.ClassesRoot;
            using RegistryKey lKey = masterKey.OpenSubKey(lTypeName);
            return (lKey != null);

        }

        /// <summary>
        /// These are kept as fields, so each GetConString call overwrites the provider and extended
        /// properties left by the previous call.
        /// </summary>
        OleDbConnectionStringBuilder sbConnection = new OleDbConnectionStringBuilder();
        string strExtendedProperties = string.Empty;

        /// <summary>
        /// For "book.xlsx" with header true, the result uses the ACE 12.0 provider and "Excel
        /// 12.0;HDR=Yes;IMEX=1". HDR says whether the first row holds column names, and IMEX=1
        /// reads mixed columns as text. The extension test is case-sensitive, so ".XLS" matches
        /// neither branch and any provider from an earlier call stays. An empty path returns an
        /// empty string.
        /// </summary>
        private string GetConString(string filePath, Boolean header)
        {
            string strHeader="";
           if(header==true)
                strHeader="HDR=Yes;";
           else
              strHeader = "HDR=No;";
           if (filePath != "")
            {
                sbConnection.DataSource = filePath;
                if (Path.GetExtension(filePath).Equals(".xls"))
                {
                    sbConnection.Provider = "Microsoft.Jet.OLEDB.4.0";
                    strExtendedProperties = "Excel 8.0;" + strHeader + "IMEX=1";
                }
                else if (Path.GetExtension(filePath).Equals(".xlsx"))
                { 
                    sbConnection.Provider = "Microsoft.ACE.OLEDB.12.0";
                    strExtendedProperties = "Excel 12.0;" + strHeader + "IMEX=1";
                }
                sbConnection.Add("Extended Properties", strExtendedProperties);
                return sbConnection.ToString();
            }
            return "";
        }

        public DataTable GetData(string filePath, string sheetnm, Boolean header)
        {
            // "Select" means no sheet was chosen, and the method then returns null.
            if (sheetnm != "Select")
            {
                if (sheetnm != "")
                    sheetnm = "[" + (sheetnm ?? "").Replace("[", "").Replace("]", "") + "]";
                else
                    sheetnm = "[Sheet1$]";

                String strSQL, strCount;
                int iCount;
                strCount = "Select count(*) from " + sheetnm;

                try
                {
                    if (filePath != "")
                    {
                        using OleDbConnection ExcelCon = new OleDbConnection(GetConString(filePath, header));
                        ExcelCon.Open();

                        OleDbCommand ExcelComd = new OleDbCommand(strCount, ExcelCon);

                        iCount = Convert.ToInt32(ExcelComd.ExecuteScalar());
                        // A sheet of exactly 500 rows still loads. An error in this count step is
                        // swallowed, and the full load below is tried anyway.
                        if (iCount > 500)
                        {
                            MessageBox.Show("Please Reselect Excel File Less Than 500 Records", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ExcelCon.Close();
                            return null;
                        }

                    }
                }
                catch { }

                strSQL = "select * from " + sheetnm;

                try
                {
                    if (filePath != "")
                    {
                        OleDbConnection ExcelNewCon = new OleDbConnection(GetConString(filePath, header));
                        OleDbCommand ExcelNewComd = new OleDbCommand(strSQL, ExcelNewCon);
                        OleDbDataAdapter ExcelAdap = new OleDbDataAdapter(ExcelNewComd);
                        DataTable dtRes = new DataTable();
                        ExcelAdap.Fill(dtRes);
                        ExcelNewCon.Close();
                        return (dtRes);
                    }
                    return null;
                }
                catch (Exception err)
                {
                    // A failed load is shown to the user and ends as null; an empty path also
                    // returns null.
                    MessageBox.Show(err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return null;
        }
        public List<string> ListSheetInExcel(string filePath, Boolean header)
        {
            List<string> listSheet = new List<string>();
            try
            {
                if (filePath != "")
                {
                    using (OleDbConnection conn = new OleDbConnection(this.GetConString(filePath, header)))
                    {
                        conn.Open();
                        DataTable dtSheet = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                        foreach (DataRow drSheet in dtSheet.Rows)
                        {
                            // Keeps only schema entries whose names contain "$". An empty path or
                            // any error returns null instead of a list.
                            if (drSheet["TABLE_NAME"].ToString().Contains("$"))
                            {
                                listSheet.Add(drSheet["TABLE_NAME"].ToString());
                            }
                        }
                    }
                    return listSheet;
                }
                return null;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }
    }
}
