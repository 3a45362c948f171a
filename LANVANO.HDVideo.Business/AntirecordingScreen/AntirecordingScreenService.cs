using LANVANO.HDVideo.Business.AntirecordingScreen.RSCheck;
using LANVANO.HDVideo.Business.prisalin;
using LANVANO.HDVideo.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;

using LANVANO.HDVideo.Business.AntirecordingScreen.VMCheck;
using LANVANO.HDVideo.Business.AntirecordingScreen.RDCheck;

namespace LANVANO.HDVideo.Business.AntirecordingScreen
{
    /// <summary>
    /// Singleton that runs the recorder, virtual machine and remote desktop checks on a timer,
    /// raises OnShowMessage with the combined warning text, and counts consecutive alerts in
    /// RemindTime.
    /// </summary>
    public class AntirecordingScreenService
    {
        /// <summary>
        /// Check period in milliseconds. Every call to Instance overwrites it, and it takes effect
        /// only at the next Start.
        /// </summary>
        private static int interval=5000;
        private System.Timers.Timer timerCheck = null;

        /// <summary>
        /// Handlers can subscribe from any thread while the timer thread raises the event.
        /// </summary>
        public event ShowMessageEvent OnShowMessage;

        private AntirecordingScreenService()
        {
            rsc = new RecordingSoftCheck();
        }

        private static volatile AntirecordingScreenService m_Instance = null;
        private static readonly object lockHelper = new object();

        /// <summary>
        /// The checkTimeSpan argument is stored even when the instance already exists. Creation
        /// uses double-checked locking on a volatile field, so only one instance is ever built.
        /// </summary>
        public static AntirecordingScreenService Instance(int checkTimeSpan)
        {
            interval = checkTimeSpan;
            if (m_Instance == null)
            {
                lock (lockHelper)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new AntirecordingScreenService();
                    }
                }
            }
            return m_Instance;
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~AntirecordingScreenService()
        {
            // A finalizer is the last chance to stop the timer. A timer left enabled would keep
            // firing BeginCheck on the thread pool.
            if (timerCheck != null)
            {
                timerCheck.Enabled = false;
                timerCheck.Dispose();
            }
        }
        /// <summary>
        ///  启动检查
        /// </summary>
        public void Start()
        {
            // Start can be called again. The old timer is disposed first so two timers never both
            // call BeginCheck.
            if (timerCheck != null)
            {
                timerCheck.Dispose();
            }
            timerCheck = new System.Timers.Timer(interval);
            timerCheck.Elapsed += new ElapsedEventHandler(BeginCheck);
            // AutoReset keeps the timer firing every interval until Pause or Stop.
            timerCheck.AutoReset = true;
            timerCheck.Enabled = true;
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            if (timerCheck == null)
            {
                return;
            }
            timerCheck.Stop();
            timerCheck.Enabled = false;
        }

        /// <summary>
        /// 停止检查
        /// </summary>
        public void Stop()
        {
            // The timer is disposed but the field is not cleared. A later Start still creates a
            // fresh timer.
            if (timerCheck != null)
            {
                timerCheck.Enabled = false;
                timerCheck.Stop();
                timerCheck.Dispose();
            }
        }

        /// <summary>
        /// Re-entry guard for BeginCheck. Elapsed can fire again on another pool thread while a
        /// slow check is still running.
        /// </summary>
        bool isHandling = false;
        /// <summary>
        /// 定时开始检查，上一次检查未结束时跳过.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeginCheck(object sender, ElapsedEventArgs e)
        {
            // A tick that arrives while a check is running is dropped, not queued.
            if (isHandling)
            {
                return;
            }
            isHandling = true;
            try
            {
                Check();
            }
            finally
            {
                isHandling = false;
            }
        }

