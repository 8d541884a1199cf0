using System.Threading.Tasks;
using Xunit;
namespace person.Tests
{
    public class Smoke
    {
        [Fact]
        public async Task LoginPageOpens()
        {
            var b = new Browser();
            await b.Get("uLogin.aspx");
            Assert.NotNull(b.Doc.GetElementById("tname"));
        }
    }
}
