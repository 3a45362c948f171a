/*
 * Carries one settable operation string; nothing checks or restricts its value.
 */
namespace LANVANO.HDVideo.Model
{
   public class JsRequest
    {
        /// <summary>
        /// 操作
        /// </summary>
        public string Operation { get; set; }
    }
}
