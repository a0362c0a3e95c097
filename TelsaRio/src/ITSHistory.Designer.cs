namespace TelsaRio
{
    partial class ITSHistory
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSHistory));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.lblWelcomeUser = new System.Windows.Forms.Label();
            this.llAllArrRoData = new System.Windows.Forms.LinkLabel();
            this.llAllIts = new System.Windows.Forms.LinkLabel();
            this.dgDetails = new System.Windows.Forms.DataGridView();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblShow = new System.Windows.Forms.Label();
            this.llAllOutPf = new System.Windows.Forms.LinkLabel();
            this.llHidden = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(840, 565);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Enabled = false;
            this.btnExport.Location = new System.Drawing.Point(759, 565);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(12, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Transfer History";
            // 
            // lblWelcomeUser
            // 
            this.lblWelcomeUser.AutoSize = true;
            this.lblWelcomeUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcomeUser.ForeColor = System.Drawing.Color.Brown;
            this.lblWelcomeUser.Location = new System.Drawing.Point(800, 9);
            this.lblWelcomeUser.Name = "lblWelcomeUser";
            this.lblWelcomeUser.Size = new System.Drawing.Size(38, 16);
            this.lblWelcomeUser.TabIndex = 1;
            this.lblWelcomeUser.Text = "User";
            // 
            // llAllArrRoData
            // 
            this.llAllArrRoData.AutoSize = true;
            this.llAllArrRoData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llAllArrRoData.Location = new System.Drawing.Point(12, 38);
            this.llAllArrRoData.Name = "llAllArrRoData";
            this.llAllArrRoData.Size = new System.Drawing.Size(128, 13);
            this.llAllArrRoData.TabIndex = 2;
            this.llAllArrRoData.TabStop = true;
            this.llAllArrRoData.Text = "Arrangement Transfer";
            this.llAllArrRoData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAllOutPf_LinkClicked);
            // 
            // llAllIts
            // 
            this.llAllIts.AutoSize = true;
            this.llAllIts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llAllIts.Location = new System.Drawing.Point(160, 38);
            this.llAllIts.Name = "llAllIts";
            this.llAllIts.Size = new System.Drawing.Size(92, 13);
            this.llAllIts.TabIndex = 3;
            this.llAllIts.TabStop = true;
            this.llAllIts.Text = "Route Transfer";
            this.llAllIts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAllIts_LinkClicked);
            // 
            // dgDetails
            // 
            this.dgDetails.AllowUserToAddRows = false;
            this.dgDetails.AllowUserToDeleteRows = false;
            this.dgDetails.AllowUserToOrderColumns = true;
            this.dgDetails.AllowUserToResizeColumns = true;
            this.dgDetails.AllowUserToResizeRows = false;
            this.dgDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgDetails.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgDetails.Location = new System.Drawing.Point(12, 60);
            this.dgDetails.Name = "dgDetails";
            this.dgDetails.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgDetails.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgDetails.RowHeadersVisible = false;
            this.dgDetails.RowTemplate.Height = 24;
            this.dgDetails.RowTemplate.ReadOnly = true;
            this.dgDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDetails.Size = new System.Drawing.Size(984, 495);
            this.dgDetails.TabIndex = 5;
            this.dgDetails.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDetails_CellMouseLeave);
            this.dgDetails.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgDetails_CellMouseMove);
            // 
            // btnSearch
            // 
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(921, 565);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "Close";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShow.Location = new System.Drawing.Point(12, 568);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(0, 16);
            this.lblShow.TabIndex = 6;
            // 
            // llAllOutPf
            // 
            this.llAllOutPf.AutoSize = true;
            this.llAllOutPf.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llAllOutPf.Location = new System.Drawing.Point(272, 38);
            this.llAllOutPf.Name = "llAllOutPf";
            this.llAllOutPf.Size = new System.Drawing.Size(68, 13);
            this.llAllOutPf.TabIndex = 4;
            this.llAllOutPf.TabStop = true;
            this.llAllOutPf.Text = "Clear Data";
            this.llAllOutPf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cancelData_LinkClicked);
            // 
            // llHidden
            // 
            this.llHidden.AutoSize = true;
            this.llHidden.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llHidden.Location = new System.Drawing.Point(360, 38);
            this.llHidden.Name = "llHidden";
            this.llHidden.Size = new System.Drawing.Size(60, 13);
            this.llHidden.TabIndex = 10;
            this.llHidden.TabStop = true;
            this.llHidden.Text = "All Data";
            this.llHidden.Visible = false;
            // 
            // ITSHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 598);
            this.ControlBox = false;
            this.Controls.Add(this.llHidden);
            this.Controls.Add(this.llAllOutPf);
            this.Controls.Add(this.lblShow);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.dgDetails);
            this.Controls.Add(this.llAllIts);
            this.Controls.Add(this.llAllArrRoData);
            this.Controls.Add(this.lblWelcomeUser);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ITSHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITSHistory_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblWelcomeUser;
        private System.Windows.Forms.LinkLabel llAllArrRoData;
        private System.Windows.Forms.LinkLabel llAllIts;
        private System.Windows.Forms.DataGridView dgDetails;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblShow;
        private System.Windows.Forms.LinkLabel llAllOutPf;
        private System.Windows.Forms.LinkLabel llHidden;
    }
}
