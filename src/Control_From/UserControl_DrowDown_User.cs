/*
 * Two-button dropdown whose buttons each open a modal dialog over a dimmed layer that covers the
 * main form. Each click creates a borderless black overlay owned by the main form. A background
 * thread fades the overlay in through Invoke, and the dialog is shown with the overlay as its
 * owner. When the dialog returns, the overlay is closed, and its FormClosing handler fades it out.
 * The overlay field holds only the latest overlay and is shared by both click handlers and both
 * fade routines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace demo1W.Control_From
{
    public class UserControl_DrowDown_User  : UserControl
    {
        private Form _mainForm;
        private Button btRecharge;
        private Button button2;
        private IContainer components = null;
        /// <summary>
        /// The main form supplies the overlay's size, location and owner, and is the target of
        /// Invoke from the fade thread.
        /// </summary>
        public UserControl_DrowDown_User(Form mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;
        }
        /// <summary>
        /// Replaced on each click; OpacityUp and CloseOverlay read whichever overlay is current.
        /// </summary>
        Form overlay;
        public void btRecharge_Click(object sender, EventArgs e)
        {
            overlay = new Form();
            overlay.Size = _mainForm.Size;
            overlay.BackColor = Color.Black;
            // Starts fully transparent so OpacityUp can fade it in.
            overlay.Opacity = 0;
            overlay.FormBorderStyle = FormBorderStyle.None;
            overlay.StartPosition = FormStartPosition.Manual;
            overlay.Location = _mainForm.Location;
            overlay.ShowIcon = false;
            overlay.ShowInTaskbar = false;
            overlay.FormClosing += CloseOverlay;
    
           
            // Shown modeless and owned by the main form, so it stays above it while the dialog
            // runs.
            overlay.Show(_mainForm);
            // Runs on its own thread because ShowDialog below blocks this thread until the dialog
            // closes.
            Thread thread = new Thread(OpacityUp);
            thread.Start();
            var recharge = new Recharge();
            recharge.ShowInTaskbar = false;

            // Owned by the overlay so the dialog sits on top of the dimmed layer; the call returns
            // only when the dialog closes.
            recharge.ShowDialog(overlay);
            recharge.Dispose();
            // Raises FormClosing, so CloseOverlay fades the overlay out before it disappears.
            overlay.Close();

        }
        /// <summary>
        /// Raises opacity by 0.2 every 20 ms, marshalled to the UI thread, and stops once it is at
        /// least 0.5; from 0 that is 0.2, 0.4, 0.6.
        /// </summary>
        private void OpacityUp()
        {
            while (overlay.Opacity<0.5)
            {
                _mainForm.Invoke(new Action(() => { overlay.Opacity += 0.2; }));
                Thread.Sleep(20);
            }          
        }
        /// <summary>
        /// Runs on the UI thread during closing and blocks it in 20 ms steps while opacity drops by
        /// 0.2 until it reaches 0.
        /// </summary>
        private void CloseOverlay(object sender, FormClosingEventArgs e)
        {
            while (overlay.Opacity > 0)
            {
                overlay.Opacity -= 0.2;
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Same overlay sequence as btRecharge_Click, but shows ChangePassword instead.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            overlay = new Form();
            overlay.Size = _mainForm.Size;
            overlay.BackColor = Color.Black;
            overlay.Opacity = 0;
            overlay.FormBorderStyle = FormBorderStyle.None;
            overlay.StartPosition = FormStartPosition.Manual;
            overlay.Location = _mainForm.Location;
            overlay.ShowIcon = false;
            overlay.ShowInTaskbar = false;
            overlay.FormClosing += CloseOverlay;


            overlay.Show(_mainForm);
            Thread thread = new Thread(OpacityUp);
            thread.Start();
            var changePassword = new ChangePassword();
            changePassword.ShowInTaskbar = false;

            changePassword.ShowDialog(overlay);
            changePassword.Dispose();
            overlay.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btRecharge sits at y 8 and button2 at y 37 inside a 150×68 control.
        /// </summary>
        private void InitializeComponent()
        {
            this.btRecharge = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // btRecharge
            // 
            this.btRecharge.FlatAppearance.BorderSize = 0;
            this.btRecharge.FlatStyle = FlatStyle.Flat;
            this.btRecharge.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btRecharge.Location = new Point(0, 8);
            this.btRecharge.Name = "btRecharge";
            this.btRecharge.Size = new Size(150, 23);
            this.btRecharge.TabIndex = 0;
            this.btRecharge.Text = "时间充值";
            this.btRecharge.UseVisualStyleBackColor = true;
            this.btRecharge.Click += new EventHandler(this.btRecharge_Click);
            // 
            // button2
            // 
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button2.Location = new Point(0, 37);
            this.button2.Name = "button2";
            this.button2.Size = new Size(150, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "修改密码";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // UserControl_DrowDown_User
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btRecharge);
            this.Name = "UserControl_DrowDown_User";
            this.Size = new Size(150, 68);
            this.ResumeLayout(false);
        }
    }
}
