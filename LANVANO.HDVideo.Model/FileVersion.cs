/*
 * Plain data holders for version and process records: each property reads and writes its own
 * private field with no validation, parsing or change notification. A FileVersion groups a version
 * string with a list of UpdateFile entries, and a ProcessInfo carries a list of ModuelInfo
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using System.Windows;

namespace LANVANO.HDVideo.Model
{
    /// <summary>
    /// 文件版本
    /// </summary>
    public class FileVersion
    {
        private String _Version;

        /// <summary>
        /// 版本号
        /// </summary>
        public String Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        /// <summary>
        /// Starts as null because nothing creates the list here, so callers must assign one before
        /// adding entries.
        /// </summary>
        private List<UpdateFile> _UpdateFiles;

        /// <summary>
        /// 可更新文件
        /// </summary>
        public List<UpdateFile> UpdateFiles
        {
            get { return _UpdateFiles; }
            // The setter stores the given reference itself, so later changes to that list show
            // through this property.
            set { _UpdateFiles = value; }
        }
    }

    /// <summary>
    /// 进程信息
    /// </summary>
    public class ProcessInfo
    {
        /// <summary>
        /// Defaults to 0 until set, and nothing here checks that the number matches a running
        /// process.
        /// </summary>
        private int _ProcessID;
        /// <summary>
        /// 进程ID
        /// </summary>
        public int ProcessID
        {
            get { return _ProcessID; }
            set { _ProcessID = value; }
        }
        private string _ProcessName;
        /// <summary>
        /// 进程名称
        /// </summary>
        public string ProcessName
        {
            get { return _ProcessName; }
            set { _ProcessName = value; }
        }

        /// <summary>
        /// Defaults to false; only callers decide when it becomes true.
        /// </summary>
        private bool _IsAcess;
        /// <summary>
        /// 是否我们自己的进程
        /// </summary>
        public bool IsAcess
        {
            get { return _IsAcess; }
            set { _IsAcess = value; }
        }
        private bool _IsQuit;
        /// <summary>
        /// 是否退出程序
        /// </summary>
        public bool IsQuit
        {
            get { return _IsQuit; }
            set { _IsQuit = value; }
        }
        /// <summary>
        /// Any int is accepted, because no range is enforced here.
        /// </summary>
        private int _Priority;
        /// <summary>
        /// 优先级
        /// </summary>
        public int Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }
        /// <summary>
        /// Kept as free text; no version parsing or comparison happens in this type.
        /// </summary>
        private String _ProcessVersion;
        /// <summary>
        /// 主版本
        /// </summary>
        public String ProcessVersion
        {
            get { return _ProcessVersion; }
            set { _ProcessVersion = value; }
        }
        /// <summary>
        /// Null until assigned, like UpdateFiles, and the setter keeps the caller's list reference
        /// rather than a copy.
        /// </summary>
        private List<ModuelInfo> _LstModuelInfos;
        /// <summary>
        /// 模块列表
        /// </summary>
        public List<ModuelInfo> LstModuelInfos
        {
            get { return _LstModuelInfos; }
            set { _LstModuelInfos = value; }
        }

    }


    /// <summary>
    /// 模块信息
    /// </summary>
    public class ModuelInfo
    {
        private string _ModuleName;
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName
        {
            get { return _ModuleName; }
            set { _ModuleName = value; }
        }


        /// <summary>
        /// Stored exactly as given, so the format depends entirely on whoever fills it in.
        /// </summary>
        private string _ModuleVersion;
        /// <summary>
        /// 模块版本
        /// </summary>
        public string ModuleVersion
        {
            get { return _ModuleVersion; }
            set { _ModuleVersion = value; }
        }

        /// <summary>
        /// String and string name the same type, so the field and the property match.
        /// </summary>
        private String _Description;
        /// <summary>
        /// 功能描述
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
