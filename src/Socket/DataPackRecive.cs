using System.Collections.Generic;

namespace Socket.DataPackRecive
{
    /// <summary>
    /// A game of the plan server's games list.
    /// </summary>
    public class LotteryId
    {
        public string Lottery_id { get; set; }
        public string Lottery_name { get; set; }
    }

    /// <summary>
    /// One game's plans, as the plan server sends them.
    /// </summary>
    public class lotteryAndPlannerData
    {
        public string lotteryId { get; set; }
        public List<plannerData> lotteryData { get; set; }
    }

    /// <summary>
    /// A plan: the planner's name and the plan text.
    /// </summary>
    public class plannerData
    {
        public string plannerName { get; set; }
        public string planText { get; set; }

        public override string ToString()
        {
            return plannerName + "：" + planText;
        }
    }
}
