using Newtonsoft.Json;
using Socket.DataPackRecive;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text;
using Tools;

namespace Login
{
    /// <summary>
    /// Client of the plan server, whose address is the PlanServer setting in App.config.
    /// </summary>
    public static class HaoYunLaiApi
    {
        static readonly string server = ConfigurationManager.AppSettings["PlanServer"];
        /// <summary>
        /// The current game; it names the same game as UserConfig.LotteryId.
        /// </summary>
        public static string lotteryId = UserConfig.LotteryId;
        public static string Phasecount;
        public static string Planner;
        /// <summary>
        /// The plans that the user has ticked in the plan list.
        /// </summary>
        public static List<plannerData> CheckPlan = new List<plannerData>();
        public static event Action<List<lotteryAndPlannerData>> EventPlannerLoadComPletion201;
        public static event Action<List<LotteryId>> EventLotteryIdLoadComPletion;

        /// <summary>
        /// Fetches every game's plans and raises EventPlannerLoadComPletion201.
        /// </summary>
        public static void GetPlanner()
        {
            EventPlannerLoadComPletion201?.Invoke(Get<List<lotteryAndPlannerData>>("planner"));
        }

        /// <summary>
        /// Fetches the games list and raises EventLotteryIdLoadComPletion.
        /// </summary>
        public static void GetLotteryId()
        {
            EventLotteryIdLoadComPletion?.Invoke(Get<List<LotteryId>>("lottery"));
        }

        public static void RemoveCheckPlanAll()
        {
            CheckPlan.Clear();
        }

        /// <summary>
        /// Sends a recharge card and returns the server's answer.
        /// </summary>
        public static string Recharge(string card)
        {
            return Post("recharge", new { card });
        }

        /// <summary>
        /// Sends the old and the new password and returns the server's answer.
        /// </summary>
        public static string ChangePassword(string oldPassword, string newPassword)
        {
            return Post("password", new { oldPassword, newPassword });
        }

        static T Get<T>(string path)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return JsonConvert.DeserializeObject<T>(client.DownloadString(server + path));
        }

        static string Post(string path, object body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.UploadString(server + path, JsonConvert.SerializeObject(body));
        }
    }
}
