using System.Drawing;

namespace demo1W.Properties
{
    /// <summary>
    /// The images embedded from the Resources folder; the art is missing there, so each is a
    /// blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap bt_PlanGroup => Get("bt_PlanGroup");
        internal static Bitmap bt_PlanGroupEnter => Get("bt_PlanGroupEnter");
        internal static Bitmap bt_PlanGroupDown => Get("bt_PlanGroupDown");
        internal static Bitmap bt_plan => Get("bt_plan");
        internal static Bitmap bt_planEnter => Get("bt_planEnter");
        internal static Bitmap bt_planDown => Get("bt_planDown");

        static Bitmap Get(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("demo1W.Resources." + name + ".png"));
        }
    }
}
