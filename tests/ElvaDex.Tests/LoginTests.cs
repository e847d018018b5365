using System.Threading.Tasks;
using ClubWebApi;
using Xunit;

namespace ElvaDex.Tests
{
    [Collection("Club server")]
    public class LoginTests
    {
        public LoginTests(ClubServerFixture server)
        {
            server.Reset();
        }

        [Fact]
        public async Task LoginChecksThePassword()
        {
            var good = await MemberClient.Instance.LoginAsync("aoife.kelly@example.com", "shamrock7");
            Assert.Null(good.Errormessage);
            Assert.Equal("Aoife", good.Member.Firstname);
            Assert.NotNull(good.Member.MemberId);
            Assert.Equal("Harbour Health Trust", good.ClientName);

            var wrong = await MemberClient.Instance.LoginAsync("aoife.kelly@example.com", "shamrock8");
            Assert.False(string.IsNullOrEmpty(wrong.Errormessage));
            Assert.Null(wrong.Member);
        }
    }
}
