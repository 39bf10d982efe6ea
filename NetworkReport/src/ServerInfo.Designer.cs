namespace NetworkReport
{
    partial class ServerInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabServer = new System.Windows.Forms.TabPage();
            this.tabReport = new System.Windows.Forms.TabPage();
            this.tabAccount = new System.Windows.Forms.TabPage();
            this.tabUpdate = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtPass = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TxtName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtEmail = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CmbNetwork = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TxtNetUser = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TxtNetPass = new System.Windows.Forms.TextBox();
            this.LblMissing = new System.Windows.Forms.Label();
            this.CmdSave = new System.Windows.Forms.Button();
            this.CmdDelete = new System.Windows.Forms.Button();
            this.CmdSettime = new System.Windows.Forms.Button();
            this.LblServer = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.LstNetworks = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.CmbMonth = new System.Windows.Forms.ComboBox();
            this.CmdReport = new System.Windows.Forms.Button();
            this.CmdExport = new System.Windows.Forms.Button();
            this.GrdReport = new System.Windows.Forms.DataGridView();
            this.label10 = new System.Windows.Forms.Label();
            this.TxtNewName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.TxtNewPass = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.TxtNewEmail = new System.Windows.Forms.TextBox();
            this.CmdLoadAccount = new System.Windows.Forms.Button();
            this.CmdChangeAccount = new System.Windows.Forms.Button();
            this.LblAccount = new System.Windows.Forms.Label();
            this.CmdUpdate = new System.Windows.Forms.Button();
            this.LblUpdate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.GrdReport)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabServer);
            this.tabControl1.Controls.Add(this.tabReport);
            this.tabControl1.Controls.Add(this.tabAccount);
            this.tabControl1.Controls.Add(this.tabUpdate);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.TabIndex = 0;
            // 
            // tabServer
            // 
            this.tabServer.Controls.Add(this.label1);
            this.tabServer.Controls.Add(this.TxtUser);
            this.tabServer.Controls.Add(this.label2);
            this.tabServer.Controls.Add(this.TxtPass);
            this.tabServer.Controls.Add(this.label3);
            this.tabServer.Controls.Add(this.TxtName);
            this.tabServer.Controls.Add(this.label4);
            this.tabServer.Controls.Add(this.TxtEmail);
            this.tabServer.Controls.Add(this.label5);
            this.tabServer.Controls.Add(this.CmbNetwork);
            this.tabServer.Controls.Add(this.label6);
            this.tabServer.Controls.Add(this.TxtNetUser);
            this.tabServer.Controls.Add(this.label7);
            this.tabServer.Controls.Add(this.TxtNetPass);
            this.tabServer.Controls.Add(this.LblMissing);
            this.tabServer.Controls.Add(this.CmdSave);
            this.tabServer.Controls.Add(this.CmdDelete);
            this.tabServer.Controls.Add(this.CmdSettime);
            this.tabServer.Controls.Add(this.LblServer);
            this.tabServer.Controls.Add(this.label8);
            this.tabServer.Controls.Add(this.LstNetworks);
            this.tabServer.Padding = new System.Windows.Forms.Padding(3);
            this.tabServer.Text = "Server and networks";
            this.tabServer.UseVisualStyleBackColor = true;
            this.tabServer.Name = "tabServer";
            // 
            // tabReport
            // 
            this.tabReport.Controls.Add(this.label9);
            this.tabReport.Controls.Add(this.CmbMonth);
            this.tabReport.Controls.Add(this.CmdReport);
            this.tabReport.Controls.Add(this.CmdExport);
            this.tabReport.Controls.Add(this.GrdReport);
            this.tabReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabReport.Text = "Report";
            this.tabReport.UseVisualStyleBackColor = true;
            this.tabReport.Name = "tabReport";
            // 
            // tabAccount
            // 
            this.tabAccount.Controls.Add(this.label10);
            this.tabAccount.Controls.Add(this.TxtNewName);
            this.tabAccount.Controls.Add(this.label11);
            this.tabAccount.Controls.Add(this.TxtNewPass);
            this.tabAccount.Controls.Add(this.label12);
            this.tabAccount.Controls.Add(this.TxtNewEmail);
            this.tabAccount.Controls.Add(this.CmdLoadAccount);
            this.tabAccount.Controls.Add(this.CmdChangeAccount);
            this.tabAccount.Controls.Add(this.LblAccount);
            this.tabAccount.Padding = new System.Windows.Forms.Padding(3);
            this.tabAccount.Text = "Account";
            this.tabAccount.UseVisualStyleBackColor = true;
            this.tabAccount.Name = "tabAccount";
            // 
            // tabUpdate
            // 
            this.tabUpdate.Controls.Add(this.CmdUpdate);
            this.tabUpdate.Controls.Add(this.LblUpdate);
            this.tabUpdate.Padding = new System.Windows.Forms.Padding(3);
            this.tabUpdate.Text = "Update";
            this.tabUpdate.UseVisualStyleBackColor = true;
            this.tabUpdate.Name = "tabUpdate";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "User name";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // TxtUser
            // 
            this.TxtUser.Location = new System.Drawing.Point(110, 12);
            this.TxtUser.Size = new System.Drawing.Size(160, 20);
            this.TxtUser.Name = "TxtUser";
            this.TxtUser.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Text = "Password";
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // TxtPass
            // 
            this.TxtPass.Location = new System.Drawing.Point(110, 38);
            this.TxtPass.Size = new System.Drawing.Size(160, 20);
            this.TxtPass.UseSystemPasswordChar = true;
            this.TxtPass.Name = "TxtPass";
            this.TxtPass.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Text = "Full name";
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            // 
            // TxtName
            // 
            this.TxtName.Location = new System.Drawing.Point(110, 64);
            this.TxtName.Size = new System.Drawing.Size(160, 20);
            this.TxtName.Name = "TxtName";
            this.TxtName.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Text = "Email";
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            // 
            // TxtEmail
            // 
            this.TxtEmail.Location = new System.Drawing.Point(110, 90);
            this.TxtEmail.Size = new System.Drawing.Size(160, 20);
            this.TxtEmail.Name = "TxtEmail";
            this.TxtEmail.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 129);
            this.label5.Text = "Network";
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            // 
            // CmbNetwork
            // 
            this.CmbNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbNetwork.Location = new System.Drawing.Point(110, 126);
            this.CmbNetwork.Size = new System.Drawing.Size(160, 21);
            this.CmbNetwork.Name = "CmbNetwork";
            this.CmbNetwork.TabIndex = 9;
            this.CmbNetwork.SelectedIndexChanged += new System.EventHandler(this.CmbNetwork_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 156);
            this.label6.Text = "Network user";
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            // 
            // TxtNetUser
            // 
            this.TxtNetUser.Location = new System.Drawing.Point(110, 153);
            this.TxtNetUser.Size = new System.Drawing.Size(160, 20);
            this.TxtNetUser.Name = "TxtNetUser";
            this.TxtNetUser.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 182);
            this.label7.Text = "Network password";
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            // 
            // TxtNetPass
            // 
            this.TxtNetPass.Location = new System.Drawing.Point(110, 179);
            this.TxtNetPass.Size = new System.Drawing.Size(160, 20);
            this.TxtNetPass.UseSystemPasswordChar = true;
            this.TxtNetPass.Name = "TxtNetPass";
            this.TxtNetPass.TabIndex = 13;
            // 
            // LblMissing
            // 
            this.LblMissing.AutoSize = true;
            this.LblMissing.Location = new System.Drawing.Point(110, 204);
            this.LblMissing.Text = "No user or password stored for this network";
            this.LblMissing.ForeColor = System.Drawing.Color.Red;
            this.LblMissing.Visible = false;
            this.LblMissing.Name = "LblMissing";
            this.LblMissing.TabIndex = 14;
            // 
            // CmdSave
            // 
            this.CmdSave.Location = new System.Drawing.Point(110, 224);
            this.CmdSave.Size = new System.Drawing.Size(90, 23);
            this.CmdSave.Text = "Save";
            this.CmdSave.UseVisualStyleBackColor = true;
            this.CmdSave.Name = "CmdSave";
            this.CmdSave.TabIndex = 15;
            this.CmdSave.Click += new System.EventHandler(this.CmdSave_Click);
            // 
            // CmdDelete
            // 
            this.CmdDelete.Location = new System.Drawing.Point(206, 224);
            this.CmdDelete.Size = new System.Drawing.Size(90, 23);
            this.CmdDelete.Text = "Delete";
            this.CmdDelete.UseVisualStyleBackColor = true;
            this.CmdDelete.Name = "CmdDelete";
            this.CmdDelete.TabIndex = 16;
            this.CmdDelete.Click += new System.EventHandler(this.CmdDelete_Click);
            // 
            // CmdSettime
            // 
            this.CmdSettime.Location = new System.Drawing.Point(302, 224);
            this.CmdSettime.Size = new System.Drawing.Size(90, 23);
            this.CmdSettime.Text = "Set time";
            this.CmdSettime.UseVisualStyleBackColor = true;
            this.CmdSettime.Name = "CmdSettime";
            this.CmdSettime.TabIndex = 17;
            this.CmdSettime.Click += new System.EventHandler(this.CmdSettime_Click);
            // 
            // LblServer
            // 
            this.LblServer.AutoSize = true;
            this.LblServer.Location = new System.Drawing.Point(12, 256);
            this.LblServer.Text = "";
            this.LblServer.ForeColor = System.Drawing.Color.Green;
            this.LblServer.Name = "LblServer";
            this.LblServer.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(290, 15);
            this.label8.Text = "Stored networks";
            this.label8.Name = "label8";
            this.label8.TabIndex = 19;
            // 
            // LstNetworks
            // 
            this.LstNetworks.Location = new System.Drawing.Point(290, 38);
            this.LstNetworks.Size = new System.Drawing.Size(200, 160);
            this.LstNetworks.Name = "LstNetworks";
            this.LstNetworks.TabIndex = 20;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 15);
            this.label9.Text = "Month";
            this.label9.Name = "label9";
            this.label9.TabIndex = 0;
            // 
            // CmbMonth
            // 
            this.CmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbMonth.Location = new System.Drawing.Point(60, 12);
            this.CmbMonth.Size = new System.Drawing.Size(80, 21);
            this.CmbMonth.Name = "CmbMonth";
            this.CmbMonth.TabIndex = 1;
            // 
            // CmdReport
            // 
            this.CmdReport.Location = new System.Drawing.Point(150, 11);
            this.CmdReport.Size = new System.Drawing.Size(90, 23);
            this.CmdReport.Text = "Show";
            this.CmdReport.UseVisualStyleBackColor = true;
            this.CmdReport.Name = "CmdReport";
            this.CmdReport.TabIndex = 2;
            this.CmdReport.Click += new System.EventHandler(this.CmdReport_Click);
            // 
            // CmdExport
            // 
            this.CmdExport.Location = new System.Drawing.Point(246, 11);
            this.CmdExport.Size = new System.Drawing.Size(90, 23);
            this.CmdExport.Text = "Export CSV";
            this.CmdExport.UseVisualStyleBackColor = true;
            this.CmdExport.Name = "CmdExport";
            this.CmdExport.TabIndex = 3;
            this.CmdExport.Click += new System.EventHandler(this.CmdExport_Click);
            // 
            // GrdReport
            // 
            this.GrdReport.Location = new System.Drawing.Point(12, 42);
            this.GrdReport.Size = new System.Drawing.Size(478, 228);
            this.GrdReport.AllowUserToAddRows = false;
            this.GrdReport.ReadOnly = true;
            this.GrdReport.Name = "GrdReport";
            this.GrdReport.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 15);
            this.label10.Text = "Full name";
            this.label10.Name = "label10";
            this.label10.TabIndex = 0;
            // 
            // TxtNewName
            // 
            this.TxtNewName.Location = new System.Drawing.Point(110, 12);
            this.TxtNewName.Size = new System.Drawing.Size(160, 20);
            this.TxtNewName.Name = "TxtNewName";
            this.TxtNewName.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 41);
            this.label11.Text = "Password";
            this.label11.Name = "label11";
            this.label11.TabIndex = 2;
            // 
            // TxtNewPass
            // 
            this.TxtNewPass.Location = new System.Drawing.Point(110, 38);
            this.TxtNewPass.Size = new System.Drawing.Size(160, 20);
            this.TxtNewPass.Name = "TxtNewPass";
            this.TxtNewPass.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 67);
            this.label12.Text = "Email";
            this.label12.Name = "label12";
            this.label12.TabIndex = 4;
            // 
            // TxtNewEmail
            // 
            this.TxtNewEmail.Location = new System.Drawing.Point(110, 64);
            this.TxtNewEmail.Size = new System.Drawing.Size(160, 20);
            this.TxtNewEmail.Name = "TxtNewEmail";
            this.TxtNewEmail.TabIndex = 5;
            // 
            // CmdLoadAccount
            // 
            this.CmdLoadAccount.Location = new System.Drawing.Point(110, 96);
            this.CmdLoadAccount.Size = new System.Drawing.Size(90, 23);
            this.CmdLoadAccount.Text = "Load";
            this.CmdLoadAccount.UseVisualStyleBackColor = true;
            this.CmdLoadAccount.Name = "CmdLoadAccount";
            this.CmdLoadAccount.TabIndex = 6;
            this.CmdLoadAccount.Click += new System.EventHandler(this.CmdLoadAccount_Click);
            // 
            // CmdChangeAccount
            // 
            this.CmdChangeAccount.Location = new System.Drawing.Point(206, 96);
            this.CmdChangeAccount.Size = new System.Drawing.Size(90, 23);
            this.CmdChangeAccount.Text = "Change";
            this.CmdChangeAccount.UseVisualStyleBackColor = true;
            this.CmdChangeAccount.Name = "CmdChangeAccount";
            this.CmdChangeAccount.TabIndex = 7;
            this.CmdChangeAccount.Click += new System.EventHandler(this.CmdChangeAccount_Click);
            // 
            // LblAccount
            // 
            this.LblAccount.AutoSize = true;
            this.LblAccount.Location = new System.Drawing.Point(12, 130);
            this.LblAccount.Text = "";
            this.LblAccount.ForeColor = System.Drawing.Color.Green;
            this.LblAccount.Name = "LblAccount";
            this.LblAccount.TabIndex = 8;
            // 
            // CmdUpdate
            // 
            this.CmdUpdate.Location = new System.Drawing.Point(12, 12);
            this.CmdUpdate.Size = new System.Drawing.Size(130, 23);
            this.CmdUpdate.Text = "Check for updates";
            this.CmdUpdate.UseVisualStyleBackColor = true;
            this.CmdUpdate.Name = "CmdUpdate";
            this.CmdUpdate.TabIndex = 0;
            this.CmdUpdate.Click += new System.EventHandler(this.CmdUpdate_Click);
            // 
            // LblUpdate
            // 
            this.LblUpdate.AutoSize = true;
            this.LblUpdate.Location = new System.Drawing.Point(12, 46);
            this.LblUpdate.Text = "";
            this.LblUpdate.ForeColor = System.Drawing.Color.Green;
            this.LblUpdate.Name = "LblUpdate";
            this.LblUpdate.TabIndex = 1;
            // 
            // ServerInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 310);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ServerInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NetworkReport";
            this.Load += new System.EventHandler(this.ServerInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GrdReport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabServer;
        private System.Windows.Forms.TabPage tabReport;
        private System.Windows.Forms.TabPage tabAccount;
        private System.Windows.Forms.TabPage tabUpdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TxtPass;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TxtName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TxtEmail;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox CmbNetwork;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TxtNetUser;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TxtNetPass;
        private System.Windows.Forms.Label LblMissing;
        private System.Windows.Forms.Button CmdSave;
        private System.Windows.Forms.Button CmdDelete;
        private System.Windows.Forms.Button CmdSettime;
        private System.Windows.Forms.Label LblServer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox LstNetworks;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox CmbMonth;
        private System.Windows.Forms.Button CmdReport;
        private System.Windows.Forms.Button CmdExport;
        private System.Windows.Forms.DataGridView GrdReport;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TxtNewName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox TxtNewPass;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox TxtNewEmail;
        private System.Windows.Forms.Button CmdLoadAccount;
        private System.Windows.Forms.Button CmdChangeAccount;
        private System.Windows.Forms.Label LblAccount;
        private System.Windows.Forms.Button CmdUpdate;
        private System.Windows.Forms.Label LblUpdate;
    }
}
