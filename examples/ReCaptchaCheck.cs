/*
 * Prints what the provider's captcha returns from IsValid for the private key, host address,
 * challenge and response passed as the four arguments.
 */
#:project ../src/VallaLio.Seed.Extend
using VallaLio.Seed.Captcha.ReCaptcha;

Console.WriteLine(new ReCaptchaCaptchaProvider().Create().IsValid(new()
{
    ["PrivateKey"] = args[0], ["UserHostAddress"] = args[1], ["ReCaptchaChallenge"] = args[2], ["ReCaptchaResponse"] = args[3]
}));
