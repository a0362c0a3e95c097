/*
 * A fixed-size modal dialog that collects a short numeric charge entry and returns it through Tag.
 * The constructor applies the shared background and the caller's text color. The text box takes at
 * most three characters, filtered to digits and the decimal point. Callers read the value from Tag
 * after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public class frmModifyCharge : Form
    {
        private IContainer components;
        private Label label4;
        private Button button_update;
        private Label label6;
        private TextBox textBox_newEdt;
        private Button button_cancel;
        private string formfor = "";

        public frmModifyCharge(Color ForeColor, string paraFormfor)
        {
            this.InitializeComponent();
            this.formfor = paraFormfor;
            this.BackColor = AppShared.SearchBackColor;
            this.label4.ForeColor = ForeColor;
            this.label6.ForeColor = ForeColor;
            this.button_cancel.ForeColor = ForeColor;
            this.button_update.ForeColor = ForeColor;
        }

        private void Division_form_Load(object sender, EventArgs e)
        {
            this.label6.Text = "請輸入新版收費";
        }
        
        private void button_update_Click(object sender, EventArgs e)
        {
            // A modal dialog closed without a DialogResult reports Cancel, so the entered value
            // travels only in Tag.
            this.Tag = textBox_newEdt.Text;
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Tag = "";
            // Setting DialogResult on a modal form closes it, so no Close call is needed.
            this.DialogResult = DialogResult.No;
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Turning Enter into Tab moves focus to the confirm button, which is next in tab
                // order (TabIndex 2).
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            int iKey = (int)e.KeyChar;
            // 48–57 are the ASCII digits and 46 is '.', so typing "12a" leaves "12".
            if ((iKey >= 48 && iKey <= 57) || (iKey == 46))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmModifyCharge));
            this.label4 = new Label();
            this.button_update = new Button();
            this.label6 = new Label();
            this.textBox_newEdt = new TextBox();
            this.button_cancel = new Button();
            this.SuspendLayout();
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft JhengHei", 15.75f, FontStyle.Bold);
            this.label4.Location = new Point(113, 33);
            this.label4.Name = "label4";
            this.label4.Size = new Size(187, 27);
            this.label4.TabIndex = 4;
            this.label4.Text = "行動條碼掃描";
            this.button_update.Font = new Font("新細明體", 12f, FontStyle.Bold);
            this.button_update.Location = new Point(87, 133);
            this.button_update.Name = "button_update";
            this.button_update.Size = new Size(100, 40);
            this.button_update.TabIndex = 2;
            this.button_update.Text = "確 定";
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new EventHandler(this.button_update_Click);
            this.label6.Anchor = AnchorStyles.None;
            this.label6.Font = new Font("Microsoft JhengHei", 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)136);
            this.label6.Location = new Point(3, 64);
            this.label6.Name = "label6";
            this.label6.Size = new Size(376, 20);
            this.label6.TabIndex = 10;
            this.label6.Text = "請輸入新版收費";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.textBox_newEdt.Font = new Font("Microsoft JhengHei", 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)136);
            this.textBox_newEdt.Location = new Point(105, 87);
            this.textBox_newEdt.MaxLength = 3;
            this.textBox_newEdt.Name = "textBox_newEdt";
            this.textBox_newEdt.Size = new Size(163, 32);
            this.textBox_newEdt.TabIndex = 1;
            this.textBox_newEdt.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
            this.textBox_newEdt.KeyPress += new KeyPressEventHandler(this.textBox1_KeyPress);
            this.button_cancel.Font = new Font("新細明體", 12f, FontStyle.Bold);
            this.button_cancel.Location = new Point(200, 133);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(100, 40);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "取 消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            this.AutoScaleDimensions = new SizeF(8f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(370, 180);
            this.Controls.Add((Control)this.button_cancel);
            this.Controls.Add((Control)this.textBox_newEdt);
            this.Controls.Add((Control)this.label6);
            this.Controls.Add((Control)this.button_update);
            this.Controls.Add((Control)this.label4);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximumSize = new Size(386, 218);
            this.MinimumSize = new Size(386, 218);
            this.Name = "frmModifyCharge";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "請掃描";
            this.Load += new EventHandler(this.Division_form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
