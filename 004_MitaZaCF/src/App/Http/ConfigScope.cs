using System;
using System.Collections;

namespace App.Http
{
    /// <summary>
    /// A scope may have a parent, which is stored but never read by the code shown.
    /// </summary>
    internal sealed class ConfigScope
    {
        #region Private members

        private Hashtable resultsByHandle;
        private Hashtable results;
        private Hashtable results1;

        private bool completed;

        private string type;

        private Exception exception;

        private readonly ConfigScope parentJob;

        #endregion Private members

        public ConfigScope()
            : this(null)
        {
        }

        public ConfigScope(ConfigScope parent)
        {
            this.resultsByHandle = new Hashtable();
            this.parentJob = parent;
        }

        private static object syncObject = new object();
        private static object syncObject1 = new object();

        private Hashtable Results
        {
            get
            {
                // The table is created only on first access, so a scope that never uses Results
                // never allocates it.
                if (this.results == null)
                {
                    this.results = new Hashtable();
                }

                return this.results;
            }
        }

        private enum Phase : int
        {
            First = 0,
            Second = 1,
            Third = 2,
        }
    }
}
