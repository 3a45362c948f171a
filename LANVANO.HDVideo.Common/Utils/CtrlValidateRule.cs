using System;

namespace LANVANO.HDVideo.Common.Utils
{
    /// <summary>
    /// Serializable, so the ValidateRule type held in Rules must also be serializable for runtime
    /// serialization.
    /// </summary>
    [Serializable]
    public class CtrlValidateRule
    {
        public string CtrlName { get; set; }
        public bool Required { get; set; }
        public ValidateRule Rules { get; set; }
        public string ErrorMessage { get; set; }
    }
}
