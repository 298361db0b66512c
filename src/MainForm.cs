/*
 * The base window that the version forms build on. The constructor lays out the controls, takes
 * the title from GetFromName and wraps a UserControl_DrowDown_User, given this form, in the popup
 * that btUser opens. On Load, LoadPlanner asks for the plans, which arrive through HaoYunLaiApi's
 * event rather than as a return value. HuangMaApiOnEventPlannerLoadComPletion then appends one
 * game's plans to the PlanList, whose ticks feed HaoYunLaiApi.CheckPlan.
 */
using demo1W.Control_From;
using Login;
using PopupTool;
using Socket.DataPackRecive;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace demo1W
{
    /// <summary>
    /// The main window: the current game, the plan list and the user menu. Each version names the
    /// window through GetFromName.
    /// </summary>
    public class MainForm : Form
    {
        protected Label lbLotteryName;
        protected Button BtNo;
        protected PlanList planData;
        private Button btUser;
        private Popup userPopup;
        private IContainer components = null;
        public MainForm()
        {
            InitializeComponent();
            // GetFromName is virtual and called from this constructor, so a derived override runs
            // before the derived constructor's own body has set any fields.
            this.Text = GetFromName();
            userPopup = new Popup(new UserControl_DrowDown_User(this));
        }

        public virtual string GetFromName()
        {
            return "demo1W";
        }

        /// <summary>
        /// Asks HaoYunLaiApi for the plans. It runs on Load, after the version form's constructor.
        /// </summary>
        protected virtual void LoadPlanner()
        {
            HaoYunLaiApi.GetPlanner();
        }

        /// <summary>
        /// Shows the given game's plans in the plan list.
        /// </summary>
        protected void HuangMaApiOnEventPlannerLoadComPletion(List<plannerData> lotteryData)
        {
            // The list is not cleared here, so a caller must call planData.Clear first or the
            // plans pile up.
            foreach (var item in lotteryData)
                planData.Items.Add(item);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadPlanner();
        }

        private void btUser_Click(object sender, EventArgs e)
        {
            userPopup.Show(btUser, false);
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
            this.lbLotteryName = new Label();
            this.BtNo = new Button();
            this.btUser = new Button();
            this.planData = new PlanList();
            this.SuspendLayout();
            // 
            // lbLotteryName
            // 
            this.lbLotteryName.Cursor = Cursors.Hand;
            this.lbLotteryName.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbLotteryName.Location = new Point(12, 9);
            this.lbLotteryName.Name = "lbLotteryName";
            this.lbLotteryName.Size = new Size(140, 30);
            this.lbLotteryName.TabIndex = 0;
            this.lbLotteryName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // BtNo
            // 
            this.BtNo.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.BtNo.Location = new Point(160, 12);
            this.BtNo.Name = "BtNo";
            this.BtNo.Size = new Size(75, 25);
            this.BtNo.TabIndex = 1;
            this.BtNo.Text = "3期";
            this.BtNo.UseVisualStyleBackColor = true;
            // 
            // btUser
            // 
            this.btUser.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btUser.Location = new Point(347, 12);
            this.btUser.Name = "btUser";
            this.btUser.Size = new Size(75, 25);
            this.btUser.TabIndex = 2;
            this.btUser.Text = "用户";
            this.btUser.UseVisualStyleBackColor = true;
            this.btUser.Click += new EventHandler(this.btUser_Click);
            // 
            // planData
            // 
            this.planData.CheckOnClick = true;
            this.planData.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.planData.Location = new Point(12, 45);
            this.planData.Name = "planData";
            this.planData.Size = new Size(410, 300);
            this.planData.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(434, 361);
            this.Controls.Add(this.planData);
            this.Controls.Add(this.btUser);
            this.Controls.Add(this.BtNo);
            this.Controls.Add(this.lbLotteryName);
            this.Name = "MainForm";
            this.Load += new EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }
    }
}
