namespace EndpointUtility
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

    partial class EndpointUtility
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndpointUtility));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.titleLabel = new System.Windows.Forms.Label();
            this.certificateList = new System.Windows.Forms.ComboBox();
            this.certificateLabel = new System.Windows.Forms.Label();
            this.groupBoxEndpoint = new System.Windows.Forms.GroupBox();
            this.altServiceSettingContainer = new System.Windows.Forms.Panel();
            this.useAltService = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.installationPath = new System.Windows.Forms.TextBox();
            this.lfdsFqdnLabel = new System.Windows.Forms.Label();
            this.lfdsFqdn = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lfdsUpn = new System.Windows.Forms.TextBox();
            this.lfdsUpnLabel = new System.Windows.Forms.Label();
            this.groupBoxEndpoint.SuspendLayout();
            this.altServiceSettingContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(140, 287);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(113, 26);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(259, 287);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(113, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(6, 9);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(143, 15);
            this.titleLabel.TabIndex = 2;
            this.titleLabel.Text = "LFDS Endpoint Utility";
            // 
            // certificateList
            // 
            this.certificateList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.certificateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.certificateList.FormattingEnabled = true;
            this.certificateList.Location = new System.Drawing.Point(9, 16);
            this.certificateList.Name = "certificateList";
            this.certificateList.Size = new System.Drawing.Size(351, 21);
            this.certificateList.TabIndex = 1;
            // 
            // certificateLabel
            // 
            this.certificateLabel.AutoSize = true;
            this.certificateLabel.Location = new System.Drawing.Point(6, 0);
            this.certificateLabel.Name = "certificateLabel";
            this.certificateLabel.Size = new System.Drawing.Size(54, 13);
            this.certificateLabel.TabIndex = 0;
            this.certificateLabel.Text = "Certificate";
            // 
            // groupBoxEndpoint
            // 
            this.groupBoxEndpoint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEndpoint.Controls.Add(this.altServiceSettingContainer);
            this.groupBoxEndpoint.Controls.Add(this.useAltService);
            this.groupBoxEndpoint.Location = new System.Drawing.Point(9, 187);
            this.groupBoxEndpoint.Name = "groupBoxEndpoint";
            this.groupBoxEndpoint.Size = new System.Drawing.Size(363, 94);
            this.groupBoxEndpoint.TabIndex = 8;
            this.groupBoxEndpoint.TabStop = false;
            this.groupBoxEndpoint.Text = "Obnevio Directory Server Alternative Service";
            // 
            // altServiceSettingContainer
            // 
            this.altServiceSettingContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.altServiceSettingContainer.BackColor = System.Drawing.Color.Transparent;
            this.altServiceSettingContainer.Controls.Add(this.certificateList);
            this.altServiceSettingContainer.Controls.Add(this.certificateLabel);
            this.altServiceSettingContainer.Location = new System.Drawing.Point(0, 42);
            this.altServiceSettingContainer.Name = "altServiceSettingContainer";
            this.altServiceSettingContainer.Size = new System.Drawing.Size(363, 46);
            this.altServiceSettingContainer.TabIndex = 7;
            // 
            // useAltService
            // 
            this.useAltService.AutoSize = true;
            this.useAltService.Location = new System.Drawing.Point(9, 19);
            this.useAltService.Name = "useAltService";
            this.useAltService.Size = new System.Drawing.Size(137, 17);
            this.useAltService.TabIndex = 6;
            this.useAltService.Text = "Use Alternative Service";
            this.useAltService.UseVisualStyleBackColor = true;
            this.useAltService.CheckedChanged += new System.EventHandler(this.useAltService_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Forms Installation Path";
            // 
            // installationPath
            // 
            this.installationPath.Location = new System.Drawing.Point(9, 50);
            this.installationPath.Name = "installationPath";
            this.installationPath.Size = new System.Drawing.Size(363, 20);
            this.installationPath.TabIndex = 12;
            this.installationPath.Text =GetFormsInstallPathFromRegistryKey();
            // 
            // lfdsFqdnLabel
            // 
            this.lfdsFqdnLabel.AutoSize = true;
            this.lfdsFqdnLabel.Location = new System.Drawing.Point(6, 16);
            this.lfdsFqdnLabel.Name = "lfdsFqdnLabel";
            this.lfdsFqdnLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lfdsFqdnLabel.Size = new System.Drawing.Size(225, 18);
            this.lfdsFqdnLabel.TabIndex = 9;
            this.lfdsFqdnLabel.Text = "Fully qualified domain name (host.domain.com)";
            // 
            // lfdsFqdn
            // 
            this.lfdsFqdn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lfdsFqdn.Location = new System.Drawing.Point(9, 37);
            this.lfdsFqdn.Name = "lfdsFqdn";
            this.lfdsFqdn.Size = new System.Drawing.Size(348, 20);
            this.lfdsFqdn.TabIndex = 10;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lfdsUpn);
            this.groupBox1.Controls.Add(this.lfdsUpnLabel);
            this.groupBox1.Controls.Add(this.lfdsFqdnLabel);
            this.groupBox1.Controls.Add(this.lfdsFqdn);
            this.groupBox1.Location = new System.Drawing.Point(9, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 105);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Obnevio Directory Server Address";
            // 
            // lfdsUpn
            // 
            this.lfdsUpn.Location = new System.Drawing.Point(9, 76);
            this.lfdsUpn.Name = "lfdsUpn";
            this.lfdsUpn.Size = new System.Drawing.Size(348, 20);
            this.lfdsUpn.TabIndex = 12;
            // 
            // lfdsUpnLabel
            // 
            this.lfdsUpnLabel.AutoSize = true;
            this.lfdsUpnLabel.Location = new System.Drawing.Point(6, 60);
            this.lfdsUpnLabel.Name = "lfdsUpnLabel";
            this.lfdsUpnLabel.Size = new System.Drawing.Size(241, 13);
            this.lfdsUpnLabel.TabIndex = 11;
            this.lfdsUpnLabel.Text = "Service user\'s principal name (user@domain.com)";
            // 
            // EndpointUtility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 325);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.installationPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxEndpoint);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "EndpointUtility";
            this.Text = "Endpoint Utility";
            this.Load += new System.EventHandler(this.EndpointUtility_Load);
            this.groupBoxEndpoint.ResumeLayout(false);
            this.groupBoxEndpoint.PerformLayout();
            this.altServiceSettingContainer.ResumeLayout(false);
            this.altServiceSettingContainer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label certificateLabel;
        private System.Windows.Forms.ComboBox certificateList;
        private System.Windows.Forms.GroupBox groupBoxEndpoint;
        private System.Windows.Forms.CheckBox useAltService;
        private System.Windows.Forms.Panel altServiceSettingContainer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox installationPath;
        private System.Windows.Forms.Label lfdsFqdnLabel;
        private TextBox lfdsFqdn;
        private GroupBox groupBox1;
        private TextBox lfdsUpn;
        private Label lfdsUpnLabel;
    }
}
