using PredBase.Classes;
using Xunit;

namespace Predictive.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Operator_parses()
        {
            Assert.Equal(">=", RelationalOperator.Parse(">=").ToString());
        }
    }
}
