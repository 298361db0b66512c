/*
 * Base for the main-form variants. It fills the lottery label from the subclass's GetLotteryText
 * and opens the lottery popup when the label is clicked. LoadPlanner chains two one-shot handlers
 * on static HaoYunLaiApi events: the plan data is cached, the id list is requested, and then the
 * dropdown is built and the current lottery's plans are shown. Picking another lottery updates the
 * label, the API state and the saved config, then reloads plans from the cache.
 */
using demo1W.Control_From;
using Login;
using PopupTool;
using Socket.DataPackRecive;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace demo1W.FromVersion
{
    abstract class Form1WBase : MainForm
    {
        /// <summary>
        /// Set by the first completion handler and read by the two later handlers; it is null until
        /// the plan data arrives.
        /// </summary>
        List<lotteryAndPlannerData> lotteryAndPlannerDatas;
        public Form1WBase()
        {
            // This virtual call runs the subclass override, which may rewrite the stored lottery
            // id before anything else reads it.
            lbLotteryName.Text = GetLotteryText();
            lbLotteryName.Click += LbLotteryName_Click;
        }

        protected abstract string GetLotteryText();

        protected void LbLotteryName_Click(object sender, EventArgs e)
        {
            // Uses the popup of the most recently built dropdown. GetControl throws until the id
            // list has arrived, because only the second handler builds one.
            UserControl_DrowDown_Lottery.GetControl().Show((Label)sender, true);
        }


        protected override void LoadPlanner()
        {
            // Subscribed before base.LoadPlanner starts the load, so the handler is in place when
            // it completes.
            HaoYunLaiApi.EventPlannerLoadComPletion201 += HaoYunLaiApi_EventPlannerLoadComPletion201;
            base.LoadPlanner();
        }
        /// <summary>
        /// The plans are stored first, then the id list is fetched. The dropdown is built only
        /// after both have arrived. Each handler drops itself from the static event once it has run.
        /// </summary>
        private void HaoYunLaiApi_EventPlannerLoadComPletion201(List<lotteryAndPlannerData> obj)
        {
            HaoYunLaiApi.EventPlannerLoadComPletion201 -= HaoYunLaiApi_EventPlannerLoadComPletion201;
            lotteryAndPlannerDatas = obj;
            HaoYunLaiApi.EventLotteryIdLoadComPletion += HuangMaApi_EventLotteryIdLoadComPletion;
            HaoYunLaiApi.GetLotteryId();
        }

        private void HuangMaApi_EventLotteryIdLoadComPletion(List<LotteryId> obj)
        {
            HaoYunLaiApi.EventLotteryIdLoadComPletion -= HuangMaApi_EventLotteryIdLoadComPletion;
            // The constructor stores its popup in a static field, which is how LbLotteryName_Click
            // reaches this dropdown later.
            var dropDown = new UserControl_DrowDown_Lottery(obj);

            dropDown.eventLotteryChange += DropDown_eventLotteryChange;
            // If no cached entry matches the configured id, current is null and reading
            // lotteryData throws.
            var current = lotteryAndPlannerDatas.Find(a => a.lotteryId == Tools.UserConfig.LotteryId);
            HuangMaApiOnEventPlannerLoadComPletion(current.lotteryData);           
        }

        private void DropDown_eventLotteryChange(string lottery,string name)
        {        
            // Reselecting the lottery the API already has does nothing.
            if (HaoYunLaiApi.lotteryId == lottery) return;
            lbLotteryName.Text = name;
            // If the cached data lacks this id, data is null and the final call throws.
            var data = lotteryAndPlannerDatas.Find(a => a.lotteryId == lottery) ;
            HaoYunLaiApi.lotteryId = lottery;
            Tools.UserConfig.LotteryId = lottery;
            // The previous lottery's plans are cleared and the API state updated before the new
            // plans are passed on.
            planData.Clear();                       
            HaoYunLaiApi.Phasecount = BtNo.Text;
            HaoYunLaiApi.Planner = name;            
            HaoYunLaiApi.RemoveCheckPlanAll();                 
            HuangMaApiOnEventPlannerLoadComPletion(data.lotteryData);
        }
    }
}
