namespace SunsetSunrise
{
    public partial class sunset_sunrise
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
