/*
 * Builds a column of image buttons, one per lottery in the supplied list, wraps the control in a
 * popup kept in a static field, and reports the chosen lottery through eventLotteryChange. Buttons
 * swap among three background images on hover, press and leave, and the selected one keeps the
 * pressed image until another is chosen. An instance must be built before GetControl is called,
 * since GetControl only hands out the popup made by the most recent constructor.
 */
using PopupTool;
using Socket.DataPackRecive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tools;

namespace demo1W.Control_From
{
    public class UserControl_DrowDown_Lottery : UserControl
    {
        /// <summary>
        /// Shared by all instances; each new instance replaces it, so GetControl returns the popup
        /// of the latest one.
        /// </summary>
        static Popup thisControlPopup;
        /// <summary>
        /// Origin of the first button; each later button is offset downward from it.
        /// </summary>
        Point point = new Point(2, 0);
        List<LotteryId> _lotteryDatas;
        int buttonWidth = 140;
        /// <summary>
        /// Placeholder that is never added to Controls, so the first real click always differs from
        /// it and raises the event.
        /// </summary>
        Button checkButton = new Button();
        /// <summary>
        /// Keyed by lottery id for CheckLottery; a duplicate id in the input makes Add throw.
        /// </summary>
        Dictionary<string, Button> buttons = new Dictionary<string, Button>();
        Image pic = Properties.Resources.bt_PlanGroup;
        Image picEnter = Properties.Resources.bt_PlanGroupEnter;
        Image picDown = Properties.Resources.bt_PlanGroupDown;
        private IContainer components = null;
        /// <summary>
        /// Raised with the lottery id (from the button's Tag) and its display name.
        /// </summary>
        public event Action<string, string> eventLotteryChange;
        public UserControl_DrowDown_Lottery(List<LotteryId> lotteryDatas)
        {
            InitializeComponent();
            _lotteryDatas = lotteryDatas;
            // The control is sized and filled here, before Popup wraps it.
            LoadButtons();
            thisControlPopup = new Popup(this);

        }
        private void LoadButtons()
        {
            int count = 0;
            // Each row takes 37 pixels, a 36-pixel button plus a 1-pixel gap, so 3 lotteries give
            // a height of 111 and an empty list gives 0.
            this.Size = new Size(buttonWidth, 37 * _lotteryDatas.Count());
            foreach (var item in _lotteryDatas)
            {
                count++;
                // count starts at 1, so button n sits at y = (n-1)*37; the third is at y 74, x 2.
                var bt = new Button()
                {
                    FlatStyle = FlatStyle.Flat,
                    Size = new Size(buttonWidth, 36),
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
                buttons.Add(item.Lottery_id, bt);
                this.Controls.Add(bt);
            }
        }
        private void Bt_MouseLeave(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            // Only the hover image is reverted, so a pressed or selected button keeps picDown
            // after the mouse leaves; images are compared by reference to the shared fields.
            if (bt.BackgroundImage == picEnter)
                bt.BackgroundImage = pic;
        }

        private void Bt_MouseEnter(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            // Only a button showing the normal image gets the hover image, so the selected one
            // stays pressed.
            if (bt.BackgroundImage == pic)
                bt.BackgroundImage = picEnter;
        }

        private void Bt_MouseDown(object sender, MouseEventArgs e)
        {
            Button bt = (Button)sender;
            // Set on every press; it stays until a later click on another button resets it.
            bt.BackgroundImage = picDown;
        }

        private void Bt_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            // Clicking the already selected button raises no event, but the popup still closes
            // below.
            if (bt != checkButton)
            {
                var previous = checkButton;
                checkButton = bt;
                // Returns the former selection to the normal image; the first time, this is the
                // unseen placeholder.
                previous.BackgroundImage = pic;
                eventLotteryChange?.Invoke(bt.Tag.ToString(),bt.Text);
            }            
            thisControlPopup.Close();
        }
        static public Popup GetControl()
        {
            // No instance has been constructed yet.
            if(thisControlPopup==null)
                throw new Exception();
            return thisControlPopup;
        }
        /// <summary>
        /// Selects a lottery from code as a user would: the pressed image is set, then the click
        /// logic raises the event if the selection changed and closes the popup. An unknown id
        /// throws KeyNotFoundException from the dictionary.
        /// </summary>
        internal void CheckLottery(string lotteryId)
        {
            Button bt = buttons[lotteryId];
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
        /// The 140×73 size set here is replaced by LoadButtons.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControl_DrowDown_Lottery
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Name = "UserControl_DrowDown_Lottery";
            this.Size = new Size(140, 73);
            this.ResumeLayout(false);
        }
    }
}
