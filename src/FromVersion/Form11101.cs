/*
 * Main-form variant whose default lottery id is "102". GetLotteryText maps the configured id
 * "102", "107" or "108" to its label text. Any other id is rewritten to "102" in both UserConfig
 * and HaoYunLaiApi before that label is returned.
 */
using demo1W.Control_From;
using Socket.DataPackRecive;
using System.Windows.Forms;
using Tools;

namespace demo1W.FromVersion
{
    class Form11101 : Form1WBase
    {
        protected override string GetLotteryText()
        {
            string text = "";
            switch (UserConfig.LotteryId)
            {
                case "102"://北京pk10
                    text = "北京pk10";
                    break;
                case "107":
                    text = "德国pk10";
                    break;
                case "108":
                    text = "意大利pk10";
                    break;
                // Reached from the Form1WBase constructor, so an unknown stored id is corrected as
                // the form is built.
                default:
                    text = "北京pk10";
                    UserConfig.LotteryId = "102";
                    Login.HaoYunLaiApi.lotteryId = "102";
                    break;
            }
            return text;
        }

        public override string GetFromName()
        {
            return "彩神北京赛车PK10";
        }
    }
}
