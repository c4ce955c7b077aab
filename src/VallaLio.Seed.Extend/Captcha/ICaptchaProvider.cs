namespace VallaLio.Seed.Captcha
{
    /// <summary> Defines the <see cref="ICaptchaProvider" />  </summary>
    public interface ICaptchaProvider
    {
        /// <summary> The Create </summary>
        ICaptcha Create();
    }
}
