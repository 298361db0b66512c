/*
 * Drives the forms that Program.CreateForm builds against PlanServer.Server, which answers from
 * plans.json. Tests run one at a time because UserConfig's file and HaoYunLaiApi's fields and
 * static events are shared by every form. Open resets that shared state before each form. Find,
 * Click, Content and Submit act on controls as a user would, and FromUserMenu pairs a timer with
 * the user menu so that a dialog can be answered while it is open.
 */
using demo1W.Control_From;
using Login;
using PopupTool;
using Socket.DataPackRecive;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace demo1W.Tests
{
    /// <summary>
    /// The forms as Program creates them, talking to the plan server stand-in.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// This runs once, before the class is first used, so every test talks to one server, whose
        /// stored password carries over from call to call.
        /// </summary>
        static JobTests()
        {
            PlanServer.Server.Start(ConfigurationManager.AppSettings["PlanServer"], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plans.json"));
        }

        static Form Open(string version, string stored)
        {
            // Both the file and the field are set, because HaoYunLaiApi.lotteryId is read from
            // UserConfig only once, in its static initializer.
            UserConfig.LotteryId = stored;
            HaoYunLaiApi.lotteryId = stored;
            // Ticks left by an earlier test would otherwise still sit in the shared CheckPlan
            // list.
            HaoYunLaiApi.RemoveCheckPlanAll();
            // The events are static; forms of earlier tests must not answer them.
            foreach (var name in new[] { "EventPlannerLoadComPletion201", "EventLotteryIdLoadComPletion" })
                typeof(HaoYunLaiApi).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var form = Program.CreateForm(new[] { version });
            // Load, and with it LoadPlanner, runs only when the form is shown, not when CreateForm
            // builds it.
            form.Show();
            return form;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // This searches all nested controls and takes the first match; a name that is not
            // found throws IndexOutOfRangeException on the empty array.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static void Click(Control control)
        {
            // The protected OnClick is invoked through reflection, which raises Click for any
            // control, including a Label, which has no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static Control Content(ToolStripDropDown popup)
        {
            // Item 0 is the ToolStripControlHost that the Popup constructor adds, so this returns
            // the hosted content.
            return ((ToolStripControlHost)popup.Items[0]).Control;
        }

        /// <summary>
        /// Fills the dialog's text boxes in tab order, clicks its button and returns its message.
        /// </summary>
        static string Submit(Form dialog, params string[] texts)
        {
            // Texts are matched to boxes by TabIndex, not by their order in Controls; for
            // ChangePassword that order is old, new, repeat (TabIndex 1, 3, 5). Boxes beyond the
            // texts keep their current text, and more texts than boxes throws.
            var boxes = dialog.Controls.OfType<TextBox>().OrderBy(b => b.TabIndex).ToList();
            for (int i = 0; i < texts.Length; i++)
                boxes[i].Text = texts[i];
            // Single requires exactly one top-level button on the dialog.
            Click(dialog.Controls.OfType<Button>().Single());
            return Find<Label>(dialog, "lbMessage").Text;
        }

        /// <summary>
        /// Opens a dialog from the user menu; a timer answers it once the overlay has faded in.
        /// </summary>
        static string FromUserMenu<T>(string entry, params string[] texts) where T : Form
        {
            // Every menu test starts from version 11101 with game 102 stored.
            using (var form = Open("11101", "102"))
            using (var timer = new Timer { Interval = 300 })
            {
                // This is returned right after the entry click, so it holds the dialog's message
                // only if the tick fired while that click was still running; otherwise the result
                // is null.
                string message = null;
                timer.Tick += (s, e) =>
                {
                    // The timer is stopped first so that a later tick cannot search for the dialog
                    // after it has closed, where Single would throw.
                    timer.Stop();
                    var dialog = Application.OpenForms.OfType<T>().Single();
                    message = Submit(dialog, texts);
                    dialog.Close();
                };
                timer.Start();
                Click(Find<Button>(form, "btUser"));
                // userPopup is private to MainForm, so it is read by reflection; this works
                // because the 11101 form is a MainForm.
                var popup = (Popup)typeof(MainForm).GetField("userPopup", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Click(Find<Button>(Content(popup), entry));
                return message;
            }
        }

        [Fact]
        public void EachVersionFallsBackToItsDefaultGameForAnUnknownStoredId()
        {
            // Each row reads version, title, game name and default id, split on single spaces, so
            // no part may contain a space.
            var versions = new[]
            {
                "11101 彩神北京赛车PK10 北京pk10 102", "11201 彩神广东十一选五全能版 广东十一选五 302",
                "11301 彩神山东十一选五全能版 山东十一选五 301", "11401 彩神江苏快三全能版 江苏快三 201",
                "12001 彩神安徽快三全能版 安徽快三 209", "12101 彩神吉林快三全能版 吉林快三 202",
                "12201 彩神幸运飞艇全能版 幸运飞艇 103", "12301 彩神上海快三全能版 上海快三 206",
            };
            foreach (var line in versions.Select(v => v.Split(' ')))
            {
                // An id that no version knows makes each form fall back, and the asserts require
                // its default id in both UserConfig and HaoYunLaiApi.lotteryId.
                UserConfig.LotteryId = "999";
                // These forms are never shown, so Load and the plan request never run for them.
                using (var form = Program.CreateForm(new[] { line[0] }))
                {
                    Assert.Equal(line[1], form.Text);
                    Assert.Equal(line[2], Find<Label>(form, "lbLotteryName").Text);
                    Assert.Equal(line[3], UserConfig.LotteryId);
                    Assert.Equal(line[3], HaoYunLaiApi.lotteryId);
                }
            }
            // With no argument Program picks 11101, whose title must match the first row's.
            using (var form = Program.CreateForm(new string[0]))
                Assert.Equal("彩神北京赛车PK10", form.Text);
        }

        [Fact]
        public void StartOpensOnTheStoredGameAndShowsItsTickablePlans()
        {
            using (var form = Open("11201", "107"))
            {
                var plans = Find<PlanList>(form, "planData");
                Assert.Equal("德国pk10", Find<Label>(form, "lbLotteryName").Text);
                Assert.Equal("107", UserConfig.LotteryId);
                // The items are compared through plannerData.ToString, which joins the name and
                // the text with a full-width colon.
                Assert.Equal(new[] { "老王德国：冠军 01 03 05 07 09", "阿杰德国：亚军 02 04 06 08 10" }, plans.Items.Cast<object>().Select(p => p.ToString()));
                // SetItemChecked raises ItemCheck, so PlanList adds plan 1 to CheckPlan here and
                // removes it when the tick is cleared.
                plans.SetItemChecked(1, true);
                Assert.Equal("阿杰德国", HaoYunLaiApi.CheckPlan.Single().plannerName);
                plans.SetItemChecked(1, false);
                Assert.Empty(HaoYunLaiApi.CheckPlan);
            }
        }

        [Fact]
        public void PickingAnotherGameRenamesStoresEmptiesTheTicksAndShowsItsPlans()
        {
            using (var form = Open("11101", "102"))
            {
                var label = Find<Label>(form, "lbLotteryName");
                var plans = Find<PlanList>(form, "planData");
                plans.SetItemChecked(0, true);
                // Clicking the game label must open the shared list that
                // UserControl_DrowDown_Lottery.GetControl returns.
                Click(label);
                var popup = UserControl_DrowDown_Lottery.GetControl();
                Assert.True(popup.Visible);
                ((UserControl_DrowDown_Lottery)Content(popup)).CheckLottery("301");
                Assert.False(popup.Visible);
                Assert.Equal("山东十一选五", label.Text);
                Assert.Equal("301", UserConfig.LotteryId);
                Assert.Empty(HaoYunLaiApi.CheckPlan);
                Assert.Equal(new[] { "老王山东：前三 02 05 08", "阿杰山东：任五 01 03 06 09 11" }, plans.Items.Cast<object>().Select(p => p.ToString()));
            }
        }

        [Fact]
        public void PickingTheCurrentGameOnlyClosesTheList()
        {
            using (var form = Open("11101", "102"))
            {
                var plans = Find<PlanList>(form, "planData");
                plans.SetItemChecked(0, true);
                Click(Find<Label>(form, "lbLotteryName"));
                var popup = UserControl_DrowDown_Lottery.GetControl();
                ((UserControl_DrowDown_Lottery)Content(popup)).CheckLottery("102");
                // Picking the id already shown must only hide the list: the tick and both plans
                // stay as they were.
                Assert.False(popup.Visible);
                Assert.Equal("北京pk10", Find<Label>(form, "lbLotteryName").Text);
                Assert.Single(HaoYunLaiApi.CheckPlan);
                Assert.Equal(2, plans.Items.Count);
            }
        }

        [Fact]
        public void SharedGamesListRaisesOncePerChangeOfGame()
        {
            var games = new List<LotteryId>
            {
                new LotteryId { Lottery_id = "102", Lottery_name = "北京pk10" },
                new LotteryId { Lottery_id = "107", Lottery_name = "德国pk10" },
            };
            using (var list = UserControl_DrowDown_lottery201.GetControl(games))
            {
                var raised = new List<string>();
                list.eventLotteryCheck += raised.Add;
                list.CheckLottery("107");
                // A second pick of the same id must not raise again, so only one 107 is expected.
                list.CheckLottery("107");
                // The first button is expected to stand for 102, giving exactly 107 and then 102.
                Click(list.Controls.OfType<Button>().First());
                Assert.Equal(new[] { "107", "102" }, raised);
                // An id missing from the list throws KeyNotFoundException instead of being
                // ignored.
                Assert.Throws<KeyNotFoundException>(() => list.CheckLottery("999"));
            }
        }

        [Fact]
        public void RechargeFromTheUserMenuShowsTheServersRefusal()
        {
            Assert.Equal("充值失败：充值卡未付款", FromUserMenu<Recharge>("btRecharge", "A1B2C3"));
        }

        [Fact]
        public void ChangedPasswordReplacesTheOldOne()
        {
            // The order matters: this call changes the server's password from 123456 to abc, so
            // the next call, still sending 123456, is refused.
            Assert.Equal("密码修改成功", FromUserMenu<ChangePassword>("button2", "123456", "abc", "abc"));
            Assert.Equal("原密码错误", FromUserMenu<ChangePassword>("button2", "123456", "xyz", "xyz"));
        }

        [Fact]
        public void DialogsPointOutInputMistakesWithoutARequest()
        {
            // These messages come from the dialogs' own checks, so the dialogs are created
            // directly, with no main form and no request.
            using (var recharge = new Recharge())
                Assert.Equal("请输入充值卡号", Submit(recharge, ""));
            using (var dialog = new ChangePassword())
            {
                Assert.Equal("请填写全部密码", Submit(dialog, "123456", "abc", ""));
                Assert.Equal("两次输入的新密码不一致", Submit(dialog, "123456", "abc", "abd"));
            }
        }
    }
}
