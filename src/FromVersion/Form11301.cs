/*
 * Main-form variant whose default lottery id is "301". GetLotteryText maps "301", "107" or "108"
 * to a label. Any other configured id is replaced by "301" in both UserConfig and HaoYunLaiApi
 * before the default label is returned.
 */
using demo1W.Control_From;
using Socket.DataPackRecive;
using System.Windows.Forms;
using Tools;

namespace demo1W.FromVersion
{
    class Form11301 : Form1WBase
    {
        protected override string GetLotteryText()
        {
            string text = "";
            switch (UserConfig.LotteryId)
            {
                case "301"://山东十一选五
                    text = "山东十一选五";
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
                    text = "山东十一选五";
                    UserConfig.LotteryId = "301";
                    Login.HaoYunLaiApi.lotteryId = "301";
                    break;
            }
            return text;
        }

        public override string GetFromName()
        {
            return "彩神山东十一选五全能版";
        }
    }
}
