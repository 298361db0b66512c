using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace demo1W.Control_From
{
    /// <summary>
    /// Menu whose two entries each open a modal dialog above a black overlay the size of the main
    /// form.
    /// </summary>
    public class UserControl_DrowDown_User  : UserControl
    {
        private Form _mainFrom;
        private Button btRechanrge;
        private Button button2;
        private IContainer components = null;
        public UserControl_DrowDown_User(Form mainfrom)
        {
            InitializeComponent();
            _mainFrom = mainfrom;
        }
        /// <summary>
        /// The overlay, shared by both entries and both fade methods; each click replaces it.
        /// </summary>
        Form a;
        /// <summary>
        /// The overlay is shown owned by the main form, the fade starts, and the dialog opens modal
        /// to the overlay. The overlay closes only after the dialog returns.
        /// </summary>
        public void btRechanrge_Click(object sender, EventArgs e)
        {
            a = new Form();
            a.Size = _mainFrom.Size;
            a.BackColor = Color.Black;
            a.Opacity = 0;
            a.FormBorderStyle = FormBorderStyle.None;
            a.StartPosition = FormStartPosition.Manual;
            a.Location = _mainFrom.Location;
            a.ShowIcon = false;
            a.ShowInTaskbar = false;
            a.FormClosing += CloseA;
    
           
            a.Show(_mainFrom);
            Thread thread = new Thread(OpacityUp);
            thread.Start();
            var recharge = new Recharge();
            recharge.ShowInTaskbar = false;

            recharge.ShowDialog(a);
            recharge.Dispose();
            a.Close();

        }
        /// <summary>
        /// Runs on a worker thread and marshals each step through Invoke. It adds 0.2 every 20 ms,
        /// so three steps pass 0.5.
        /// </summary>
        private void OpacityUp()
        {
            while (a.Opacity<0.5)
            {
                _mainFrom.Invoke(new Action(() => { a.Opacity += 0.2; }));
                Thread.Sleep(20);
            }          
        }
        /// <summary>
        /// Runs on the UI thread while the overlay closes. It takes 0.2 off every 20 ms, blocking
        /// until opacity reaches 0.
        /// </summary>
        private void CloseA(object sender, FormClosingEventArgs e)
        {
            while (a.Opacity > 0)
            {
                a.Opacity -= 0.2;
                Thread.Sleep(20);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            a = new Form();
            a.Size = _mainFrom.Size;
            a.BackColor = Color.Black;
            a.Opacity = 0;
            a.FormBorderStyle = FormBorderStyle.None;
            a.StartPosition = FormStartPosition.Manual;
            a.Location = _mainFrom.Location;
            a.ShowIcon = false;
            a.ShowInTaskbar = false;
            a.FormClosing += CloseA;


            a.Show(_mainFrom);
            Thread thread = new Thread(OpacityUp);
            thread.Start();
            var recharge = new ChangePassword();
            recharge.ShowInTaskbar = false;

            recharge.ShowDialog(a);
            recharge.Dispose();
            a.Close();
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
            this.btRechanrge = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // btRechanrge
            // 
            this.btRechanrge.FlatAppearance.BorderSize = 0;
            this.btRechanrge.FlatStyle = FlatStyle.Flat;
            this.btRechanrge.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btRechanrge.Location = new Point(0, 8);
            this.btRechanrge.Name = "btRechanrge";
            this.btRechanrge.Size = new Size(150, 23);
            this.btRechanrge.TabIndex = 0;
            this.btRechanrge.Text = "时间充值";
            this.btRechanrge.UseVisualStyleBackColor = true;
            this.btRechanrge.Click += new EventHandler(this.btRechanrge_Click);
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
            this.Controls.Add(this.btRechanrge);
            this.Name = "UserControl_DrowDown_User";
            this.Size = new Size(150, 68);
            this.ResumeLayout(false);
        }
    }
}
