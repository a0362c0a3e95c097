namespace TelsaRio
{
    partial class ITSPendingAmount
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSPendingAmount));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblHeaderPending = new System.Windows.Forms.Label();
            this.lblCaptionPending = new System.Windows.Forms.Label();
            this.lblHeaderPend = new System.Windows.Forms.Label();
            this.lblCaptionPend = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnSave = new System.Windows.Forms.Button();
            this.lblHeaderColl = new System.Windows.Forms.Label();
            this.lblCaptionColl = new System.Windows.Forms.Label();
            this.lblCaptionCrate = new System.Windows.Forms.Label();
            this.lblHeaderSource = new System.Windows.Forms.Label();
            this.lblCaptionSource = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblHeaderAmount = new System.Windows.Forms.Label();
            this.lblCaptionAmount = new System.Windows.Forms.Label();
            this.lblHeaderElem = new System.Windows.Forms.Label();
            this.lblCaptionElem = new System.Windows.Forms.Label();
            this.lblHeaderCase = new System.Windows.Forms.Label();
            this.lblCaptionCase = new System.Windows.Forms.Label();
            this.lblHeaderPaid = new System.Windows.Forms.Label();
            this.lblCaptionPaid = new System.Windows.Forms.Label();
            this.lblHeaderUOM = new System.Windows.Forms.Label();
            this.lblCaptionUOM = new System.Windows.Forms.Label();
            this.lblHeaderColor = new System.Windows.Forms.Label();
            this.lblCaptionColor = new System.Windows.Forms.Label();
            this.lblHeaderTranDate = new System.Windows.Forms.Label();
            this.lblCaptionTranDate = new System.Windows.Forms.Label();
            this.lblHeaderReceipt = new System.Windows.Forms.Label();
            this.lblCaptionReceipt = new System.Windows.Forms.Label();
            this.btnTitle = new System.Windows.Forms.Button();
            this.lblHeaderCrate = new System.Windows.Forms.Label();
            this.lblHeaderBalance = new System.Windows.Forms.Label();
            this.lblHeader1 = new System.Windows.Forms.Label();
            this.lblHeaderPendingAmt = new System.Windows.Forms.Label();
            this.lblHeader2 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblHeaderCollAmt = new System.Windows.Forms.Label();
            this.lblHeaderTotal = new System.Windows.Forms.Label();
            this.lblSubFooter = new System.Windows.Forms.Label();
            this.cboEntryType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Gray;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(10, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(116, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Pending Amount";
            // 
            // lblHeaderPending
            // 
            this.lblHeaderPending.BackColor = System.Drawing.Color.White;
            this.lblHeaderPending.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderPending.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderPending.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderPending.Location = new System.Drawing.Point(395, 195);
            this.lblHeaderPending.Name = "lblHeaderPending";
            this.lblHeaderPending.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderPending.TabIndex = 1;
            this.lblHeaderPending.Tag = "FormHeader";
            this.lblHeaderPending.Text = "";
            this.lblHeaderPending.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionPending
            // 
            this.lblCaptionPending.AutoSize = true;
            this.lblCaptionPending.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionPending.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionPending.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionPending.Location = new System.Drawing.Point(290, 199);
            this.lblCaptionPending.Name = "lblCaptionPending";
            this.lblCaptionPending.Size = new System.Drawing.Size(58, 13);
            this.lblCaptionPending.TabIndex = 2;
            this.lblCaptionPending.Text = "Pending";
            // 
            // lblHeaderPend
            // 
            this.lblHeaderPend.BackColor = System.Drawing.Color.White;
            this.lblHeaderPend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderPend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderPend.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderPend.Location = new System.Drawing.Point(120, 225);
            this.lblHeaderPend.Name = "lblHeaderPend";
            this.lblHeaderPend.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderPend.TabIndex = 3;
            this.lblHeaderPend.Tag = "FormHeader";
            this.lblHeaderPend.Text = "";
            this.lblHeaderPend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionPend
            // 
            this.lblCaptionPend.AutoSize = true;
            this.lblCaptionPend.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionPend.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionPend.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionPend.Location = new System.Drawing.Point(15, 229);
            this.lblCaptionPend.Name = "lblCaptionPend";
            this.lblCaptionPend.Size = new System.Drawing.Size(36, 13);
            this.lblCaptionPend.TabIndex = 4;
            this.lblCaptionPend.Text = "Pend";
            // 
            // lblLine
            // 
            this.lblLine.BackColor = System.Drawing.Color.Maroon;
            this.lblLine.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLine.ForeColor = System.Drawing.Color.Maroon;
            this.lblLine.Location = new System.Drawing.Point(15, 258);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(530, 2);
            this.lblLine.TabIndex = 5;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Brown;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(390, 330);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblHeaderColl
            // 
            this.lblHeaderColl.BackColor = System.Drawing.Color.White;
            this.lblHeaderColl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderColl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderColl.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderColl.Location = new System.Drawing.Point(395, 105);
            this.lblHeaderColl.Name = "lblHeaderColl";
            this.lblHeaderColl.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderColl.TabIndex = 7;
            this.lblHeaderColl.Tag = "FormHeader";
            this.lblHeaderColl.Text = "";
            this.lblHeaderColl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionColl
            // 
            this.lblCaptionColl.AutoSize = true;
            this.lblCaptionColl.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionColl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionColl.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionColl.Location = new System.Drawing.Point(290, 109);
            this.lblCaptionColl.Name = "lblCaptionColl";
            this.lblCaptionColl.Size = new System.Drawing.Size(93, 13);
            this.lblCaptionColl.TabIndex = 8;
            this.lblCaptionColl.Text = "Coll. Account";
            // 
            // lblCaptionCrate
            // 
            this.lblCaptionCrate.AutoSize = true;
            this.lblCaptionCrate.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionCrate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionCrate.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionCrate.Location = new System.Drawing.Point(290, 139);
            this.lblCaptionCrate.Name = "lblCaptionCrate";
            this.lblCaptionCrate.Size = new System.Drawing.Size(42, 13);
            this.lblCaptionCrate.TabIndex = 9;
            this.lblCaptionCrate.Text = "Crate";
            // 
            // lblHeaderSource
            // 
            this.lblHeaderSource.BackColor = System.Drawing.Color.White;
            this.lblHeaderSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderSource.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderSource.Location = new System.Drawing.Point(120, 105);
            this.lblHeaderSource.Name = "lblHeaderSource";
            this.lblHeaderSource.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderSource.TabIndex = 10;
            this.lblHeaderSource.Tag = "FormHeader";
            this.lblHeaderSource.Text = "";
            this.lblHeaderSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionSource
            // 
            this.lblCaptionSource.AutoSize = true;
            this.lblCaptionSource.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionSource.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionSource.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionSource.Location = new System.Drawing.Point(15, 109);
            this.lblCaptionSource.Name = "lblCaptionSource";
            this.lblCaptionSource.Size = new System.Drawing.Size(52, 13);
            this.lblCaptionSource.TabIndex = 11;
            this.lblCaptionSource.Text = "Source";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Brown;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(470, 330);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblHeaderAmount
            // 
            this.lblHeaderAmount.BackColor = System.Drawing.Color.White;
            this.lblHeaderAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderAmount.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderAmount.Location = new System.Drawing.Point(395, 165);
            this.lblHeaderAmount.Name = "lblHeaderAmount";
            this.lblHeaderAmount.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderAmount.TabIndex = 13;
            this.lblHeaderAmount.Tag = "FormHeader";
            this.lblHeaderAmount.Text = "";
            this.lblHeaderAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionAmount
            // 
            this.lblCaptionAmount.AutoSize = true;
            this.lblCaptionAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionAmount.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionAmount.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionAmount.Location = new System.Drawing.Point(290, 169);
            this.lblCaptionAmount.Name = "lblCaptionAmount";
            this.lblCaptionAmount.Size = new System.Drawing.Size(37, 13);
            this.lblCaptionAmount.TabIndex = 14;
            this.lblCaptionAmount.Text = "Cash";
            // 
            // lblHeaderElem
            // 
            this.lblHeaderElem.BackColor = System.Drawing.Color.White;
            this.lblHeaderElem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderElem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderElem.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderElem.Location = new System.Drawing.Point(120, 75);
            this.lblHeaderElem.Name = "lblHeaderElem";
            this.lblHeaderElem.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderElem.TabIndex = 15;
            this.lblHeaderElem.Tag = "FormHeader";
            this.lblHeaderElem.Text = "";
            this.lblHeaderElem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionElem
            // 
            this.lblCaptionElem.AutoSize = true;
            this.lblCaptionElem.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionElem.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionElem.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionElem.Location = new System.Drawing.Point(15, 79);
            this.lblCaptionElem.Name = "lblCaptionElem";
            this.lblCaptionElem.Size = new System.Drawing.Size(60, 13);
            this.lblCaptionElem.TabIndex = 16;
            this.lblCaptionElem.Text = "Element";
            // 
            // lblHeaderCase
            // 
            this.lblHeaderCase.BackColor = System.Drawing.Color.White;
            this.lblHeaderCase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderCase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderCase.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderCase.Location = new System.Drawing.Point(120, 165);
            this.lblHeaderCase.Name = "lblHeaderCase";
            this.lblHeaderCase.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderCase.TabIndex = 17;
            this.lblHeaderCase.Tag = "FormHeader";
            this.lblHeaderCase.Text = "";
            this.lblHeaderCase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionCase
            // 
            this.lblCaptionCase.AutoSize = true;
            this.lblCaptionCase.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionCase.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionCase.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionCase.Location = new System.Drawing.Point(15, 169);
            this.lblCaptionCase.Name = "lblCaptionCase";
            this.lblCaptionCase.Size = new System.Drawing.Size(38, 13);
            this.lblCaptionCase.TabIndex = 18;
            this.lblCaptionCase.Text = "Case";
            // 
            // lblHeaderPaid
            // 
            this.lblHeaderPaid.BackColor = System.Drawing.Color.White;
            this.lblHeaderPaid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderPaid.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderPaid.Location = new System.Drawing.Point(120, 195);
            this.lblHeaderPaid.Name = "lblHeaderPaid";
            this.lblHeaderPaid.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderPaid.TabIndex = 19;
            this.lblHeaderPaid.Tag = "FormHeader";
            this.lblHeaderPaid.Text = "";
            this.lblHeaderPaid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionPaid
            // 
            this.lblCaptionPaid.AutoSize = true;
            this.lblCaptionPaid.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionPaid.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionPaid.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionPaid.Location = new System.Drawing.Point(15, 199);
            this.lblCaptionPaid.Name = "lblCaptionPaid";
            this.lblCaptionPaid.Size = new System.Drawing.Size(35, 13);
            this.lblCaptionPaid.TabIndex = 20;
            this.lblCaptionPaid.Text = "Paid";
            // 
            // lblHeaderUOM
            // 
            this.lblHeaderUOM.BackColor = System.Drawing.Color.White;
            this.lblHeaderUOM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderUOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderUOM.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderUOM.Location = new System.Drawing.Point(120, 135);
            this.lblHeaderUOM.Name = "lblHeaderUOM";
            this.lblHeaderUOM.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderUOM.TabIndex = 21;
            this.lblHeaderUOM.Tag = "FormHeader";
            this.lblHeaderUOM.Text = "";
            this.lblHeaderUOM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionUOM
            // 
            this.lblCaptionUOM.AutoSize = true;
            this.lblCaptionUOM.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionUOM.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionUOM.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionUOM.Location = new System.Drawing.Point(15, 139);
            this.lblCaptionUOM.Name = "lblCaptionUOM";
            this.lblCaptionUOM.Size = new System.Drawing.Size(36, 13);
            this.lblCaptionUOM.TabIndex = 22;
            this.lblCaptionUOM.Text = "UOM";
            // 
            // lblHeaderColor
            // 
            this.lblHeaderColor.BackColor = System.Drawing.Color.White;
            this.lblHeaderColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderColor.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderColor.Location = new System.Drawing.Point(395, 75);
            this.lblHeaderColor.Name = "lblHeaderColor";
            this.lblHeaderColor.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderColor.TabIndex = 23;
            this.lblHeaderColor.Tag = "FormHeader";
            this.lblHeaderColor.Text = "";
            this.lblHeaderColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionColor
            // 
            this.lblCaptionColor.AutoSize = true;
            this.lblCaptionColor.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionColor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionColor.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionColor.Location = new System.Drawing.Point(290, 79);
            this.lblCaptionColor.Name = "lblCaptionColor";
            this.lblCaptionColor.Size = new System.Drawing.Size(71, 13);
            this.lblCaptionColor.TabIndex = 24;
            this.lblCaptionColor.Text = "Color Box";
            // 
            // lblHeaderTranDate
            // 
            this.lblHeaderTranDate.BackColor = System.Drawing.Color.White;
            this.lblHeaderTranDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderTranDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderTranDate.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderTranDate.Location = new System.Drawing.Point(395, 45);
            this.lblHeaderTranDate.Name = "lblHeaderTranDate";
            this.lblHeaderTranDate.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderTranDate.TabIndex = 25;
            this.lblHeaderTranDate.Tag = "FormHeader";
            this.lblHeaderTranDate.Text = "";
            this.lblHeaderTranDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionTranDate
            // 
            this.lblCaptionTranDate.AutoSize = true;
            this.lblCaptionTranDate.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionTranDate.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionTranDate.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionTranDate.Location = new System.Drawing.Point(290, 49);
            this.lblCaptionTranDate.Name = "lblCaptionTranDate";
            this.lblCaptionTranDate.Size = new System.Drawing.Size(72, 13);
            this.lblCaptionTranDate.TabIndex = 26;
            this.lblCaptionTranDate.Text = "Tran Date";
            // 
            // lblHeaderReceipt
            // 
            this.lblHeaderReceipt.BackColor = System.Drawing.Color.White;
            this.lblHeaderReceipt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderReceipt.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderReceipt.Location = new System.Drawing.Point(120, 45);
            this.lblHeaderReceipt.Name = "lblHeaderReceipt";
            this.lblHeaderReceipt.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderReceipt.TabIndex = 27;
            this.lblHeaderReceipt.Tag = "FormHeader";
            this.lblHeaderReceipt.Text = "";
            this.lblHeaderReceipt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionReceipt
            // 
            this.lblCaptionReceipt.AutoSize = true;
            this.lblCaptionReceipt.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionReceipt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaptionReceipt.ForeColor = System.Drawing.Color.Black;
            this.lblCaptionReceipt.Location = new System.Drawing.Point(15, 49);
            this.lblCaptionReceipt.Name = "lblCaptionReceipt";
            this.lblCaptionReceipt.Size = new System.Drawing.Size(62, 13);
            this.lblCaptionReceipt.TabIndex = 28;
            this.lblCaptionReceipt.Text = "Entry No";
            // 
            // btnTitle
            // 
            this.btnTitle.BackColor = System.Drawing.Color.Gray;
            this.btnTitle.Enabled = false;
            this.btnTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTitle.ForeColor = System.Drawing.Color.White;
            this.btnTitle.Location = new System.Drawing.Point(0, 0);
            this.btnTitle.Name = "btnTitle";
            this.btnTitle.Size = new System.Drawing.Size(560, 34);
            this.btnTitle.TabIndex = 29;
            this.btnTitle.Text = "Pending Amount";
            this.btnTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTitle.UseVisualStyleBackColor = false;
            // 
            // lblHeaderCrate
            // 
            this.lblHeaderCrate.BackColor = System.Drawing.Color.White;
            this.lblHeaderCrate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderCrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderCrate.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderCrate.Location = new System.Drawing.Point(395, 135);
            this.lblHeaderCrate.Name = "lblHeaderCrate";
            this.lblHeaderCrate.Size = new System.Drawing.Size(150, 22);
            this.lblHeaderCrate.TabIndex = 30;
            this.lblHeaderCrate.Tag = "FormHeader";
            this.lblHeaderCrate.Text = "";
            this.lblHeaderCrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderBalance
            // 
            this.lblHeaderBalance.BackColor = System.Drawing.Color.White;
            this.lblHeaderBalance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderBalance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderBalance.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderBalance.Location = new System.Drawing.Point(170, 302);
            this.lblHeaderBalance.Name = "lblHeaderBalance";
            this.lblHeaderBalance.Size = new System.Drawing.Size(120, 24);
            this.lblHeaderBalance.TabIndex = 31;
            this.lblHeaderBalance.Tag = "FormHeader";
            this.lblHeaderBalance.Text = "";
            this.lblHeaderBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeader1
            // 
            this.lblHeader1.AutoSize = true;
            this.lblHeader1.BackColor = System.Drawing.SystemColors.Control;
            this.lblHeader1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader1.ForeColor = System.Drawing.Color.Black;
            this.lblHeader1.Location = new System.Drawing.Point(15, 277);
            this.lblHeader1.Name = "lblHeader1";
            this.lblHeader1.Size = new System.Drawing.Size(112, 13);
            this.lblHeader1.TabIndex = 32;
            this.lblHeader1.Text = "Pending Amount";
            // 
            // lblHeaderPendingAmt
            // 
            this.lblHeaderPendingAmt.BackColor = System.Drawing.Color.White;
            this.lblHeaderPendingAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderPendingAmt.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderPendingAmt.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderPendingAmt.Location = new System.Drawing.Point(170, 272);
            this.lblHeaderPendingAmt.Name = "lblHeaderPendingAmt";
            this.lblHeaderPendingAmt.Size = new System.Drawing.Size(120, 24);
            this.lblHeaderPendingAmt.TabIndex = 33;
            this.lblHeaderPendingAmt.Tag = "FormHeader";
            this.lblHeaderPendingAmt.Text = "";
            this.lblHeaderPendingAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeader2
            // 
            this.lblHeader2.AutoSize = true;
            this.lblHeader2.BackColor = System.Drawing.SystemColors.Control;
            this.lblHeader2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader2.ForeColor = System.Drawing.Color.Black;
            this.lblHeader2.Location = new System.Drawing.Point(310, 277);
            this.lblHeader2.Name = "lblHeader2";
            this.lblHeader2.Size = new System.Drawing.Size(75, 13);
            this.lblHeader2.TabIndex = 34;
            this.lblHeader2.Text = "Entry Type";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSearch.Enabled = false;
            this.btnSearch.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(310, 330);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 30);
            this.btnSearch.TabIndex = 35;
            this.btnSearch.UseVisualStyleBackColor = false;
            // 
            // lblHeaderCollAmt
            // 
            this.lblHeaderCollAmt.BackColor = System.Drawing.Color.White;
            this.lblHeaderCollAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeaderCollAmt.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderCollAmt.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderCollAmt.Location = new System.Drawing.Point(170, 332);
            this.lblHeaderCollAmt.Name = "lblHeaderCollAmt";
            this.lblHeaderCollAmt.Size = new System.Drawing.Size(120, 24);
            this.lblHeaderCollAmt.TabIndex = 36;
            this.lblHeaderCollAmt.Tag = "FormHeader";
            this.lblHeaderCollAmt.Text = "";
            this.lblHeaderCollAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHeaderTotal
            // 
            this.lblHeaderTotal.AutoSize = true;
            this.lblHeaderTotal.BackColor = System.Drawing.SystemColors.Control;
            this.lblHeaderTotal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderTotal.ForeColor = System.Drawing.Color.Black;
            this.lblHeaderTotal.Location = new System.Drawing.Point(15, 307);
            this.lblHeaderTotal.Name = "lblHeaderTotal";
            this.lblHeaderTotal.Size = new System.Drawing.Size(58, 13);
            this.lblHeaderTotal.TabIndex = 37;
            this.lblHeaderTotal.Text = "Balance";
            // 
            // lblSubFooter
            // 
            this.lblSubFooter.AutoSize = true;
            this.lblSubFooter.BackColor = System.Drawing.SystemColors.Control;
            this.lblSubFooter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSubFooter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubFooter.ForeColor = System.Drawing.Color.Black;
            this.lblSubFooter.Location = new System.Drawing.Point(15, 337);
            this.lblSubFooter.Name = "lblSubFooter";
            this.lblSubFooter.Size = new System.Drawing.Size(128, 13);
            this.lblSubFooter.TabIndex = 38;
            this.lblSubFooter.Text = "Collection Amount";
            // 
            // cboEntryType
            // 
            this.cboEntryType.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboEntryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEntryType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboEntryType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboEntryType.FormattingEnabled = true;
            this.cboEntryType.Location = new System.Drawing.Point(395, 273);
            this.cboEntryType.Name = "cboEntryType";
            this.cboEntryType.Size = new System.Drawing.Size(150, 21);
            this.cboEntryType.TabIndex = 39;
            // 
            // ITSPendingAmount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 375);
            this.Controls.Add(this.cboEntryType);
            this.Controls.Add(this.lblSubFooter);
            this.Controls.Add(this.lblHeaderCollAmt);
            this.Controls.Add(this.lblHeaderTotal);
            this.Controls.Add(this.lblHeaderBalance);
            this.Controls.Add(this.lblHeader1);
            this.Controls.Add(this.lblHeaderPendingAmt);
            this.Controls.Add(this.lblHeader2);
            this.Controls.Add(this.lblHeaderCrate);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblHeaderPending);
            this.Controls.Add(this.lblCaptionPending);
            this.Controls.Add(this.lblHeaderPend);
            this.Controls.Add(this.lblCaptionPend);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblHeaderColl);
            this.Controls.Add(this.lblCaptionColl);
            this.Controls.Add(this.lblCaptionCrate);
            this.Controls.Add(this.lblHeaderSource);
            this.Controls.Add(this.lblCaptionSource);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblHeaderAmount);
            this.Controls.Add(this.lblCaptionAmount);
            this.Controls.Add(this.lblHeaderElem);
            this.Controls.Add(this.lblCaptionElem);
            this.Controls.Add(this.lblHeaderCase);
            this.Controls.Add(this.lblCaptionCase);
            this.Controls.Add(this.lblHeaderPaid);
            this.Controls.Add(this.lblCaptionPaid);
            this.Controls.Add(this.lblHeaderUOM);
            this.Controls.Add(this.lblCaptionUOM);
            this.Controls.Add(this.lblHeaderColor);
            this.Controls.Add(this.lblCaptionColor);
            this.Controls.Add(this.lblHeaderTranDate);
            this.Controls.Add(this.lblCaptionTranDate);
            this.Controls.Add(this.lblHeaderReceipt);
            this.Controls.Add(this.lblCaptionReceipt);
            this.Controls.Add(this.btnTitle);
            this.Controls.Add(this.btnSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ITSPendingAmount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pending Amount";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblHeaderPending;
        private System.Windows.Forms.Label lblCaptionPending;
        private System.Windows.Forms.Label lblHeaderPend;
        private System.Windows.Forms.Label lblCaptionPend;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblHeaderColl;
        private System.Windows.Forms.Label lblCaptionColl;
        private System.Windows.Forms.Label lblCaptionCrate;
        private System.Windows.Forms.Label lblHeaderSource;
        private System.Windows.Forms.Label lblCaptionSource;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblHeaderAmount;
        private System.Windows.Forms.Label lblCaptionAmount;
        private System.Windows.Forms.Label lblHeaderElem;
        private System.Windows.Forms.Label lblCaptionElem;
        private System.Windows.Forms.Label lblHeaderCase;
        private System.Windows.Forms.Label lblCaptionCase;
        private System.Windows.Forms.Label lblHeaderPaid;
        private System.Windows.Forms.Label lblCaptionPaid;
        private System.Windows.Forms.Label lblHeaderUOM;
        private System.Windows.Forms.Label lblCaptionUOM;
        private System.Windows.Forms.Label lblHeaderColor;
        private System.Windows.Forms.Label lblCaptionColor;
        private System.Windows.Forms.Label lblHeaderTranDate;
        private System.Windows.Forms.Label lblCaptionTranDate;
        private System.Windows.Forms.Label lblHeaderReceipt;
        private System.Windows.Forms.Label lblCaptionReceipt;
        private System.Windows.Forms.Button btnTitle;
        private System.Windows.Forms.Label lblHeaderCrate;
        private System.Windows.Forms.Label lblHeaderBalance;
        private System.Windows.Forms.Label lblHeader1;
        private System.Windows.Forms.Label lblHeaderPendingAmt;
        private System.Windows.Forms.Label lblHeader2;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblHeaderCollAmt;
        private System.Windows.Forms.Label lblHeaderTotal;
        private System.Windows.Forms.Label lblSubFooter;
        private System.Windows.Forms.ComboBox cboEntryType;
    }
}
