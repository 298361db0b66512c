/*
 * A dialog that sends the text of its one card box through HaoYunLaiApi.Recharge and shows the
 * reply in the red lbMessage label, or its own prompt when the box is empty.
 */
using Login;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace demo1W.Control_From
{
    /// <summary>
    /// Time recharge: sends a recharge card to the server and shows its answer.
    /// </summary>
    public class Recharge : Form
    {
        private Label label1;
        private TextBox tbCard;
        private Button btRecharge;
        private Label lbMessage;
        private IContainer components = null;
        public Recharge()
        {
            InitializeComponent();
        }

        private void btRecharge_Click(object sender, EventArgs e)
        {
            // Only the exact empty string is stopped here; a card of spaces still goes to the
            // server. The early return keeps an empty card from reaching Recharge.
            if (tbCard.Text == "")
            {
                lbMessage.Text = "请输入充值卡号";
                return;
            }
            lbMessage.Text = HaoYunLaiApi.Recharge(tbCard.Text);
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
            this.tbCard = new TextBox();
            this.btRecharge = new Button();
            this.lbMessage = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "充值卡号";
            // 
            // tbCard
            // 
            this.tbCard.Location = new Point(90, 20);
            this.tbCard.Name = "tbCard";
            this.tbCard.Size = new Size(170, 21);
            this.tbCard.TabIndex = 1;
            // 
            // btRecharge
            // 
            this.btRecharge.Location = new Point(185, 55);
            this.btRecharge.Name = "btRecharge";
            this.btRecharge.Size = new Size(75, 23);
            this.btRecharge.TabIndex = 2;
            this.btRecharge.Text = "充值";
            this.btRecharge.UseVisualStyleBackColor = true;
            this.btRecharge.Click += new EventHandler(this.btRecharge_Click);
            // 
            // lbMessage
            // 
            this.lbMessage.ForeColor = Color.Red;
            this.lbMessage.Location = new Point(20, 90);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(240, 20);
            this.lbMessage.TabIndex = 3;
            // 
            // Recharge
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 121);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btRecharge);
            this.Controls.Add(this.tbCard);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Recharge";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "时间充值";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
