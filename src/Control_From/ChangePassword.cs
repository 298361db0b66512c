/*
 * A dialog with three masked password boxes. It sends the old and new password through
 * HaoYunLaiApi.ChangePassword only after its own checks pass, and shows either its own prompt or
 * the server's reply in the red lbMessage label.
 */
using Login;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace demo1W.Control_From
{
    /// <summary>
    /// Change password: sends the old and the new password to the server and shows its answer.
    /// </summary>
    public class ChangePassword : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox tbOld;
        private TextBox tbNew;
        private TextBox tbRepeat;
        private Button btOk;
        private Label lbMessage;
        private IContainer components = null;
        public ChangePassword()
        {
            InitializeComponent();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // The checks run in order, so an empty box wins over a mismatch. For ("123456", "abc",
            // "") the dialog shows the fill-all prompt; for ("123456", "abc", "abd") it shows the
            // mismatch prompt; only a full, matching set sends a request.
            if (tbOld.Text == "" || tbNew.Text == "" || tbRepeat.Text == "")
                lbMessage.Text = "请填写全部密码";
            else if (tbNew.Text != tbRepeat.Text)
                lbMessage.Text = "两次输入的新密码不一致";
            else
                lbMessage.Text = HaoYunLaiApi.ChangePassword(tbOld.Text, tbNew.Text);
        }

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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.tbOld = new TextBox();
            this.tbNew = new TextBox();
            this.tbRepeat = new TextBox();
            this.btOk = new Button();
            this.lbMessage = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "原密码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "新密码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 83);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "确认新密码";
            // 
            // tbOld
            // 
            this.tbOld.Location = new Point(90, 20);
            this.tbOld.Name = "tbOld";
            this.tbOld.PasswordChar = '*';
            this.tbOld.Size = new Size(170, 21);
            this.tbOld.TabIndex = 1;
            // 
            // tbNew
            // 
            this.tbNew.Location = new Point(90, 50);
            this.tbNew.Name = "tbNew";
            this.tbNew.PasswordChar = '*';
            this.tbNew.Size = new Size(170, 21);
            this.tbNew.TabIndex = 3;
            // 
            // tbRepeat
            // 
            this.tbRepeat.Location = new Point(90, 80);
            this.tbRepeat.Name = "tbRepeat";
            this.tbRepeat.PasswordChar = '*';
            this.tbRepeat.Size = new Size(170, 21);
            this.tbRepeat.TabIndex = 5;
            // 
            // btOk
            // 
            this.btOk.Location = new Point(185, 115);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 6;
            this.btOk.Text = "确定";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // lbMessage
            // 
            this.lbMessage.ForeColor = Color.Red;
            this.lbMessage.Location = new Point(20, 150);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(240, 20);
            this.lbMessage.TabIndex = 7;
            // 
            // ChangePassword
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 181);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.tbRepeat);
            this.Controls.Add(this.tbNew);
            this.Controls.Add(this.tbOld);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
