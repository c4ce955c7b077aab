using System.Collections.Generic;

namespace VallaLio.Seed.Captcha
{
    /// <summary> Defines the <see cref="ICaptcha" />  </summary>
    public interface ICaptcha
    {
        /// <summary> The IsValid </summary>
        bool IsValid(Dictionary<string, string> values);
    }
}
