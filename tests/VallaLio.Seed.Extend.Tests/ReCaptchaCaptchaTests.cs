/*
 * Tests the reCAPTCHA provider twice: once for what Create returns, and once against a local
 * verify server started as a child process. xUnit runs the constructor before each test, and the
 * constructor sets RECAPTCHA_VERIFY_URI to port 5099, the same port the second test passes to the
 * server script.
 */
using System.Diagnostics;
using VallaLio.Seed.Captcha.ReCaptcha;
using Xunit;

namespace VallaLio.Seed.Captcha.Tests
{
    public class ReCaptchaCaptchaTests
    {
        public ReCaptchaCaptchaTests() => System.Environment.SetEnvironmentVariable("RECAPTCHA_VERIFY_URI", "http://127.0.0.1:5099/");

        [Fact]
        public void CreateGivesOneSharedCaptcha()
        {
            var provider = new ReCaptchaCaptchaProvider();
            Assert.IsType<ReCaptchaCaptcha>(provider.Create());
            Assert.Same(provider.Create(), provider.Create());
        }

        [Fact]
        public void IsValidAsksTheVerifyServer()
        {
            var stub = Process.Start(new ProcessStartInfo("dotnet", "run ../../../../../stubs/ReCaptchaVerify.cs -- 5099 key c1=abc c2=abc c3=abc") { RedirectStandardOutput = true });
            // Waits for the server's first output line, so that no request is sent before it is
            // listening.
            stub.StandardOutput.ReadLine();
            try
            {
                // The server compares responses ignoring case, so ABC matches the solution abc.
                Assert.True(IsValid("key", "c1", "ABC"));
                Assert.False(IsValid("key", "c2", "abd"));
                Assert.False(IsValid("other", "c3", "abc"));
            }
            finally
            {
                // Passing true ends the whole process tree, which includes the server that dotnet
                // run started.
                stub.Kill(true);
            }
        }

        private static bool IsValid(string privateKey, string challenge, string response) => new ReCaptchaCaptchaProvider().Create().IsValid(new()
        {
            ["PrivateKey"] = privateKey, ["UserHostAddress"] = "127.0.0.1", ["ReCaptchaChallenge"] = challenge, ["ReCaptchaResponse"] = response
        });
    }
}
