using System.Collections;
using System.Collections.Generic;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// Base of the model's collections: the ObjectModel collection plus the non-generic List
    /// member the collections use for lookups and removals.
    /// </summary>
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        protected IList List
        {
            get { return (IList)Items; }
        }
    }
}
