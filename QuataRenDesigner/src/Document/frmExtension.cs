/*
 * Provides a small dockable panel with two radio buttons that choose how a table bookmark expands.
 * Each new instance stores itself in a static field, and the static Extension property reads the
 * choice from that stored instance. This way other code can ask for the direction without holding
 * a reference to the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuataRen.Designer.Document
{
    public class frmExtension : BaseForm
    {
        /// <summary>
        /// This form only docks left or bottom. "整体更新" is checked by default.
        /// </summary>
        public frmExtension()
        {
            InitializeComponent();
            // Each construction replaces the stored instance, so a later window wins even while an
            // earlier one is still open. The field keeps referring to the last window after it
            // closes, so Extension still reads that window's radio button.
            last = this;
        }

        private static frmExtension last;

        /// <summary>
        /// The choice in the window opened last (整体更新 = Up, 次级扩展 = Right; Up when none was
        /// opened). The document window gives it to the Word-table bookmark it sets.
        /// </summary>
        public static TemplateXml.ExtensionDirection Extension
        {
            // Only rbRight is read, so any state other than rbRight being checked gives Up.
            get { return last != null && last.rbRight.Checked ? TemplateXml.ExtensionDirection.Right : TemplateXml.ExtensionDirection.Up; }
        }

        /// <summary>
        /// Left empty: changing the option does nothing here.
        /// </summary>
        private void rbUpdate_CheckedChanged(object sender, EventArgs e)
        {

        }
        #region 自动生成
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base form disposes its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbUpdate = new System.Windows.Forms.RadioButton();
            this.rbRight = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbUpdate
            // 
            this.rbUpdate.AutoSize = true;
            this.rbUpdate.Checked = true;
            this.rbUpdate.Location = new System.Drawing.Point(22, 22);
            this.rbUpdate.Name = "rbUpdate";
            this.rbUpdate.Size = new System.Drawing.Size(71, 16);
            this.rbUpdate.TabIndex = 0;
            this.rbUpdate.TabStop = true;
            this.rbUpdate.Text = "整体更新";
            this.rbUpdate.UseVisualStyleBackColor = true;
            this.rbUpdate.CheckedChanged += new System.EventHandler(this.rbUpdate_CheckedChanged);
            // 
            // rbRight
            // 
            this.rbRight.AutoSize = true;
            this.rbRight.Location = new System.Drawing.Point(22, 61);
            this.rbRight.Name = "rbRight";
            this.rbRight.Size = new System.Drawing.Size(71, 16);
            this.rbRight.TabIndex = 1;
            this.rbRight.Text = "次级扩展";
            this.rbRight.UseVisualStyleBackColor = true;
            // 
            // frmExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 128);
            this.Controls.Add(this.rbRight);
            this.Controls.Add(this.rbUpdate);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "frmExtension";
            this.TabText = "表格扩展";
            this.Text = "fomrext";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Both radio buttons sit directly on the form, so checking one unchecks the other.
        /// </summary>
        private RadioButton rbUpdate;
        private RadioButton rbRight;
        #endregion
        #endregion
    }
}
