namespace VallaLio.Seed.Captcha.ReCaptcha
{
    /// <summary> Defines the <see cref="ReCaptchaCaptchaProvider" />  </summary>
    public class ReCaptchaCaptchaProvider : ICaptchaProvider
    {

        /// <summary> The captcha </summary>
        private volatile ICaptcha captcha;

        /// <summary> The Create </summary>
        /// <returns>The <see cref="ICaptcha"/></returns>
        public ICaptcha Create()
        {
            // Read the field once so the check and return use one instance; racing first calls may
            // each create one.
            var captcha = this.captcha;
            if (captcha != null)
            {
                return captcha;
            }
            return this.captcha = new ReCaptchaCaptcha();
        }
    }
}
