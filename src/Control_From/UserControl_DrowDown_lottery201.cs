/*
 * Builds a column of image buttons, one per lottery, and reports the selected lottery id through
 * eventLotteryCheck. Instances come only from GetControl, which keeps one static instance. It
 * builds a new instance only when none exists or the last one was disposed; otherwise it reuses
 * the old one and ignores its argument. Buttons swap among three background images on hover, press
 * and leave, and the last one clicked keeps the pressed image.
 */
using Socket.DataPackRecive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace demo1W.Control_From
{
    public class UserControl_DrowDown_lottery201 : UserControl
    {
        /// <summary>
        /// The single instance handed out by GetControl.
        /// </summary>
        static UserControl_DrowDown_lottery201 thisControl;
        List<LotteryId> _lotteryDatas;
        Image pic = Properties.Resources.bt_plan;
        Image picEnter = Properties.Resources.bt_planEnter;
        Image picDown = Properties.Resources.bt_planDown;
        Point point = new Point(2, 0);
        Dictionary<string, Button> buttons = new Dictionary<string, Button>();
        /// <summary>
        /// Placeholder with empty Text. Because Bt_Click compares texts, the first click on any
        /// named button raises the event.
        /// </summary>
        Button checkButton = new Button();
        private IContainer components = null;
        /// <summary>
        /// Raised with the chosen lottery id taken from the button's Tag.
        /// </summary>
        public event Action<string> eventLotteryCheck;
        /// <summary>
        /// Private so that every caller goes through GetControl.
        /// </summary>
        private UserControl_DrowDown_lottery201(List<LotteryId> lotteryDatas)
        {
            InitializeComponent();
            _lotteryDatas = lotteryDatas;
            LoadButtons();
        }

        /// <summary>
        /// Attached to Load in InitializeComponent; it has no body.
        /// </summary>
        private void UserControl_DrowDown_lottery201_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The control is not resized here. It keeps the designer's 160×444 size, which holds 12
        /// rows of 37 pixels.
        /// </summary>
        private void LoadButtons()
        {
            int count=0;
            foreach (var item in _lotteryDatas)
            {
                count++;
                // count starts at 1, so button n sits at y = (n-1)*37; the fifth is at y 148. Each
                // button is 156 wide.
                var bt = new Button()
                {
                    FlatStyle = FlatStyle.Flat,
                    Size = new Size(156, 36),
                    Location = new Point(point.X, point.Y + (count - 1) * 37),
                    BackgroundImage = pic,
                    BackgroundImageLayout = ImageLayout.Stretch,
                    Font = new Font("微软雅黑", 12F),
                    Text = item.Lottery_name,
                    Tag = item.Lottery_id
                };
                bt.FlatAppearance.BorderSize = 0;
                bt.Click += Bt_Click;
                bt.MouseDown += Bt_MouseDown;
                bt.MouseEnter += Bt_MouseEnter;
                bt.MouseLeave += Bt_MouseLeave;
                // Keyed by lottery id for CheckLottery; a duplicate id makes Add throw.
                buttons.Add(item.Lottery_id, bt);
                this.Controls.Add(bt);
            }
        }

        private void Bt_MouseLeave(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            // Only the hover image is reverted, so a pressed or selected button keeps picDown.
            if (bt.BackgroundImage == picEnter)
                bt.BackgroundImage = pic;
        }

        private void Bt_MouseEnter(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            // Only a button in the normal image gets the hover image.
            if (bt.BackgroundImage == pic)
                bt.BackgroundImage = picEnter;
        }

        private void Bt_MouseDown(object sender, MouseEventArgs e)
        {
            Button bt = (Button)sender;
            // Stays until another selection resets it in Bt_Click.
            bt.BackgroundImage = picDown;
        }

        private void Bt_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            // The clicked button becomes current before the comparison, whether or not the event
            // fires.
            var previous = checkButton;
            checkButton = bt;
            // A change is judged by Text. Clicking the current button again only leaves it in the
            // pressed image.
            if (previous.Text != bt.Text)
            {
                previous.BackgroundImage = pic;
                eventLotteryCheck?.Invoke(bt.Tag.ToString());
            }
        }
        /// <summary>
        /// lotteryDatas is used only when a new instance is built; otherwise the cached one is
        /// returned unchanged.
        /// </summary>
        static public UserControl_DrowDown_lottery201 GetControl(List<LotteryId> lotteryDatas)
        {
            if (thisControl == null || thisControl.IsDisposed)
            {
                thisControl = new UserControl_DrowDown_lottery201(lotteryDatas);
            }
            return thisControl;
        }

        /// <summary>
        /// Selects a lottery from code as if it were clicked. An unknown id throws
        /// KeyNotFoundException from the dictionary.
        /// </summary>
        internal void CheckLottery(string lotteryId)
        {
            Button bt=buttons[lotteryId];
            Bt_MouseDown(bt, null);
            Bt_Click(bt, null);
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
        /// The background is transparent, and the Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControl_DrowDown_lottery201
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Name = "UserControl_DrowDown_lottery201";
            this.Size = new Size(160, 444);
            this.Load += new EventHandler(this.UserControl_DrowDown_lottery201_Load);
            this.ResumeLayout(false);
        }
    }
}
