namespace LANVANO.HDVideo.Model
{
    //显示服务状态的事件
    public delegate void ShowMessageEvent(string message);
}
