/*
 * Appends timestamped text entries to per-user log files in a web application. WriteLogFile writes
 * to a fixed file name under a caller-given folder or the site's download folder. The WriteLog
 * overloads take a LogType or a log name, work out a user folder from the current request when
 * there is one, and all end in the four-argument WriteLog. That method builds the folder under
 * /Log, rotates a file once it passes 1024 KB, and appends the entry in gb2312.
 */
using System;
using System.IO;
using System.Web;
using System.Text;

namespace TaltaNix
{
    /// <summary>
    /// Each member's name becomes the log file name through ToString in WriteLog, so renaming a
    /// member changes which file its entries go to.
    /// </summary>
    public enum LogType
    {
        平台日志=1,
        登陆日志=2,
        合同生成日志=3,
        数据同步日志=4,
        表单日志=5,
        调试日志=6,
        程序日志=999
    }

    public class Logger
    {
        /// <summary>
        /// 存储日志文件名称
        /// </summary>
        protected static String _fileName = "";
        /// <summary>
        /// Both WriteLogFile overloads overwrite this value on every call, so a value set here does
        /// not last past the next WriteLogFile call.
        /// </summary>
        public static String FileName {
            get { return Logger._fileName; }
            set { Logger._fileName = value; }
        }
        /// <summary>
        /// 根据文本文件路径存储日志信息
        /// </summary>
        public static void WriteLogFile(string message,string filePath)
        {

            // Needs a current HttpContext with a UserName item; without one this line throws
            // NullReferenceException.
            string userName = HttpContext.Current.Items["UserName"].ToString();
            _fileName = "DataBaseLibraryLog.txt";

            string logpath = filePath;
            
            // The user name is joined with no separator, so filePath needs its own trailing slash
            // for a per-user subfolder.
            logpath += userName;
            if (!Directory.Exists(logpath))
            {
                Directory.CreateDirectory(logpath);
            }
            logpath = logpath + "/" + _fileName;
            string messagebody = message + "\r\n生成时间：" + DateTime.Now.ToString();
            messagebody += "\r\n------------------------------------------------------------";
            // AppendAllText creates the file if it is missing; the separate blank line keeps each
            // entry apart from the one before it.
            File.AppendAllText(logpath, "\r\n");
            File.AppendAllText(logpath, messagebody);
        }
        //写日志到文件中  
        public static void WriteLogFile(string message)
        {
            string userName = HttpContext.Current.Items["UserName"].ToString();
            // Resolves the application root on disk, so entries land in download/<user>/ under the
            // site root.
            String filePath = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);
            filePath += "/download/";
            filePath += userName;

