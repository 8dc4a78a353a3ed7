/*
 * Holds static state for the active document window that the rest of the designer shares: the
 * form, its file path, the derived config XML path and the parsed Config. InialPara has to run
 * first. It fills these fields and loads the form's data source and global value combo boxes.
 * RefreshDsAndFields, ClearNoUserBookMark and SetStatusText then read CurDocForm and curConfig
 * without null checks. CloseDocument resets the path and config fields but leaves CurDocForm set.
 * LoadAllPlugs fills the two plugin lists from DLLs in a folder under the application's startup
 * path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QuataRen.TemplateXml;
using TaltaNix;
using QuataRen.Designer.Interface;

namespace QuataRen.Designer.Document
{
    public class Global
    {
        #region 静态变量

        /// <summary>
        /// 当前书签名称
        /// </summary>
        private static string _BookmarkName = string.Empty;
        /// <summary>
        /// 当前文档的Xml名称
        /// </summary>
        private static string _DocumentConfig = string.Empty;
        /// <summary>
        /// 当前文档的路径
        /// </summary>
        private static string _DocumentPath = string.Empty;
        /// <summary>
        /// 当前活动文档的模版参数（封装了写模版XML的方法）
        /// </summary>
        private static Config _curConfig;
        /// <summary>
        /// 当前文档窗体
        /// </summary>
        private static frmDocument _curDocForm;
        /// <summary>
        /// Set only by IsInialPara and only on failure, so after a successful check it can still
        /// hold an earlier message.
        /// </summary>
        public static string Message = string.Empty;
        /// <summary>
        /// 是否存在文档数
        /// </summary>
        public static bool IsHaveDocument = false;
        internal static bool IsCloseAll = false;
        /// <summary>
        /// Filled by LoadAllPlugs. A type that implements both interfaces gets two separate
        /// instances, one in this list and one in DataPlugins.
        /// </summary>
        internal static ArrayList plugins = new ArrayList();
        internal static ArrayList DataPlugins = new ArrayList();
        private static string _LastSaveBookmarkName=string.Empty;

        #endregion

        #region 访问静态变量
        /// <summary>
        /// 当前书签名称
        /// </summary>
        public static string BookmarkName
        {
            get { return Global._BookmarkName; }
            set { Global._BookmarkName = value; }
        }
        /// <summary>
        /// 当前文档的Xml名称
        /// </summary>
        public static string DocumentConfig
        {
            get { return Global._DocumentConfig; }
            set { Global._DocumentConfig = value; }
        }
        public static string DocumentPath
        {
            get { return Global._DocumentPath; }
            set { Global._DocumentPath = value; }
        }
        /// <summary>
        /// 当前活动文档的模版参数（封装了写模版XML的方法）
        /// </summary>
        public static Config curConfig
        {
            get { return Global._curConfig; }
            set { Global._curConfig = value; }
        }
        /// <summary>
        /// 当前文档窗体
        /// </summary>
        public static frmDocument CurDocForm
        {
            get { return Global._curDocForm; }
            set { Global._curDocForm = value; }
        }
        #endregion

        #region 公用方法

        /// <summary>
        /// 判断当前参数是否设置
        /// </summary>
        /// <returns></returns>
        public static bool IsInialPara()
        {
            var bIs = false;
            // Catches an open form whose Office control has no file yet. When CurDocForm is null,
            // strFile below is null, so the second message is set and false is returned.
            if (Global.CurDocForm != null && Global.CurDocForm.axOffice.DocFileName == null)
            {
                Message = "当前文档尚未初始化，请在报告管理中打开报告或者从当前文档创建报告！";
                return false;
            }
            var strFile = Global.CurDocForm != null ? Global.CurDocForm.axOffice.DocFileName : null;
            if (strFile != null)
            {
                bIs = true;
            }
            else
            {
                Message = "未打开报告，请打开报告或者从当前文档创建报告！";
            }
        	return bIs;
        }

        /// <summary>
        /// 初始化当前活动文档属性
        /// </summary>
        /// <param name="frmDoc"></param>
        public static void InialPara(frmDocument frmDoc)
        {
            CurDocForm = frmDoc;
            DocumentPath = frmDoc.axOffice.DocFileName;
            // Returning here leaves CurDocForm and DocumentPath updated while DocumentConfig and
            // curConfig keep the previous document's values.
            if (DocumentPath == null) return;
            // Splits only on '/' and rebuilds with backslashes. For example, "C:/rep/a.doc" gives
            // parts "C:", "rep" and "a.doc", so strPath becomes "C:\rep\a.Xml". With no '/' the
            // result is just the file name.
            string[] arrFullChar = DocumentPath.Split('/');
            string strFileName = arrFullChar[arrFullChar.Length - 1];
            string strSilentFileName = strFileName.Replace(".doc", ".Xml");
            string strPath = string.Empty;
            for (int i = 0; i < arrFullChar.Length - 1; i++)
            {
                strPath = strPath + arrFullChar[i] + @"\";
            }
            strPath = strPath + strSilentFileName;

            DocumentConfig = strPath;
            // A missing XML file yields an empty Config in memory; nothing is written to disk
            // here.
            if (!File.Exists(strPath))
            {
                //如果模版Xml文件不存在：创建一个新的文档并赋值
                curConfig = new Config();
            }
            else
            {
                //如果模版Xml文件存在：将Xml映射到对象体中
                Config curConfig_ = Config.MappingFromFileName(strPath);
                if (curConfig_ != null)
                {
                    curConfig = curConfig_;
                }
                else
                {
                    // On a mapping failure the method returns before IsHaveDocument is set or the
                    // combos are filled, although DocumentConfig already points at the file.
                    return;//Xml映射文件失败
                }
            }
            IsHaveDocument = true;
            // Cleared first so switching documents replaces the old data source names instead of
            // appending to them.
            frmDoc.cbDs.Items.Clear();
            //初始化参数列表
            foreach (var dataSource in curConfig.DataSources.DataSourceS)
            {
                frmDoc.cbDs.Items.Add(dataSource.Name);
            }
            if (curConfig.DataSources.DataSourceS.Count > 0)
            {
                frmDoc.cbDs.SelectedIndex = 0;
            }
            //加载模版的全局的值
            frmDoc.LoadGlobalValues();
            // Index 0 is selected only when the config has at least one global value, which relies
            // on LoadGlobalValues having filled cbGlobalValues.
            if (curConfig.GlobalValues.GlobalValueS.Count > 0)
            {
                frmDoc.cbGlobalValues.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 刷新列表和字段列表
        /// </summary>
        internal static void RefreshDsAndFields()
        {
            //保存ds和field选项框的当前选项
            var selDs = CurDocForm.cbDs.SelectedItem;
            // Both selections are captured before cbDs is rebuilt, so they can be restored
            // afterward if the items still exist.
            var selField = CurDocForm.cbFields.SelectedItem;
            //Clear()选项框ds
            CurDocForm.cbDs.Items.Clear();
            foreach (var dataSource in curConfig.DataSources.DataSourceS)
            {
                CurDocForm.cbDs.Items.Add(dataSource.Name);
            }
            if (curConfig.DataSources.DataSourceS.Count > 0)
            {
                // Selecting the first item gives a default when the previously chosen data source
                // has been removed from the config.
                CurDocForm.cbDs.SelectedIndex = 0;
            }
            if (selDs != null)
            {
                if (CurDocForm.cbDs.Items.Contains(selDs))
                CurDocForm.cbDs.SelectedItem = selDs;
            }
            if (selField != null)
            {
                if (CurDocForm.cbFields.Items.Contains(selField))
                CurDocForm.cbFields.SelectedItem = selField;
            }
        }
        /// <summary>
        /// 关闭当前文档
        /// </summary>
        /// <param name="frmDoc"></param>
        internal static void CloseDocument(frmDocument frmDoc)
        {
            // CurDocForm is not reset, so SetStatusText and RefreshDsAndFields still reach the
            // closed form.
            curConfig = null;
            Global.DocumentPath = string.Empty;
            Global.DocumentConfig = string.Empty;
            IsHaveDocument = false;
            frmDoc.toolMenu.Enabled = false;
        }
        /// <summary>
        /// 清除没有被使用的书签
        /// </summary>
        internal static void ClearNoUserBookMark()
        {
            // Unmatched bookmarks are collected first and removed afterward, so BookmarkS is not
            // changed while it is being enumerated.
            var readyDeleteBookmark = new List<Bookmark>();
            WordDocument word = new WordDocument();
            var tempBook = word.GetAllBookmarks();
            foreach (Bookmark book in curConfig.Bookmarks.BookmarkS)
            {
                // A config bookmark is kept only if its name is among those returned by
                // GetAllBookmarks; the rest are removed by name below.
                if (!word.IsBookExists(tempBook, book.Name))
                {
                    readyDeleteBookmark.Add(book);
                }
            }
            for (int i = 0; i < readyDeleteBookmark.Count; i++)
            {
                curConfig.Bookmarks.BookmarkS.Remove(readyDeleteBookmark[i].Name);
            }
        }

        internal static void SetStatusText(string text)
        {
            //设置主窗体状态栏 
            frmMain main = (frmMain)Global.CurDocForm.MdiParent;
            main.lblLableStatus.Text = text;
        }


        internal static void LoadAllPlugs()
        {
            string path = Application.StartupPath + @"\plugin";
            // The folder is created when absent so that GetFiles below does not fail on a missing
            // directory. Only files directly in it are scanned.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            string[] fileList = Directory.GetFiles(path);
            foreach (string fileName in fileList)
            {
                // Upper-casing makes the extension check case-insensitive, so "x.dll" and "X.DLL"
                // both load.
                if (fileName.ToUpper().EndsWith(".DLL"))
                {
                    try
                    {
                        Assembly asmb = Assembly.LoadFile(fileName);
                        // If GetTypes or CreateInstance throws, the remaining types of that DLL
                        // are skipped, but instances already added stay in the lists and the next
                        // file is still tried.
                        Type[] tlist = asmb.GetTypes();
                        foreach (Type t in tlist)
                        {
                            // Matches by simple interface name, so an interface called IPlugin in
                            // any namespace qualifies. CreateInstance uses the type's public
                            // parameterless constructor.
                            if (t.GetInterface("IPlugin") != null)
                            {
                                plugins.Add(asmb.CreateInstance(t.FullName));
                            }
                            if (t.GetInterface("IDataPlugin") != null)
                            {
                                DataPlugins.Add(asmb.CreateInstance(t.FullName));
                            }
                        }
                    }
                    catch (System.Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
            }
        }


        internal static string LastSaveBookmarkName
        {
            get
            {
                return Global._LastSaveBookmarkName;
            }
            set
            {
                Global._LastSaveBookmarkName = value;
            }
        }
        #endregion
    }
}
