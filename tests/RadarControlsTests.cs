/*
 * Starts the sample site through WebSite, fetches Default.aspx, and checks that the page carries
 * HTML-encoded mouse-over and mouse-out handlers that swap between the hover and normal images.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class RadarControlsTests
    {
        [Fact]
        public void SamplePageSwapsTheRolloverImageOnMouseOverAndBack()
        {
            using (WebSite site = new WebSite("CyriTiaSample", Path.Combine(Repo.Root, "samples", "CyriTiaSample")))
            {
                string html = site.Get("CyriTiaSample/Default.aspx");
                Assert.Contains("onmouseover=\"this.src=&#39;images/hover.png&#39;\"", html);
                Assert.Contains("onmouseout=\"this.src=&#39;images/normal.png&#39;\"", html);
            }
        }
    }
}
