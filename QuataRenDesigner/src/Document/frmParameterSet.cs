/*
 * Builds a parameter entry dialog for the current document's template config. On load,
 * SaveRefValue scans the config's data source SQL, bookmark texts, filters and conditions for
 * bracketed names with RegParas, and stores them with any default values in the static sorted list
 * sl. The load handler then adds one label and text box per key in key order. The OK handler reads
 * the boxes back by name into Refs and passes them, with the document file name and config path,
 * to the report engine. SaveRefValue must run before the controls are built, since both handlers
 * read sl.
 */
using System;
using System.Collections.Generic;
using QuataRen.TemplateXml;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace QuataRen.Designer.Document
{
    public class frmParameterSet:BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCanceled;
        private System.Windows.Forms.Button btnOK;
        private string strXMLPath;
        private string strFileName;
        /// <summary>
        /// Parameter values keyed by upper-cased name, rebuilt on each OK click.
        /// </summary>
        private Dictionary<string, string> Refs;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCanceled = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCanceled
            // 
            this.btnCanceled.Location = new System.Drawing.Point(243, 231);
            this.btnCanceled.Name = "btnCanceled";
            this.btnCanceled.Size = new System.Drawing.Size(86, 29);
            this.btnCanceled.TabIndex = 13;
            this.btnCanceled.Text = "取消";
            this.btnCanceled.UseVisualStyleBackColor = true;
            this.btnCanceled.Click += new System.EventHandler(this.btnCanceled_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(110, 231);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 29);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmParameterSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(446, 299);
            this.Controls.Add(this.btnCanceled);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmParameterSet";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "参数设置";
            this.Load += new System.EventHandler(this.frmParameterSet_Load);
            this.ResumeLayout(false);
        }

        public frmParameterSet()
        {
            strXMLPath = string.Empty;
            strFileName = string.Empty;
            Refs = new Dictionary<string, string>();
            // The base constructor has already run BaseForm's InitializeComponent; this call then
            // sets this form's own buttons, size, caption and border.
            InitializeComponent();
        }

        private void frmParameterSet_Load(object sender, EventArgs e)
        {
            // sl is static, so keys from an earlier dialog or document are dropped before this
            // config is scanned.
            sl.Clear();
            if (Global.DocumentPath != "")
            {
                strXMLPath = Global.DocumentPath;
                // Takes the file name, e.g. "C:\r\a.doc" gives "a.doc".
                strFileName = System.IO.Path.GetFileName(strXMLPath);
                // The config that Global.InialPara built and loaded for this document.
                strXMLPath = Global.DocumentConfig;
            }
            // With no document path strXMLPath stays empty; SaveRefValue then shows the failure,
            // sl stays empty and the no-parameters label is shown.
            SaveRefValue(strXMLPath);
            // Rows follow sl's sorted key order: row i puts the label at y = 35 + i*36 and the box
            // at 33 + i*36, so with three keys the last row lands at 107 and 105.
            int count = sl.Count;
            for (int i = 0; i < count; i++)
            {
                if (i == 0)
                {
                    Label lbl = new Label();
                    lbl.AutoSize = true;
                    lbl.Name = "lbl" + sl.GetKey(i).ToString();
                    lbl.Location = new Point(64, 35);
                    lbl.Text = sl.GetKey(i).ToString();
                    TextBox txt = new TextBox();
                    txt.Location = new Point(141, 33);
                    txt.Name = "txt" + sl.GetKey(i).ToString();
                    txt.Size = new Size(222, 21);
                    txt.Text = sl[sl.GetKey(i).ToString()].ToString();
                    this.Controls.Add(lbl);
                    this.Controls.Add(txt);
                }
                else
                {
                    Label lbl = new Label();
                    lbl.AutoSize = true;
                    lbl.Name = "lbl" + sl.GetKey(i).ToString();
                    lbl.Location = new Point(64, 35 + i * 36);
                    lbl.Text = sl.GetKey(i).ToString();
                    TextBox txt = new TextBox();
                    txt.Location = new Point(141, 33 + i * 36);
                    txt.Name = "txt" + sl.GetKey(i).ToString();
                    txt.Size = new Size(222, 21);
                    txt.Text = sl[sl.GetKey(i).ToString()].ToString();
                    this.Controls.Add(lbl);
                    this.Controls.Add(txt);
                }
                // After the last row the buttons move to y = 90 + i*36, for example 162 with three
                // keys, 55 pixels below that row; with no keys they keep their designer position.
                if (i + 1 == count)
                {
                    btnOK.Location = new Point(112, 90 + i * 36);
                    btnCanceled.Location = new Point(243, 90 + i * 36);
                }
            }
            if (sl.Count == 0)
            {
                Label lblNone = new Label();
                lblNone.Top = 100;
                lblNone.Width = this.Width;
                lblNone.Left = 20;
                lblNone.Text = "该模板没有需要设置的参数";
                this.Controls.Add(lblNone);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared so that a second click does not add the first click's keys again.
                Refs.Clear();
                int count = sl.Count;
                for (int i = 0; i < count; i++)
                {
                    TextBox txt;
                    foreach (Control ctrl in this.Controls)
                    {
                        // Boxes are matched by the name given in the load handler, so this works
                        // only while sl still holds the keys it held at load time.
                        if (ctrl is TextBox && ((TextBox)ctrl).Name == "txt" + sl.GetKey(i).ToString())
                        {
                            txt = (TextBox)ctrl;
                            // Keys are upper-cased here, so two keys differing only in case make
                            // Add throw, which the catch below logs and shows.
                            Refs.Add(sl.GetKey(i).ToString().ToUpper(), txt.Text);
                        }
                    }
                }
                QuataRen.Engine.CreateAnalysisReport report = new QuataRen.Engine.CreateAnalysisReport();
                // Create reports whether the report was made; on success its Url is opened with
                // the shell's default handler, otherwise its ErrMessage is shown.
                bool created = report.Create(strFileName, strXMLPath, Refs);
                if (created)
                {
                    System.Diagnostics.Process.Start(report.Url);
                }
                else
                {
                    MessageBox.Show(report.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                TaltaNix.Logger.WriteLog(ex.Message, "frmParameterSet");
                MessageBox.Show(ex.Message);
            }
        }

        private void btnCanceled_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public static void SaveRefValue(string configPath)
        {
            try
            {
                Config config = Config.MappingFromFileName(configPath);
                Hashtable paras = new Hashtable();
                // Names found in each data source's SQL take as default the Text of the parameter
                // with the same name, the last such parameter winning; names without one default
                // to an empty string.
                int dsCount = config.DataSources.DataSourceS.Count;
                for (int i = 0; i < dsCount; i++)
                {
                    string sql = config.DataSources.DataSourceS[i].Sql.Text;
                    List<string> names = RegParas(sql);
                    foreach (string name in names)
                    {
                        // First occurrence wins: a name already collected keeps its default and
                        // its parameters are not searched again.
                        if (!paras.Contains(name))
                        {
                            paras.Add(name, "");
                            foreach (Parameter parameter in config.DataSources.DataSourceS[i].Parameters.ParameterS)
                            {
                                if (name == parameter.Name)
                                {
                                    paras[name] = parameter.Text;
                                }
                            }
                        }
                    }
                }

                // Bookmark texts, filter values and condition values only add new names with empty
                // defaults; they never replace a default taken from a data source.
                int bmCount = config.Bookmarks.BookmarkS.Count;
                for (int j = 0; j < bmCount; j++)
                {
                    if (config.Bookmarks.BookmarkS[j].ValueType == TemplateXml.BookmarkValueType.Parameter)
                    {
                        string text = config.Bookmarks.BookmarkS[j].BookmarkParameter.Text;
                        List<string> names = RegParas(text);
                        foreach (string name in names)
                        {
                            if (!paras.Contains(name))
                            {
                                paras.Add(name, "");
                            }
                        }
                    }
                    if (config.Bookmarks.BookmarkS[j].ValueType == TemplateXml.BookmarkValueType.DataSource)
                    {
                        BookmarkDatasource bookmarkDatasource = config.Bookmarks.BookmarkS[j].BookmarkDatasource;
                        foreach (Filter filter in bookmarkDatasource.Filters.FilterS)
                        {
                            if (filter.ComparisonObjectType == TemplateXml.ComparisonObjectValueType.Parameter)
                            {
                                string text = filter.FilterParameter.Text;
                                List<string> names = RegParas(text);
                                foreach (string name in names)
                                {
                                    if (!paras.Contains(name))
                                    {
                                        paras.Add(name, "");
                                    }
                                }
                            }
                        }
                    }
                    // Conditions are scanned for every bookmark, whatever its value type.
                    ConditionAtts conditionAtts = config.Bookmarks.BookmarkS[j].ConditionAtts;
                    for (int k = 0; k < conditionAtts.ConditionAttS.Count; k++)
                    {
                        for (int m = 0; m < conditionAtts.ConditionAttS[k].ConditionS.Count; m++)
                        {
                            if (conditionAtts.ConditionAttS[k].ConditionS[m].ComparisonObjectType == TemplateXml.ComparisonObjectValueType.Parameter)
                            {
                                string text = conditionAtts.ConditionAttS[k].ConditionS[m].ConditionParameter.Text;
                                List<string> names = RegParas(text);
                                foreach (string name in names)
                                {
                                    if (!paras.Contains(name))
                                    {
                                        paras.Add(name, "");
                                    }
                                }
                            }
                        }
                    }
                }
                // SortedList orders the keys with the default comparer, which sets the row order
                // on the form; on any exception above, sl is left as it was and the message is
                // shown.
                sl = new SortedList(paras);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns each bracketed name in order, duplicates included, so "a=[Id] or b=[Id]" gives
        /// Id twice. The pattern has no capture groups, so only group 0, the whole match, is read
        /// and its brackets are stripped. Empty brackets do not match, and nested brackets yield
        /// only the innermost pair.
        /// </summary>
        public static List<string> RegParas(String text)
        {
            List<string> list = new List<string>();
            Regex regex = new Regex(@"\[[^\[\]]+\]");
            // A null text makes Matches throw, which reaches the catch in SaveRefValue.
            MatchCollection matches = regex.Matches(text);
            for (int i = 0; i < matches.Count; i++)
            {
                for (int j = 0; j < matches[i].Groups.Count; j++)
                {
                    list.Add(matches[i].Groups[j].Value.Replace("[", "").Replace("]", ""));
                }
            }
            return list;
        }

        /// <summary>
        /// Shared by all instances: written by SaveRefValue and read by both handlers, so two open
        /// dialogs both see the last config scanned.
        /// </summary>
        public static SortedList sl = new SortedList();
    }
}
