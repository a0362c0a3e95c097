namespace TelsaRio
{
    partial class frmFetchGSTDetail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cmbStateGST;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblStateGST;
        private System.Windows.Forms.TextBox txtGSTRegNo;
        private System.Windows.Forms.TextBox txtGSTRegName;
        private System.Windows.Forms.Label lblGSTRegName;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtBuffer;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFetchGSTDetail));
            this.cmbStateGST = new System.Windows.Forms.ComboBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblStateGST = new System.Windows.Forms.Label();
            this.txtGSTRegNo = new System.Windows.Forms.TextBox();
            this.txtGSTRegName = new System.Windows.Forms.TextBox();
            this.lblGSTRegName = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtBuffer = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            this.cmbStateGST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStateGST.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbStateGST.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.cmbStateGST.FormattingEnabled = true;
            this.cmbStateGST.Location = new System.Drawing.Point(129, 15);
            this.cmbStateGST.Name = "cmbStateGST";
            this.cmbStateGST.Size = new System.Drawing.Size(215, 22);
            this.cmbStateGST.TabIndex = 0;
            this.cmbStateGST.Leave += new System.EventHandler(this.cmbStateGST_Leave);
            this.cmbStateGST.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbStateGST_KeyPress);
            this.cmbStateGST.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainChild_KeyDown);

            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblDescription.Location = new System.Drawing.Point(12, 50);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 15);
            this.lblDescription.TabIndex = 7;
            this.lblDescription.Text = "GST &Reg. No :";

            this.lblStateGST.AutoSize = true;
            this.lblStateGST.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStateGST.Location = new System.Drawing.Point(12, 18);
            this.lblStateGST.Name = "lblStateGST";
            this.lblStateGST.Size = new System.Drawing.Size(90, 15);
            this.lblStateGST.TabIndex = 6;
            this.lblStateGST.Text = "&State GST :";

            this.txtGSTRegNo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGSTRegNo.Location = new System.Drawing.Point(129, 47);
            this.txtGSTRegNo.MaxLength = 15;
            this.txtGSTRegNo.Name = "txtGSTRegNo";
            this.txtGSTRegNo.Size = new System.Drawing.Size(217, 22);
            this.txtGSTRegNo.TabIndex = 2;
            this.txtGSTRegNo.TextChanged += new System.EventHandler(this.txtGSTRegNo_TextChanged);
            this.txtGSTRegNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainChild_KeyDown);
            this.txtGSTRegNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGSTRegNo_KeyPress);

            this.txtGSTRegName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGSTRegName.Location = new System.Drawing.Point(129, 78);
            this.txtGSTRegName.MaxLength = 100;
            this.txtGSTRegName.Name = "txtGSTRegName";
            this.txtGSTRegName.Size = new System.Drawing.Size(217, 22);
            this.txtGSTRegName.TabIndex = 1;
            this.txtGSTRegName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainChild_KeyDown);

            this.lblGSTRegName.AutoSize = true;
            this.lblGSTRegName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGSTRegName.Location = new System.Drawing.Point(12, 81);
            this.lblGSTRegName.Name = "lblGSTRegName";
            this.lblGSTRegName.Size = new System.Drawing.Size(116, 15);
            this.lblGSTRegName.TabIndex = 5;
            this.lblGSTRegName.Text = "&Company Name :";

            this.cmdClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClose.Location = new System.Drawing.Point(271, 119);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 4;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            this.cmdClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainChild_KeyDown);

            this.cmdAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAdd.Location = new System.Drawing.Point(181, 111);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(85, 30);
            this.cmdAdd.TabIndex = 3;
            this.cmdAdd.Text = "&Update";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            this.cmdAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainChild_KeyDown);

            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(0, 157);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 15);
            this.lblMessage.TabIndex = 8;
            this.lblMessage.Text = "Enter: Next Field  Down: Previous Field";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.BottomRight;

            this.txtBuffer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBuffer.Location = new System.Drawing.Point(358, 11);
            this.txtBuffer.MaxLength = 2;
            this.txtBuffer.Name = "txtBuffer";
            this.txtBuffer.Size = new System.Drawing.Size(37, 22);
            this.txtBuffer.TabIndex = 911;
            this.txtBuffer.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 159);
            this.Controls.Add(this.txtBuffer);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lblGSTRegName);
            this.Controls.Add(this.lblStateGST);
            this.Controls.Add(this.txtGSTRegName);
            this.Controls.Add(this.txtGSTRegNo);
            this.Controls.Add(this.cmbStateGST);
            this.Controls.Add(this.lblDescription);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(376, 198);
            this.MinimumSize = new System.Drawing.Size(252, 150);
            this.Name = "frmFetchGSTDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TelsaRio GST Detail";
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
