/*
 * DefindedCollection holds Definded settings and looks them up by Name. NullValueShow,
 * NotUseCondition and UserPlaceholder each wrap one fixed name. On first read, each of them
 * creates and adds an entry if the name is missing, so reading one of them can grow the
 * collection. Their setters copy Value and Enable into that stored entry.
 */
using System.Collections.Generic;

namespace QuataRen.TemplateXml
{
    public class DefindedCollection : Collection<Definded>
    {
        /// <summary>
        /// 按名称取得对象
        /// </summary>
        /// <param name="indexName"></param>
        /// <returns></returns>
        public Definded this[string indexName]
        {
            get
            {
                // This is a linear scan that returns the first entry whose Name matches exactly,
                // case-sensitive, so an earlier duplicate hides later ones. It returns null when
                // nothing matches.
                for (int i = 0; i < List.Count; i++)
                {
                    Definded definded = (Definded)List[i];
                    if (definded.Name == indexName)
                    {
                        return (Definded)List[i];
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 移出指定元素
        /// </summary>
        /// <param name="bmName"></param>
        public void Remove(string bmName)
        {
            // Walking from the end lets RemoveAt run without skipping the next item, so every
            // entry with that name is removed, duplicates included.
            for (int i = List.Count - 1; i >= 0; i--)
            {
                Definded definded = (Definded)List[i];
                if (definded.Name == bmName)
                {
                    List.RemoveAt(i);
                }
            }

        }
        /// <summary>
        /// The getter never returns null: it adds an entry named "NullValueShow" with Value null
        /// and Enable false when none exists.
        /// </summary>
        public Definded NullValueShow
        {
            get
            {
                Definded definded = this["NullValueShow"];
                if (definded == null)
                {
                    definded = new Definded();
                    definded.Name = "NullValueShow";
                    this.Add(definded);
                }
                return definded;
            }
            set
            {
                // The setter copies the two fields into the stored entry instead of replacing it,
                // so Name and the entry's position are kept. Reading the getter first adds the
                // entry if it is missing.
                this.NullValueShow.Value = value.Value;
                this.NullValueShow.Enable = value.Enable;
            }
        }
        /// <summary>
        /// 是否使用判断式
        /// </summary>
        public Definded NotUseCondition
        {
            get
            {
                Definded definded = this["NotUseCondition"];
                if (definded == null)
                {
                    definded = new Definded();
                    definded.Enable = false;
                    definded.Name = "NotUseCondition";
                    this.Add(definded);
                }
                return definded;
            }
            set
            {
                // The same copy-in pattern as NullValueShow, so references that callers already
                // hold to the stored entry see the change.
                this.NotUseCondition.Value = value.Value;
                this.NotUseCondition.Enable = value.Enable;
            }
        }
        /// <summary>
        /// 用户用占位符
        /// ##
        /// </summary>
        public Definded UserPlaceholder
        {
            get
            {
                Definded definded = this["UserPlaceholder"];
                if (definded == null)
                {
                    definded = new Definded();
                    definded.Enable = false;
                    definded.Name = "UserPlaceholder";
                    this.Add(definded);
                }
                return definded;
            }
            set
            {
                this.UserPlaceholder.Value = value.Value;
                this.UserPlaceholder.Enable = value.Enable;
            }
        }
    }
}
