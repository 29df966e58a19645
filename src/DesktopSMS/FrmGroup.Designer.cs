namespace DesktopSMS
{
    partial class FrmGroup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtGrpnm = new System.Windows.Forms.TextBox();
            this.btnGrp = new System.Windows.Forms.Button();
            this.lstGrpid = new System.Windows.Forms.ListBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grd = new System.Windows.Forms.DataGridView();
            this.btnSaveCnt = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // 
            // txtGrpnm
            // 
            this.txtGrpnm.Location = new System.Drawing.Point(146, 277);
            this.txtGrpnm.Name = "txtGrpnm";
            this.txtGrpnm.Size = new System.Drawing.Size(271, 20);
            this.txtGrpnm.TabIndex = 0;
            // 
            // btnGrp
            // 
            this.btnGrp.Location = new System.Drawing.Point(342, 303);
            this.btnGrp.Name = "btnGrp";
            this.btnGrp.Size = new System.Drawing.Size(75, 23);
            this.btnGrp.TabIndex = 1;
            this.btnGrp.Text = "Save";
            this.btnGrp.UseVisualStyleBackColor = true;
            this.btnGrp.Click += new System.EventHandler(this.btnGrp_Click);
            // 
            // lstGrpid
            // 
            this.lstGrpid.FormattingEnabled = true;
            this.lstGrpid.Location = new System.Drawing.Point(28, 17);
            this.lstGrpid.Name = "lstGrpid";
            this.lstGrpid.Size = new System.Drawing.Size(377, 225);
            this.lstGrpid.TabIndex = 2;
            this.lstGrpid.DoubleClick += new System.EventHandler(this.lstGrpid_DoubleClick);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(12, 281);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(35, 13);
            this.lblCaption.TabIndex = 3;
            this.lblCaption.Text = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstGrpid);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 259);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Group List";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grd);
            this.groupBox2.Location = new System.Drawing.Point(464, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(595, 259);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Contact List";
            // 
            // grd
            // 
            this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Location = new System.Drawing.Point(11, 19);
            this.grd.Name = "grd";
            this.grd.Size = new System.Drawing.Size(572, 223);
            this.grd.TabIndex = 0;
            // 
            // btnSaveCnt
            // 
            this.btnSaveCnt.Location = new System.Drawing.Point(475, 303);
            this.btnSaveCnt.Name = "btnSaveCnt";
            this.btnSaveCnt.Size = new System.Drawing.Size(75, 23);
            this.btnSaveCnt.TabIndex = 6;
            this.btnSaveCnt.Text = "Update Contact";
            this.btnSaveCnt.UseVisualStyleBackColor = true;
            this.btnSaveCnt.Click += new System.EventHandler(this.btnSaveCnt_Click);
            // 
            // FrmGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1076, 347);
            this.Controls.Add(this.btnSaveCnt);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.btnGrp);
            this.Controls.Add(this.txtGrpnm);
            this.MinimizeBox = false;
            this.Name = "FrmGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Group List";
            this.Load += new System.EventHandler(this.FrmGroup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtGrpnm;
        private System.Windows.Forms.Button btnGrp;
        private System.Windows.Forms.ListBox lstGrpid;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView grd;
        private System.Windows.Forms.Button btnSaveCnt;
    }
}
