using PredBase.Classes;
using PredInterface.Forms;
using Xunit;

namespace Predictive.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Forms_load_icons()
        {
            Details d = new Details(null, null);
            d.Show();
            System.Windows.Forms.Application.DoEvents();
            d.Close();
            d.Dispose();
        }
    }
}
