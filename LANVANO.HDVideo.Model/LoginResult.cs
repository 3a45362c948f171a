/*
 * Bundles a boolean flag with error-message and token strings, all freely settable.
 */
namespace LANVANO.HDVideo.Model
{ 
    public class LoginResult
    {      
        public string errorMsg { get; set; }

        public bool flag { get; set; }

        public string token { get; set; }

    }
}