        /// <summary>
        /// 检查
        /// </summary>
        private void Check()
        {
            // 格式实现：录屏软件名称，如果为空则表示没有录屏软件；
            // Collects every finding. An empty builder means the machine passed all three checks.
            StringBuilder strBuild = new StringBuilder();

            //检查是否录屏
            string strMessage = CheckAntirecordingScreen();
            if (!string.IsNullOrEmpty(strMessage))
            {
                strMessage = "疑似录屏软件：" + strMessage;
                strBuild.Append(strMessage);
            }

            //检查是否虚拟机器
            strMessage = CheckVirtualMachine();
            if (!string.IsNullOrEmpty(strMessage))
            {
                strBuild.Append(strMessage);
            }

            //检查是否远程桌面
            strMessage = CheckRemoteDesktop();
            if (!string.IsNullOrEmpty(strMessage))
            {
                strBuild.Append(strMessage);
            }

            // RemindTime counts consecutive ticks that had a finding and returns to 0 on the first
            // clean tick. For example, three flagged ticks in a row give 3, and then a clean tick
            // gives 0.
            if (string.IsNullOrEmpty(strBuild.ToString()))
            {
                UpdateRemindTime(true);
            }
            else
            {
                UpdateRemindTime(false);
            }

            // The event is raised on every tick, even with an empty string. Subscribers use the
            // empty string as the "all clear" signal.
            if (OnShowMessage != null)
            {
                OnShowMessage(strBuild.ToString());
            }
        }

        /// <summary>
        /// 检查虚拟机
        /// </summary>
        /// <returns></returns>
        public string CheckVirtualMachine()
        {
            // Each detector adds its own message, so several detectors can report on the same run.
            // The result is empty only when none of them matched.
            StringBuilder strBuild = new StringBuilder();
            Ctrix ctrix = new Ctrix();
            if (ctrix.IsVirtualMachine())
            {
                strBuild.Append(ctrix.Message);
            }

            VMwareWorkstation vm = new VMwareWorkstation();
            if (vm.IsVirtualMachine())
            {
                strBuild.Append(vm.Message);
            }

            VirtualBox box = new VirtualBox();
            if (box.IsVirtualMachine())
            {
                strBuild.Append(box.Message);
            }

            VirtualPC pc = new VirtualPC();
            if (pc.IsVirtualMachine())
            {
                strBuild.Append(pc.Message);
            }

            ParallelsDesktop pd = new ParallelsDesktop();
            if (pd.IsVirtualMachine())
            {
                strBuild.Append(pd.Message);
            }
            return strBuild.ToString();
        }

        /// <summary>
        /// 远程桌面检查
        /// </summary>
        /// <returns></returns>
         private string CheckRemoteDesktop()
        {
            string strMessage = string.Empty;
            if (RemoteDesktopCheck.IsRemoteDeskTop())
            {
                strMessage = "检测到程序在远程桌面下运行！";
            }
            return strMessage;
        }

        /// <summary>
        /// 检查录屏软件
        /// </summary>
        /// <returns></returns>
         private string CheckAntirecordingScreen()
        {
            // This also refreshes the number of signatures loaded from the database, which
            // RecordingSoftCount exposes.
            return rsc.IsRecordingScreenSoft(out iRecordingSoftCount);
        }

        RecordingSoftCheck rsc;
        public int RecordingSoftCount
        {
            get
            {
                return iRecordingSoftCount;
            }
        }

        private int iRecordingSoftCount = 0;
        private int iRemindTime = 0;
        public int RemindTime
        {
            get
            {
                return iRemindTime;
            }
            set
            {
                this.iRemindTime = value;
            }
        }

        /// <summary>
        /// 更新提醒时间
        /// </summary>
        /// <param name="isRest"></param>
        public void UpdateRemindTime(bool isRest)
        {
            if (isRest)
            {
                iRemindTime = 0;
            }
            else
            {
                // Grows by one per flagged tick with no upper bound, as long as no clean tick
                // intervenes.
                iRemindTime++;
            }
        }
  }
}
