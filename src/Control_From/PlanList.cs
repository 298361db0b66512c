using Login;
using Socket.DataPackRecive;
using System.Windows.Forms;

namespace demo1W.Control_From
{
    /// <summary>
    /// The plan list: one tickable row per plan. A ticked plan is in HaoYunLaiApi.CheckPlan.
    /// </summary>
    public class PlanList : CheckedListBox
    {
        public void Clear()
        {
            Items.Clear();
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            var plan = (plannerData)Items[ice.Index];
            if (ice.NewValue == CheckState.Checked)
                HaoYunLaiApi.CheckPlan.Add(plan);
            else
                HaoYunLaiApi.CheckPlan.Remove(plan);
        }
    }
}