            _fileName = "DataBaseLibraryLog.txt"; 

            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            filePath = filePath + "/" + _fileName;
            string messagebody = message + "\r\n生成时间：" + DateTime.Now.ToString();
            messagebody += "\r\n------------------------------------------------------------";
            File.AppendAllText(filePath, "\r\n");
            File.AppendAllText(filePath, messagebody);
        }
        /// <summary>
        /// 根据日志类型，记录日志
        /// </summary>
        /// <param name="ErrMessage">日志信息</param>
        /// <param name="LT">日志类型</param>
        public static string WriteLog(string ErrMessage, LogType LT)
        {
            // Form entries pass an empty user, so their file sits directly under /Log, while the
            // other types go into the current user's subfolder.
            if (LT == LogType.表单日志)
                return WriteLog(ErrMessage, LT.ToString(), "");
            else
                return WriteLog(ErrMessage, LT.ToString());
        }
        public static string WriteLog(string ErrMessage, LogType LT, bool IsTitle)
        {
            if (LT == LogType.表单日志)
                return WriteLog(ErrMessage, LT.ToString(), "", IsTitle);
            else
                return WriteLog(ErrMessage, LT.ToString(), IsTitle);
        }
        /// <summary>
        /// 根据日志名称，记录日志
        /// </summary>
        public static string WriteLog(string ErrMessage, string LogName)
        {
            string User = string.Empty;
            // Outside a request, or with no UserName item, User stays empty and the file goes
            // straight under /Log.
            if (HttpContext.Current != null && HttpContext.Current.Items["UserName"] != null)
            {
                User = "/" + HttpContext.Current.Items["UserName"].ToString();
            }
            return WriteLog(ErrMessage, LogName, User);
        }
        /// <summary>
        /// 根据日志名称，记录日志
        /// </summary>
        public static string WriteLog(string ErrMessage, string LogName, bool IsTitle)
        {
            string User = string.Empty;
            if (HttpContext.Current != null && HttpContext.Current.Items["UserName"] != null)
            {
                User = "/" + HttpContext.Current.Items["UserName"].ToString();
            }
            return WriteLog(ErrMessage, LogName, User, IsTitle);
        }
        public static string WriteLog(string ErrMessage, string LogName, string UserName)
        {
            // Entries written through this overload always get the user/time header.
            return WriteLog(ErrMessage, LogName, UserName, true);
        }
        /// <summary>
        /// 根据日志名称和用户名称记录日志
        /// </summary>
        /// <param name="ErrMessage">日志内容</param>
        /// <param name="LogName">日志名称</param>
        /// <param name="UserName">用户名</param>
        /// <remarks>One call at a time: a rotation's copy and emptying and every append run alone.</remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static string WriteLog(string ErrMessage, string LogName, string UserName, bool IsTitle)
        {
            // Adds the separator the path needs, for example "bob" becomes "/bob", giving Log/bob.
            if (!string.IsNullOrEmpty(UserName) && !UserName.StartsWith("/"))
            {
                UserName = "/" + UserName;
            }
            string WebPath = string.Empty;
            if (HttpContext.Current != null)
            {
                WebPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath);
            }
            else
            {
                // Used outside a request, such as background work, where Server.MapPath has no
                // context.
                WebPath = System.AppDomain.CurrentDomain.BaseDirectory;
            }
            // An empty UserName puts the file straight under /Log.
            string LogPath = WebPath + "/Log" + UserName;
            if (Directory.Exists(LogPath) == false)
            {
                Directory.CreateDirectory(LogPath);
            }
            string path = LogPath + "//";
            string txtpath = path + LogName + ".txt";
            #region 如果文件超过1MB新生成文件
            if (File.Exists(txtpath))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(txtpath);
                // Integer division in KB: 1,049,599 bytes gives 1024 and no rotation, while
                // 1,049,600 gives 1025 and rotates. The old content is copied to a minute-stamped
                // file and the original is emptied. txtpath keeps its old value, so the new entry
                // still goes into the emptied file.
                if ((fileInfo.Length / 1024) > 1024)
                {
                    LogName = LogName + System.DateTime.Now.ToString("yyyyMMddHHmm");
                    string newfilepath = path + LogName + ".txt";
                    File.Copy(txtpath, newfilepath);
                    File.WriteAllText(txtpath, "");
                }
            }
            #endregion
            // The header shows the request's user name without the slash, whatever UserName was
            // passed. Only with no such item does it show the passed value with its leading "/".
            if (HttpContext.Current != null)
            {
                if (HttpContext.Current.Items["UserName"] != null)
                {
                    UserName = HttpContext.Current.Items["UserName"].ToString();
                }
            }
            string msg = string.Empty;
            if (IsTitle)
            {
                msg = "用户：" + UserName + "\r\n";
                msg = msg + "时间：" + DateTime.Now.ToString() + "\r\n";
                msg = msg + "日志内容：" + ErrMessage + "\r\n -----------------\r\n";
            }
            else
            {
                msg = msg + "时间：" + DateTime.Now.ToString() + "\r\n";
                msg = msg + ErrMessage + "\r\n -----------------\r\n";
            }
            // gb2312 keeps the Chinese header text readable in this file. The returned path is
            // always the active file, never the rotated copy.
            File.AppendAllText(txtpath, msg, System.Text.Encoding.GetEncoding("gb2312"));
            return txtpath;
        }
    }
}
